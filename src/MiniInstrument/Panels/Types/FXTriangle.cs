/*
 * A small black triangle-shaped control that shows the difference between ask and bid for an
 * instrument in a label. Setting Bid or Ask recomputes the spread. It does this through an
 * injected IFXTriangle, or through its own UpdateSpread when none was given. Both paths update the
 * label on the UI thread with BeginInvoke.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using L2.Business;
using L2.Business.InstrumentDefinition;
using L2.Business.InstrumentDefinition.InstrumentTypes;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Translator;

namespace L2.CommonControls.MiniInstrument.Panels.Types
{
    public class FXTriangle : UserControl
    {
        #region Fields
        private double m_bid = 0, m_ask = 0;
        private Point[] innerPolyPoints;
        private IFXTriangle _fxTriangleUpdate;
        private InstrumentDefinitionClass instrument;
        private Label lblSpreadValue;
        private ToolTip toolTip1;
        private IContainer components = null;
        #endregion
        #region Constructor
        public FXTriangle(IFXTriangle fxTriangleUpdate)
        {
            InitializeComponent();
            _fxTriangleUpdate = fxTriangleUpdate;
        }
        #endregion
        #region UI MISC
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The triangle is inset 6 px at the top corners, with its apex at bottom centre. At
            // the default 70x28 size the points are (6,0), (64,0) and (35,28), closed back at
            // (6,0). The points are computed from the size at load time.
            innerPolyPoints = new Point[] { new Point(6, 0), new Point(Width - 6, 0), new Point(Width / 2, Height), new Point(6, 0) };
            CheckUpdateSpread();
        }
        #endregion
        #region Paint the region
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            GraphicsPath region = new GraphicsPath();
            region.AddPolygon(innerPolyPoints);
            // The region clips the control, so only the triangle is drawn and receives mouse
            // input.
            Region = new Region(region);
        }
        #endregion
        #region Public interface
        public double Bid
        {
            set
            {
                m_bid = value;
                CheckUpdateSpread();
            }
        }

        public double Ask
        {
            set
            {
                m_ask = value;
                CheckUpdateSpread();
            }
        }

        /// <summary>
        /// Setting the instrument does not refresh the label; the spread appears on the next Bid or
        /// Ask change.
        /// </summary>
        public InstrumentDefinitionClass Instrument
        {
            set
            {
                instrument = value;
            }
        }

        private void CheckUpdateSpread()
        {
            if (_fxTriangleUpdate != null)
            {
                _fxTriangleUpdate.UpdateSpread(IsHandleCreated, instrument, lblSpreadValue, m_ask, m_bid);
            }
            else
            {
                UpdateSpread();
            }
        }

        private void UpdateSpread()
        {
            // BeginInvoke needs a window handle and formatting needs the instrument, so both are
            // checked first.
            if (!IsHandleCreated || instrument == null) return;

            lblSpreadValue.BeginInvoke(new MethodInvoker(
                                           delegate
                                               {
                                                   // The fields are read when the delegate runs, not
                                                   // when it is queued, so several queued updates all
                                                   // show the latest spread.
                                                   lblSpreadValue.Text = instrument.FormatPriceAsStringNoScaling(m_ask - m_bid);
                                               }));
        }

        #endregion

        #region UI MISC

        private void lblSpreadValue_MouseEnter(object sender, EventArgs e)
        {
            var toolTipWord = Translator.Instance.GetWord("FXTriangle_CurrentSpread");
            // The tooltip is shown for 1000 ms.
            toolTip1.Show(toolTipWord, lblSpreadValue, 1000);
        }
        #endregion

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.lblSpreadValue = new Label();
            this.toolTip1 = new ToolTip(this.components);
            this.SuspendLayout();
            // 
            // lblSpreadValue
            // 
            this.lblSpreadValue.BackColor = Color.Transparent;
            this.lblSpreadValue.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblSpreadValue.ForeColor = Color.White;
            this.lblSpreadValue.Location = new Point(3, 2);
            this.lblSpreadValue.Name = "lblSpreadValue";
            this.lblSpreadValue.Size = new Size(64, 13);
            this.lblSpreadValue.TabIndex = 1;
            this.lblSpreadValue.Text = "0.00";
            this.lblSpreadValue.TextAlign = ContentAlignment.MiddleCenter;
            this.lblSpreadValue.MouseEnter += new EventHandler(this.lblSpreadValue_MouseEnter);
            // 
            // FXTriangle
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Black;
            this.Controls.Add(this.lblSpreadValue);
            this.DoubleBuffered = true;
            this.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.Transparent;
            this.Name = "FXTriangle";
            this.Size = new Size(70, 28);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
