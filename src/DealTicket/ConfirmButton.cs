/*
 * A graphic confirm button for a deal ticket that keeps its enabled state, label and colour in
 * step with a bound L2Order_Fix and a list of registered validatable controls. Setting L2OrderFix
 * subscribes to the order's validation changes when auto-validation is on, sets amend mode from
 * BaseOrder, then runs EnableOrDisable and CanProceed. Calls made off the UI thread are queued on
 * one of two worker queues, which call back into the control through Invoke. EnableControl
 * disables the button if any registered control is invalid and otherwise mirrors the order's
 * IsValid. OnEnabledChanged then swaps the images to grey or to the side colour, and a click
 * places the order only when the session is MifidII-compliant or the instrument is a test one.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using L2.Business;
using L2.Business.InstrumentDefinition.Core.Misc;
using L2.Business.OrderManager;
using L2.Business.Rest.Session;
using L2.CommonControls.Properties;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.EnumTypes;
using L2.GeneralFunctionLibrary.Logger;
using L2.GeneralFunctionLibrary.Translator;
using System.Windows.Forms;
using System.Drawing;

namespace L2.CommonControls.DealTicket
{
    public class ConfirmButton : GraphicsButton, IOrderBoundControl
    {
        #region Private Members
        #region WorkerQueueWrapper Classes
        /// <summary>
        /// Replays EnableControl for each queued request, on the UI thread when needed; the queued
        /// item itself carries no data.
        /// </summary>
        private class EnableControlWorkerQueue : WorkerQueueWrapper<object>
        {
            private readonly ConfirmButton _invoker;
            public EnableControlWorkerQueue(ConfirmButton invoker)
            {
                _invoker = invoker;
            }

            /// <summary>
            /// The item is ignored, and each dequeued request causes one EnableControl call. Off
            /// the UI thread that call goes through Invoke, which blocks until the UI thread has
            /// run it.
            /// </summary>
            protected override bool ProcessItem(object item)
            {
                if (_invoker.InvokeRequired)
                {
                    _invoker.Invoke(new MethodInvoker(_invoker.EnableControl));
                }
                else
                {
                    _invoker.EnableControl();
                }
                return true;
            }
        }

        /// <summary>
        /// Carries a validity flag queued by CanProceed from another thread and replays CanProceed
        /// with it on the UI thread.
        /// </summary>
        private class CanProceedWorkerQueue : WorkerQueueWrapper<bool>
        {
            private readonly ConfirmButton _invoker;

            public CanProceedWorkerQueue(ConfirmButton invoker)
            {
                _invoker = invoker;
            }

            protected override bool ProcessItem(bool item)
            {
                if (_invoker.InvokeRequired)
                {
                    // The flag is passed as the single Invoke argument. On the UI thread
                    // InvokeRequired is false, so the replayed CanProceed goes past its queueing
                    // branch instead of queueing again.
                    _invoker.Invoke(new SingleParamDelegate<bool>(_invoker.CanProceed), new object[] { item });
                }
                else
                {
                    _invoker.CanProceed(item);
                }
                return true;
            }
        } 
        #endregion WorkerQueueWrapper Classes

        private bool _bAutoValidate;
        /// <summary>
        /// True while the bound order has a BaseOrder; in that case a click places the order
        /// without calling Reset first.
        /// </summary>
        private bool _amendMode;
        /// <summary>
        /// When set, OnEnabledChanged turns any later enabling of the button straight back to
        /// disabled.
        /// </summary>
        private bool _DontEvenTHINKAboutRenablingMe;
        private L2Order_Fix _l2OrderFix;

        private CanProceedWorkerQueue _canProceedWorkerQueue;
        private EnableControlWorkerQueue _enableControlQueue;
        /// <summary>
        /// Controls registered through ValidatableControl. Any of them that is IValidatable and
        /// invalid keeps the button disabled in EnableControl.
        /// </summary>
        private List<Control> _validatableControls = new List<Control>();
        /// <summary>
        /// Picks the enabled colour: Buy is blue, Sell and Unknown are red, and NotSet keeps
        /// whatever images are current.
        /// </summary>
        private TradeDirection _side = TradeDirection.NotSet;
        private readonly MainSessionView _mainSession;
        private readonly ToolTip _mifidIIToolTip;
        private IContainer components = null;
        #endregion Private Members

        public ConfirmButton()
            : base()
        {
            _canProceedWorkerQueue = new CanProceedWorkerQueue(this);
            _enableControlQueue = new EnableControlWorkerQueue(this);
            InitializeComponent();
            // A disabled button gets grey images here. An enabled one with Side still NotSet keeps
            // the grey Normal image set by InitializeComponent.
            UpdateEnableState();
            _mainSession = MainSessionView.Instance;
            _mifidIIToolTip = new ToolTip();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            
            // The queues are disposed whether or not disposing is true, and they are nulled so
            // that a second Dispose call skips them.
            if(_canProceedWorkerQueue!= null)
            {
                _canProceedWorkerQueue.Dispose();
                _canProceedWorkerQueue = null;
            }
            
            if (_enableControlQueue != null)
            {
                _enableControlQueue.Dispose();
                _enableControlQueue = null;
            }
            
            base.Dispose(disposing);
        }

        /// <summary>
        /// Write-only latch read by OnEnabledChanged. Setting it does not disable the button by
        /// itself; it only blocks later enabling.
        /// </summary>
        public bool DontEvenTHINKAboutRenablingMe
        {
            set { _DontEvenTHINKAboutRenablingMe = value; }
        }

        #region IOrderBoundControl Members

        public L2Order_Fix L2OrderFix
        {
            get
            {
                return _l2OrderFix;
            }
            set
            {
                // Handlers are removed here and added below only while AllowAutoValidation is
                // true, so the flag is read at both ends of the swap.
                if (AllowAutoValidation)
                {
                    if(_l2OrderFix != null)
                    {
                        _l2OrderFix.ValidationChanged -= m_l2OrderFix_ValidationChanged;
                    }
                }
                
                _l2OrderFix = value;
                // An order with a BaseOrder is treated as an amendment. A null order, or one
                // without a BaseOrder, clears amend mode.
                if (_l2OrderFix != null && _l2OrderFix.BaseOrder != null)
                {
                    _amendMode = true;
                }
                else
                {
                    _amendMode = false;
                }
                
                if (AllowAutoValidation)
                {
                    if(_l2OrderFix != null)
                    {
                        _l2OrderFix.ValidationChanged += m_l2OrderFix_ValidationChanged;
                    }
                }
                
                // EnableOrDisable returns at once for a null order, so assigning null leaves the
                // current enabled state and images as they are.
                EnableOrDisable();

                if (_l2OrderFix!= null)
                {
                    // On the UI thread this runs after EnableOrDisable, so its Enabled = IsValid
                    // replaces any disable caused by an invalid registered control. It also
                    // refreshes the side and the label.
                    CanProceed(_l2OrderFix.IsValid);
                }
            }
        }
 
        /// <summary>
        /// Any change in the order's validity re-runs the full enable check; both arguments are
        /// unused.
        /// </summary>
        private void m_l2OrderFix_ValidationChanged(IValidatable param1, bool param2)
        {
            EnableOrDisable();

        }

        public bool AllowAutoValidation
        {
            get { return _bAutoValidate; }
            set { _bAutoValidate = value; }
        }

        /// <summary>
        /// Write-only registration. Each distinct control is added once, and its ValidationChanged
        /// is hooked only if auto-validation is on at that moment. A duplicate is ignored entirely,
        /// including its subscription.
        /// </summary>
        public Control ValidatableControl
        {
            set
            {
                if (!_validatableControls.Contains(value))
                {
                    _validatableControls.Add(value);

                    if (AllowAutoValidation && value is IValidatable)
                    {
                        (value as IValidatable).ValidationChanged += ValidatableControl_ValidationChanged;
                    }
                }
            }
        }

        private void ValidatableControl_ValidationChanged(IValidatable param1, bool param2)
        {
            EnableOrDisable();
        }

        protected override void OnClick(EventArgs e)
        {
            // Because && binds tighter than ||, the null check guards only the test-instrument
            // branch. When neither condition holds, the click is swallowed and base.OnClick does
            // not raise Click.
            if (_mainSession.IsMifid2Compliant || _l2OrderFix != null && InstrumetHelperCls.IsTest(_l2OrderFix.Instrument))
            {
                if (AllowAutoValidation)
                {
                    if (_l2OrderFix != null)
                    {
                        // Reset is called only for a new order with no BaseOrder; an amendment is
                        // placed as it stands.
                        if (!_amendMode)
                        {
                            _l2OrderFix.Reset();
                        }

                        // The order is placed only when auto-validation is on and an order is
                        // bound. Once the compliance gate has passed, base.OnClick runs in either
                        // case.
                        _l2OrderFix.PlaceOrderWithOptionalOrderId(null);
                    }
                }

                base.OnClick(e);
            }
        }
        #endregion

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TradeDirection Side
        {
            get {return _side;}

            set 
            {
                // Before the handle exists the value is dropped entirely, so Side keeps its
                // previous value, which is NotSet at first.
                if (!IsHandleCreated) return;
                _side = value;
                // Invoke runs the delegate synchronously. While the button is disabled only the
                // stored side changes and the grey images stay; UpdateEnableState applies the side
                // colour later, when the button is enabled.
                Invoke(new MethodInvoker(() =>
                    {
                        if (!Enabled) return;
                        UpdateEnabledLook(value);
                        Invalidate();
                    })

                    );
            }
        }

        /// <summary>
        /// Uses one image for all three button states, chosen from the side.
        /// </summary>
        private void UpdateEnabledLook(TradeDirection side)
        {
            switch(side)
            {
                case TradeDirection.Buy:
                    SetProceedButtonStates(Resources.InstBlueButton,
                                           Resources.InstBlueButton,
                                           Resources.InstBlueButton);
                    break;
                case TradeDirection.Sell:
                    SetProceedButtonStates(Resources.InstRedButton,
                                           Resources.InstRedButton,
                                           Resources.InstRedButton);
                    break;
                // Unknown is drawn red like Sell; any other side, such as NotSet, leaves the
                // current images.
                case TradeDirection.Unknown:
                    SetProceedButtonStates(Resources.InstRedButton,
                                           Resources.InstRedButton,
                                           Resources.InstRedButton);
                    break;
            }            
        }

        private void SetProceedButtonStates(Image depressed, Image highLit, Image normal)
        {
            Depressed = depressed;
            Highlit = highLit;
            Normal = normal;
        }

        /// <summary>
        /// Validity comes from the caller rather than from the order. The side colour and the label
        /// text are also refreshed from the order.
        /// </summary>
        public void CanProceed(bool valid)
        {
            if (L2OrderFix == null)
            {
                Logger.Log(LogLevel.Information, string.Format("L2OrderFix is null, return"));
                return;
            }

            // From another thread the flag is queued, and CanProceedWorkerQueue replays this call
            // on the UI thread.
            if (InvokeRequired)
            {
                _canProceedWorkerQueue.Enqueue(valid);
                return;
            }

            // Side is assigned only when it differs, which avoids a redundant Invoke and repaint.
            if (L2OrderFix.Side != null && (Side != L2OrderFix.Side.Direction))
            {
                Side = L2OrderFix.Side.Direction;
            }

            // Draft shows the AddWave word, Amend, AmendWave and Withdraw share the Amend word,
            // and every other mode shows Proceed. The text comes from the translator.
            switch (_l2OrderFix.ActionMode)
            {
                case EActionModes.Draft:
                    LabelText = Translator.Instance.GetWord("ProceedButton_AddWave");
                    break;
                case EActionModes.Amend:
                case EActionModes.AmendWave:
                case EActionModes.Withdraw:
                    LabelText = Translator.Instance.GetWord("ProceedButton_Amend");
                    break;
                default:
                    LabelText = Translator.Instance.GetWord("ProceedButton_Proceed");
                    break;
            }

            // When the value changes, setting Enabled raises OnEnabledChanged, which swaps the
            // images to grey or to the side colour.
            Enabled = valid;
            Logger.Log(LogLevel.Information, string.Format("***  ConfirmButton.Enabled set to: {0};", valid));
            Invalidate();
        }

        /// <summary>
        /// Entry point for validity events, and a null order does nothing. Off the UI thread with a
        /// handle the check is queued; without a handle it runs inline on the calling thread.
        /// </summary>
        public void EnableOrDisable()
        {
            if (L2OrderFix == null) return;
            if (IsHandleCreated && InvokeRequired)
            {
                _enableControlQueue.Enqueue(null);
            }
            else
            {
                EnableControl();
            }
        }

        private void EnableControl()
        {
            // The first invalid registered control disables the button and ends the method, so the
            // order's validity and the side are not checked. Controls that are not IValidatable
            // are skipped.
            foreach (Control c in _validatableControls)
            {
                if (c is IValidatable && !((IValidatable)c).IsValid)
                {
                    Enabled = false;
                    Logger.Log(LogLevel.Information, string.Format("***  ConfirmButton Enabled set to False - {0} control is not valid.", c.Name));
                    return;
                }
            }

            if (L2OrderFix == null)
            {
                Logger.Log(LogLevel.Information, string.Format("L2OrderFix is null, return"));
                return;
            }

            // Enabled is written only when it changes, so repeated checks neither log nor repaint.
            if (Enabled != L2OrderFix.IsValid)
            {
                Enabled = L2OrderFix.IsValid;
                Logger.Log(LogLevel.Information, string.Format("***  ConfirmButton Enabled set to {0} - Based on _l2OrderFix.IsValid", L2OrderFix.IsValid));
                Invalidate();
            }
            
            // The side colour is refreshed here only under auto-validation, whereas CanProceed
            // refreshes it in every case.
            if (AllowAutoValidation)
            {
                if (L2OrderFix.Side != null && Side != L2OrderFix.Side.Direction)
                {
                    Side = L2OrderFix.Side.Direction;
                }
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // With the latch set, enabling is undone at once. The nested change back to false
            // passes this check and repaints grey, and the early return skips the base handling of
            // the enable.
            if (_DontEvenTHINKAboutRenablingMe && Enabled)
            {
                Enabled = false;
                return;
            }

            base.OnEnabledChanged(e);

            // The image swap must run on the UI thread, so it is marshalled when the change is
            // raised from another thread once a handle exists.
            if (IsHandleCreated && InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                    {
                        UpdateEnableState();
                        Invalidate();
                    })
                    );
            }
            else
            {
                UpdateEnableState();
                Invalidate();
            }
        }

        /// <summary>
        /// A disabled button always shows grey in all three states. An enabled one shows the side
        /// colour, and with NotSet the current images, possibly grey, are left in place.
        /// </summary>
        private void UpdateEnableState()
        {
            if (Enabled)
            {
                UpdateEnabledLook(Side);
            }
            else
            {
                Depressed = Resources.InstGreyButton;
                Highlit = Resources.InstGreyButton;
                Normal = Resources.InstGreyButton;
            }
        }

        /// <summary>
        /// These redeclarations hide the images from the property grid and keep them out of
        /// designer-generated code, because they are set at run time from the side and the enabled
        /// state.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Image Highlit
        {
            get
            {
                return base.Highlit;
            }
            set
            {
                base.Highlit = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Image Depressed
        {
            get
            {
                return base.Depressed;
            }
            set
            {
                base.Depressed = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Image Normal
        {
            get
            {
                return base.Normal;
            }
            set
            {
                base.Normal = value;
            }
        }


        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // The tooltip appears for a non-compliant session with a bound order whose instrument
            // is not a test instrument. With no order bound the click is also refused, but no
            // tooltip is shown.
            if (!_mainSession.IsMifid2Compliant && _l2OrderFix != null && !InstrumetHelperCls.IsTest(_l2OrderFix.Instrument))
            {
                _mifidIIToolTip.Active = true;
                // The session's MifidII message is shown at the button's top-left corner.
                _mifidIIToolTip.Show(MainSessionView.MifidIIErrorMessage, this, Point.Empty);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // On leave the tooltip is cleared and deactivated, whether or not it was shown.
            _mifidIIToolTip.RemoveAll();
            _mifidIIToolTip.Active = false;
        }

        #region Component Designer generated code

        /// <summary>
        /// Only the grey Normal image is set here. Highlit and Depressed stay as the base gives
        /// them until UpdateEnableState runs in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // ConfirmButton
            // 
            AutoScaleMode = AutoScaleMode.None;
            Name = "ConfirmButton";
            Normal = Resources.InstGreyButton;
            ResumeLayout(false);
        }

        #endregion
    }
}
