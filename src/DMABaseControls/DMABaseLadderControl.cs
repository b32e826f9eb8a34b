using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using L2.Business;
using L2.CommonControls.Ladder;
using L2.GeneralFunctionLibrary.EnumTypes;

namespace L2.CommonControls.DMABaseControls
{
    /// <summary>
    /// Borderless popup listing the price levels around a value, one instrument tick apart and the
    /// highest at the top. The bid and ask levels are marked, the level under the mouse is filled
    /// in the colour of the order's side, and a click raises ItemSelected with that level.
    /// OTC levels are shown multiplied by the instrument's scale factor unless scaling is switched
    /// off; ItemSelected always passes the unscaled level.
    /// </summary>
    public class DMABaseLadderControl : Form
    {
        #region Enums

        public enum EDealingModes
        {
            NewDeal,
            Amend
        }

        #endregion

        #region Fields

        private const int LevelsEachSide = 10;
        private readonly bool _doNotScaleOTC;
        private InstrumentDefinitionClass _instrumentDefinition;
        private decimal _value;
        private decimal _bid;
        private decimal _ask;
        private TradeDirection _direction;
        private ListBox listLevels;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public event LadderItemSelectedDelegate ItemSelected;

        #endregion

        #region Constructors

        public DMABaseLadderControl() : this(false)
        {
        }

        public DMABaseLadderControl(bool doNotScaleOTC)
        {
            InitializeComponent();
            _doNotScaleOTC = doNotScaleOTC;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The instrument whose tick sizes space the levels.
        /// </summary>
        public InstrumentDefinitionClass InstrumentDefinition
        {
            get { return _instrumentDefinition; }
            set
            {
                _instrumentDefinition = value;
                BuildLevels();
            }
        }

        public EDealingModes DealingMode { get; set; }

        /// <summary>
        /// The working order an amend ladder is opened for.
        /// </summary>
        public DragDropAmendControl.RowDetails OrigRowDetails { get; set; }

        /// <summary>
        /// Set by the owner just before it closes the ladder.
        /// </summary>
        public bool CloseInProgress { get; set; }

        public Ladder.Ladder.GFX_MODE SelectionGFX { get; set; }

        public decimal Bid
        {
            get { return _bid; }
            set
            {
                _bid = value;
                listLevels.Invalidate();
            }
        }

        public decimal Ask
        {
            get { return _ask; }
            set
            {
                _ask = value;
                listLevels.Invalidate();
            }
        }

        /// <summary>
        /// The level the ladder is centred on; setting it rebuilds the levels.
        /// </summary>
        public decimal Value
        {
            get { return _value; }
            set
            {
                _value = value;
                BuildLevels();
            }
        }

        /// <summary>
        /// The order's side, which colours the highlighted level.
        /// </summary>
        public TradeDirection Direction
        {
            get { return _direction; }
            set
            {
                _direction = value;
                listLevels.Invalidate();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Places the ladder beside the screen point, its vertical middle level with the point.
        /// </summary>
        public void LocationOnScreenToAppearAt(Ladder.Ladder.ESideToAppearOn side, Point point)
        {
            int left = side == Ladder.Ladder.ESideToAppearOn.LEFT ? point.X - Width : point.X;
            Location = new Point(left, point.Y - Height / 2);
        }

        /// <summary>
        /// Lists the value and up to LevelsEachSide levels above and below it. Without a tick
        /// matrix only the value is listed; a zero tick size ends the steps on that side.
        /// </summary>
        private void BuildLevels()
        {
            var ticks = _instrumentDefinition == null ? null : _instrumentDefinition.TickMatrix;
            listLevels.BeginUpdate();
            listLevels.Items.Clear();
            listLevels.Items.Add(_value);
            decimal level = _value;
            for (int i = 0; i < LevelsEachSide && ticks != null && ticks.Increment(level) != level; i++)
            {
                level = ticks.Increment(level);
                listLevels.Items.Insert(0, level);
            }
            int valueIndex = listLevels.Items.Count - 1;
            level = _value;
            for (int i = 0; i < LevelsEachSide && ticks != null && ticks.Decrement(level) != level; i++)
            {
                level = ticks.Decrement(level);
                listLevels.Items.Add(level);
            }
            listLevels.SelectedIndex = valueIndex;
            listLevels.EndUpdate();
            ClientSize = new Size(ClientSize.Width, listLevels.Items.Count * listLevels.ItemHeight + 2);
        }

        /// <summary>
        /// The level as shown: scaled for OTC instruments, with the decimals of the tick size
        /// less those the scale factor takes up.
        /// </summary>
        private string FormatLevel(decimal level)
        {
            if (_instrumentDefinition == null) return level.ToString(CultureInfo.InvariantCulture);
            decimal factor = PriceSelector.ScaleFactorToApply(_instrumentDefinition, _doNotScaleOTC);
            int places = Math.Max(0, _instrumentDefinition.DecimalPlaces((double)level) - (int)Math.Round(Math.Log10((double)factor)));
            return ((double)(level * factor)).ToString("N" + places, CultureInfo.InvariantCulture);
        }

        #endregion

        #region Event Handlers

        private void ListLevelsDrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0) return;
            decimal level = (decimal)listLevels.Items[e.Index];
            Color back = (e.State & DrawItemState.Selected) != 0
                ? (_direction == TradeDirection.Sell ? Color.Firebrick : _direction == TradeDirection.Buy ? Color.RoyalBlue : Color.DimGray)
                : level == _bid ? Color.FromArgb(0, 40, 90)
                : level == _ask ? Color.FromArgb(90, 20, 20)
                : listLevels.BackColor;
            using (var brush = new SolidBrush(back))
            {
                e.Graphics.FillRectangle(brush, e.Bounds);
            }
            string mark = level == _bid && level == _ask ? "Bid/Ask" : level == _bid ? "Bid" : level == _ask ? "Ask" : string.Empty;
            TextRenderer.DrawText(e.Graphics, FormatLevel(level), listLevels.Font, e.Bounds, listLevels.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            TextRenderer.DrawText(e.Graphics, mark, listLevels.Font, e.Bounds, listLevels.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }

        private void ListLevelsMouseMove(object sender, MouseEventArgs e)
        {
            int index = listLevels.IndexFromPoint(e.Location);
            if (index >= 0 && index != listLevels.SelectedIndex)
            {
                listLevels.SelectedIndex = index;
            }
        }

        private void ListLevelsMouseClick(object sender, MouseEventArgs e)
        {
            int index = listLevels.IndexFromPoint(e.Location);
            if (index >= 0 && ItemSelected != null)
            {
                ItemSelected((decimal)listLevels.Items[index]);
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.listLevels = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            //
            // listLevels
            //
            this.listLevels.BackColor = System.Drawing.Color.Black;
            this.listLevels.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listLevels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listLevels.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listLevels.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listLevels.ForeColor = System.Drawing.Color.White;
            this.listLevels.IntegralHeight = false;
            this.listLevels.ItemHeight = 16;
            this.listLevels.Location = new System.Drawing.Point(0, 0);
            this.listLevels.Name = "listLevels";
            this.listLevels.Size = new System.Drawing.Size(110, 338);
            this.listLevels.TabIndex = 0;
            this.listLevels.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ListLevelsDrawItem);
            this.listLevels.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ListLevelsMouseClick);
            this.listLevels.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ListLevelsMouseMove);
            //
            // DMABaseLadderControl
            //
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(110, 338);
            this.Controls.Add(this.listLevels);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DMABaseLadderControl";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
