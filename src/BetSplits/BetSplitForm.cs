/*
 * Shows one position's trade details above a grid for entering splits of it, and sends the split
 * through a presenter. The constructor hooks formatting handlers on the size/direction label's
 * bindings and the grid's validity event. OnLoad then builds the presenter, points the binding
 * source at its model and listens for model changes. Split is enabled only while the grid reports
 * a valid split. Clicking it sends the order, shows Processing and disables Cancel. A later model
 * change carrying an order response shows that status, keeps Split disabled and re-enables Cancel.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using L2.Business;
using L2.Business.Positions.XMLBinding;
using L2.Business.Rest.Session;
using L2.CommonControls.BetSplits.Grid;
using L2.CommonControls.Properties;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Launcher;

using DevExpress.Utils;
#endregion

namespace L2.CommonControls.BetSplits
{
    public partial class BetSplitForm : SnapableForm, IBetSplitView, IL2PluginConfig
    {
        /// <summary>
        /// Processing is set by this form when a split is sent; the status control receives the
        /// other values from the order response.
        /// </summary>
        public enum ETradeStatus
        {
            None,
            Processing,
            Accepted,
            Rejected,
            PartialReject,
            AcceptedWithRejects
        }

        /// <summary>
        /// Stays null until OnLoad; adding it to components means the form's Dispose also disposes
        /// it.
        /// </summary>
        private BetSplitPresenter _presenter;
        private readonly PositionDefinition _position;
        private readonly GraphicsManager _graphicsManager;

        public BetSplitForm(PositionDefinition position)
        {
            _position = position;
            InitializeComponent();

            // These bindings exist only after InitializeComponent; all three read DealSize, and
            // the handlers replace the value with direction text, white text and a direction
            // colour.
            lblSizeDirectionText.DataBindings["Text"].Format += BetSplitForm_Format;
            lblSizeDirectionText.DataBindings["ForeColor"].Format += BetSplitForm_Format_ForeColor;
            lblSizeDirectionText.DataBindings["BackColor"].Format += BetSplitForm_Format_BackColor;
            // Split stays off until the grid raises SplitValidityChanged with true.
            btnSplit.Enabled = false;
            betSplitGridControl.SplitValidityChanged += betSplitGridControl_SplitValidityChanged;
            _graphicsManager = GraphicsManager.Instance;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The presenter must exist before the grid setup, because SetNewRowStopLimit reads the
            // model's Stop and Limit; the binding source then swaps from the model type to this
            // instance.
            _presenter = new BetSplitPresenter(this, _position);
            this.components.Add(_presenter);
            betSplitGridControl.Position = _position;
            betSplitGridControl.SetNewRowStopLimit(_presenter.Model.Stop, _presenter.Model.Limit);
            betSplitBindingSource.DataSource = _presenter.Model;

            _presenter.Model.PropertyChanged += Model_PropertyChanged;
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Refreshes every bound label on any property change; false means the property list
            // itself is unchanged.
            betSplitBindingSource.ResetBindings(false);

            var item = sender as BetSplitModel;
            if (item != null)
            {
                // A non-null OrderResponse means an answer arrived, so Split stays locked for this
                // dialog and Cancel is usable again.
                if (item.OrderResponse != null)
                {
                    btnSplit.Enabled = false;
                    btnCancel.Enabled = true;
                    if (tradeStatus != null)
                    {
                        tradeStatus.SetStatus(item.OrderResponse.TradeStatus, item.OrderResponse.Message, item.OrderResponse.ClientOrderId);
                    }
                }
            }
        }        

        public IL2LocalConfigRepositoryPluginHandle ConfigurationOptions => new PluginConfigOptions();


        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnSplit_Click(object sender, EventArgs e)
        {
            // When this is false, the click does nothing.
            if (MainSessionView.Instance.IsMifid2Compliant)
            { 
                _presenter.OnSplit();
                if (tradeStatus != null)
                {
                    tradeStatus.ClearStatus();
                    tradeStatus.SetStatus(ETradeStatus.Processing, string.Empty, string.Empty);
                }

                // Cancel stays disabled until the server answers, so the dialog cannot be closed
                // here while the order is processed.
                btnCancel.Enabled = false;
            }
        }

        private void betSplitGridControl_SplitValidityChanged(bool isvalid)
        {
            btnSplit.Enabled = false;
            if (isvalid)
            {
                btnSplit.Enabled = true;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.HighQuality;

            if (_graphicsManager != null)
            {
                _graphicsManager.RenderBackground(graphics, this.ClientRectangle, Color.Black,
                                                  Color.FromArgb(61, 61, 61), 0, true);
            }
        }

        private void BetSplitForm_Format_BackColor(object sender, ConvertEventArgs e)
        {
            // Any Direction other than the Buy description, including an empty one, is shown in
            // OrangeRed.
            if (((PosKeeperEntry)_position).Direction ==EnumHelper.GetEnumDescription(GeneralFunctionLibrary.EnumTypes.TradeDirectionSymbol.Buy))
            {
                e.Value = Color.CornflowerBlue;
            }
            else
            {
                e.Value = Color.OrangeRed;
            }
        }

        private void BetSplitForm_Format_ForeColor(object sender, ConvertEventArgs e)
        {
            e.Value = Color.White;
        }

        private void BetSplitForm_Format(object sender, ConvertEventArgs e)
        {
            // Example: the text "10.456" parses and becomes Direction followed by "10.46"; text
            // that does not parse is shown unchanged.
            string value = (string)e.Value;
            double val;
            if (double.TryParse(value, out val))
            {
                e.Value = ((PosKeeperEntry)_position).Direction + Math.Round(val, 2).ToString();
            }
        }

        /// <summary>
        /// Read from the grid on each access; the form keeps no copy.
        /// </summary>
        public Dictionary<int, SplitDetails> CurrentSplits
        {
            get
            {
                return betSplitGridControl.CurrentSplits;
            }
        }
    }
}
