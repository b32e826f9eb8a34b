/*
 * Fetches a stockbroking charges estimate asynchronously and pushes the result to an
 * ISharesChargesView through a private SharesChargesModel. The completion callback clears the
 * view, then sets charges, commission and total on the model. Each setter fires PropertyChanged,
 * and the handler here turns that into view calls, so the view is only ever driven through model
 * changes or direct clears. Failures are logged and not rethrown.
 */
using System;
using IG.L2.FrontEnd.DealingRest.Exceptions;
using IG.L2.FrontEnd.DealingRest.Responses;
using L2.GeneralFunctionLibrary.EnumTypes;
using L2.GeneralFunctionLibrary.Logger;
using IG.L2.FrontEnd.DealingRest.Requests;
using IG.L2.FrontEnd.DealingRest.Services;

namespace L2.CommonControls.DealTicket.SharesCharges
{
    public sealed class SharesChargesPresenter : SharesChargesPresenterBase
    {
        private readonly ISharesChargesView _sharesChargesView;

        private readonly SharesChargesModel _sharesChargesModel;

        private readonly IEstimateChargesService _estimateChargesService;

        /// <summary>
        /// Serialises completion callbacks, so the clear-then-add sequences of two overlapping
        /// estimates cannot interleave in the view.
        /// </summary>
        private readonly object _estimateChargesLock = new object();

        public SharesChargesPresenter(ISharesChargesView sharesChargesView, IEstimateChargesService estimateChargesService)
        {
            _sharesChargesView = sharesChargesView;
            _estimateChargesService = estimateChargesService;
            _sharesChargesModel = new SharesChargesModel();
            // Without this subscription, setting model properties would never reach the view.
            _sharesChargesModel.PropertyChanged += SharesChargesModelOnPropertyChanged;
        }

        private void SharesChargesModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // These names must match the literal strings passed to OnPropertyChanged in
            // SharesChargesModel.
            if (e.PropertyName == "Charges")
            {
                // Rows are appended and never replaced, so any caller must clear the view first; a
                // null list makes this foreach throw.
                foreach (var c in _sharesChargesModel.Charges)
                {
                    _sharesChargesView.AddStockbrokingCharge(c);
                }
            }
            else if (e.PropertyName == "Commission")
            {
                _sharesChargesView.AddStockbrokingCharge(_sharesChargesModel.Commission);
            }
            else if (e.PropertyName == "Total")
            {
                _sharesChargesView.ShowTotal(_sharesChargesModel.Total);
            }
        }

        public void EstimateCharges(
            string account, 
            string epic, 
            string size, 
            TradeDirection direction, 
            string price, 
            string currency, 
            string channel)
        {
            // Any direction other than Buy is sent as "SELL".
            var directionText = direction == TradeDirection.Buy ? "BUY" : "SELL";
            _estimateChargesService.BeginEstimateCharges(
                new StockbrokingChargeEstimateL2Request(epic, directionText, price, currency, size, account, channel),
                OnEstimateChargesComplete, null);
        }

        public void UpdateSharesChargesModel(System.Collections.Generic.List<StockbrokingCharge> charges)
        {
            _sharesChargesModel.Charges = charges;
        }

        public void UpdateSharesChargesModel(StockbrokingCharge commission)
        {
            _sharesChargesModel.Commission = commission;
        }

        public void UpdateSharesChargesModel(MonetaryAmount total)
        {
            _sharesChargesModel.Total = total;
        }

        private void OnEstimateChargesComplete(IAsyncResult ar)
        {
            try
            {
                lock (_estimateChargesLock)
                {
                    // Failures that EndEstimateCharges surfaces land in the catch blocks below.
                    var chargesResponse = _estimateChargesService.EndEstimateCharges(ar);

                    // The clear comes first because the model setters only append to the view. The
                    // three assignments then add the charge rows, then the commission row, and
                    // show the total last.
                    _sharesChargesView.ClearStockbrokingCharges();

                    // add to own model 
                    _sharesChargesModel.Charges = chargesResponse.Charges;
                    _sharesChargesModel.Commission = chargesResponse.Commission;
                    _sharesChargesModel.Total = chargesResponse.TotalChargesAndCommissionTradeCurrency;
                }
            }
            catch (RestfulException<GlobalErrorsResponse> restfulException)
            {
                // The text is the first global error, or "Empty" when the response lists none.
                var error = string.Format("Restful Exception. Failed to update deal ticket commission and charges. Global Error: {0}", 
                    GetRestfulGlobalError(restfulException));
                Logger.LogError(error);
            }
            catch (RestfulException ex)
            {
                Logger.LogError("Restful Exception. Failed to update deal ticket commission and charges", ex);
            }
            catch (Exception ex)
            {
                // Any other failure, including a null charges list reaching the foreach above, is
                // logged and swallowed, and the view may be left cleared with only some rows.
                Logger.LogError("Failed to update trade commission and charges", ex);
            }
        }

        /// <summary>
        /// The view is cleared directly because Charges.Clear() empties the list in place without
        /// raising PropertyChanged. Commission and Total are replaced only if already set. Their
        /// setters do fire, so after a reset the view receives a commission row with amount 0 and
        /// empty text, and a total of 0 with an empty currency code.
        /// </summary>
        public void ResetChargesModel()
        {
            if (_sharesChargesView != null)
            {
                _sharesChargesView.ClearStockbrokingCharges();
            }

            if (_sharesChargesModel != null)
            {
                if (_sharesChargesModel.Charges != null)
                {
                    _sharesChargesModel.Charges.Clear();
                }

                if (_sharesChargesModel.Commission != null)
                {
                    _sharesChargesModel.Commission = new StockbrokingCharge
                    {
                        Amount = decimal.Zero,
                        CurrencyCode = string.Empty,
                        DisplayName = string.Empty,
                        Key = string.Empty
                    };
                }

                if (_sharesChargesModel.Total != null)
                {
                    _sharesChargesModel.Total = new MonetaryAmount
                    {
                        Amount = decimal.Zero,
                        CurrencyCode = string.Empty
                    };
                }
            }
        }
    }
}
