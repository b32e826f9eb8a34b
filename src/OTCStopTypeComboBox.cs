/*
 * Combo box that maps a stop-type choice onto an OTC order and back again. Setting L2OrderFix
 * unhooks the previous order, shows the new order's stop type, asks for account details and
 * subscribes to the order's price, account-profile and change events. Account-detail results and
 * order changes decide from the order's instrument whether the trailing item and its buddy
 * controls appear. A user's selection writes ControlledRisk and TrailingStep into the order and
 * raises ValidationChanged. _bSupressUpdate stops the order-to-display path from being read back
 * as a user choice.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using L2.Business;
using L2.Business.AccountManagement;
using L2.Business.BetInputAccountService;
using L2.Business.OrderManager;
using L2.Business.Rest.Session;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.Logger;
using L2.GeneralFunctionLibrary.Translator;

namespace L2.CommonControls
{
    /// <summary>
    /// Combo box for choosing the stop type of an OTC order.
    /// </summary>
    public class OTCStopTypeComboBox : ComboBox, IValidatable
    {
        public const string StopType_G  = "Guaranteed";

        public const string StopType_NG = "Non-Guaranteed";

        public const string StopType_T  = "Trailing";


        public OTCStopTypeComboBox()
            : this(UserManager.Instance)
        {
        }

        /// <summary>
        /// Set while the control picks its own selection from the order. OnSelectedIndexChanged
        /// then returns early, so SelectedIndexChanged subscribers are not told and the order is
        /// not written back.
        /// </summary>
        bool _bSupressUpdate = false;

        private readonly IUserManager _userManager;
        private L2Order_OTC _order;
        private string _selectedAccount = string.Empty;

        private Label _Premium;


        /// <summary>
        /// Keyed by control Name. A second control with the same name is ignored, and all access is
        /// made under a lock on this dictionary.
        /// </summary>
        private readonly Dictionary<string, Control> _trailingStepControls = new Dictionary<string, Control>();

        public OTCStopTypeComboBox(IUserManager userManager)
        {
            _userManager = userManager;
            // The trailing item is not listed at first. It is added only when the instrument
            // allows it and the order is at-quote.
            Items.AddRange(new object[] { StopType_NG, StopType_G });
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public L2Order_Fix L2OrderFix
        {
            get
            {
                return _order;
            }
            set
            {
                // Unsubscribe from the outgoing order first, so its events can no longer drive
                // this control once it has been replaced.
                if (L2OrderFix != null)
                {
                    L2OrderFix.MarketPriceUpdate -= new SingleParamDelegate<L2.Business.Pricing.L1.IPriceUpdateL1>(L2OrderFix_MarketPriceUpdate);
                    L2OrderFix.AccountProfileChanged -= new SingleParamDelegate<IAllocationIdentifier>(L2OrderFix_AccountProfileChanged);
                    L2OrderFix.OrderChangedEvent -= new SingleParamDelegate<L2Order>(L2OrderFix_OrderChangedEvent);
                }


                // Because of the 'as' cast, a non-OTC order leaves _order null. The getter then
                // returns null, and no handlers are attached below.
                _order = value as L2Order_OTC;

                UpdateDisplayStopTypeFromOrder();

                // The result may come back on a worker thread. Both callbacks handle this by
                // marshalling to the UI thread.
                AccountRequester.Instance.GetDetailsForAccount(_userManager.AccountStatic, AccountRequesterResultFound, AccountRequesterResultNotFound);

                if (L2OrderFix != null)
                {
                    L2OrderFix.MarketPriceUpdate += new SingleParamDelegate<L2.Business.Pricing.L1.IPriceUpdateL1>(L2OrderFix_MarketPriceUpdate);
                    L2OrderFix.AccountProfileChanged += new SingleParamDelegate<IAllocationIdentifier>(L2OrderFix_AccountProfileChanged);
                    L2OrderFix.OrderChangedEvent += new SingleParamDelegate<L2Order>(L2OrderFix_OrderChangedEvent);
                }
            }
        }

        public Label Premium
        {
            set
            {
                _Premium = value;
            }
        }

        public void AddTrailingStepControl(Control c)
        {
            lock (_trailingStepControls)
            {
                if (!_trailingStepControls.ContainsKey(c.Name))
                {
                    _trailingStepControls.Add(c.Name, c);
                }
            }
        }

        #region IValidatable Implementation

        public event TwoParamsDelegate<IValidatable, bool> ValidationChanged;

        void Fire_ValidationChanged()
        {
            ValidationChanged?.Invoke(this, IsValid);
        }

        public bool IsValid
        {
            get
            {
                // Any selected item counts as valid. Only a cleared selection is invalid.
                return SelectedItem != null;
            }
        }

        #endregion

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (_bSupressUpdate)
                return;

            base.OnSelectedIndexChanged(e);

            // SelectedItem may be null here if the selection was cleared; no stop type is then
            // applied.
            UpdateOrderFromDisplayStopType();
        }

        void L2OrderFix_AccountProfileChanged(IAllocationIdentifier param)
        {
            _selectedAccount = param.Account;

            AccountRequester.Instance.GetDetailsForAccount(_selectedAccount, AccountRequesterResultFound, AccountRequesterResultNotFound);
        }

        private void AccountRequesterResultFound(Business.AccountManagement.AccountDetails account)
        {
            _selectedAccount = account.Account;

            // The callback may run off the UI thread. Controls must be touched on their own
            // thread, so the refresh is posted with BeginInvoke.
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(UpdateTrailingStopOption));
            else
                UpdateTrailingStopOption();
        }

        private void AccountRequesterResultNotFound(string account)
        {
            // After logging, it still refreshes the trailing option. That refresh reads only the
            // instrument, so it runs the same way whether or not details were found.
            Logger.LogError(string.Format("Could not obtain details for account: {0}, using UserMananger name: {1}",
                                          account, _userManager.L2UserName));

            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(UpdateTrailingStopOption));
            else
                UpdateTrailingStopOption();
        }

        void L2OrderFix_OrderChangedEvent(L2Order param)
        {
            UpdateTrailingStopOption();
        }

        void L2OrderFix_MarketPriceUpdate(L2.Business.Pricing.L1.IPriceUpdateL1 param)
        {
            UpdatePremiumText();
        }

        /// <summary>
        /// True only when an order is set and its instrument is an InstrumentDefinitionOTC with
        /// TraillingStopsEnabled.
        /// </summary>
        bool TrailingStopsAllowed
        {
            get
            {
                if (L2OrderFix == null)
                    return false;

                var instrument = L2OrderFix.Instrument as InstrumentDefinitionOTC;

                if (instrument == null)
                {
                    return false;
                }
                else
                {
                    return instrument.TraillingStopsEnabled;
                }
            }
        }
        private void UpdateOrderFromDisplayStopType()
        {
            // A null selection matches no case, so the order is left as it is, yet
            // ValidationChanged still fires with IsValid false. Guaranteed and non-guaranteed
            // reset TrailingStep to NaN, while trailing keeps the current step.
            switch (SelectedItem?.ToString())
            {
                case StopType_T:
                    _order.ControlledRisk = false;
                    if (_Premium != null) _Premium.Visible = false;
                    break;
                case StopType_G:
                    _order.ControlledRisk = true;
                    _order.TrailingStep = Double.NaN;
                    if (_Premium != null) _Premium.Visible = true;
                    break;
                case StopType_NG:
                    _order.ControlledRisk = false;
                    _order.TrailingStep = Double.NaN;
                    if (_Premium != null) _Premium.Visible = false;
                    break;
            }
            Fire_ValidationChanged();
        }

        private void UpdateDisplayStopTypeFromOrder()
        {
            // In an amend of a guaranteed order, the trailing item is removed and the box is
            // disabled, so the stop type cannot be changed.
            _bSupressUpdate = true;
            if (_order != null)
            {
                if (_Premium != null)
                {
                    _Premium.Visible = _order.ControlledRisk;
                }

                if (_order.ControlledRisk)
                {
                    SelectedIndex = FindString(StopType_G);
                    if (IsAmend)
                    {
                        RemoveTrailingStopOption();
                        Enabled = false;
                    }
                    else
                    {
                        UpdateTrailingStopOption();
                        Enabled = true;
                    }
                    UpdatePremiumText();
                }
                else if (_order.TrailingStop)
                {
                    // If the order is not at-quote, the trailing item is removed instead.
                    // FindString then returns -1, and SelectedIndex -1 clears the selection.
                    AddTrailingStopOption();
                    if (IsAmend)
                        Items.Remove(StopType_G);
                    SelectedIndex = FindString(StopType_T);
                    // The box is enabled only when there is a real choice. For example, an
                    // at-quote amend without the guaranteed item still lists NG and T, so the
                    // count is 2 and the box is enabled.
                    Enabled = Items.Count > 1;
                }
                else
                {
                    // A base order means an amend. A StopType of "N" maps to non-guaranteed, and
                    // any other value maps to guaranteed.
                    if (_order != null && _order.BaseOrder != null)
                    {
                        // this is an amend
                        if (_order.BaseOrder.StopType == "N")
                        {
                            SelectedItem = StopType_NG;
                            // The order is written directly because suppression keeps
                            // OnSelectedIndexChanged from doing it.
                            L2OrderFix.ControlledRisk = false;
                        }
                        else
                        {
                            SelectedItem = StopType_G;
                            L2OrderFix.ControlledRisk = true;
                        }
                    }
                    else
                    {
                        // A new order defaults to guaranteed when IGUser is false and the
                        // session's current account is LimitedRisk. An order flagged IsAmend
                        // without a base order keeps its current selection.
                        if (!_order.IsAmend)
                        {
                            if (!_userManager.IGUser && MainSessionView.SessionState.CurrentAccount.LimitedRisk)
                            {
                                SelectedItem = StopType_G;
                                L2OrderFix.ControlledRisk = true;
                            }
                            else
                            {
                                SelectedItem = StopType_NG;
                                L2OrderFix.ControlledRisk = false;
                            }
                        }
                    }

                    UpdateTrailingStopOption();
                    Enabled = Items.Count > 1;
                }
            }
            _bSupressUpdate = false;
        }

        private void UpdatePremiumText()
        {
            if (_Premium != null && _order != null)
            {
                // Formats with one to two decimals. For example, 2 gives "2.0 ", 1.5 gives "1.5 "
                // and 0.125 rounds to "0.13 ", before the translated premium word is appended.
                _Premium.Text = string.Format("{0:0.0#} ", _order.LimitedRiskPremiumFactor) +
                    Translator.Instance.GetWord("OTCDealTicket_Premium");
            }
        }

        private void AddTrailingStopOption()
        {
            // Trailing stops are offered only for at-quote order types. For any other type the
            // item is taken away.
            var qorder = L2OrderFix.Type as OrderType_AtQuote;
            if (qorder != null)
            {
                if (FindString(StopType_T) == -1)
                {
                    Items.Add(StopType_T);
                }
            }
            else
            {
                RemoveTrailingStopOption();
            }
        }

        private void RemoveTrailingStopOption()
        {
            // Switching off a selected trailing stop first selects non-guaranteed and writes it to
            // the order directly, bypassing _bSupressUpdate. This clears TrailingStep even during
            // a display refresh.
            if (SelectedItem != null && SelectedItem.ToString() == StopType_T)
            {
                SelectedIndex = FindString(StopType_NG);
                UpdateOrderFromDisplayStopType();
            }
            if (FindString(StopType_T) != -1)
            {
                Items.Remove(StopType_T);
            }
        }

        private void UpdateTrailingStopOption()
        {
            if (TrailingStopsAllowed)
            {
                AddTrailingStopOption();
                ShowTrailingStopBuddyControls();
            }
            else
            {
                RemoveTrailingStopOption();
                HideTrailingStopBuddyControls();
            }
        }

        private void ShowTrailingStopBuddyControls()
        {
            lock (_trailingStepControls)
            {
                foreach (var c in _trailingStepControls.Values)
                {
                    c.Visible = true;
                }
            }
        }

        private void HideTrailingStopBuddyControls()
        {
            lock (_trailingStepControls)
            {
                foreach (var c in _trailingStepControls.Values)
                {
                    c.Visible = false;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsAmend
        {
            // Treated as an amend whenever the order carries a BaseOrder.
            get { return !ReferenceEquals(L2OrderFix, null) && !ReferenceEquals(L2OrderFix.BaseOrder, null); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ObjectCollection Items 
        {
            get
            {
                return base.Items;
            }
        }

        #region Chosen Stop Type

        /// <summary>A trailing stop is chosen.</summary>
        [Browsable(false)]
        public bool TrailingStop
        {
            get { return IsChosen(StopType_T); }
        }

        /// <summary>A guaranteed (controlled-risk) stop is chosen.</summary>
        [Browsable(false)]
        public bool Guaranteed
        {
            get { return IsChosen(StopType_G); }
        }

        [Browsable(false)]
        public bool NonGuaranteed
        {
            get { return IsChosen(StopType_NG); }
        }

        /// <summary>
        /// Compares the item's display string with one of the StopType constants.
        /// </summary>
        private bool IsChosen(string stopType)
        {
            return SelectedItem != null && SelectedItem.ToString() == stopType;
        }

        /// <summary>Lists the stop types afresh (trailing where allowed) and shows the order's.</summary>
        public void InitialiseItems()
        {
            // Suppression keeps the clear from being read as a user change. The list is rebuilt
            // without the trailing item, which the following refresh adds back where allowed.
            _bSupressUpdate = true;
            Items.Clear();
            Items.AddRange(new object[] { StopType_NG, StopType_G });
            _bSupressUpdate = false;
            InitialiseControlsWithOrder();
        }

        /// <summary>Shows the order's stop type.</summary>
        public void InitialiseControlsWithOrder()
        {
            // With no order, this only toggles suppression and changes nothing that is shown.
            UpdateDisplayStopTypeFromOrder();
        }

        #endregion
    }
}
