#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using L2.Business;
using L2.Business.AccountManagement;
using L2.Business.Hedging;
using L2.Business.Pricing.L1;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.Logger;

#endregion

namespace L2.CommonControls.DealTicket.CommonTickets
{
    /// <summary>
    /// Base of the deal ticket hosts: passes the order to every ticket control, keeps them
    /// validated and priced, and runs the deal confirmation and the accept.
    /// </summary>
    public class DealTicketHostControl : UserControl
    {
        #region Fields

        protected bool _loaded;
        private bool _validating;
        protected InstrumentDefinitionClass _instrument;
        protected DealConfirmBase _dealConfirmForm;
        private L2Order_Fix _l2OrderFix;
        private PriceHandlerL1 _priceHandler;
        private readonly List<ICommonDealTicketControl> _ticketControls = new List<ICommonDealTicketControl>();

        #endregion

        #region Events

        /// <summary>Raised with the account of the order when the user chooses another one.</summary>
        public event SingleParamDelegate<string> AccountChangedEvent;

        /// <summary>Raised when the user cancels the ticket.</summary>
        public event MethodInvoker CancelOrderEvent;

        #endregion

        #region Properties

        /// <summary>The controls that make up the ticket, in the order they show.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ICommonDealTicketControl> TicketControls
        {
            get { return _ticketControls; }
        }

        /// <summary>The report that shows the answers to the orders this ticket sends.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OrderReportControl OrderReportCtrl { get; set; }

        /// <summary>An accepted deal is sent to the order server by the host.</summary>
        public bool AutomaticOrderProcessing { get; set; }

        /// <summary>Expanding or collapsing a section is saved in the settings.</summary>
        public bool PropogateExpansionChange { get; set; }

