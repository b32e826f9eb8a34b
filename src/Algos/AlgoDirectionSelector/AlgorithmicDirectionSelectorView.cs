/*
 * A two-button WinForms control for choosing a trade direction of Buy or Sell, by mouse or by the
 * Up and Down keys. Every choice is written to the controller's Direction property, and the
 * controller is built only once an event aggregator is given, through either the constructor or
 * the EventAggregator property. While no direction is set, hovering over a button previews that
 * side's look. Redrawing runs through the interface method UpdateVisualState or the public
 * UpdateSideImages, and both marshal onto the UI thread first.
 */
using System;
using System.Windows.Forms;

using L2.Business.Algos.EventAggregator;

namespace L2.CommonControls.Algos.AlgoDirectionSelector
{
    public class AlgorithmicDirectionSelectorView : UserControl, IAlgorithmicDirectionSelectorView
    {
        #region Fields

        /// <summary>
        /// Null until an event aggregator is supplied; the Controller getter throws while it is
        /// null, except in design mode.
        /// </summary>
        private AlgorithmicDirectionSelectorController _controller = null;
        /// <summary>
        /// Written only by the EventAggregator setter, so the getter still returns null after the
        /// aggregator-taking constructor is used.
        /// </summary>
        private IAlgorithmicEventAggregator _eventAggregator = null;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// The parameterless constructor leaves the controller null, so any click or arrow key
        /// throws until EventAggregator is assigned.
        /// </summary>
        public AlgorithmicDirectionSelectorView()
        {
            InitializeComponent();
        }

        public AlgorithmicDirectionSelectorView(IAlgorithmicEventAggregator eventAggregator)
            : this()
        {
            _controller = new AlgorithmicDirectionSelectorController(this, eventAggregator);
        }

        #endregion Constructors

        #region Properties

        public AlgorithmicDirectionSelectorController Controller
        {
            get
            {
                // Design mode is exempt so the designer can host the control without an
                // aggregator, and there the getter returns null.
                if (!DesignMode && _controller == null)
                    throw new System.ArgumentNullException("AlgorithmicDirectionSelectorController: Set EventAggregator property to initialise Controller");
                return _controller;
            }
        }

        public IAlgorithmicEventAggregator EventAggregator
        {
            get { return _eventAggregator; }
            set
            {
                _eventAggregator = value;

                // Assigning a non-null aggregator builds a new controller in place of any existing
                // one; assigning null leaves the current controller as it is.
                if (_eventAggregator != null)
                {
                    _controller = new AlgorithmicDirectionSelectorController(this, _eventAggregator);
                }
            }
        }

        #endregion Properties

        #region Window Events (Overrides)

        /// <summary>
        /// Disposes the designer components, then the controller, then the child controls, and
        /// clears the controller field before calling the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                if (_controller != null)
                {
                    _controller.Dispose();
                    _controller = null;
                }

                Utils.DisposeHelper.DisposeControls(this.Controls);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Up selects Buy and Down selects Sell. The key is still passed to the base method, so
        /// this override does not mark it as handled, and other keys go through unchanged.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Up:
                    this.Controller.Direction = GeneralFunctionLibrary.EnumTypes.TradeDirection.Buy;
                    break;
                case Keys.Down:
                    this.Controller.Direction = GeneralFunctionLibrary.EnumTypes.TradeDirection.Sell;
                    break;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion Window Events (Overrides)

        #region Control Events

        private void ButtonBuyOnClick(object sender, EventArgs e)
        {
            this.Controller.Direction = GeneralFunctionLibrary.EnumTypes.TradeDirection.Buy;
        }

        private void ButtonSellOnClick(object sender, EventArgs e)
        {
            this.Controller.Direction = GeneralFunctionLibrary.EnumTypes.TradeDirection.Sell;
        }

