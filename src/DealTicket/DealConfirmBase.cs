/*
 * Shows a deal confirmation form that lays out a trading order as label/value rows in a list view.
 * Assigning an order through L2OrderFix records a type description and, once the window handle
 * exists, queues a rebuild of the list on the UI thread. An order assigned before then is cached
 * and assigned again from OnLoad. Rows come from a nested builder chosen per order: a general
 * builder, a bet-input builder for L2Order_BetInput orders, and a stacked variant whose
 * overridable value cells read N/A. Each Build method returns a two-cell item or null, and
 * FillInListView drops the nulls and writes each remaining item as a bold label row followed by a
 * value row.
 */
namespace L2.CommonControls.DealTicket
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;

    using L2.Business;
    using L2.Business.AccountManagement;
    using L2.Business.OrderManager;
    using L2.CommonControls.DealTicket.Interfaces;
    using L2.CommonControls.MiniPositions;
    using L2.GeneralFunctionLibrary;
    using L2.GeneralFunctionLibrary.Delegates;
    using L2.GeneralFunctionLibrary.EnumTypes;
    using L2.GeneralFunctionLibrary.Extension;
    using L2.GeneralFunctionLibrary.Logger;
    using L2.GeneralFunctionLibrary.Translator;

    using Logger = L2.GeneralFunctionLibrary.Logger.Logger;

    #endregion

    /// <summary>
    /// Base class for all Deal Confirms
    /// </summary>
    public class DealConfirmBase : SnapableForm, IDealConfirmForm, IOrderBoundControl
    {
        #region Static Fields and Constants

        /// <summary>
        /// Suffixes the bet-input builder appends after stop distances and stop levels: (T) for a
        /// trailing stop with a positive step, (G) for controlled risk, and (NG) otherwise.
        /// </summary>
        private const string STOPTYPE_G = "(G)";
        private const string STOPTYPE_NG = "(NG)";
        private const string STOPTYPE_T = "(T)";

        #endregion

        #region Events

        /// <summary>
        /// Raised by FireDealAcceptedOrDeclined with true when the deal was accepted and false when
        /// it was declined.
        /// </summary>
        public event BoolEventHandler OnDealAcceptedOrDeclined;

        #endregion

        #region Delegates

        private delegate bool PositionFilter(DataRow dataRow);

        #endregion

        #region Fields

        /// <summary>
        /// The order currently shown; set by the L2OrderFix setter once the handle exists, or
        /// directly through the L2Order property.
        /// </summary>
        private Business.L2Order_Fix _order;

        /// <summary>
        /// When non-null, the general builder formats stop, limit and price values with this
        /// instrument instead of the order's own.
        /// </summary>
        private InstrumentDefinitionClass _pricingInstrument;

        /// <summary>
        /// Holds an order assigned before the window handle was created, so that OnLoad can assign
        /// it again; OnLoad clears it after that replay.
        /// </summary>
        private Business.L2Order_Fix _cachedOrder;

        /// <summary>
        /// Target of the deferred list rebuild; while it is null, the L2OrderFix setter ignores new
        /// orders.
        /// </summary>
        private ListView _listView;

        /// <summary>
        /// Accumulated order type text; each assignment to OrderType appends to it rather than
        /// replacing it.
        /// </summary>
        private string _orderType;

        private MiniPositionsSelectionModel _positionsDataTable;

        /// <summary>
        /// When true, FillInListView uses the shorter row set, which leaves out stop and limit
        /// levels, stop and limit distances, and knockout.
        /// </summary>
        private bool _isStockBroking;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the L2Order for this dialog.
        /// </summary>
        /// <value>The L2Order for this dialog.</value>
        protected L2Order_Fix L2Order
        {
            get
            {
                return _order;
            }

            // Writes the field directly, with no OrderAssigned call, no OrderType update and no
            // list refresh, unlike the L2OrderFix setter.
            set
            {
                _order = value;
            }
        }

        /// <summary>
        /// Gets or sets the CachedOrder.
        /// </summary>
        /// <value>The CachedOrder (type Business.L2Order_Fix).</value>
        public Business.L2Order_Fix CachedOrder
        {
            get
            {
                return _cachedOrder;
            }

            set
            {
                _cachedOrder = value;
            }
        }

        /// <summary>
        /// Gets or sets the DisplayList.
        /// </summary>
        /// <value>The DisplayList (type ListView).</value>
        protected ListView DisplayList
        {
            get
            {
                return _listView;
            }

            set
            {
                _listView = value;
            }
        }

        /// <summary>
        /// Gets or sets the L2OrderFix.
        /// </summary>
        /// <value>The L2OrderFix (type Business.L2Order_Fix).</value>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual L2Order_Fix L2OrderFix
        {
            get
            {
                return _order;
            }

            set
            {
                // Before the handle exists, BeginInvoke cannot be used, so the value is only
                // cached for OnLoad. After that, a null value or a missing DisplayList leaves the
                // current order untouched.
                if (!IsHandleCreated)
                {
                    _cachedOrder = value;
                    return;
                }
                if (value == null || DisplayList == null) return;
                _order = value;
                // Hook for derived forms; it runs after _order is updated and before the type text
                // and the list refresh.
                OrderAssigned();


                // Goes through the OrderType setter, so it appends: a first order of type "Limit"
                // and a second of type "Stop" leave the text "Limit \ Stop".
                OrderType = GetOrderTypeDescription(value);

                // The list is rebuilt later from the UI message loop. The lambda reads _order when
                // it runs, so it shows whichever order is current at that moment. It passes false
                // for the stacked flag, so only the general or bet-input builder is used here.
                BeginInvoke(new MethodInvoker(() =>
                {
                    FillInListView(DisplayList, _order, OrderType, PositionsDataTable, false);
                }));
            }
        }

        /// <summary>
        /// Gets or sets the type of the order.
        /// </summary>
        /// <value>The type of the order.</value>
        public string OrderType
        {
            get
            {
                return _orderType;
            }
            set
            {
                // Existing non-empty text is kept as a prefix: setting "Stop" when the text is
                // "Limit" stores "Limit \ Stop". When the current text is null or empty, the value
                // is stored as given.
                if (_orderType != null && _orderType.Length > 0)
                    value = _orderType + " \\ " + value;
                _orderType = value;
            }
        }

        /// <summary>
        /// Gets or sets the DataTable for miniPositions
        /// </summary>
        /// <value>The miniPositions DataTable.</value>
        public MiniPositionsSelectionModel PositionsDataTable
        {
            get { return _positionsDataTable; }
            set { _positionsDataTable = value; }
        }

        /// <summary>
        /// Gets or sets the pricing instrument.
        /// </summary>
        /// <value>The pricing instrument.</value>
        public InstrumentDefinitionClass PricingInstrument
        {
            get
            {
                return _pricingInstrument;
            }
            set
            {
                _pricingInstrument = value;
            }
        }

        /// <summary>
        /// Determines whether this instance is stockbroking.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance is stockbroking; otherwise, <c>false</c>.
        /// </returns>
        public bool IsStockbroking
        {
            get
            {
                return _isStockBroking;
            }
            set
            {
                _isStockBroking = value;
            }
        }
        #endregion
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DealConfirmBase"/> class.
        /// </summary>
        protected DealConfirmBase()
            : base()
        {
            // A manual start position makes the form open at its Location value instead of a
            // position chosen by Windows.
            StartPosition = FormStartPosition.Manual;
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Gets the type of the order description.
        /// </summary>
        /// <returns></returns>
        public static string GetOrderTypeDescription(Business.L2Order_Fix order)
        {
            // Stays empty when a multiple-type order has no WorkingOrderDefinition behind it.
            var orderTypeString = string.Empty;
            var translator = Translator.Instance;

            // Any action mode other than Normal or None gets a prefix: Parent gives the translated
            // word plus " \ ", Wave and IfOCO give "Wave \ ", and other modes get none. The type
            // description follows, or nothing when Type is null, so a Wave order of type "Limit"
            // gives "Wave \ Limit".
            if (order.ActionMode != EActionModes.Normal && order.ActionMode != EActionModes.None)
            {
                orderTypeString = string.Format("{0}{1}",
                      order.ActionMode == EActionModes.Parent ? translator.GetWord("Parent") + " \\ " :
                     (order.ActionMode == EActionModes.Wave || order.ActionMode == EActionModes.IfOCO ? "Wave \\ " :
                     ""),
                      order.Type != null ? DefaultOrderTypeDesc(order) : "");
            }
            else
            {
                // Multiple-type orders take their display text from the working order definition
                // reached through the L2Order base order; the cast requires the order to be an
                // L2Order.
                if (order.Type is MultipleOrderType)
                {
                    var workingOrderDefinition = ((L2Order)order).BaseOrder as WorkingOrderDefinition;
                    if (workingOrderDefinition != null)
                    {
                        orderTypeString = workingOrderDefinition.DisplayOrderType;
                    }
                }
                else
                {
                    orderTypeString = DefaultOrderTypeDesc(order);
                }
            }
            return orderTypeString;
        }

        /// <summary>
        /// Deactivates the submit button.
        /// </summary>
        public virtual void DeactivateSubmitButton()
        {
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Form.Load"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first so the handle exists and the L2OrderFix assignment below
            // takes its full path instead of caching the order again.
            base.OnLoad(e);
            if (_cachedOrder != null)
            {
                L2OrderFix = _cachedOrder;
                // Cleared so the cached order is replayed only once.
                _cachedOrder = null;
            }
        }

        /// <summary>
        /// Sends the current mouse location as a WM_NCLButtonDown message.
        /// </summary>
        /// <remarks>
        ///  This will force the dialog to be dragged by the mouse.
        /// </remarks>
        protected void SendMouseLocation()
        {
            Capture = false;

            // The last argument packs the mouse position with X in the low 16 bits and Y in the
            // high 16 bits; X = 100 and Y = 50 give 100 + (50 << 16) = 3276900.
            var wmsg = Message.Create(
                  Handle,
                  161,
                  (IntPtr)2,
                  (IntPtr)(MousePosition.X + (MousePosition.Y << 16)));

            // The message is handed straight to StickyWndProc rather than posted to the message
            // queue.
            StickyWndProc(ref wmsg);
        }
        #endregion
        #region Methods
        /// <summary>
        /// Always reads as an empty string; assigned values are discarded.
        /// </summary>
        public string Consideration
        {
            get
            {
                return string.Empty;
            }
            set
            {
            }
        }

        /// <summary>
        /// Fires the DealAcceptedOrDeclined event.
        /// </summary>
        /// <param name="accepted">True if the deal was accepted, false otherwise.</param>
        protected void FireDealAcceptedOrDeclined(bool accepted)
        {
            // The null check covers the case with no subscribers, where the event field is null.
            if (OnDealAcceptedOrDeclined != null)
                OnDealAcceptedOrDeclined(this, accepted);
        }
        /// <summary>
        /// Fills in market labels.
        /// </summary>
        /// <param name="labelControl">The component holding the label.</param>
        /// <param name="valueControl">The component holding the value.</param>
        /// <param name="order">The order.</param>
        /// <param name="isStackedCapCheck">Stacked cap check flag.</param>
        public void FillInMarketLabels(Control labelControl, Control valueControl, Business.L2Order_Fix order, bool isStackedCapCheck)
        {
            ListViewItemsBuilder builer;
            // The builder choice mirrors FillInListView, but with an empty order type and no
            // positions because only the market row is read. The stacked path casts the order to
            // L2Order_BetInput, so that flag needs a bet-input order.
            if (isStackedCapCheck)
                builer = new ListViewItemsStackedBuilder((L2Order_BetInput)order, string.Empty, null);
            else if (order is L2Order_BetInput)
                builer = new ListViewItemsBetInputBuilder(order as L2Order_BetInput, string.Empty, null);
            else
                builer = new ListViewItemsBuilder(order, string.Empty, null, PricingInstrument);
            // Each BuildMarket call creates a new item. Cell 0 is the translated "Market:" label
            // and cell 1 is the symbol, or N/A when the stacked builder is used.
            string label = builer.BuildMarket().SubItems[0].Text;
            string value = builer.BuildMarket().SubItems[1].Text;
            labelControl.Text = label;
            valueControl.Text = value;
        }

        /// <summary>
        /// Fills in list view.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="order">The order.</param>
        /// <param name="orderType">Type of the order.</param>
        /// <param name="positionsDataTable">The positions data table.</param>
        /// <param name="isStackedCapCheck">Stacked cap check flag.</param>
        public void FillInListView(ListView view, Business.L2Order_Fix order, string orderType, MiniPositionsSelectionModel positionsDataTable, bool isStackedCapCheck)
        {
            ListViewItemsBuilder builder;
            // A stacked check casts to L2Order_BetInput. Otherwise, bet-input orders get the
            // bet-input builder, and all other orders get the general builder with
            // PricingInstrument.
            if (isStackedCapCheck)
                builder = new ListViewItemsStackedBuilder((L2Order_BetInput)order, orderType, positionsDataTable);
            else if (order is L2Order_BetInput)
                builder = new ListViewItemsBetInputBuilder(order as L2Order_BetInput, orderType, positionsDataTable);
            else
                builder = new ListViewItemsBuilder(order, orderType, positionsDataTable, PricingInstrument);

            ListViewItem[] itemsArray;
            // Stockbroking forms and orders with the SiteTypePhysicalAbr site type get ten
            // candidate rows. All others get fifteen, which add stop level, stop distance, limit
            // level, limit distance and knockout. The array order is the display order.
            if (_isStockBroking || order.AccountSiteType == AccountSiteType.SiteTypePhysicalAbr)
            {
                itemsArray = new ListViewItem[] {
                     builder.BuildOrderType(),
                     builder.BuildSizeDirection(),
                     builder.BuildPrompt(),
                     builder.BuildPrice(),
                     builder.BuildCurrency(),
                     builder.BuildExpires(),
                     builder.BuildStop(),
                     builder.BuildLimit(),
                     builder.BuildStep(),
                     builder.BuildTranche()
                };
            }
            else
            {
                itemsArray = new ListViewItem[] {
                     builder.BuildOrderType(),
                     builder.BuildSizeDirection(),
                     builder.BuildPrompt(),
                     builder.BuildPrice(),
                     builder.BuildCurrency(),
                     builder.BuildExpires(),
                     builder.BuildStop(),
                     builder.BuildLimit(),
                     builder.BuildStoplevel(),
                     builder.BuildStopDistance(),                     
                     builder.BuildStep(),
                     builder.BuildLimitlevel(),
                     builder.BuildLimitDistance(),
                     builder.BuildTranche(),
                     builder.BuildKnockout()
                };

            }

            var rows = new List<ListViewItem>();
            view.Items.Clear();

            // A null item means the row does not apply, so it is skipped. Each kept item becomes
            // two single-column rows, the label in bold and the value beneath it, so four kept
            // items yield eight rows.
            foreach (ListViewItem item in itemsArray)
            {
                if (item != null)
                {
                    ListViewItem row = new ListViewItem(item.SubItems[0].Text);
                    //set first item bold
                    row.Font = new Font(row.Font, FontStyle.Bold);
                    rows.Add(row);
                    rows.Add(new ListViewItem(item.SubItems[1].Text));
                }
            }

            // Rows are gathered first and then added in one AddRange call.
            view.Items.Clear();
            view.Items.AddRange(rows.ToArray());
        }

        /// <summary>
        /// Called when OrderAssigned 
        /// </summary>
        protected virtual void OrderAssigned()
        {

        }

        /// <summary>
        /// Creates a more detailed description of the order type.
        /// </summary>
        /// <param name="order">The order</param>
        /// <returns>A string describing the order type</returns>
        protected static string DefaultOrderTypeDesc(L2Order_Fix order)
        {
            string orderTypeDesc = order.Type.ToString();
            // Bet-input orders whose type text is "At Quote" are relabelled "Bet Input". That is
            // the exact text the bet-input builder's GetOrderItem2 tests for to build its Deal
            // text.
            if ((order as L2Order_BetInput) != null && orderTypeDesc == "At Quote")
            {
                orderTypeDesc = "Bet Input";
            }
            return orderTypeDesc;
        }

        /// <summary>
        /// Gets the account id from L2Order.
        /// </summary>
        /// <returns>string</returns>
        protected string GetAccountId()
        {
            // The sub-account wins when it exists and has a non-empty account; otherwise the main
            // account profile's account is returned, so that profile must then be non-null.
            return _order.SubAccountProfile != null && !string.IsNullOrEmpty(_order.SubAccountProfile.Account) ?
                _order.SubAccountProfile.Account : _order.AccountProfile.Account;
        }
        #endregion
        #region Nested Types

        /// <summary>
        /// Builder for stacked cap checks. It keeps the bet-input rules that decide which rows
        /// appear, but every value method overridden below returns N/A. Labels are still
        /// translated, and the knockout value, which comes from a private method, still shows the
        /// real level.
        /// </summary>
        private class ListViewItemsStackedBuilder : ListViewItemsBetInputBuilder
        {
            #region Fields

            private const string NA = "N/A";

            #endregion

            #region Constructors and Destructors

            public ListViewItemsStackedBuilder(L2Order_BetInput order, string orderType, MiniPositionsSelectionModel positionsDataTable)
                : base(order, orderType, positionsDataTable)
            {
            }

            #endregion

            #region Methods

            protected override string GetAccountItem2()
            {
                return NA;
            }

            protected override string GetCurrencyItem2()
            {
                return NA;
            }

            protected override string GetExpiresItem2()
            {
                return NA;
            }

            protected override string GetLimitDistanceItem2()
            {
                return NA;
            }

            protected override string GetLimitItem2()
            {
                return NA;
            }

            protected override string GetMarketItem2()
            {
                return NA;
            }

            protected override string GetLimitLevelItem2()
            {
                return NA;
            }

            protected override string GetOrderItem2()
            {
                return NA;
            }

            protected override string GetPriceItem2()
            {
                return NA;
            }

            protected override string GetPromptItem2()
            {
                return NA;
            }

            protected override string GetStopItem2()
            {
                return NA;
            }

            protected override string GetStoplevelItem2()
            {
                return NA;
            }

            protected override string GetSizeDirectionItem2()
            {
                return NA;
            }

            protected override string GetStepItem2()
            {
                return NA;
            }

            protected override string GetStopDistanceItem2()
            {
                return NA;
            }

            protected override string GetTrancheItem2()
            {
                return NA;
            }

            #endregion
        }

        /// <summary>
        /// General row builder. Each Build method pairs a label from an Item1 method with a value
        /// from an Item2 method, and returns null when the row does not apply. Size/direction,
        /// prompt, currency, expiry, step and the level rows return null here and produce rows only
        /// in the bet-input subclass.
        /// </summary>
        private class ListViewItemsBuilder
        {
            #region Fields

            private readonly Business.L2Order_Fix _order;

            /// <summary>
            /// Order type text for the order type row; this class shows it unchanged, and the
            /// bet-input override maps it to a shorter word.
            /// </summary>
            protected readonly string _orderType;

            /// <summary>
            /// Open-position selection used by the bet-input builder to decide between Closing and
            /// Opening; it may be null.
            /// </summary>
            protected readonly MiniPositionsSelectionModel _positionsDataTable;

            private readonly InstrumentDefinitionClass _pricingInstrument;

            #endregion

            #region Constructors and Destructors

            public ListViewItemsBuilder(Business.L2Order_Fix order, string orderType, MiniPositionsSelectionModel positionsDataTable, InstrumentDefinitionClass pricingInstrument)
            {
                _order = order;
                _orderType = orderType;
                _positionsDataTable = positionsDataTable;
                _pricingInstrument = pricingInstrument;
            }

            #endregion
            #region Public Methods and Operators

            /// <summary>
            /// Always returns a row, although its value cell can be empty; the bet-input subclass
            /// hides it when stops and limits are absolute.
            /// </summary>
            public virtual ListViewItem BuildLimitDistance()
            {
                return new ListViewItem(new[] { GetLimitDistanceItem1(), GetLimitDistanceItem2() });
            }

            protected virtual string GetLimitDistanceItem1()
            {
                return _translator.GetWord("Limit Distance") + ":";
            }
            protected virtual string GetLimitDistanceItem2()
            {
                // In the general builder the distance carries no stop type suffix.
                return GetStopLimitDistance(_order.LimitDistance, string.Empty);
            }
            protected readonly Translator _translator = Translator.Instance;

            public virtual ListViewItem BuildStopDistance()
            {
                return new ListViewItem(new[] { GetStopDistanceItem1(), GetStopDistanceItem2() });
            }
            protected virtual string GetStopDistanceItem1()
            {
                return _translator.GetWord("Stop Distance") + ":";
            }

            /// <summary>
            /// Negative or NaN distances give an empty cell. Other values use two decimals in the
            /// current culture plus the stop type: 5.5 with "(G)" gives "5.50 (G)", and with an
            /// empty type it gives "5.50 " with a trailing space. Zero still prints as "0.00 ".
            /// </summary>
            protected string GetStopLimitDistance(double distance, string stopType)
            {
                if (double.IsNaN(distance) || distance < 0)
                {
                    return string.Empty;
                }
                
                return string.Format("{0:F2} {1}", distance, stopType);
            }

            /// <summary>
            /// Unlike distances, zero or NaN levels give an empty cell, while negative levels are
            /// shown. The value is rounded to five decimals, so 1.234567 with "(NG)" gives "1.23457
            /// (NG)".
            /// </summary>
            protected string GetAbsoluteStopLimit(double val, string stopType)
            {
                if (double.IsNaN(val) || val == 0)
                {
                    return string.Empty;
                }

                return string.Format("{0} {1}", Math.Round(val,5), stopType);
            }
            
            protected virtual string GetStopDistanceItem2()
            {
                return GetStopLimitDistance(_order.StopDistance, string.Empty);
            }
            /// <summary>
            /// Level rows apply only to bet-input orders quoted in absolutes; see the subclass
            /// override.
            /// </summary>
            public virtual ListViewItem BuildStoplevel()
            {
                return null;
            }
            public virtual ListViewItem BuildLimitlevel()
            {
                return null;
            }

            /// <summary>
            /// True only when the order type carries a tranche quantity and that quantity is above
            /// zero.
            /// </summary>
            protected bool IsTrancheSizeSet { get { return (_order.Type is IOrderType_TranchQty && (_order.Type as IOrderType_TranchQty).TranchSize > 0); } }

            public virtual ListViewItem BuildTranche()
            {
                if (IsTrancheSizeSet)
                {
                    return new ListViewItem(new[] { GetTrancheItem1(), GetTrancheItem2() });
                }
                return null;
            }
            protected virtual string GetTrancheItem1()
            {
                return _translator.GetWord("Tranche") + ":";
            }
            protected virtual string GetTrancheItem2()
            {
                // The tranche size is converted to double and formatted with the order
                // instrument's price format, not with PricingInstrument.
                return _order.Instrument.FormatPriceAsString(((IOrderType_TranchQty)_order.Type).TranchSize.ToDouble());
            }

            public virtual ListViewItem BuildKnockout()
            {
                L2Order_BetInput bi = _order as L2Order_BetInput;
                // Only bet-input orders with a knockout level that is neither NaN nor zero get a
                // row.
                if (bi != null && !double.IsNaN(bi.KnockoutLevel) && bi.KnockoutLevel != 0)
                {
                    return new ListViewItem(new[] { GetKnockoutItem1(), GetKnockoutItem2() });
                }
                return null;
            }

            private string GetKnockoutItem2()
            {
                L2Order_BetInput bi = _order as L2Order_BetInput;
                if (bi != null && !double.IsNaN(bi.KnockoutLevel) && bi.KnockoutLevel != 0)
                {
                    // Uses the same test as BuildKnockout, so through that method the "0.0"
                    // fallback is not reached; the level is shown with default double formatting.
                    return bi.KnockoutLevel.ToString();
                }
                return "0.0";
            }

            private string GetKnockoutItem1()
            {
                // A fixed label that does not go through the translator.
                return "Knockout:";
            }
            public virtual ListViewItem BuildLimit()
            {
                // The limit row needs a limit-price order type with a positive price; a zero or
                // negative price hides it.
                if (_order.Type is IOrderType_LimitPrice && ((IOrderType_LimitPrice)_order.Type).LimitPrice > 0)
                {
                    return new ListViewItem(new[] { GetLimitItem1(), GetLimitItem2() });
                }
                return null;
            }
            protected virtual string GetLimitItem1()
            {
                return _translator.GetWord("Limit") + ":";
            }
            protected virtual string GetLimitItem2()
            {
                // PricingInstrument, when set, decides the price format; otherwise the order's own
                // instrument does.
                InstrumentDefinitionClass pricingInstrument = _pricingInstrument ?? _order.Instrument;
                string valueString = pricingInstrument.FormatPriceAsString(((IOrderType_LimitPrice)(this._order.Type)).LimitPrice);
                return valueString;
            }

            public virtual ListViewItem BuildStop()
            {
                // The stop row needs a stop-price order type with a positive price, the same rule
                // as the limit row.
                if (_order.Type is IOrderType_StopPrice && ((IOrderType_StopPrice)_order.Type).StopPrice > 0)
                {
                    return new ListViewItem(new[] { GetStopItem1(), GetStopItem2() });
                }
                return null;
            }
            protected virtual string GetStopItem1()
            {
                return _translator.GetWord("Stop") + ":";
            }
            protected virtual string GetStopItem2()
            {
                InstrumentDefinitionClass pricingInstrument = _pricingInstrument ?? _order.Instrument;
                string valueString = pricingInstrument.FormatPriceAsString(((IOrderType_StopPrice)(this._order.Type)).StopPrice);
                return valueString;
            }

            public virtual ListViewItem BuildExpires()
            {
                return null;
            }
            public virtual ListViewItem BuildCurrency()
            {
                return null;
            }

            public virtual ListViewItem BuildPrice()
            {
                // The price row appears only for at-quote order types, which the cast in
                // GetPriceItem2 depends on.
                if (_order.Type is OrderType_AtQuote)
                {
                    return new ListViewItem(new[] { GetPriceItem1(), GetPriceItem2() });
                }
                return null;
            }
            protected virtual string GetPriceItem1()
            {
                return _translator.GetWord("Price") + ":";
            }
            protected virtual string GetPriceItem2()
            {
                double optionalPrice = ((OrderType_AtQuote)(this._order.Type)).OptionalPrice;
                InstrumentDefinitionClass pricingInstrument = _pricingInstrument ?? _order.Instrument;
                L2Order_BetInput bi = _order as L2Order_BetInput;
                // A non-empty KnockoutPriceDiff on a bet-input order is shown as it is, in place
                // of the formatted optional price.
                if (bi != null && !string.IsNullOrEmpty(bi.KnockoutPriceDiff))
                    return bi.KnockoutPriceDiff;

                return pricingInstrument.FormatPriceAsString(optionalPrice);
            }
            public virtual ListViewItem BuildAccount()
            {
                return new ListViewItem(new[] { GetAccountItem1(), GetAccountItem2() });
            }
            protected virtual string GetAccountItem1()
            {
                return _translator.GetWord("Account") + ":";
            }
            protected virtual string GetAccountItem2()
            {
                // Same account rule as DealConfirmBase.GetAccountId: a non-empty sub-account
                // first, then the main account.
                return _order.SubAccountProfile != null && !string.IsNullOrEmpty(_order.SubAccountProfile.Account) ? _order.SubAccountProfile.Account : _order.AccountProfile.Account;
            }
            public virtual ListViewItem BuildOrderType()
            {
                // Always produces a row, even when the order type text is empty.
                return new ListViewItem(new[] { GetOrderItem1(), GetOrderItem2() });
            }
            protected virtual string GetOrderItem1()
            {
                return _translator.GetWord("OrderType") + ":";
            }
            protected virtual string GetOrderItem2()
            {
                // Returns the accumulated text unchanged, for example "Parent \ Limit".
                return _orderType;
            }

            public virtual ListViewItem BuildSizeDirection()
            {
                return null;
            }

            public virtual ListViewItem BuildMarket()
            {
                return new ListViewItem(new[] { GetMarketItem1(), GetMarketItem2() });
            }
            protected virtual string GetMarketItem1()
            {
                return _translator.GetWord("Market") + ":";
            }
            protected virtual string GetMarketItem2()
            {
                // SOR_Value is shown when non-empty; otherwise the instrument's display symbol is.
                return string.IsNullOrEmpty(_order.Instrument.SOR_Value) ? _order.Instrument.DisplaySymbol : _order.Instrument.SOR_Value;
            }
            public virtual ListViewItem BuildPrompt()
            {
                return null;
            }

            public virtual ListViewItem BuildStep()
            {
                return null;
            }

            #endregion
        }

        /// <summary>
        /// Builder for L2Order_BetInput orders. It adds size/direction, currency, expiry, step and
        /// prompt rows. It uses AbsoluteStopLimit to choose between the distance rows and the
        /// absolute level rows.
        /// </summary>
        private class ListViewItemsBetInputBuilder : ListViewItemsBuilder
        {
            #region Fields

            /// <summary>
            /// The same order as the base field, typed as L2Order_BetInput to reach the bet-input
            /// members.
            /// </summary>
            private readonly L2Order_BetInput _order;

            #endregion

            #region Constructors and Destructors

            /// <summary>
            /// Passing a null pricing instrument means every price this builder formats uses the
            /// order's own instrument.
            /// </summary>
            public ListViewItemsBetInputBuilder(L2Order_BetInput order, string orderType, MiniPositionsSelectionModel positionsDataTable)
                : base(order, orderType, positionsDataTable, null)
            {
                _order = order;
            }

            #endregion

            #region Public Methods and Operators

            /// <summary>
            /// Distance rows and level rows are exclusive. When AbsoluteStopLimit is true only
            /// Stoplevel and Limitlevel appear; otherwise only the two distance rows do.
            /// </summary>
            public override ListViewItem BuildLimitDistance()
            {
                // skip when markets are quoted in absolutes
                if (!_order.AbsoluteStopLimit)
                    return new ListViewItem(new[] { GetLimitDistanceItem1(), GetLimitDistanceItem2() });
                
                return null;
            }
            protected override string GetLimitDistanceItem2()
            {
                return GetStopLimitDistance(_order.LimitDistance, string.Empty);
            }
            public override ListViewItem BuildStopDistance()
            {
                // Skip if on markets Stop and Limit are accepted in absolutes
                if (!_order.AbsoluteStopLimit)
                    return new ListViewItem(new[] { GetStopDistanceItem1(), GetStopDistanceItem2() });
                
                return null;
            }
            public override ListViewItem BuildStep()
            {
                // The step row appears for any trailing stop, even one whose step is zero.
                return _order.TrailingStop ? new ListViewItem(new[] { GetStepItem1(), GetStepItem2() }) : null;
            }
            protected virtual string GetStepItem1()
            {
                return "Step:";
            }
            protected virtual string GetStepItem2()
            {
                // Invariant culture writes the step with a dot as the decimal separator, whatever
                // the user's locale.
                return _order.TrailingStep.ToString(CultureInfo.InvariantCulture);
            }
            protected override string GetStopDistanceItem2()
            {
                // A trailing stop with a positive step takes precedence, then controlled risk. A
                // trailing stop with step 0 and controlled risk gives "(G)", while one with step 2
                // gives "(T)".
                var stopType = _order.TrailingStop && _order.TrailingStep > 0 ? STOPTYPE_T : _order.ControlledRisk ? STOPTYPE_G : STOPTYPE_NG;
                return GetStopLimitDistance(_order.StopDistance, stopType);
            }
            protected virtual string GetStoplevelItem1()
            {
                return _translator.GetWord("Stoplevel") + ":";
            }
            protected virtual string GetStoplevelItem2()
            {
                var stopType = _order.TrailingStop && _order.TrailingStep > 0 ? STOPTYPE_T : _order.ControlledRisk ? STOPTYPE_G : STOPTYPE_NG;
                // The stop level uses the same suffix rule as the stop distance, while the limit
                // level gets no suffix.
                return GetAbsoluteStopLimit(_order.AbsStopDistance, stopType);
            }
            public override ListViewItem BuildStoplevel()
            {
                if (_order.AbsoluteStopLimit)
                {
                    return new ListViewItem(new[] { GetStoplevelItem1(), GetStoplevelItem2() });
                }

                return base.BuildStoplevel();
            }

            public override ListViewItem BuildLimitlevel()
            {
                if (_order.AbsoluteStopLimit)
                {
                    return new ListViewItem(new[] { GetLimitLevelItem1(), GetLimitLevelItem2() });
                }
                
                return base.BuildLimitlevel();
            }
            protected virtual string GetLimitLevelItem1()
            {
                return _translator.GetWord("Limitlevel");
            }
            protected virtual string GetLimitLevelItem2()
            {
                return GetAbsoluteStopLimit(_order.AbsLimitDistance, string.Empty);
            }
            public override ListViewItem BuildExpires()
            {
                // Only a date-based time in force gets an Expires row.
                return _order.Type.TimeInForce is ITimeInForce_Date ? new ListViewItem(new[] { GetExpiresItem1(), GetExpiresItem2() }) : null;
            }
            protected virtual string GetExpiresItem1()
            {
                return "Expires:";
            }
            protected virtual string GetExpiresItem2()
            {
                var valueDate = (ITimeInForce_Date)_order.Type.TimeInForce;
                var dateTime = valueDate.Date;
                // The stored date is converted to local time and shown as day/month/two-digit year
                // with a 24-hour time.
                DateTime date = dateTime.ToLocalTime();
                string valueString = date.ToString("dd/MM/yy HH:mm");
                return valueString;
            }
            public override ListViewItem BuildSizeDirection()
            {
                return new ListViewItem(new[] { GetSizeDirectionItem1(), GetSizeDirectionItem2() });
            }

            public override ListViewItem BuildCurrency()
            {
                // Always produces a row; the value is the prefix of the currency that the mapping
                // returns for the order's currency.
                return new ListViewItem(new[] { GetCurrencyItem1(), GetCurrencyItem2() });
            }
            protected virtual string GetCurrencyItem1()
            {
                return _translator.GetWord("Currency") + ":";
            }
            protected virtual string GetCurrencyItem2()
            {
                Currency currency = CurrencyMappingFactory.Instance.GetCurrency(_order.Currency);
                return currency.Prefix;
            }

            protected override string GetPriceItem2()
            {
                double optionalPrice = ((OrderType_AtQuote)(this._order.Type)).OptionalPrice;
                // Controlled-risk orders without a CRS override show the formatted optional price
                // for a buy or a sell, skipping any knockout price text. Other orders, or a side
                // that is neither buy nor sell, fall back to the base rule.
                if (_order.ControlledRisk && !_order.CRSOverride)
                {
                    if (_order.Side.Direction == TradeDirection.Buy)
                    {
                        string buyingPrice = _order.Instrument.FormatPriceAsString(optionalPrice);
                        return buyingPrice;
                    }

                    if (_order.Side.Direction == TradeDirection.Sell)
                    {
                        string sellingPrice = _order.Instrument.FormatPriceAsString(optionalPrice);
                        return sellingPrice;
                    }
                }
                return base.GetPriceItem2();
            }
            protected virtual string GetSizeDirectionItem1()
            {
                return _translator.GetWord("SizeDirection") + ":";
            }
            protected virtual string GetSizeDirectionItem2()
            {
                var currency = CurrencyMappingFactory.Instance.GetCurrency(_order.Currency);
                var instrument = _order.Instrument as InstrumentDefinitionOTC;
                // Starts with the direction symbol, the quantity and a trailing space; any side
                // other than Buy gets the sell symbol. Buying 10 on a betting, non-CFD instrument
                // with prefix "£" ends as the buy symbol followed by "10 £/pt".
                var sizeDirection = string.Format("{0}{1} ", _order.Side.Direction == TradeDirection.Buy ? TradeDirectionSymbol.Buy.GetEnumDescription() : TradeDirectionSymbol.Sell.GetEnumDescription(), _order.Quantity);

                if (instrument != null && instrument.IsBetting && instrument.IsCFD)
                {
                    sizeDirection = TryAddUnitType(instrument, sizeDirection, currency, "/pt");
                }
                else if (instrument != null && instrument.IsBetting)
                {
                    sizeDirection = string.Format("{0}{1}{2}", sizeDirection, currency.Prefix, "/pt");
                }
                else
                {
                    // This branch is also reached when the instrument is not OTC, in which case
                    // Resolve receives null. Any unit other than Contracts is labelled as shares.
                    var resolver = new SizeUnitTypeResolver();
                    var unitType = resolver.Resolve(instrument);
                    var size = unitType == SizeUnitType.Contracts ? _translator.GetWord("Contracts") : _translator.GetWord("Shares");
                    sizeDirection = string.Format("{0}{1}", sizeDirection, size);
                }

                return sizeDirection;
            }

            /// <summary>
            /// Appends the unit for betting CFD instruments. A unit type with no matching case
            /// leaves the text unchanged. Any exception is caught and logged only when debug
            /// logging is on, and the text is returned without a unit.
            /// </summary>
            private string TryAddUnitType(InstrumentDefinitionOTC otc, string sizeDirection, Currency currency, string points)
            {
                try
                {
                    var resolver = new SizeUnitTypeResolver();

                    switch (resolver.Resolve(otc))
                    {
                        case SizeUnitType.Contracts:
                            sizeDirection = string.Format("{0}{1}", sizeDirection, _translator.GetWord("Contracts"));
                            break;
                        case SizeUnitType.Shares:
                            sizeDirection = string.Format("{0}{1}", sizeDirection, _translator.GetWord("Shares"));
                            break;
                        case SizeUnitType.AmountPerPoint:
                        case SizeUnitType.AmountPerPointAbbreviated:
                            sizeDirection = string.Format("{0}{1}{2}", sizeDirection, currency.Prefix, points);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    if (Logger.IsDebugEnabled())
                        Logger.LogError("Failed to get UnitType for OTC instrument.", ex);
                }


                return sizeDirection;
            }

            /// <summary>
            /// Classifies the deal as Force Open, Closing or Opening. GetOrderItem2 calls it only
            /// with a non-null table, and the non-explicit branch reads the table without a null
            /// check.
            /// </summary>
            private static string GetNatureOfDeal(L2Order_OTC order, MiniPositionsSelectionModel positionsDataTable)
            {
                bool isClosingOnly = false;
                if (positionsDataTable != null)
                    isClosingOnly = positionsDataTable.IsExplicitClose;

                // A null ForceOpen counts as false.
                var isForceOpen = order.ForceOpen.HasValue && order.ForceOpen.Value;
                var natureOfDeal = string.Empty;
                if (isForceOpen)
                {
                    natureOfDeal = "Force Open";
                }
                else
                {
                    if (isClosingOnly)
                    {
                        decimal openTradesSize = 0;

                        if (positionsDataTable != null)
                            openTradesSize = Math.Abs(positionsDataTable.SelectedSize);

                        // An explicit close compares against the absolute selected size: with a
                        // selected size of -8, a quantity of 5 gives Closing and a quantity of 9
                        // gives Opening.
                        natureOfDeal = order.Quantity <= openTradesSize
                            ? "Closing"
                            : "Opening";
                    }
                    else
                    {
                        decimal positionSize = 0;

                        // Otherwise a buy is matched against the sell-side size and a sell against
                        // the buy side, so selling 3 with BuySize 2 gives Opening. With no side
                        // the size stays 0, and only a quantity of 0 or less gives Closing.
                        if (order.Side != null && order.Side.Direction == TradeDirection.Buy)
                            positionSize = positionsDataTable.SellSize;
                        else if (order.Side != null && order.Side.Direction == TradeDirection.Sell)
                            positionSize = positionsDataTable.BuySize;

                        natureOfDeal = order.Quantity <= positionSize ? "Closing" : "Opening";
                    }
                }

                return natureOfDeal;
            }

            protected override string GetOrderItem2()
            {
                // The exact text "Bet Input" comes from DefaultOrderTypeDesc. Accumulated text
                // such as "Parent \ Bet Input" fails this test and the prefix tests below, which
                // gives an empty cell. Text starting "Limit" or "Stop" maps to that single word.
                if (_orderType.Equals("Bet Input"))
                {
                    string order;
                    if (_positionsDataTable != null)
                    {
                        string natureOfDeal = GetNatureOfDeal(_order, _positionsDataTable);
                        // Produces text such as "Deal (Closing)"; without a positions table it is
                        // just "Deal".
                        order = string.Format("Deal ({0})", natureOfDeal);
                    }
                    else
                    {
                        order = "Deal";
                    }
                    return order;
                }
                else if (_orderType.StartsWith("Limit"))
                {
                    return "Limit";
                }
                else if (_orderType.StartsWith("Stop"))
                {
                    return "Stop";
                }
                else
                {
                    return "";
                }
            }
            public override ListViewItem BuildPrompt()
            {
                // The prompt row appears only when the order has a non-empty Period; otherwise the
                // base method returns null and the row is hidden.
                if (!string.IsNullOrEmpty(_order.Period))
                {
                    return new ListViewItem(new[] { GetPromptItem1(), GetPromptItem2() });
                }
                return base.BuildPrompt();
            }
            protected virtual string GetPromptItem1()
            {
                return _translator.GetWord("Prompt") + ":";
            }
            protected virtual string GetPromptItem2()
            {
                return _order.Period;
            }

            #endregion
        }

        #endregion
    }
}