        /// <summary>The client exposure the order hedges; the account is then fixed.</summary>
        public ExposureHedgeDefinition ExposureHedge { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool StopsAndLimitsExpandedState { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool MiniPositionsExpandedState { get; set; }

        /// <summary>The instrument whose prices the ticket shows.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual InstrumentDefinitionClass PricingInstrument
        {
            get { return _instrument; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual L2Order_Fix L2OrderFix
        {
            get { return _l2OrderFix; }
            set
            {
                if (_l2OrderFix != null)
                {
                    _l2OrderFix.OrderChangedEvent -= L2OrderFixOrderChangedEvent;
                    _l2OrderFix.AccountProfileChanged -= L2OrderFixAccountProfileChanged;
                    _l2OrderFix.BaseOrderUpdateEvent -= L2OrderFixBaseOrderUpdateEvent;
                }
                _l2OrderFix = value;
                _instrument = value == null ? null : value.Instrument;
                foreach (ICommonDealTicketControl control in _ticketControls)
                {
                    control.L2OrderFix = value;
                }
                if (_l2OrderFix != null)
                {
                    _l2OrderFix.OrderChangedEvent += L2OrderFixOrderChangedEvent;
                    _l2OrderFix.AccountProfileChanged += L2OrderFixAccountProfileChanged;
                    _l2OrderFix.BaseOrderUpdateEvent += L2OrderFixBaseOrderUpdateEvent;
                }
                SubscribePrices();
                FinalInit();
            }
        }

        #endregion

        #region Construction

        public DealTicketHostControl()
        {
            PropogateExpansionChange = true;
        }

        #endregion

        #region Methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Assembly.GetEntryAssembly() == null) return;

            foreach (ICommonDealTicketControl control in _ticketControls)
            {
                control.GlobalValidateOrderEvent += ValidateOrder;
            }
            _loaded = true;
            DoTranslations();
            FinalInit();
        }

        /// <summary>Sets the ticket up for its order once it is loaded.</summary>
        protected virtual void FinalInit()
        {
            if (_l2OrderFix == null) return;
            InitialiseControlsWithOrder();
            ValidateOrder();
        }

        protected virtual void InitialiseControlsWithOrder()
        {
        }

        protected virtual void DoTranslations()
        {
        }

        /// <summary>Clears the account errors that InvalidateSelection set.</summary>
        public virtual void ResetAccountValidation()
        {
        }

        /// <summary>Blocks the ticket when the chosen account or profile can't deal the instrument.</summary>
        protected virtual void InvalidateSelection(bool isPhysical, bool isProfile)
        {
        }

        /// <summary>Asks every ticket control whether the order can go, and tells them all the result.</summary>
        /// <summary>A control that asks for a validation while one runs (on hearing its result) is part of it.</summary>
        public void ValidateOrder()
        {
            if (_l2OrderFix == null || _validating) return;
            _validating = true;
            try
            {
                bool valid = _l2OrderFix.IsValid;
                foreach (ICommonDealTicketControl control in _ticketControls)
                {
                    valid &= control.ValidateOrder();
                }
                foreach (ICommonDealTicketControl control in _ticketControls)
                {
                    control.HandleValidationChanged(valid);
                }
                OnOrderValidated(valid);
            }
            finally
            {
                _validating = false;
            }
        }

        /// <summary>The ticket has been validated; a host whose buttons are outside it passes the result on.</summary>
        protected virtual void OnOrderValidated(bool valid)
        {
        }

        /// <summary>Shows the deal confirmation of the order; the answer comes to OnDealAcceptedOrDeclined.</summary>
        public void ConfirmOrder()
        {
            if (_l2OrderFix == null) return;
            if (_dealConfirmForm != null)
            {
                _dealConfirmForm.OnDealAcceptedOrDeclined -= OnDealAcceptedOrDeclined;
                _dealConfirmForm.Dispose();
            }
            _dealConfirmForm = new DealConfirmForm();
            _dealConfirmForm.PricingInstrument = PricingInstrument;
            _dealConfirmForm.L2OrderFix = _l2OrderFix;
            _dealConfirmForm.OnDealAcceptedOrDeclined += OnDealAcceptedOrDeclined;
            _dealConfirmForm.Show(ParentForm);
        }

        /// <summary>An accepted deal is sent to the order server; either way the confirmation closes.</summary>
        protected virtual void OnDealAcceptedOrDeclined(object sender, bool accepted)
        {
            if (_dealConfirmForm != null)
            {
                _dealConfirmForm.Close();
            }
            if (!accepted || _l2OrderFix == null || !AutomaticOrderProcessing) return;
            try
            {
                _l2OrderFix.PlaceOrderWithOptionalOrderId(null);
            }
            catch (Exception ex)
            {
                Logger.LogError("Placing the order failed: ", ex);
            }
        }

        /// <summary>The user cancelled the ticket.</summary>
        public void CancelOrder()
        {
            if (CancelOrderEvent != null) CancelOrderEvent();
        }

        /// <summary>Saves the expanded state of the ticket's sections in the window's settings.</summary>
        protected void SaveExpandState(Dictionary<string, bool> states)
        {
            foreach (KeyValuePair<string, bool> state in states)
            {
                CentralConfigOptionRepository.Instance.AddOption(state.Key, state.Value.ToString());
            }
        }

        private void SubscribePrices()
        {
            if (_priceHandler != null)
            {
                _priceHandler.Dispose();
                _priceHandler = null;
            }
            if (PricingInstrument == null || Assembly.GetEntryAssembly() == null) return;
            _priceHandler = new PriceHandlerL1(PriceUpdates);
            _priceHandler.AddInterest(PricingInstrument.Symbol, null);
        }

        private void PriceUpdates(List<IPriceUpdateL1> prices)
        {
            foreach (IPriceUpdateL1 price in prices)
            {
                foreach (ICommonDealTicketControl control in _ticketControls)
                {
                    control.HandlePriceUpdate(price);
                }
            }
        }

        private void L2OrderFixOrderChangedEvent(L2Order order)
        {
            if (!IsHandleCreated) return;
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(ValidateOrder));
            }
            else
            {
                ValidateOrder();
            }
        }

        private void L2OrderFixBaseOrderUpdateEvent(L2Order order)
        {
            foreach (ICommonDealTicketControl control in _ticketControls)
            {
                control.HandleBaseOrderUpdate(order);
            }
        }

        private void L2OrderFixAccountProfileChanged(IAllocationIdentifier allocation)
        {
            var account = allocation as AccountDefinition;
            if (account != null && account.SiteType == AccountSiteType.SiteTypePhysicalAbr && _instrument is InstrumentDefinitionOTC)
            {
                InvalidateSelection(true, false);
            }
            else
            {
                ResetAccountValidation();
            }
            foreach (ICommonDealTicketControl control in _ticketControls)
            {
                control.AccountChanged();
            }
            if (AccountChangedEvent != null && allocation != null)
            {
                AccountChangedEvent(allocation.Account);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_priceHandler != null)
                {
                    _priceHandler.Dispose();
                    _priceHandler = null;
                }
                if (_dealConfirmForm != null)
                {
                    _dealConfirmForm.Dispose();
                    _dealConfirmForm = null;
                }
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
