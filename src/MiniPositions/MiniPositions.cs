/*
 * Shows the open positions of the order's account in a grid and records which rows the user ticks
 * as positions to close on that order. An order given through L2OrderFix is wired up only once the
 * window handle exists. From then on, its side, account and type events filter the grid, pick the
 * account to bind and clear selections. Binding goes through dispatched commands that unsubscribe
 * and rebind one shared adapted list, whose filter holds the current order. A half-second timer
 * sums row sizes, raises the size and loaded events, and switches between the grid and a "no
 * positions" label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using L2.Business;
using L2.Business.AccountManagement;
using L2.Business.Pricing.L1;
using L2.Business.Positions;
using L2.Business.Positions.Binding;
using L2.Business.Positions.Repository;
using L2.CommonControls.DealTicket;
using L2.CommonControls.DealTicket.CommonTickets;
using L2.CommonControls.MiniPositions.MiniPositionAdapters;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.EnumTypes;
using L2.GeneralFunctionLibrary.Logger;
using Timer = System.Windows.Forms.Timer;
using OrderManager = L2.Business.OrderManager;

namespace L2.CommonControls.MiniPositions
{
    public class MiniPositions : UserControl, IMiniPositions, ICommonDealTicketControl, IOrderBoundControl
    {
        #region Member Fields

        /// <summary>
        /// Shown by HideGrid when the grid has no rows; it is also the label's starting text.
        /// </summary>
        protected const string NoOpenPositions = "No Open Positions";
        protected const string NoPositionsForProfiles = "Positions not available for Profiles";
        /// <summary>
        /// Static, so the lock in OrderFixAccountProfileChanged is shared by every MiniPositions
        /// instance, not just this one.
        /// </summary>
        private readonly static object _locker = new object();
        private AdaptedPositionList<MiniPositionRowAdapter> _boundList;
        private MiniPositionsServiceFilter _boundListFilter;
        private PositionsController _positionsController;
        private L2Order_Fix _orderFix;
        /// <summary>
        /// Holds an order assigned before the handle exists; OnHandleCreated applies it through
        /// OrderAssignment and then clears it, so only the latest early assignment is used.
        /// </summary>
        private L2Order_Fix _pendingOrderFix;
        private Timer _paintTimer;
        /// <summary>
        /// Account whose bind has been requested but not yet run; BindToPositionKeeper resets it to
        /// empty, so a repeated Subscribe for the same account is skipped only while that bind is
        /// still pending.
        /// </summary>
        private string _currentRequestingAccount;
        /// <summary>
        /// Account the list is bound to; Unsubscribe and Dispose use it to decide what to unbind.
        /// </summary>
        private string _account;
        private bool _isSubscribedToAccount;
        private bool _isHandleCreated;
        private bool _disposed;
        private MiniPositionsGridModel _gridModel;
        /// <summary>
        /// While set, Subscribe returns early and the paint timer leaves the grid and label
        /// visibility as ActivateOrDeactivate left them.
        /// </summary>
        private bool _isDeactivated;
        private DealTicketHostControl _parent;

        #endregion

        #region Control Declarations

        private IContainer components = null;
        protected Label lblNoPositions;
        protected NoProfilesTradesLabel noProfilesTrades;
        private MiniPositionsGridDevExpress miniPositionsGridDevExpress1;

        #endregion

        #region Constructors and Dispose

        /// <summary>
        /// Builds the grid model, the filtered adapted list and the paint timer; the grid is not
        /// given data until OnHandleCreated.
        /// </summary>
        public MiniPositions()
        {
            InitializeComponent();
            noProfilesTrades.Initialise(NoPositionsForProfiles, new Size(377, 100));
            _gridModel = new MiniPositionsGridModel(miniPositionsGridDevExpress1.GridControl);
            _gridModel.PositionSelected += _gridModel_PositionSelected;
            _gridModel.PositionDeSelected += _gridModel_PositionDeSelected;
            _positionsController = PositionsController.Instance;
            _boundListFilter = new MiniPositionsServiceFilter();
            // _orderFix is still null during construction, so the filter only gets a real order
            // later in OrderAssignment.
            _boundListFilter.Order = L2OrderFix;
            _boundList = new AdaptedPositionList<MiniPositionRowAdapter>(
                   new MiniPositionsAdapterFactory(),
                   ListChangedTypeMask.All, _boundListFilter);
          
            // The timer runs from construction, but each tick does nothing until the handle exists
            // and the control is visible.
            _paintTimer = new Timer();
            _paintTimer.Tick += PaintTimer_Tick;
            _paintTimer.Interval = 500;
            _paintTimer.Start();
        }

        /// <summary>
        /// Removes the deselected row's ID from the order's list of positions to close, and raises
        /// PositionSelectedInMiniPositions only when the ID was actually in the list.
        /// </summary>
        void _gridModel_PositionDeSelected(object sender, PositionSelectedArgs e)
        {
            if (L2OrderFix.ListOfPositionOrderIDs.Contains(e.SelectedID))
            {
                L2OrderFix.ListOfPositionOrderIDs.Remove(e.SelectedID);
                Logger.LogInfo("Minipositions row removed " + e.SelectedID);
                Logger.LogInfo("model=" + L2OrderFix.ListOfPositionOrderIDsPretty());
                PositionSelectedInMiniPositions?.Invoke();
            }
        }

        /// <summary>
        /// Adds the selected row's ID to the order's close list; an ID already present is ignored,
        /// so a repeated selection neither duplicates it nor raises the event again.
        /// </summary>
        void _gridModel_PositionSelected(object sender, PositionSelectedArgs e)
        {
            if (!L2OrderFix.ListOfPositionOrderIDs.Contains(e.SelectedID))
            {
                L2OrderFix.ListOfPositionOrderIDs.Add(e.SelectedID);
                Logger.LogInfo("Minipositions row added " + e.SelectedID);
                Logger.LogInfo("model=" + L2OrderFix.ListOfPositionOrderIDsPretty());
                PositionSelectedInMiniPositions?.Invoke();
            }
        }

        /// <summary>
        /// Polls the grid's rows every 500 ms instead of reacting to list changes, so subscribers
        /// see totals with up to half a second of delay.
        /// </summary>
        protected virtual void PaintTimer_Tick(object sender, EventArgs e)
        {
            // The guard keeps the timer from touching controls before the handle exists, after
            // disposal or while the control is hidden.
            if (IsHandleCreated && !_disposed && Visible)
            {
                decimal totalSize = 0;
                int totalRows = 0;
                foreach (var row in _gridModel.DataSourceFromPositions)
                {
                    totalSize += row.Size;
                    totalRows++;
                }

                // Raised on every tick even when the total has not changed; for example, rows of
                // size 5 and 3 pass 8 each tick, and PositionsLoaded fires and the grid is shown.
                if (TotalSizeOfPositionsChanged != null)
                {
                    TotalSizeOfPositionsChanged(totalSize);
                }
                // Fires on every tick while the total is not zero, not once, so handlers must
                // tolerate repeated calls. Positions whose sizes sum to zero never raise it.
                if (PositionsLoaded != null && totalSize != 0)
                {
                    PositionsLoaded(this, EventArgs.Empty);
                }
                // With at least one row the grid is shown; with none, the "No Open Positions"
                // label replaces it.
                if (!IsDeactivated)
                {
                    if (totalRows != 0)
                        DisplayGrid();
                    else
                        HideGrid();
                }              
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Recomputed on each read from the grid rows. Direction is matched against the Buy and
        /// Sell enum descriptions, so a row matching neither counts only toward the total. Example:
        /// a Buy row of 3 and a ticked Sell row of 2 give buy 3, sell 2, total 5, selected 2,
        /// selected true.
        /// </summary>
        public MiniPositionsSelectionModel GetSelectionModel
        {
            get
            {
                var totalSize = 0.0m;
                var totalBuyPositions = 0.0m;
                var totalSellPositions = 0.0m;
                var selectedSize = 0.0m;
                bool selectedValue = false;
                foreach (var row in _gridModel.DataSourceFromPositions)
                {
                    totalSize += row.Size;
                    if (row.Direction == EnumHelper.GetEnumDescription(TradeDirectionSymbol.Buy)) totalBuyPositions += row.Size;
                    if (row.Direction == EnumHelper.GetEnumDescription(TradeDirectionSymbol.Sell)) totalSellPositions += row.Size;
                    if (row.Selected)
                    {
                        selectedSize += row.Size;
                        selectedValue = true;
                    }
                }
                return new MiniPositionsSelectionModel(totalBuyPositions, totalSellPositions, totalSize, selectedSize, selectedValue);
            }
        }

        public AdaptedPositionList<MiniPositionRowAdapter> BoundList
        {
            get { return _boundList; }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The grid's data source is connected before any pending order is applied, so the
        /// subscription OrderAssignment starts feeds a list the grid already shows.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            _isHandleCreated = true;
            _gridModel.DataSourceFromPositions = _boundList;
            miniPositionsGridDevExpress1.DataSource = _gridModel.MiniPositionsGridLines;
            if (_pendingOrderFix != null)
            {
                OrderAssignment(_pendingOrderFix);
                _pendingOrderFix = null;
            }
        }
        #endregion

        #region Events, Delegates, Methods

        public event EventHandler PositionsLoaded;
        public event SingleParamDelegate<decimal> TotalSizeOfPositionsChanged;
        public event MethodInvoker PositionSelectedInMiniPositions;

        #endregion

        #region IMiniPositions

        public void OnCurrencyChanged(Currency newCurrency)
        {
            _gridModel.ActiveCurrency = newCurrency;
        }

        #endregion

        public bool IsDeactivated
        {
            get { return _isDeactivated; }
            set { _isDeactivated = value; }
        }
        /// <summary>
        /// IsDeactivated is set first, so on activation Subscribe is no longer blocked. On
        /// deactivation the bound account is released and the grid is replaced by a message that
        /// the paint timer then leaves alone.
        /// </summary>
        public void ActivateOrDeactivate(bool activate)
        {
            IsDeactivated = !activate;
            if (!activate)
            {
                if (_isSubscribedToAccount)
                    Unsubscribe(_account);
                DisplayGrid(false, "Explicit closes are prohibited for this exchange", lblNoPositions, noProfilesTrades);
            }                
            else
            {
                // Activation rebinds from the current order's account and sub-account; with no
                // order yet, only the grid is shown.
                if (_orderFix != null)
                    UpdatePositionsSubscription(_orderFix.AccountProfile as AccountDefinition, _orderFix.SubAccountProfile as AccountDefinition);
                DisplayGrid();
            }
        }

        /// <summary>
        /// Called from the timer or elsewhere; when off the UI thread with a handle, it re-posts
        /// itself with BeginInvoke and returns without waiting.
        /// </summary>
        private void DisplayGrid()
        {
            if (IsHandleCreated && InvokeRequired)
            {
                BeginInvoke(new Action(DisplayGrid));
            }
            else
            {
                DisplayGrid(true, string.Empty, lblNoPositions, noProfilesTrades);
            }
        }

        private void HideGrid()
        {
            if (IsHandleCreated && InvokeRequired)
            {
                BeginInvoke(new Action(HideGrid));
            }
            else
            {
                DisplayGrid(false, NoOpenPositions, lblNoPositions, noProfilesTrades);
            }
        }

        /// <summary>
        /// The two labels alternate: labelText1 carries the message and shows only when the grid is
        /// hidden, while labelText2 shows together with the grid.
        /// </summary>
        protected void DisplayGrid(bool isVisible, string lblText, Label labelText1, Label labelText2)
        {
            labelText1.Text = lblText;
            labelText1.Visible = !isVisible;
            labelText2.Visible = isVisible;
            miniPositionsGridDevExpress1.Visible = isVisible;
        }

        private void ShowBuys()
        {
            _gridModel.ActiveDirection = MiniPositionsGridModel.ActiveDirectionStates.Buy;
          
        }

        private void ShowSells()
        {          
                _gridModel.ActiveDirection = MiniPositionsGridModel.ActiveDirectionStates.Sell;
        }

        private void ShowBothSides()
        {     
                _gridModel.ActiveDirection = MiniPositionsGridModel.ActiveDirectionStates.NotSet;           
        }

        /// <summary>
        /// Sets the grid's side filter; any direction other than Buy or Sell shows both sides.
        /// </summary>
        private void ActOnSide(TradeDirection direction)
        {
            switch (direction)
            {
                case TradeDirection.Sell:
                    ShowSells();
                    break;
                case TradeDirection.Buy:
                    ShowBuys();
                    break;
                default:
                    ShowBothSides();
                    break;
            }
        }

        /// <summary>
        /// Does nothing while deactivated or for an empty account. Otherwise it refreshes the side
        /// filter and dispatches a bind unless a bind for the same account is already pending.
        /// </summary>
        private void Subscribe(string account)
        {
            if (_isDeactivated)
                return;

            if (string.IsNullOrEmpty(account))
            {
                Logger.LogError("MiniPositions::RequestPositionInfoForAccount - account was null or empty");
                return;
            }

            // The side filter is reapplied even when the account is unchanged, so the grid follows
            // the order's current direction.
            if (_orderFix != null)
                ActOnSide(_orderFix.Side.Direction);

            if (_currentRequestingAccount != account)
            {
                _currentRequestingAccount = account;
                Logger.LogInfo("Mini positions binding to account " + account);
                PositionsController.DispatchCommand<string>(BindToPositionKeeper, account);
            }
            else
            {
                Logger.LogInfo("Mini positions already bound to account " + account);
            }
        }

        /// <summary>
        /// Takes object because it runs as a dispatched command. It unsubscribes the list before
        /// binding, so the list follows one account at a time.
        /// </summary>
        private void BindToPositionKeeper(object account)
        {
            if (_positionsController != null)
            {
                var accountString = (account.ToString());
                _positionsController.Unsubscribe<MiniPositionRowAdapter>(_boundList);
                _positionsController.BindToOpenPositions<MiniPositionRowAdapter>(_boundList, accountString);
                _account = accountString;
                _isSubscribedToAccount = true;
                _currentRequestingAccount = string.Empty;
            }
        }

        /// <summary>
        /// The argument is not used; it drops the list's subscription and clears the bound account.
        /// </summary>
        private void UnbindFromPositionKeeper(object account)
        {
            if (_positionsController != null)
            {
                _positionsController.Unsubscribe<MiniPositionRowAdapter>(_boundList);
                _isSubscribedToAccount = false;
                _account = null;
                 
            }
        }

        /// <summary>
        /// _account is cleared before dispatching, so the command receives an empty string, and the
        /// order's close list is emptied at once, not when the unbind runs.
        /// </summary>
        private void Unsubscribe(string account)
        {
            if (string.IsNullOrEmpty(account))
            {
                Logger.LogError("MiniPositions::UnsubscribeToPositionInfoForAccount - account was null or empty");
                return;
            }

            _account = "";
            PositionsController.DispatchCommand<string>(UnbindFromPositionKeeper, _account);
            ResetOrdersToClose();
        }

        #region L2Order event handlers

        /// <summary>
        /// Selections made for one side no longer apply once the side flips, so rows and the close
        /// list are cleared before the filter changes.
        /// </summary>
        private void OrderFixSideChanged(object sender, SideChangedEventArgs e)
        {
            DeselectAllRows();
            ActOnSide(e.After);
        }

        /// <summary>
        /// Ignored before the handle exists. It returns early when a bind for this account is
        /// already pending or the profile is a physical account; otherwise it records the account
        /// and resubscribes.
        /// </summary>
        private void OrderFixAccountProfileChanged(IAllocationIdentifier allocationIdentifier)
        {
            if (IsHandleCreated)
            {
                lock (_locker)
                {
                    var account = allocationIdentifier as AccountDefinition;
                    if (_currentRequestingAccount == allocationIdentifier.Account || (account != null && account.IsPhysicalAccount))
                    {
                        return;
                    }
                }
                _account = allocationIdentifier.Account;
                UpdatePositions(allocationIdentifier);
            }
        }

        /// <summary>
        /// Identifiers that are not an AccountDefinition are ignored; overridable so a derived
        /// control can bind differently.
        /// </summary>
        protected virtual void UpdatePositions(IAllocationIdentifier allocationIdentifier)
        {
            AccountDefinition account = allocationIdentifier as AccountDefinition;
            if (account != null)
            {
                Subscribe(account.Account);
            }
        }

        /// <summary>
        /// UnlockBetInput is cleared first and set only for a bet-input order whose type is
        /// at-quote; other orders leave the side filter unchanged.
        /// </summary>
        private void OrderChangedEvent(L2Order order)
        {
            _gridModel.UnlockBetInput = false;
            L2Order_BetInput l2OrderBetInput = order as L2Order_BetInput;
            if (l2OrderBetInput == null) return;
            _gridModel.UnlockBetInput = l2OrderBetInput.Type is OrderManager.OrderType_AtQuote;
            ActOnSide(l2OrderBetInput.Side.Direction);
        }

        #endregion

        /// <summary>
        /// Detaches from the previous order before attaching, so the old order's events stop
        /// reaching this control and reassigning the same order does not double the handlers.
        /// </summary>
        private void OrderAssignment(L2Order_Fix orderFix)
        {
            if (_orderFix != null)
            {
                _orderFix.SideChanged -= OrderFixSideChanged;
                _orderFix.AccountProfileChanged -= OrderFixAccountProfileChanged;
                _orderFix.OrderChangedEvent -= OrderChangedEvent;
                _orderFix.OrderTypeChanged -= OrderFixOnOrderTypeChanged;

            }
            _orderFix = orderFix;
            _orderFix.SideChanged += OrderFixSideChanged;
            _orderFix.AccountProfileChanged += OrderFixAccountProfileChanged;
            _orderFix.OrderChangedEvent += OrderChangedEvent;
            _orderFix.OrderTypeChanged += OrderFixOnOrderTypeChanged;
            _gridModel.Instrument = _orderFix.Instrument;
            // The list's filter now uses this order, so the rows shown follow it.
            _boundListFilter.Order = _orderFix;
            ActOnSide(_orderFix.Side.Direction);
            AccountDefinition account = _orderFix.AccountProfile as AccountDefinition;
            AccountDefinition subAccount = _orderFix.SubAccountProfile as AccountDefinition;
            UpdatePositionsSubscription(account, subAccount);
            // L2OrderFix returns _orderFix, which was just assigned, so this check always passes
            // here.
            if (L2OrderFix != null)
            {
                _gridModel.UnlockBetInput = _orderFix is L2Order_BetInput && L2OrderFix.Type is OrderManager.OrderType_AtQuote;
            }
        }

        /// <summary>
        /// Chooses one account to bind: the sub-account first, then the account, each only if it
        /// has a name and is not physical. Example: no sub-account and a non-physical account with
        /// an empty name fall through to the master account. A physical account binds nothing.
        /// </summary>
        protected virtual void UpdatePositionsSubscription(AccountDefinition account, AccountDefinition subAccount)
        {
            bool masterAccount = true;
            if (subAccount != null && !string.IsNullOrEmpty(subAccount.Account) && !subAccount.IsPhysicalAccount)
            {
                Subscribe(subAccount.Account);
                masterAccount = false;
            }
            else if (account != null && !string.IsNullOrEmpty(account.Account) && !account.IsPhysicalAccount)
            {
                Subscribe(account.Account);
                masterAccount = false;
            }
            if (masterAccount && account != null && !account.IsPhysicalAccount)
                Subscribe(AccountManager.Instance.MasterAccount.Account);
        }

        /// <summary>
        /// Any order-type change unticks every position; the new type's ID is passed to the grid
        /// model, and a null type is logged and not applied.
        /// </summary>
        private void OrderFixOnOrderTypeChanged(object sender, OrderTypeChangedEventArgs e)
        {
            UncheckAllPositions();
            if (e.NewOrderType != null)
                _gridModel.OrderTypeId = e.NewOrderType.ID;
            else
                Logger.LogError("Order type can not be null.");
        }

        private void UncheckAllPositions()
        {
            _gridModel.UncheckAllPositions();
            Logger.LogInfo("Minipositions uncheck all positions");
        }

        /// <summary>
        /// Clears only the order's list of position IDs; the grid rows keep their visual selection.
        /// </summary>
        public void ResetOrdersToClose()
        {
            if (L2OrderFix != null && L2OrderFix.ListOfPositionOrderIDs != null)
            {
                L2OrderFix.ListOfPositionOrderIDs.Clear();
                Logger.LogInfo("Minipositions reset orders to close");
            }
        }

        /// <summary>
        /// Asks the grid model to reselect rows from the order's ID list, for example after the
        /// grid has been rebuilt.
        /// </summary>
        public void ReinstateSelectedRows()
        {
            Logger.LogInfo("Minipositions reinstate selected rows");
            if (L2OrderFix != null && L2OrderFix.ListOfPositionOrderIDs != null)
            {
                _gridModel.ReinstateSelectedRows(L2OrderFix);
            }
        }

        /// <summary>
        /// Attaching a stop or limit deselects every row and empties the close list.
        /// </summary>
        public void SetAttachedStopOrLimit(bool stopLimitAttached)
        {
            _gridModel.StopsOrLimits = stopLimitAttached;
            if (stopLimitAttached)
                DeselectAllRows();
        }

        /// <summary>
        /// Clears the grid's selection and then the order's close list, so the two stay in step.
        /// </summary>
        public void DeselectAllRows()
        {
            Logger.LogInfo("Minipositions deselect all rows");
            _gridModel.DeselectAllRows();
            ResetOrdersToClose();
        }

        /// <summary>
        /// Null values are ignored, so the order cannot be cleared here. Before the handle exists
        /// the value is only stored, and OnHandleCreated applies it.
        /// </summary>
        public L2Order_Fix L2OrderFix
        {
            get { return _orderFix; }
            set
            {
                if (value == null) return;
                if (_isHandleCreated)                
                    OrderAssignment(value);                
                else
                    _pendingOrderFix = value;
            }
        }
        #region DealTicket

        /// <summary>
        /// A plain stored reference to the host ticket, separate from the control's window parent.
        /// </summary>
        public DealTicketHostControl Parent
        {
            get
            {
                return _parent;
            }
            set
            {
                _parent = value;
            }
        }

        public event MethodInvoker GlobalValidateOrderEvent;

        /// <summary>
        /// Always true, so this control never blocks the ticket's validation.
        /// </summary>
        public bool ValidateOrder()
        {
            return true;
        }

        /// <summary>
        /// Unbinds the list through the dispatcher without clearing the order's close list.
        /// </summary>
        public void ResetTicket()
        {
            PositionsController.DispatchCommand<string>(UnbindFromPositionKeeper, "");
        }

        public void AccountChanged()
        {
            ResetOrdersToClose();
        }

        public void SubAccountChanged(string subAccount)
        {
            ResetOrdersToClose();
        }

        /// <summary>
        /// Interface members this control has no work for; the handlers and setters do nothing.
        /// </summary>
        public void HandlePriceUpdate(IPriceUpdateL1 update)
        {
        }

        public void HandleValidationChanged(bool valid)
        {
        }

        public void HandleParentOrderUpdate(L2Order param)
        {
        }

        public void HandleBaseOrderUpdate(L2Order param)
        {
        }

        public string Account
        {
            set
            {
            }
        }

        public int Volume
        {
            set
            {
            }
        }
        #endregion

        /// <summary>
        /// The flag makes repeated Dispose calls return at once. Owned components, the account
        /// binding and the order are released only on explicit disposal, while the timer and
        /// references are cleared in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                // Unsubscribe also empties the order's close list, so it must run before the order
                // is disposed.
                if (_isSubscribedToAccount)
                    Unsubscribe(_account);

                if (_orderFix != null)
                    _orderFix.Dispose();
            }

            // Stopping the timer first keeps a later tick from reaching disposed controls.
            _paintTimer.Stop();
            _paintTimer.Dispose();
            _pendingOrderFix = null;
            _orderFix = null;
            _parent = null;
            // Dropping the event subscribers keeps this control from holding references to
            // listening objects.
            TotalSizeOfPositionsChanged = null;
            PositionsLoaded = null;
            _disposed = true;
            base.Dispose(disposing);
        }

        /// <summary>
        /// All three children sit at the top-left and overlap; DisplayGrid's visibility settings
        /// decide which one is seen.
        /// </summary>
        private void InitializeComponent()
        {
            this.miniPositionsGridDevExpress1 = new L2.CommonControls.MiniPositions.MiniPositionsGridDevExpress();
            this.lblNoPositions = new System.Windows.Forms.Label();
            this.noProfilesTrades = new NoProfilesTradesLabel();
            this.SuspendLayout();
            // 
            // miniPositionsGridDevExpress1
            // 
            this.miniPositionsGridDevExpress1.BackColor = System.Drawing.Color.BlueViolet;
            this.miniPositionsGridDevExpress1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.miniPositionsGridDevExpress1.Location = new System.Drawing.Point(0, 0);
            this.miniPositionsGridDevExpress1.Name = "miniPositionsGridDevExpress1";
            this.miniPositionsGridDevExpress1.Size = new System.Drawing.Size(377, 279);
            this.miniPositionsGridDevExpress1.TabIndex = 2;
            // 
            // lblNoPositions
            // 
            this.lblNoPositions.AutoSize = false;
            this.lblNoPositions.Location = new System.Drawing.Point(0, 0);
            this.lblNoPositions.Name = "lblNoPositions";
            this.lblNoPositions.Size = new System.Drawing.Size(377, 100);
            this.lblNoPositions.TabIndex = 3;
            this.lblNoPositions.Text = NoOpenPositions;
            this.lblNoPositions.Visible = false;
            this.lblNoPositions.ForeColor = Color.White;
            this.lblNoPositions.TextAlign = ContentAlignment.MiddleCenter;
            this.lblNoPositions.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // MiniPositions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.miniPositionsGridDevExpress1);
            this.Controls.Add(this.lblNoPositions);
            this.Controls.Add(this.noProfilesTrades);
            this.Name = "MiniPositions";
            this.Size = new System.Drawing.Size(377, 279);
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Exception type for this control's errors; its constructor can be reached only from this
    /// assembly or from derived types.
    /// </summary>
    class MiniPositionsException : ApplicationException
    {
        protected internal MiniPositionsException(string message) : base(message) { }
    }
}