        /// <summary>
        /// The hover preview applies only while no direction is chosen. After a choice is made,
        /// entering or leaving a button leaves the committed look alone.
        /// </summary>
        private void ButtonBuyOnMouseEnter(object sender, EventArgs e)
        {
            if (Controller.Direction == GeneralFunctionLibrary.EnumTypes.TradeDirection.NotSet)
            {
                Controller.UpdateVisualState(GeneralFunctionLibrary.EnumTypes.TradeDirection.Buy);
            }
        }

        /// <summary>
        /// Leaving the button restores the neutral look that showed before the hover.
        /// </summary>
        private void ButtonBuyOnMouseLeave(object sender, EventArgs e)
        {
            if (Controller.Direction == GeneralFunctionLibrary.EnumTypes.TradeDirection.NotSet)
            {
                Controller.UpdateVisualState(GeneralFunctionLibrary.EnumTypes.TradeDirection.NotSet);
            }
        }

        private void ButtonSellOnMouseEnter(object sender, EventArgs e)
        {
            if (Controller.Direction == GeneralFunctionLibrary.EnumTypes.TradeDirection.NotSet)
            {
                Controller.UpdateVisualState(GeneralFunctionLibrary.EnumTypes.TradeDirection.Sell);
            }
        }

        private void ButtonSellOnMouseLeave(object sender, EventArgs e)
        {
            if (Controller.Direction == GeneralFunctionLibrary.EnumTypes.TradeDirection.NotSet)
            {
                Controller.UpdateVisualState(GeneralFunctionLibrary.EnumTypes.TradeDirection.NotSet);
            }
        }

        /// <summary>
        /// This explicit interface implementation can be reached only through an
        /// IAlgorithmicDirectionSelectorView reference.
        /// </summary>
        void IAlgorithmicDirectionSelectorView.UpdateVisualState(GeneralFunctionLibrary.EnumTypes.TradeDirection direction)
        {
            UpdateVisualStateInternal(direction);
        }

        private void UpdateVisualStateInternal(GeneralFunctionLibrary.EnumTypes.TradeDirection direction)
        {
            // A call from a worker thread re-runs this method on the UI thread through a blocking
            // Invoke and then returns, so the controls are touched only on their own thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => { UpdateVisualStateInternal(direction); }));
                return;
            }

            // SellShort is drawn the same as Sell. Any other value, such as NotSet, shows both
            // sides inactive with grey labels.
            if (direction == GeneralFunctionLibrary.EnumTypes.TradeDirection.Buy)
            {
                buttonBuy.Normal = buttonBuy.Highlit = buttonBuy.Depressed = Properties.Resources.Buy_active;
                buttonSell.Normal = buttonSell.Highlit = buttonSell.Depressed = Properties.Resources.Sell_inactive;
                // The active button is raised in the z-order so it draws above the inactive one.
                buttonBuy.BringToFront();
                labelActionBuy.ForeColor = VisualStyle.PreDefinedColours.L2TickColours.Up;
                labelActionSell.ForeColor = System.Drawing.Color.Gray;
            }
            else if (direction == GeneralFunctionLibrary.EnumTypes.TradeDirection.Sell ||
                     direction == GeneralFunctionLibrary.EnumTypes.TradeDirection.SellShort)
            {
                buttonBuy.Normal = buttonBuy.Highlit = buttonBuy.Depressed = Properties.Resources.Buy_inactive;
                buttonSell.Normal = buttonSell.Highlit = buttonSell.Depressed = Properties.Resources.Sell_active;
                buttonSell.BringToFront();
                labelActionBuy.ForeColor = System.Drawing.Color.Gray;
                labelActionSell.ForeColor = VisualStyle.PreDefinedColours.L2TickColours.Down;
            }
            else
            {
                buttonBuy.Normal = buttonBuy.Highlit = buttonBuy.Depressed = Properties.Resources.Buy_inactive;
                buttonSell.Normal = buttonSell.Highlit = buttonSell.Depressed = Properties.Resources.Sell_inactive;
                labelActionBuy.ForeColor = System.Drawing.Color.Gray;
                labelActionSell.ForeColor = System.Drawing.Color.Gray;
            }

