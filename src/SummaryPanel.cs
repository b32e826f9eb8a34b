/*
 * Displays level 1 prices for one instrument in a small panel: current, high and low prices, net
 * change and a direction ticker. Setting Instrument subscribes through a PriceHandlerL1, and every
 * update returns through L1PriceUpdateCallback. The first update that carries a snapshot status
 * sets the start prices; later updates only move the values. A global config option switches the
 * net field between absolute and percentage change. Updates that arrive before the control's
 * handle exists change fields only, and SetMode applies the stored mode when the control loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using L2.Business;
using L2.Business.Pricing.L1;
using L2.Business.Pricing.Common;
using L2.GeneralFunctionLibrary.Logger;
using L2.GeneralFunctionLibrary.Translator;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Launcher;

namespace L2.CommonControls
{
    public class SummaryPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// During the dispose operation, all worker requests, subscriptions etc. have to be
        /// killed. Due to problems with running Dispose() multiple times causing a crash
        /// because the components have already been disposed, the class has its own dispose code
        /// which checks the _bDisposed bool to ensure that it is only ever run once
        /// </summary>
        // Common
        private Label _lblCurrentTxt;
        private Label _lblHiTxt;
        private Label _lblLoTxt;
        private L2.GeneralFunctionLibrary.Launcher.IL2LocalConfigRepositoryPluginHandle _pluginConfigOptions;
        private PriceLabel _priceLabelCurr;
        private PriceLabel _priceLabelHi;
        private PriceLabel _priceLabelLo;
        private PriceLabel _priceLabelNet;
        private PriceDirectionTicker _priceDirectionTicker;
        private PriceLabel _priceLabelHiNet;
        private PriceLabel _priceLabelLoNet;
        private Label _percentageLabel;
        /// <summary>
        /// Raw fields of the most recent update, so that SetMode can redraw the net field in the
        /// new mode without waiting for the next tick; ProcessSnapshot sets it back to null.
        /// </summary>
        private IPriceDataL1 _lastUpdate;

        // Members
        /// <summary>
        /// Container for the currently-selected order's instrument
        /// </summary>
        private InstrumentDefinitionClass _instrument = null;
        /// <summary>
        /// Used for subscriptions and unsubscriptions for the currently-selected order's instrument
        /// </summary>
        private PriceHandlerL1 _priceHandler = null;
        /// <summary>
        /// Is set true when the first "snapshot" is received from the specified Level 1 datasource
        /// Needed for situations where no close price is available to be calculated from the LTD-NetChange on day
        /// </summary>
        private bool _receivedSnapshot = false;
        /// <summary>
        /// True only when the instrument's exchange ID is "SETS"; it selects the SETS trade high
        /// and low fields and is passed to the Hi/Lo net-change calculations.
        /// </summary>
        private bool _isSets = false;
        /// <summary>
        /// The mode flag, written by SetMode; true shows percentage change with a "%" label, false
        /// shows absolute net change.
        /// </summary>
        private bool _showingPercentageChange = false;
        /// <summary>
        /// Has this class been disposed yet?
        /// </summary>
        private bool _bDisposed = false;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        //==============================================================================================================================================//
        #region Constructors
        //==============================================================================================================================================//

        public SummaryPanel()
        {
            // Required for Windows Form Designer support
            InitializeComponent();
            // Labels are translated and the mode is applied on Load rather than here, because
            // SetMode's UI work needs a created handle.
            Load += SummaryPanel_Load;
        }

        private void SummaryPanel_Load(object sender, EventArgs e)
        {
            TranslateLabels();
            SetMode(_showingPercentageChange);
        }

        private void TranslateLabels()
        {
            // Don't translate when in Winform Designer
            if (System.Reflection.Assembly.GetEntryAssembly() == null) return;

            _lblCurrentTxt.Text = Translator.Instance.GetWord("Current");
            _lblHiTxt.Text = Translator.Instance.GetWord("Hi");
            _lblLoTxt.Text = Translator.Instance.GetWord("Lo");
        }

        /// <summary>
        /// The current instrument
        /// </summary>
        public InstrumentDefinitionClass Instrument
        {
            get
            {
                return _instrument;
            }
            set
            {
                // The interest in the previous instrument is released before the new one is
                // subscribed; the new instrument's prices start from a fresh snapshot.
                if (_priceHandler == null) _priceHandler = new PriceHandlerL1(L1PriceUpdateCallback);
                // Without this, the old symbol would keep feeding updates into the same callback
                // and overwrite the new instrument's values.
                if (_instrument != null) _priceHandler.RemoveInterest(_instrument.Symbol);

                _instrument = value;
                // Forces the next snapshot-status update through ProcessSnapshot so that start
                // prices come from the new instrument.
                ReceivedSnapshot = false;
                _isSets = value != null && value.Exchange != null && value.Exchange.ExchangeID == "SETS";
                // Removing the handler before adding it keeps exactly one handler attached,
                // however often Instrument is set.
                _priceLabelNet.OnColourChanged -= _priceLabelNet_OnColourChanged;
                _priceLabelNet.OnColourChanged += _priceLabelNet_OnColourChanged;

                // AddInterest answers the current prices, which are shown like a live update.
                if (value != null)
                    L1PriceUpdateCallback(new List<IPriceUpdateL1> { _priceHandler.AddInterest(value.Symbol, value.SymbolSfx) });
            }
        }

        private void _priceLabelNet_OnColourChanged(Color colour)
        {
            // Colour events can come from a non-UI thread, so the change is marshalled with
            // BeginInvoke; before the handle exists it is dropped.
            if (IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(() =>
                {
                    _percentageLabel.ForeColor = colour;
                }));
            }
        }

        /// <summary>
        /// Has an initial complete set of Level 1 data been received?
        /// </summary>
        public bool ReceivedSnapshot
        {
            get
            {
                return _receivedSnapshot;
            }
            private set
            {
                _receivedSnapshot = value;
            }
        }

        private void L1PriceUpdateCallback(List<IPriceUpdateL1> prices)
        {
            foreach (IPriceUpdateL1 update in prices)
            {
                // Null entries can occur, including the AddInterest result wrapped by the
                // Instrument setter; they are skipped rather than thrown on.
                if (update == null || update.SubscriptionDetails == null) continue;

                // Only these two statuses are handled; any other status is ignored and the labels
                // keep their last values.
                if (update.SubscriptionDetails.Status == SubscriptionStatus.MidOrderNotReceived)
                {
                    ShowLevel1NoSnapshot(update.SubscriptionDetails.StatusMessage);
                }
                else if (update.SubscriptionDetails.Status == SubscriptionStatus.SnapshotReceived)
                {
                    ProcessPriceUpdate(update);
                }
            }
        }

        private void ShowLevel1NoSnapshot(string message)
        {
            if (Logger.IsDebugEnabled()) Logger.Log(LogLevel.Debug, $"SummaryPanel - Cannot load Level 1 data: {message}");
        }

        /// <summary>
        /// Method for processing a snapshot, which will update all prices fields
        /// </summary>
        /// <param name="update">Price fields</param>
#pragma warning disable 0612
        private void ProcessSnapshot(IPriceUpdateL1 update)
        {            
            // Falls back to mid minus the day's net change when no close is given or it is zero,
            // e.g. mid 102.5 and net change 2.5 give a close of 100.
            double close = (!double.IsNaN(update.L1.ClosingPrice) && (update.L1.ClosingPrice != 0)) ? update.L1.ClosingPrice : update.L1.MidPrice - update.L1.LastPriceNetChangeOnDay;

            // Start prices
            _priceLabelCurr.StartPrice = close;
            _priceLabelHi.StartPrice = close;
            _priceLabelLo.StartPrice = close;
            // Net-change labels measure against zero, while the price labels measure against the
            // close.
            _priceLabelNet.StartPrice = 0;
            _priceLabelHiNet.StartPrice = 0;
            _priceLabelLoNet.StartPrice = 0;

            _priceDirectionTicker.Price = update.L1.MidPrice;
            _lastUpdate = null;
            ReceivedSnapshot = true;
        }

        /// <summary>
        /// Main method for processing prices updates
        /// </summary>
        /// <param name="update">Price fields</param>
        private void ProcessPriceUpdate(IPriceUpdateL1 update)
        {
            // The first update does double duty: it sets the start prices here, then falls through
            // and fills in the values below.
            if (!_receivedSnapshot)
            {
                ProcessSnapshot(update);
            }

            double close = (!double.IsNaN(update.L1.ClosingPrice) && (update.L1.ClosingPrice != 0)) ? update.L1.ClosingPrice : update.L1.MidPrice - update.L1.LastPriceNetChangeOnDay;
            double adjustedClose = update.L1.AdjustedClose;
            // Start prices
            _priceLabelCurr.StartPrice = close;
            _priceLabelHi.StartPrice = close;
            _priceLabelLo.StartPrice = close;

            // Price fields
            _priceLabelCurr.Price = update.L1.MidPrice;
            // SETS instruments take their high and low from the SETS-specific trade fields.
            _priceLabelHi.Price = _isSets ? update.L1.SETSTradeHigh : update.L1.TradeHigh;
            _priceLabelLo.Price = _isSets ? update.L1.SETSTradeLow : update.L1.TradeLow;
            _priceLabelNet.Price = _showingPercentageChange ? GetTruncated(update.L1.PercentageNetChange) : update.L1.LastPriceNetChangeOnDay;
            // A valid adjusted close takes priority as the base for Hi/Lo net change; if it is NaN
            // or zero, the close worked out above is used.
            _priceLabelHiNet.Price = update.L1.HiNetchange((!double.IsNaN(adjustedClose) && (adjustedClose != 0)) ? adjustedClose : close, _isSets);
            _priceLabelLoNet.Price = update.L1.LoNetchange((!double.IsNaN(adjustedClose) && (adjustedClose != 0)) ? adjustedClose : close, _isSets);
            _priceDirectionTicker.Price = update.L1.MidPrice;

            // Kept so that a later mode switch can recompute the net field from the same data.
            _lastUpdate = update.L1;
        }
#pragma warning restore 0612
        #endregion
        //==============================================================================================================================================//
        #region Disposing

        /// <summary>
        /// Kill communications etc.
        /// </summary>
        private void LocalDispose()
        {
            // The flag makes repeated Dispose calls harmless: the price handler is released once
            // and the field is nulled.
            if (!_bDisposed)
            {
                _bDisposed = true;

                if (_priceHandler != null)
                {
                    _priceHandler.Dispose();
                    _priceHandler = null;
                }
            }
        }

        #endregion
        //==============================================================================================================================================//
        #region Method(s)

        private void UpdatePercentageOrNetChange(string configOptionName, string configOptionValue)
        {
            bool showPercentage;
            // Values that don't parse as a bool, or that match the current mode, are ignored.
            if (bool.TryParse(configOptionValue, out showPercentage) && showPercentage != _showingPercentageChange)
            {
                SetMode(showPercentage);
            }
        }

        private void SetMode(bool showPercentage)
        {
            // Stored at once even without a handle, so the Load handler can apply it later.
            _showingPercentageChange = showPercentage;
            
            if (IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(() =>
                {
                    // Update the visibility of the labels
                    _percentageLabel.Visible = _showingPercentageChange;

                    // If there is an update, update the price
                    if (_lastUpdate != null)
                    {
                        // Re-derives the net field from the last update instead of clearing it;
                        // before any update the field keeps its placeholder.
                        _priceLabelNet.Price = _showingPercentageChange ? GetTruncated(_lastUpdate.PercentageNetChange) : _lastUpdate.LastPriceNetChangeOnDay;
                    }
                }));
            }
        }

        private double GetTruncated(double d)
        {
            double doubleTruncatedToDecimalPlaces = 0;
            try
            {
                // "N2" rounds to two decimals in the current culture (3.14159 gives "3.14"), and
                // the text is parsed back with the same culture, so group separators round-trip.
                string ss = d.ToString("N2");
                doubleTruncatedToDecimalPlaces = Convert.ToDouble(ss);
            }
            catch
            {
                // A failed parse shows zero rather than throwing from the price path.
                doubleTruncatedToDecimalPlaces = 0;
            }

            return doubleTruncatedToDecimalPlaces;
        }

        public L2.GeneralFunctionLibrary.Launcher.IL2LocalConfigRepositoryPluginHandle PluginOptions
        {
            get
            {
                return _pluginConfigOptions;
            }
            set
            {
                // A null value is ignored and keeps the previous handle; each non-null set
                // subscribes to the option again.
                if(value != null)
                {
                    _pluginConfigOptions = value;

                    _pluginConfigOptions.SubscribeToGlobalConfigOption("EquitiesSummaryPanelShowPercentageChange", UpdatePercentageOrNetChange);
                }
            }
        }

        #endregion
        //==============================================================================================================================================//
        #region Overriden Methods

        protected override void Dispose(bool disposing)
        {
            // Runs before the disposing check, so the price handler is also released when the
            // finalizer calls Dispose(false).
            LocalDispose();

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Every price label starts with NaN prices and "-" text until the first update; the
        /// percentage label sits to the right of the net label.
        /// </summary>
        private void InitializeComponent()
        {
            _lblCurrentTxt = new Label();
            _lblHiTxt = new Label();
            _lblLoTxt = new Label();
            _percentageLabel = new Label();
            _priceLabelLoNet = new PriceLabel();
            _priceLabelHiNet = new PriceLabel();
            _priceDirectionTicker = new PriceDirectionTicker();
            _priceLabelNet = new PriceLabel();
            _priceLabelLo = new PriceLabel();
            _priceLabelHi = new PriceLabel();
            _priceLabelCurr = new PriceLabel();
            SuspendLayout();
            // 
            // _lblCurrentTxt
            // 
            _lblCurrentTxt.AutoSize = true;
            _lblCurrentTxt.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            _lblCurrentTxt.Location = new Point(4, 6);
            _lblCurrentTxt.Name = "_lblCurrentTxt";
            _lblCurrentTxt.Size = new Size(62, 16);
            _lblCurrentTxt.TabIndex = 0;
            _lblCurrentTxt.Text = "Current";
            _lblCurrentTxt.TextAlign = ContentAlignment.TopRight;
            _lblCurrentTxt.ForeColor = System.Drawing.Color.Gray;

            // 
            // _lblHiTxt
            // 
            _lblHiTxt.Anchor = AnchorStyles.Left;
            _lblHiTxt.AutoSize = true;
            _lblHiTxt.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            _lblHiTxt.Location = new Point(33, 32);
            _lblHiTxt.Name = "_lblHiTxt";
            _lblHiTxt.Size = new Size(22, 16);
            _lblHiTxt.TabIndex = 1;
            _lblHiTxt.Text = "Hi";
            _lblHiTxt.TextAlign = ContentAlignment.TopRight;
            _lblHiTxt.ForeColor = System.Drawing.Color.Gray;

            // 
            // _lblLoTxt
            // 
            _lblLoTxt.Anchor = AnchorStyles.Left;
            _lblLoTxt.AutoSize = true;
            _lblLoTxt.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            _lblLoTxt.Location = new Point(32, 48);
            _lblLoTxt.Name = "_lblLoTxt";
            _lblLoTxt.Size = new Size(25, 16);
            _lblLoTxt.TabIndex = 2;
            _lblLoTxt.Text = "Lo";
            _lblLoTxt.TextAlign = ContentAlignment.TopRight;
            _lblLoTxt.ForeColor = System.Drawing.Color.Gray;

            // 
            // _percentageLabel
            // 
            _percentageLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            _percentageLabel.AutoSize = true;
            _percentageLabel.Font = new Font("Arial", 12F, FontStyle.Bold);
            _percentageLabel.Location = new Point(214, 3);
            _percentageLabel.Name = "_percentageLabel";
            _percentageLabel.Size = new Size(27, 24);
            _percentageLabel.TabIndex = 11;
            _percentageLabel.Text = "%";
            _percentageLabel.TextAlign = ContentAlignment.TopRight;

            // 
            // _priceLabelLoNet
            // 
            _priceLabelLoNet.Anchor = AnchorStyles.None;
            _priceLabelLoNet.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            _priceLabelLoNet.ForeColor = System.Drawing.Color.Gray;
            _priceLabelLoNet.Location = new Point(154, 48);
            _priceLabelLoNet.Name = "_priceLabelLoNet";
            _priceLabelLoNet.Price = double.NaN;
            _priceLabelLoNet.ShowPlus = false;
            _priceLabelLoNet.Size = new Size(60, 14);
            _priceLabelLoNet.StartPrice = double.NaN;
            _priceLabelLoNet.TabIndex = 10;
            _priceLabelLoNet.Text = "-";
            _priceLabelLoNet.TextAlign = ContentAlignment.TopRight;
            // 
            // _priceLabelHiNet
            // 
            _priceLabelHiNet.Anchor = AnchorStyles.None;
            _priceLabelHiNet.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            _priceLabelHiNet.ForeColor = System.Drawing.Color.Gray;
            _priceLabelHiNet.Location = new Point(154, 32);
            _priceLabelHiNet.Name = "_priceLabelHiNet";
            _priceLabelHiNet.Price = double.NaN;
            _priceLabelHiNet.ShowPlus = false;
            _priceLabelHiNet.Size = new Size(60, 14);
            _priceLabelHiNet.StartPrice = double.NaN;
            _priceLabelHiNet.TabIndex = 9;
            _priceLabelHiNet.Text = "-";
            _priceLabelHiNet.TextAlign = ContentAlignment.TopRight;
            // 
            // _priceDirectionTicker
            // 
            _priceDirectionTicker.Anchor = AnchorStyles.Left;
            _priceDirectionTicker.BackColor = System.Drawing.Color.Black;
            _priceDirectionTicker.LastPrice = double.NaN;
            _priceDirectionTicker.Location = new Point(10, 36);
            _priceDirectionTicker.Margin = new Padding(0);
            _priceDirectionTicker.Name = "_priceDirectionTicker";
            _priceDirectionTicker.Price = double.NaN;
            _priceDirectionTicker.Size = new Size(16, 16);
            _priceDirectionTicker.TabIndex = 8;
            // 
            // _priceLabelNet
            // 
            _priceLabelNet.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            _priceLabelNet.ForeColor = System.Drawing.Color.Gray;
            _priceLabelNet.Location = new Point(144, 3);
            _priceLabelNet.Name = "_priceLabelNet";
            _priceLabelNet.Price = double.NaN;
            _priceLabelNet.ShowPlus = true;
            _priceLabelNet.Size = new Size(68, 16);
            _priceLabelNet.StartPrice = double.NaN;
            _priceLabelNet.TabIndex = 6;
            _priceLabelNet.Text = "-";
            _priceLabelNet.TextAlign = ContentAlignment.TopRight;
            // 
            // _priceLabelLo
            // 
            _priceLabelLo.Anchor = AnchorStyles.None;
            _priceLabelLo.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            _priceLabelLo.ForeColor = System.Drawing.Color.Gray;
            _priceLabelLo.Location = new Point(62, 48);
            _priceLabelLo.Name = "_priceLabelLo";
            _priceLabelLo.Price = double.NaN;
            _priceLabelLo.ShowPlus = false;
            _priceLabelLo.Size = new Size(75, 14);
            _priceLabelLo.StartPrice = double.NaN;
            _priceLabelLo.TabIndex = 5;
            _priceLabelLo.Text = "-";
            _priceLabelLo.TextAlign = ContentAlignment.TopRight;
            // 
            // _priceLabelHi
            // 
            _priceLabelHi.Anchor = AnchorStyles.None;
            _priceLabelHi.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            _priceLabelHi.ForeColor = System.Drawing.Color.Gray;
            _priceLabelHi.Location = new Point(65, 32);
            _priceLabelHi.Name = "_priceLabelHi";
            _priceLabelHi.Price = double.NaN;
            _priceLabelHi.ShowPlus = false;
            _priceLabelHi.Size = new Size(72, 14);
            _priceLabelHi.StartPrice = double.NaN;
            _priceLabelHi.TabIndex = 4;
            _priceLabelHi.Text = "-";
            _priceLabelHi.TextAlign = ContentAlignment.TopRight;
            // 
            // _priceLabelCurr
            // 
            _priceLabelCurr.Anchor = AnchorStyles.Top;
            _priceLabelCurr.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _priceLabelCurr.ForeColor = System.Drawing.Color.Gray;
            _priceLabelCurr.Location = new Point(59, 3);
            _priceLabelCurr.Name = "_priceLabelCurr";
            _priceLabelCurr.Price = double.NaN;
            _priceLabelCurr.ShowPlus = false;
            _priceLabelCurr.Size = new Size(80, 17);
            _priceLabelCurr.StartPrice = double.NaN;
            _priceLabelCurr.TabIndex = 3;
            _priceLabelCurr.Text = "-";
            _priceLabelCurr.TextAlign = ContentAlignment.TopRight;
            // 
            // SummaryPanel
            // 
            AutoScaleMode = AutoScaleMode.None;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackColor = System.Drawing.Color.Black;
            Controls.Add(_percentageLabel);
            Controls.Add(_priceLabelLoNet);
            Controls.Add(_priceLabelHiNet);
            Controls.Add(_priceDirectionTicker);
            Controls.Add(_priceLabelNet);
            Controls.Add(_priceLabelLo);
            Controls.Add(_priceLabelHi);
            Controls.Add(_priceLabelCurr);
            Controls.Add(_lblLoTxt);
            Controls.Add(_lblHiTxt);
            Controls.Add(_lblCurrentTxt);
            Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ForeColor = System.Drawing.Color.White;
            Name = "SummaryPanel";
            Size = new Size(238, 73);
            ResumeLayout(false);
            PerformLayout();
        }

#endregion Designer generated code

        #endregion

        private void ClearPriceLabels()
        {
            // Resets only the text of the six price labels to the "-" placeholder; their Price and
            // StartPrice values and the direction ticker are left as they are.
            PriceLabel current = _priceLabelCurr, high = _priceLabelHi, low = _priceLabelLo, net = _priceLabelNet;
            string emptyText;
            _priceLabelHiNet.Text = emptyText = _priceLabelLoNet.Text = "-";
            net.Text = emptyText;
            low.Text = emptyText;
            high.Text = emptyText;
            current.Text = emptyText;
        }
    }    // End of class
}
