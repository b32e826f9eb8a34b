/*
 * Decides whether an order should be held back because its price, stop or notional value lies too
 * far from the market, asking the user through PriceDistanceWarningFrm when a rule is breached.
 * DoDistanceRulesCheck validates the order's L1 data, then branches on the ticket host type:
 * equity tickets, bet-input tickets and Dordalix tickets each get their own checks. Each check
 * fills an IPriceDistanceRules object with the market price, compares it with the ticket price
 * read by SelectedPrice, and turns the rule's distance text into a dialog. A true result means the
 * order should not go ahead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using L2.Business;
using L2.Business.AccountManagement.Coordination;
using L2.Business.OrderManager;
using L2.Business.OrderManager.PriceDistanceRules;
using L2.Business.InstrumentDefinition.InstrumentTypes;
using L2.GeneralFunctionLibrary.Logger;
using L2.GeneralFunctionLibrary.Extension;
using L2.CommonControls.DealTicket.CommonTickets;
using RemoteLogging = L2.Messaging.RemoteLogging;

namespace L2.CommonControls.DealTicket.PriceDistanceRules
{
    public class PriceDistanceWarningHandler
    {
        /// <summary>
        /// Supplies the Dordalix user flag for rule selection. The default constructor uses the
        /// shared UserManager instance.
        /// </summary>
        IUserManager _userManager;

        //=====default c'tor=====
        public PriceDistanceWarningHandler() : this(UserManager.Instance)
        {
        }

        //=====convenient c'tor for testing=====
        public PriceDistanceWarningHandler(IUserManager userManager)
        {
            _userManager = userManager;
        }

        //=====entry point to price distance check. passes along to relevant sub-functions=====
        public bool DoDistanceRulesCheck(L2Order_Fix _orderFix, DealTicketHostControl hostControl, InstrumentDefinitionClass _instrument, Form hostForm)
        {
            // True means stop the order, so these guard failures return false and let the order
            // through without any prompt.
            if (_orderFix == null)
            {
                Logger.LogError("Unable to perform price distance check when the L2 order is null.");
                return false;
            }
            if (_orderFix.MarketPrices == null)
            {
                Logger.LogError("Unable to perform price distance check when the market prices within an L1 price update is null.");
                return false;
            }
            var l1Data = _orderFix.MarketPrices.L1;
            if (l1Data == null)
            {
                Logger.LogError("Unable to perform price distance check when the L1 price data is null.");
                return false;
            }

            // Null when the order has no type, which keeps it out of the equity branch. Types
            // whose exchange display name contains "Stop Market" count as market orders.
            var isMarket = _orderFix.Type == null
                ? (bool?)null
                : (_orderFix.Type is OrderType_Market || _orderFix.Type.DisplayNameForExchange.Contains("Stop Market"));
            var isAuction = l1Data.MarketStatus == Business.Pricing.Common.MarketStatus.Auction;
            double bestBid = l1Data.BestBid;
            double bestAsk = l1Data.BestAsk;

            // The auction check applies only to orders known to be non-market, and only during an
            // auction or when the bid is above the ask, for example bid 101 and ask 100.
            if (hostControl is DealTicketHostEquities && isMarket.HasValue && !isMarket.Value && (isAuction || (bestBid > bestAsk)))
            {
                var distanceRulesObj = new EquityPriceDistanceRules(DistanceRulesValues.AuctionPeriodValues);
                var midPrice = l1Data.MidPrice;
                var marketPrice = !double.IsNaN(midPrice) && !(Math.Abs(midPrice - 0.0) < double.Epsilon) ? midPrice : l1Data.ClosingPrice; // If the LTP (Mid) is unset (most likely due to a flat/new market), we should instead use the closing price, rather than be unable to display a price distance rule
                // If neither the mid nor the closing price is usable, for example a mid of 0 and a
                // NaN close, the check is abandoned and the order is let through.
                if (double.IsNaN(marketPrice) || Math.Abs(marketPrice - 0.0) < double.Epsilon)
                {
                    Logger.LogError("Unable to perform price distance check when last trade price is zero or not a number.");
                    return false;
                }
                bool userWasPrompted;
                // The rule's DistanceText replaces {0} in the message. Declining the dialog makes
                // priceCheckResult true.
                var priceCheckResult = CheckDistanceRules(distanceRulesObj, marketPrice, "The price entered is more than\n{0} away from the last traded price.\nDo you want to continue?", out userWasPrompted, _instrument, _orderFix, hostForm, hostControl.TicketControls);

                // A remote log entry is written only when a dialog was shown. UserAuthorisedTrade
                // is true when the user chose Yes, that is, when the check returned false.
                if (userWasPrompted)
                {
                    string logString = $"{"User was prompted with a price check. The price was greater than 40% away from the last trade price."} IsAuction={isAuction} Bid={bestBid} Offer={bestAsk} SelectedPrice={SelectedPrice(hostControl.TicketControls)} LastTradePrice={midPrice} UserAuthorisedTrade={priceCheckResult == false}";
                    RemoteLogging.RemoteLogger.Instance.Log(AccountManager.Instance.Account, logString, RemoteLogging.MessageType.Information, GetType(), null);
                }

                return priceCheckResult;
            }
            else if (hostControl is DealTicketHostBetInput)
            {
                // The bet-input checks run in order and the first decline returns true. The quote
                // check applies only to at-quote orders and measures against the order's mid
                // price.
                if (_orderFix.Type is OrderType_AtQuote && CheckDistanceRules(GetDistanceRulesObject(_instrument, false), _orderFix.MidPrice, "Price more than {0} away. \nProceed?", out _, _instrument, _orderFix, hostForm, hostControl.TicketControls)) return true;
                // Only an explicit No blocks the order here; any other result falls through to the
                // US-account step.
                if (IsStopDistanceOutOfRange(_orderFix) && ShowPriceDistanceDialog(string.Empty, "Stoploss more than 50% away. Authorise?",hostForm) == DialogResult.No) return true;
                // On a US account the follow-up prompt always appears once the earlier checks
                // pass, and any answer other than Yes blocks the order.
                if (IsOnUsAccount()) return ShowFollowUpDialog(hostForm) != DialogResult.Yes;
            }
            if (hostControl is DealTicketDordalix)
            {
                // Because || short-circuits, the notional check runs only if the price check
                // passed. Both checks ask for Dordalix rules, which apply only to Dordalix users
                // who are not on a US account.
                if (_orderFix.Type is OrderType_AtQuote &&
                    (CheckDistanceRules(GetDistanceRulesObject(_instrument, true), _orderFix.MidPrice, "Price more than {0} away. \nProceed?", out _, _instrument, _orderFix, hostForm, hostControl.TicketControls) ||
                     CheckNotionalDistance(GetDistanceRulesObject(_instrument, true), DordalixDistanceRules.NotionalWarningText, out _, _instrument, _orderFix, hostForm, hostControl.TicketControls))
                   )
                {
                    return true;
                }
            }
            return false;
        }

        internal void CheckDordaLixMode(InstrumentDefinitionClass instrument)
        {
            if (_userManager.IsDordalixUser && instrument != null && instrument.Currency != null && instrument.Currency != "EUR")
            {
                var currencyMap = CurrencyMap.Instance;
                var eurCurrency = currencyMap.GetCurrencyByName("EUR");
                var currencyConverter = new CurrencyConverter(currencyMap.GetCurrencyByName(instrument.Currency), eurCurrency, 0);
            }
        }

        /// <summary>
        /// Shows the red warning modally over the host and returns the chosen result. Callers
        /// compare that result with Yes or No.
        /// </summary>
        private DialogResult ShowPriceDistanceDialog(string warningText, string warningTextbody,Form host)
        {
            var priceDistanceWarning = CreatePriceDistanceWarning(warningText, warningTextbody, host);
            priceDistanceWarning.SetColor(Color.Red);
            var dialogResult = priceDistanceWarning.ShowDialog(host);
            return dialogResult;
        }

        private static PriceDistanceWarningFrm CreatePriceDistanceWarning(string warningText, string warningTextbody,Form host)
        {
            // Manual start position lets the computed Location take effect. Without a host, the
            // form keeps its default location.
            var warningFrm = new PriceDistanceWarningFrm { StartPosition = FormStartPosition.Manual };//offsets for postion
            if (host != null)
            {
                // Centres the form horizontally on the host and puts its top 200 pixels above the
                // host's bottom edge. For example, a host at (100,50) sized 800x600 with a form
                // 290 wide gives (355,450), using integer division.
                warningFrm.Location = new Point(host.Location.X + ((host.Width - warningFrm.Width) / 2), host.Location.Y + host.Height - 200);

            }
            warningFrm.TopMost = true;
            // warningTextbody is the format string and warningText fills its {0}. When the fill is
            // empty, a message without {0} is shown unchanged.
            warningFrm.WarningText.Text = string.Format(warningTextbody, warningText);
            return warningFrm;
        }

        /// <summary>
        /// Accepts a stop within half the absolute mid price on either side of the mid, so a mid of
        /// 100 allows 50 to 150. The order must be an L2Order_BetInput; it is reached only from the
        /// bet-input branch.
        /// </summary>
        private static bool IsStopDistanceOutOfRange(L2Order_Fix order)
        {
            var stopMin = order.MidPrice - (Math.Abs(order.MidPrice) / 2);
            var stopMax = order.MidPrice + (Math.Abs(order.MidPrice) / 2);
            double stopDistance;
            // An absolute stop level is compared directly. Otherwise the level is the mid minus
            // the distance, so a distance of 60 on a mid of 100 gives 40, which is out of range.
            if ((order as L2Order_BetInput).AbsoluteStopLimit)
            {
                stopDistance = (order as L2Order_BetInput).AbsStopDistance;
            }
            else
            {
                stopDistance = order.MidPrice - order.StopDistance;
            }
            return (stopDistance < stopMin) || (stopDistance > stopMax);
        }

        #region other

        public IPriceDistanceRules GetDistanceRulesObject(InstrumentDefinitionClass _instrument, bool isDordaLix)
        {
            IPriceDistanceRules distanceRulesObj;
            InstrumentDefinitionOTC otcInstrument = _instrument as InstrumentDefinitionOTC;
            // Precedence is US account, then Dordalix (both the user flag and the caller's flag
            // must be set), then equity (shares, or betting instruments whose type contains
            // EQUITY), then non-equity.
            if (IsOnUsAccount())
            {
                distanceRulesObj = new USAccountPriceDistanceRules();
            }
            else if (_userManager.IsDordalixUser & isDordaLix)
            {
                // otcInstrument is null when the instrument is not OTC, and that null is passed on
                // as is.
                distanceRulesObj = new DordalixDistanceRules(otcInstrument);
            }
            else if (otcInstrument != null && (otcInstrument.IsShare ||
                                      (otcInstrument.IsBetting &&
                                       otcInstrument.InstrumentType != null && otcInstrument.InstrumentType.Contains(InstrumentTypeEnum.EQUITY.ToString()))))
            {
                distanceRulesObj = new EquityPriceDistanceRules(DistanceRulesValues.EquityValues);
            }
            else
            {
                distanceRulesObj = new NonEquityPriceDistanceRules();
            }
            return distanceRulesObj;
        }

        //notionalDistance
        private bool CheckNotionalDistance(IPriceDistanceRules distanceRules, string warningText, out bool userWasPrompted, InstrumentDefinitionClass instrument, L2Order_Fix order, Form hostForm, List<ICommonDealTicketControl> ticketControls)
        {
            // An empty string means in range. Any other text is the rule's DistanceText and
            // triggers the prompt.
            string returnText = CheckNotionalValueValid(distanceRules, order, instrument, ticketControls);
            if (returnText != string.Empty)
            {
                userWasPrompted = true;
                // The order counts as declined unless the user picks Yes.
                return ShowPriceDistanceDialog(returnText, warningText, hostForm) != DialogResult.Yes;
            }

            userWasPrompted = false;
            return false;
        }

        private bool CheckDistanceRules(IPriceDistanceRules distanceRulesInstance, double marketPrice, string warningText, out bool userWasPrompted, InstrumentDefinitionClass instrument, L2Order_Fix order, Form hostForm, List<ICommonDealTicketControl> ticketControls)
        {
            // The market price must be stored on the rules object first, because CheckPriceValid
            // reads it back from there.
            distanceRulesInstance.MarketPrice = marketPrice;
            if (PriceDistanceDeclined(distanceRulesInstance, warningText, out userWasPrompted, instrument, order, hostForm, ticketControls)) return true;
            return false;
        }

        private bool PriceDistanceDeclined(IPriceDistanceRules distanceRules, string warningTextbody, out bool userWasPrompted, InstrumentDefinitionClass instrument, L2Order_Fix order, Form hostForm, List<ICommonDealTicketControl> ticketControls)
        {
            string returnText = CheckPriceValid(distanceRules, order, instrument, ticketControls);
            if (returnText != string.Empty)
            {
                userWasPrompted = true;

                // Anything other than Yes, including closing the form another way, counts as
                // declined.
                return ShowPriceDistanceDialog(returnText, warningTextbody, hostForm) != DialogResult.Yes;
            }
            userWasPrompted = false;
            return false;
        }

        private DialogResult ShowFollowUpDialog(Form hostForm)
        {
            // The fill value is empty because this message has no {0}.
            var priceDistanceWarning = CreatePriceDistanceWarning(string.Empty, "US Account - please ensure accuracy. \nProceed?", hostForm);
            priceDistanceWarning.SetColor(Color.Red);
            var dialogResult = priceDistanceWarning.ShowDialog(hostForm);
            return dialogResult;
        }

        private bool IsOnUsAccount()
        {
            // Returns false when the coordinator has no account identifier or details, so a
            // missing identity is treated as a non-US account.
            return BetInputIdentityCoordinator.Instance.AccountIdentifier?.Details?.IsIGUSAccount == true;
        }

        private string CheckPriceValid(IPriceDistanceRules distanceRulesObj, L2Order_Fix _orderFix, InstrumentDefinitionClass _instrument, List<ICommonDealTicketControl> ticketControls)
        {
            bool isInRange = true;
            // With no instrument or order, or with a zero or NaN market price, the price counts as
            // in range and no prompt appears.
            if (_instrument != null && _orderFix != null && distanceRulesObj.MarketPrice != 0.0 && !double.IsNaN(distanceRulesObj.MarketPrice))
            {
                // Compares the unscaled ticket price with the market price that CheckDistanceRules
                // stored.
                isInRange = DistanceRulesInjector.CheckPriceDistanceForInstrument(distanceRulesObj, SelectedPrice(ticketControls), distanceRulesObj.MarketPrice);
            }
            return isInRange ? string.Empty : distanceRulesObj.DistanceText;
        }

        private string CheckNotionalValueValid(IPriceDistanceRules distanceRulesObj, L2Order_Fix _orderFix, InstrumentDefinitionClass _instrument, List<ICommonDealTicketControl> ticketControls)
        {
            bool isInRange = true;
            // When IsMinValue reports true for the quantity, the check is skipped and the value
            // counts as in range. The order is not null-checked here.
            if (_instrument != null && !_orderFix.Quantity.IsMinValue())
            {
                // Uses the scaled price, so the notional is worked out from the price as the
                // instrument formats it.
                isInRange = DistanceRulesInjector.CheckNotionalValue(distanceRulesObj, SelectedPrice(ticketControls, _orderFix, true), _orderFix.Quantity, _instrument.Currency);
            }
            return isInRange ? string.Empty : distanceRulesObj.DistanceText;
        }
        #endregion other

        /// <summary>
        /// Reads the price from the first control that is an IDealTicketBase. Returns 0.0 when
        /// there is none or the list is empty; a null list throws.
        /// </summary>
        public static double SelectedPrice(List<ICommonDealTicketControl> ticketControls, L2Order_Fix l2OrderFix = null, bool scale = false)
        {
            foreach (var control in ticketControls)
            {
                if (control is IDealTicketBase dealTicketBase)
                {
                    double unscaled = dealTicketBase.CurrentPriceSelected;
                    if (!scale)
                    {
                        return unscaled;
                    }
                    // With scale set, the price is round-tripped through the instrument's
                    // formatting: if the instrument formats 1.23456 as "1.23", the result is 1.23.
                    // Without an instrument, or if parsing fails, the raw price is returned.
                    if (l2OrderFix?.Instrument != null && double.TryParse(l2OrderFix.Instrument.FormatPriceAsString(unscaled), out double scaled)) return scaled;
                    return  dealTicketBase.CurrentPriceSelected;
                }
            }
            return 0.0;
        }
    }
}