            // The labels are raised after the buttons so they stay on top of whichever button was
            // just brought to front.
            labelActionBuy.BringToFront();
            labelActionSell.BringToFront();
        }

        /// <summary>
        /// Gives the same images and colours as UpdateVisualState. It differs by running inside
        /// SuspendLayout, forcing a repaint of the control and its children, and not reordering the
        /// labels.
        /// </summary>
        public void UpdateSideImages(GeneralFunctionLibrary.EnumTypes.TradeDirection direction)
        {
            UpdateSideImagesInternal(direction);
        }

        private void UpdateSideImagesInternal(GeneralFunctionLibrary.EnumTypes.TradeDirection direction)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => { UpdateSideImagesInternal(direction); }));
                return;
            }

            // Layout is suspended while several properties change and resumed at the end, so
            // layout runs once rather than after each change.
            SuspendLayout();
            if (direction == GeneralFunctionLibrary.EnumTypes.TradeDirection.Buy)
            {
                buttonBuy.Normal = buttonBuy.Highlit = buttonBuy.Depressed = Properties.Resources.Buy_active;
                buttonSell.Normal = buttonSell.Highlit = buttonSell.Depressed = Properties.Resources.Sell_inactive;
                labelActionBuy.ForeColor = VisualStyle.PreDefinedColours.L2TickColours.Up;
                labelActionSell.ForeColor = System.Drawing.Color.Gray;
                buttonBuy.BringToFront();
            }
            else if (direction == GeneralFunctionLibrary.EnumTypes.TradeDirection.Sell ||
                     direction == GeneralFunctionLibrary.EnumTypes.TradeDirection.SellShort)
            {
                buttonBuy.Normal = buttonBuy.Highlit = buttonBuy.Depressed = Properties.Resources.Buy_inactive;
                buttonSell.Normal = buttonSell.Highlit = buttonSell.Depressed = Properties.Resources.Sell_active;
                labelActionBuy.ForeColor = System.Drawing.Color.Gray;
                labelActionSell.ForeColor = VisualStyle.PreDefinedColours.L2TickColours.Down;
                buttonSell.BringToFront();
            }
            else
            {
                buttonBuy.Normal = buttonBuy.Highlit = buttonBuy.Depressed = Properties.Resources.Buy_inactive;
                buttonSell.Normal = buttonSell.Highlit = buttonSell.Depressed = Properties.Resources.Sell_inactive;
                labelActionBuy.ForeColor = System.Drawing.Color.Gray;
                labelActionSell.ForeColor = System.Drawing.Color.Gray;
            }

            // Passing true invalidates the child controls too, so both buttons and both labels
            // repaint with their new images and colours.
            this.Invalidate(true);
            ResumeLayout();
        }

        #endregion Control Events

        #region Windows Form Designer generated code

        /// <summary>
        /// Holds designer-created components and is disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private GraphicsButton buttonBuy;
        private GraphicsButton buttonSell;
        private Label labelActionSell;
        private Label labelActionBuy;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelActionSell = new System.Windows.Forms.Label();
            this.labelActionBuy = new System.Windows.Forms.Label();
            this.buttonSell = new GraphicsButton();
            this.buttonBuy = new GraphicsButton();
            this.SuspendLayout();
            //
            // labelActionSell
            //
            this.labelActionSell.BackColor = System.Drawing.Color.Transparent;
            this.labelActionSell.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelActionSell.ForeColor = System.Drawing.Color.Gray;
            this.labelActionSell.Location = new System.Drawing.Point(-11, 74);
            this.labelActionSell.Margin = new System.Windows.Forms.Padding(0);
            this.labelActionSell.Name = "labelActionSell";
            this.labelActionSell.Size = new System.Drawing.Size(64, 15);
            this.labelActionSell.TabIndex = 2;
            this.labelActionSell.Text = "Sell";
            this.labelActionSell.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // labelActionBuy
            //
            this.labelActionBuy.BackColor = System.Drawing.Color.Transparent;
            this.labelActionBuy.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelActionBuy.ForeColor = System.Drawing.Color.Gray;
            this.labelActionBuy.Location = new System.Drawing.Point(-11, 0);
            this.labelActionBuy.Margin = new System.Windows.Forms.Padding(0);
            this.labelActionBuy.Name = "labelActionBuy";
            this.labelActionBuy.Size = new System.Drawing.Size(64, 15);
            this.labelActionBuy.TabIndex = 3;
            this.labelActionBuy.Text = "Buy";
            this.labelActionBuy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // buttonSell
            //
            this.buttonSell.AllowKeyboard = true;
            this.buttonSell.BackColor = System.Drawing.Color.Transparent;
            this.buttonSell.Depressed = global::L2.CommonControls.Properties.Resources.Sell_inactive;
            this.buttonSell.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonSell.Disabled = null;
            this.buttonSell.DrawDropDownArrow = false;
            this.buttonSell.DrawFocusRectangle = false;
            this.buttonSell.Highlit = global::L2.CommonControls.Properties.Resources.Sell_inactive;
            this.buttonSell.Icon = null;
            this.buttonSell.LabelColor = System.Drawing.Color.Black;
            this.buttonSell.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSell.LabelText = "";
            this.buttonSell.Location = new System.Drawing.Point(5, 48);
            this.buttonSell.Margin = new System.Windows.Forms.Padding(0);
            this.buttonSell.Name = "buttonSell";
            this.buttonSell.Normal = global::L2.CommonControls.Properties.Resources.Sell_inactive;
            this.buttonSell.Size = new System.Drawing.Size(30, 23);
            this.buttonSell.TabIndex = 1;
            this.buttonSell.TabStop = false;
            this.buttonSell.Click += ButtonSellOnClick;
            this.buttonSell.MouseEnter += ButtonSellOnMouseEnter;
            this.buttonSell.MouseLeave += ButtonSellOnMouseLeave;
            //
            // buttonBuy
            //
            this.buttonBuy.AllowKeyboard = true;
            this.buttonBuy.BackColor = System.Drawing.Color.Transparent;
            this.buttonBuy.Depressed = global::L2.CommonControls.Properties.Resources.Buy_inactive;
            this.buttonBuy.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonBuy.Disabled = null;
            this.buttonBuy.DrawDropDownArrow = false;
            this.buttonBuy.DrawFocusRectangle = false;
            this.buttonBuy.Highlit = global::L2.CommonControls.Properties.Resources.Buy_inactive;
            this.buttonBuy.Icon = null;
            this.buttonBuy.LabelColor = System.Drawing.Color.Black;
            this.buttonBuy.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonBuy.LabelText = "";
            this.buttonBuy.Location = new System.Drawing.Point(5, 15);
            this.buttonBuy.Margin = new System.Windows.Forms.Padding(0);
            this.buttonBuy.Name = "buttonBuy";
            this.buttonBuy.Normal = global::L2.CommonControls.Properties.Resources.Buy_inactive;
            this.buttonBuy.Size = new System.Drawing.Size(30, 23);
            this.buttonBuy.TabIndex = 0;
            this.buttonBuy.TabStop = false;
            this.buttonBuy.Click += ButtonBuyOnClick;
            this.buttonBuy.MouseEnter += ButtonBuyOnMouseEnter;
            this.buttonBuy.MouseLeave += ButtonBuyOnMouseLeave;
            //
            // DirectionSelectorView
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.labelActionBuy);
            this.Controls.Add(this.labelActionSell);
            this.Controls.Add(this.buttonSell);
            this.Controls.Add(this.buttonBuy);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "DirectionSelectorView";
            this.Size = new System.Drawing.Size(59, 107);
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
