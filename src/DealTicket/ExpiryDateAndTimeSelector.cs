/*
 * Combines a date picker and a time entry into the expiry of a bound L2Order_Fix whose time in
 * force is date-based. Binding an order refreshes which selectors are enabled, seeds them from the
 * order's date or from today at 23:59, and subscribes to OrderChangedEvent, which refreshes the
 * enabled state and writes the selected time back. Date and time edits write a local DateTime into
 * the time in force, and in DordaLix mode also into an OTC order's backdated time. Validity comes
 * from the time entry, a disabled control counts as valid, and changes are forwarded through
 * ValidationChanged once the control has loaded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using L2.Business;
using L2.Business.OrderManager;
using L2.Business.Rest.Session;
using L2.CommonControls.DealTicket.ExpiryDateAndTime;
using L2.CommonControls.Utils;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.Logger;
using L2.GeneralFunctionLibrary.Translator;
using System.Reflection;

namespace L2.CommonControls.DealTicket
{
    public class ExpiryDateAndTimeSelector : UserControl, IValidatable, IOrderBoundControl
    {
        /// <summary>
        /// Error tooltip for the date picker, owned by components so it is disposed with them. It
        /// is separate from toolTip1, which the time entry uses.
        /// </summary>
        private readonly ToolTip _toolTip;

        #region Private Members
        private L2Order_Fix _l2OrderFix;
        /// <summary>
        /// When set, and the date override is off, both selectors and the control are forced
        /// disabled.
        /// </summary>
        private bool _disabledOverride;
        /// <summary>
        /// Takes precedence over everything else in RefreshEnabled: the date picker and the control
        /// are enabled, and the time entry keeps its current state.
        /// </summary>
        private bool _dateSelectorEnabledOverride; 
        #endregion Private Members

        private SimpleTimeSelector simpleTimeSelector1;
        private SimpleDateSelector simpleDateSelector1;
        private ToolTip toolTip1;
        private IContainer components = null;

        public ExpiryDateAndTimeSelector()
        {
            InitializeComponent();
            // Created after InitializeComponent, because components is assigned there.
            _toolTip = new ToolTip(components);
        }

        protected override void Dispose(bool disposing)
        {
            // Any exception during cleanup is logged, and base.Dispose still runs in the finally
            // block.
            try
            {
                if (disposing)
                {
                    // Handlers are detached before the child controls are disposed. The date
                    // handler is removed under the time selector's null check, because
                    // InitializeComponent creates both selectors together.
                    if (components != null) components.Dispose();

                    if (simpleTimeSelector1 != null)
                    {
                        simpleTimeSelector1.ValidationChanged -= simpleTimeSelector1_ValidationChanged;
                        simpleTimeSelector1.TextChanged -= simpleTimeSelector1_TextChanged;
                        simpleDateSelector1.ValueChanged -= simpleDateSelector1_ValueChanged;
                    }

                    // Unhooks from the order so that its event no longer holds a reference to this
                    // control.
                    RemoveInterestInOrder();

                    DisposeHelper.DisposeControls(Controls);
                    _l2OrderFix = null;
                    ValidationChanged = null;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError("Failed to Dispose ExpiryDateAndTimeSelector", ex);
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #region IValidatable Members
        
        public event TwoParamsDelegate<IValidatable, bool> ValidationChanged;

        public event EventHandler<TradeDateChangedEventArgs> TradeDateChanged;
        /// <summary>
        /// Raised by date changes with the picker's value.
        /// </summary>
        public void OnTradeDateChanged(TradeDateChangedEventArgs e)
        {
            var handler = TradeDateChanged;
            if (handler == null) return;
            handler(this, e);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DisableControl
        {
            set
            {
                // The value applies in the designer or when an entry assembly exists: true
                // disables the selectors and false enables them.
                if (DesignMode || Assembly.GetEntryAssembly() != null)
                {
                    simpleDateSelector1.Enabled = simpleTimeSelector1.Enabled = Enabled = !value;
                }
            }
        }

        /// <summary>
        /// Passes through to the time entry's mode flag. It also widens the enable rule in
        /// RefreshEnabled and adds the backdated-time write on date and time edits.
        /// </summary>
        public bool DordaLix
        {
            get { return simpleTimeSelector1.DordalixMode; }
            set { simpleTimeSelector1.DordalixMode = value; }
        }

        public DateTime MaxDate
        {
            get { return simpleDateSelector1.MaxDate; }
            set { simpleDateSelector1.MaxDate = value; }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsValid
        {
            // A disabled control always counts as valid, so it does not veto consumers such as
            // ConfirmButton while the time cannot be edited.
            get { return simpleTimeSelector1.IsValid || !Enabled; }
        }

        #endregion IValidatable Members
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private DateTime SelectedDateAndTime
        {
            get
            {
                // Seconds are dropped and Kind is Unspecified. Callers read this only when Hours
                // and Mins are non-negative, because the DateTime constructor throws on a negative
                // hour or minute.
                return new DateTime(simpleDateSelector1.Value.Year, simpleDateSelector1.Value.Month,
                                    simpleDateSelector1.Value.Day, simpleTimeSelector1.Hours,
                                    simpleTimeSelector1.Mins, 0);
            }
        }

        #region IOrderBoundControl Members

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public L2Order_Fix L2OrderFix
        {
            get
            {
                return _l2OrderFix;
            }
            set
            {
                // A null order is ignored, so the previous order stays bound and subscribed.
                if (value == null) return;

                // The old order's handler is removed before the order is replaced, so only one
                // order notifies this control.
                RemoveInterestInOrder();
                _l2OrderFix = value;

                RefreshEnabled();
                // Only stop or limit orders with a date time in force carry their stored date into
                // both selectors. Any other order with a type is reset to today at 23:59, and an
                // order without a type leaves the selectors as they are.
                if (value.Type != null && (value.Type is IOrderType_StopPrice ||
                                                      value.Type is IOrderType_LimitPrice) &&
                    value.Type.TimeInForce is ITimeInForce_Date)
                {
                    var dateTimeTIF = L2OrderFix.Type.TimeInForce as ITimeInForce_Date;
                    if (dateTimeTIF != null)
                    {
                        var t = dateTimeTIF.Date;
                        simpleDateSelector1.Value = t;
                        simpleTimeSelector1.SelectedDate = t;
                    }
                }
                else if (value.Type != null)
                {
                    simpleDateSelector1.Value = DateTime.Today;
                    simpleTimeSelector1.SelectedDate = (DateTime.Now.Date + new TimeSpan(23, 59, 0));
                }

                // The subscription is made after the selectors have been seeded.
                L2OrderFix.OrderChangedEvent += L2OrderFixOrderChangedHandler;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DisabledOverride
        {
            get { return _disabledOverride; }
            set
            {
                _disabledOverride = value;
                RefreshEnabled();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DateSelectorEnabledOverride
        {
            get { return _dateSelectorEnabledOverride; }
            set
            {
                _dateSelectorEnabledOverride = value;
                RefreshEnabled();
            }
        }
        #endregion IOrderBoundControl Members

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            simpleTimeSelector1.ValidationChanged += simpleTimeSelector1_ValidationChanged;
            simpleTimeSelector1.ToolTipError = toolTip1;
        }

        /// <summary>
        /// Reports the current IsValid instead of the flag the time entry passed, so a disabled
        /// control reports true.
        /// </summary>
        protected void OnValidationChanged()
        {
            var handler = ValidationChanged;
            if (handler != null)
            {
                handler(this, IsValid);
            }
        }

        private void RemoveInterestInOrder()
        {
            if (_l2OrderFix != null)
            {
                _l2OrderFix.OrderChangedEvent -= L2OrderFixOrderChangedHandler;
            }
        }

        /// <summary>
        /// Order of precedence: DateSelectorEnabledOverride first, then DisabledOverride, then the
        /// order's type.
        /// </summary>
        private void RefreshEnabled()
        {
            if (_dateSelectorEnabledOverride)
            {
                simpleDateSelector1.Enabled = Enabled = true;
            }
            else
            {
                if (!_disabledOverride)
                {
                    if (L2OrderFix != null && L2OrderFix.Type != null)
                    {
                        // DordaLix mode always enables both selectors, whatever the
                        // time-in-force.
                        var enabled = DordaLix || L2OrderFix.Type.TimeInForce is ITimeInForce_Date;
                        simpleDateSelector1.Enabled = simpleTimeSelector1.Enabled = enabled;
                        Enabled = enabled;
                    }
                    else
                    {
                        // The log line reads L2OrderFix.Instrument, which throws when no order is
                        // bound. The catch then logs the message and leaves the enabled states
                        // unchanged.
                        try
                        {
                            Logger.LogError("OrderType is not set: " + (L2OrderFix.Instrument != null
                                                                            ? L2OrderFix.Instrument.Name
                                                                            : "<instrument not set>"));
                            simpleDateSelector1.Enabled = simpleTimeSelector1.Enabled = false;
                            Enabled = false;
                            Logger.LogError("Disabled controls");
                        }
                        catch (Exception ex)
                        {
                            Logger.LogError(string.Format("RefreshEnabled() - {0}", ex.Message));
                        }
                    }
                }
                else
                {
                    simpleDateSelector1.Enabled = simpleTimeSelector1.Enabled = false;
                    Enabled = false;
                }
            }
        }

        private void L2OrderFixOrderChangedHandler(L2Order l2Order)
        {
            // Invoke runs the work on the UI thread whatever thread raises the event, and it
            // blocks the raiser until the work is done.
            Invoke(new MethodInvoker(() =>
            {
                RefreshEnabled();
                // The time is written back only while the control is enabled and the time entry
                // holds non-negative hours and minutes.
                if (Enabled && simpleTimeSelector1.Hours >= 0 && simpleTimeSelector1.Mins >= 0)
                {
                    var t = L2OrderFix.Type.TimeInForce as ITimeInForce_Date;
                    if (t != null)
                    {
                        t.Date = SelectedDateAndTime;
                    }
                }
            }));
        }

        private void simpleDateSelector1_ValueChanged(object sender, EventArgs e)
        {
            // A negative hour or minute (no usable time) is replaced, so an empty time gives 23:59
            // on the selected day, and hours 14 with minutes 0 stay 14:00.
            var hh = (simpleTimeSelector1.Hours >= 0) ? simpleTimeSelector1.Hours : 23;
            var mm = (simpleTimeSelector1.Mins >= 0) ? simpleTimeSelector1.Mins : 59;
            var newTime = new DateTime(simpleDateSelector1.Value.Year, simpleDateSelector1.Value.Month,
                                       simpleDateSelector1.Value.Day, hh, mm, 0, DateTimeKind.Local);
            // Null-conditional access lets a date change with no order or no type still raise
            // TradeDateChanged and update the time entry.
            var t = L2OrderFix?.Type?.TimeInForce as ITimeInForce_Date;
            if (t != null)
            {
                t.Date = newTime;
            }
            // The event carries only the picker's value, not the combined date and time.
            OnTradeDateChanged(new TradeDateChangedEventArgs(simpleDateSelector1.Value));
            

            // The time selector receives the new local time, in the same local form as the
            // order's date and the backdated time.
            simpleTimeSelector1.SelectedDate = newTime;

            // In DordaLix mode the same local time is also stored as the backdated time of an
            // OTC order, and the time entry is validated again against the new date.
            if (DordaLix)
            {
                var otcTif = L2OrderFix as L2Order_OTC;
                if (otcTif != null) otcTif.BackdatedDateAndTime = newTime;

                simpleTimeSelector1.CheckValid();
            }
        }

        /// <summary>
        /// Writes only a complete, valid time; while the entry is partial or invalid the order
        /// keeps its previous expiry. Unlike the date handler, this one reads L2OrderFix.Type
        /// without null checks.
        /// </summary>
        private void simpleTimeSelector1_TextChanged(object sender, EventArgs e)
        {
            if (simpleTimeSelector1.Hours >= 0 && simpleTimeSelector1.Mins >= 0 && simpleTimeSelector1.IsValid)
            {
                var t = L2OrderFix.Type.TimeInForce as ITimeInForce_Date;
                var newTime = new DateTime(simpleDateSelector1.Value.Year, simpleDateSelector1.Value.Month,
                                           simpleDateSelector1.Value.Day, simpleTimeSelector1.Hours,
                                           simpleTimeSelector1.Mins, 0, DateTimeKind.Local);
                if (t != null)
                {
                    t.Date = newTime;
                }
                    
                if(DordaLix)
                {
                    var otcTif = L2OrderFix as L2Order_OTC;
                    if (otcTif != null) otcTif.BackdatedDateAndTime = newTime;    
                }
            }
        }

        /// <summary>
        /// Hooked in OnLoad, so validity changes before the control loads are not forwarded.
        /// </summary>
        private void simpleTimeSelector1_ValidationChanged(bool isValid)
        {
            OnValidationChanged();
        }

        public void ShowTimeSelector()
        {
            simpleTimeSelector1.Visible = true;
        }
        public void HideTimeSelector()
        {
            simpleTimeSelector1.Visible = false;
        }

        public void ResetDateSelector()
        {
            // When the date differs, setting the value raises ValueChanged, which writes the new
            // date into the order.
            simpleDateSelector1.Value = DateTime.Now.Date;
            // In DordaLix mode the time text is cleared as well, so the user has to enter a time
            // again.
            if (DordaLix) simpleTimeSelector1.Text = String.Empty;
        }

        public void ShowExpiryDateError(string message)
        {
            _toolTip.SetToolTip(simpleDateSelector1, message);
            // Shown for 3000 ms. SetToolTip also keeps the message as hover text until
            // HideExpiryDateError clears it.
            _toolTip.Show(message, simpleDateSelector1, 3000);
        }

        public void HideExpiryDateError()
        {
            _toolTip.SetToolTip(simpleDateSelector1, string.Empty);
            _toolTip.Hide(simpleDateSelector1);
        }

        #region Component Designer generated code

        /// <summary>
        /// Seeds the time entry with the text 2359 and wires TextChanged and ValueChanged here; the
        /// validation handler is wired later, in OnLoad.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            toolTip1 = new ToolTip(components);
            simpleTimeSelector1 = new SimpleTimeSelector();
            simpleDateSelector1 = new SimpleDateSelector();
            SuspendLayout();
            // 
            // simpleTimeSelector1
            // 
            simpleTimeSelector1.BackColor = Color.White;
            simpleTimeSelector1.IsValid = true;
            simpleTimeSelector1.Location = new Point(87, 2);
            simpleTimeSelector1.Mask = "aa:aa";
            simpleTimeSelector1.Name = "simpleTimeSelector1";
            simpleTimeSelector1.Size = new Size(40, 20);
            simpleTimeSelector1.TabIndex = 1;
            simpleTimeSelector1.Text = "2359";
            simpleTimeSelector1.TextAlign = HorizontalAlignment.Center;
            simpleTimeSelector1.ToolTipError = null;
            simpleTimeSelector1.TextChanged += simpleTimeSelector1_TextChanged;
            // 
            // simpleDateSelector1
            // 
            simpleDateSelector1.Format = DateTimePickerFormat.Short;
            simpleDateSelector1.Location = new Point(1, 2);
            simpleDateSelector1.MinDate = new DateTime(2011, 9, 13, 0, 0, 0, 0);
            simpleDateSelector1.Name = "simpleDateSelector1";
            simpleDateSelector1.Size = new Size(80, 20);
            simpleDateSelector1.TabIndex = 0;
            simpleDateSelector1.ValueChanged += simpleDateSelector1_ValueChanged;
            // 
            // ExpiryDateAndTimeSelector
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            Controls.Add(simpleTimeSelector1);
            Controls.Add(simpleDateSelector1);
            Name = "ExpiryDateAndTimeSelector";
            Size = new Size(131, 24);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
