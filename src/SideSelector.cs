/*
 * Lets the user pick Buy or Sell with two image buttons and keeps the choice in _side. Button
 * clicks, the Up and Down keys and outside callers all go through the Side setter, which redraws
 * the buttons and then raises SideSelected and ValidationChanged. While Side is NotSet, hovering
 * over a button previews that side, and leaving the button restores the grey look.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.EnumTypes;

namespace L2.CommonControls
{
	/// <summary>
	/// Control for selecting trade direction, Buy or Sell.
	/// </summary>
	public class SideSelector : UserControl, IValidatable
	{
		/// <summary>
		/// Backs Side and IsValid; nothing redraws from it until Side receives a different value,
		/// so at first the designer's inactive images show.
		/// </summary>
		private TradeDirection _side = TradeDirection.Buy | TradeDirection.Sell;
		private GraphicsButton _buttonBuy;
		private GraphicsButton _buttonSell;
		private Label _LabelActionSell;
		private Label _LabelActionBuy;
		private Label _lblDirection;
		private System.ComponentModel.IContainer components = null;

		#region Constructor
		protected SideSelector()
		{
			InitializeComponent();
			// Keeps both buttons out of the tab order; keyboard choice goes through ProcessCmdKey
			// instead.
			_buttonSell.TabStop = _buttonBuy.TabStop = false;
			this.Load += new EventHandler(SideSelector_Load);
		}
		#endregion

		#region PastTense property
		/// <summary>
		/// Use Bought/Sold instead of Buy/Sell.
		/// </summary>
		public bool PastTense
		{
			set
			{
				// Write-only; the Load handler later sets the labels to BUY and SELL, so a value
				// given before the control loads does not survive.
				if (value)
				{
					_LabelActionBuy.Text = "Bought";
					_LabelActionSell.Text = "Sold";
				}
				else
				{
					_LabelActionBuy.Text = "Buy";
					_LabelActionSell.Text = "Sell";
				}
			}
		}
		#endregion

		#region event handling
		public event TwoParamsDelegate<IValidatable, bool> ValidationChanged;

		protected void FireValidationChanged()
		{
			// Copying the delegate first means a handler removed between the null check and the
			// call cannot cause a null invocation.
			var eh = ValidationChanged;
			if (eh != null)
			{
				eh(this, IsValid);
			}
		}
		public event ObjectEventHandler SideSelected;
		#endregion

		#region Keyboard Support
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Up picks Buy and Down picks Sell, but the key still goes on to the base class, so it
			// is not reported as handled here.
			if (keyData == Keys.Up)
				this.Side = TradeDirection.Buy;
			else if (keyData == Keys.Down)
				this.Side = TradeDirection.Sell;
			return base.ProcessCmdKey(ref msg, keyData);
		}
		#endregion

		#region private helper events
		private void SideSelector_Load(object sender, EventArgs e)
		{
			PerformTranslations();
		}

		private void PerformTranslations()
		{
			_lblDirection.Text = "Direction:";
			_LabelActionBuy.Text = "BUY";
			_LabelActionSell.Text = "SELL";
		}

		private void _buttonBuy_Click(object sender, EventArgs e)
		{
			Side = TradeDirection.Buy;
		}

		private void _buttonSell_Click(object sender, EventArgs e)
		{
			Side = TradeDirection.Sell;
		}

		private void FireSideSelected(object sender, EventArgs e)
		{
			// Side passes a new Object as sender, so handlers cannot reach this control through
			// it.
			if (SideSelected != null)
			{
				SideSelected(sender, e);
			}
		}
		#endregion
		
		private void SetSideImages()
		{
			// BeginInvoke queues the call and returns at once, so off the UI thread the images
			// change after Side has already raised its events.
			if (this.InvokeRequired)
			{
				// Marshal method request to main thread.
				this.BeginInvoke(new MethodInvoker(SetSideImages));
			}
			else
			{
				// perform method logic
				this.SuspendLayout();
				if (_side == TradeDirection.Buy)
				{
					_buttonBuy.Normal = _buttonBuy.Highlit = _buttonBuy.Depressed = Properties.Resources.Buy_active;
					_buttonSell.Normal = _buttonSell.Highlit = _buttonSell.Depressed = Properties.Resources.Sell_inactive;

					_LabelActionBuy.ForeColor = VisualStyle.PreDefinedColours.L2TickColours.Up;
					_LabelActionSell.ForeColor = Color.Gray;
					_buttonBuy.BringToFront();
				}
				else if (_side == TradeDirection.Sell || _side == TradeDirection.CloseTotalPosition)
				{
					// CloseTotalPosition is shown the same way as Sell.
					_buttonBuy.Normal = _buttonBuy.Highlit = _buttonBuy.Depressed = Properties.Resources.Buy_inactive;
					_buttonSell.Normal = _buttonSell.Highlit = _buttonSell.Depressed = Properties.Resources.Sell_active;

					_LabelActionBuy.ForeColor = Color.Gray;
					_LabelActionSell.ForeColor = VisualStyle.PreDefinedColours.L2TickColours.Down;
					_buttonSell.BringToFront();
				}
				else
				{
					// Any other value, NotSet included, greys both sides and brings neither button
					// forward.
					_buttonBuy.Normal = _buttonBuy.Highlit = _buttonBuy.Depressed = Properties.Resources.Buy_inactive;
					_buttonSell.Normal = _buttonSell.Highlit = _buttonSell.Depressed = Properties.Resources.Sell_inactive;
					
					_LabelActionBuy.ForeColor = Color.Gray;
					_LabelActionSell.ForeColor = Color.Gray;
				}
				this.Invalidate(true);
				this.ResumeLayout();
			}
			
		}

		/// <summary>
		/// Gives the same look as SetSideImages but has no thread check or layout suspension, so it
		/// must be called on the UI thread; it also lifts both labels above the buttons.
		/// </summary>
		void SetHoverLabelColour(TradeDirection hoverDirection)
		{
			if (hoverDirection == TradeDirection.Buy)
			{
				_buttonBuy.Normal = _buttonBuy.Highlit = _buttonBuy.Depressed = Properties.Resources.Buy_active;
				_buttonSell.Normal = _buttonSell.Highlit = _buttonSell.Depressed = Properties.Resources.Sell_inactive;
				
				_buttonBuy.BringToFront();
				_LabelActionBuy.ForeColor = VisualStyle.PreDefinedColours.L2TickColours.Up;
				_LabelActionSell.ForeColor = Color.Gray;
			}
			else if (hoverDirection == TradeDirection.Sell || hoverDirection == TradeDirection.CloseTotalPosition)
			{
				_buttonBuy.Normal = _buttonBuy.Highlit = _buttonBuy.Depressed = Properties.Resources.Buy_inactive;
				_buttonSell.Normal = _buttonSell.Highlit = _buttonSell.Depressed = Properties.Resources.Sell_active;
				
				_buttonSell.BringToFront();
				_LabelActionBuy.ForeColor = Color.Gray;
				_LabelActionSell.ForeColor = VisualStyle.PreDefinedColours.L2TickColours.Down;
			}
			else 
			{
				_buttonBuy.Normal = _buttonBuy.Highlit = _buttonBuy.Depressed = Properties.Resources.Buy_inactive;
				_buttonSell.Normal = _buttonSell.Highlit = _buttonSell.Depressed = Properties.Resources.Sell_inactive;
				
				_LabelActionBuy.ForeColor = Color.Gray;
				_LabelActionSell.ForeColor = Color.Gray;
			}
			_LabelActionBuy.BringToFront();
			_LabelActionSell.BringToFront();
		}

		private void _buttonBuy_MouseEnter(object sender, EventArgs e)
		{
			// Hover previews apply only while nothing is chosen, so they never replace the images
			// of a real selection.
			if (this.Side == TradeDirection.NotSet)
			{
				SetHoverLabelColour(TradeDirection.Buy);
			}
		}

		private void _buttonBuy_MouseLeave(object sender, EventArgs e)
		{
			if (this.Side == TradeDirection.NotSet)
			{
				SetHoverLabelColour(TradeDirection.NotSet);
			}
		}
		private void _buttonSell_MouseEnter(object sender, EventArgs e)
		{
			if (this.Side == TradeDirection.NotSet)
			{
				SetHoverLabelColour(TradeDirection.Sell);
			}

		}

		private void _buttonSell_MouseLeave(object sender, EventArgs e)
		{
			if (this.Side == TradeDirection.NotSet)
			{
				SetHoverLabelColour(TradeDirection.NotSet);
			}
		}

		#region Public Properties
		/// <summary>
		/// Returns the currently selected side.
		/// </summary>
		public TradeDirection Side
		{
			get { return _side; }
			set
			{
				// Assigning the current value does nothing; on a change the order is redraw,
				// SideSelected, then ValidationChanged, so IsValid already reflects the new value
				// when ValidationChanged fires.
				if (_side != value)
				{
					_side = value;
					SetSideImages();
					FireSideSelected(new Object(), new EventArgs());
					FireValidationChanged();
				}
			}
		}
		/// <summary>
		/// Returns true if a side has been selected which is valid.
		/// </summary>
		public bool IsValid
		{
			get { return _side != TradeDirection.NotSet; }
		}
		#endregion

		#region Windows Form Designer generated code
		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
	
		private void InitializeComponent()
		{
			_LabelActionSell = new System.Windows.Forms.Label();
			_LabelActionBuy = new System.Windows.Forms.Label();
			_lblDirection = new System.Windows.Forms.Label();
			_buttonSell = new GraphicsButton();
			_buttonBuy = new GraphicsButton();
			this.SuspendLayout();
			// 
			// LabelActionSell
			// 
			_LabelActionSell.BackColor = System.Drawing.Color.Transparent;
			_LabelActionSell.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			_LabelActionSell.ForeColor = System.Drawing.Color.Gray;
			_LabelActionSell.Location = new System.Drawing.Point(0, 95);
			_LabelActionSell.Margin = new System.Windows.Forms.Padding(0);
			_LabelActionSell.Name = "_LabelActionSell";
			_LabelActionSell.Size = new System.Drawing.Size(64, 15);
			_LabelActionSell.TabIndex = 2;
			_LabelActionSell.Text = "SELL";
			_LabelActionSell.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// LabelActionBuy
			// 
			_LabelActionBuy.BackColor = System.Drawing.Color.Transparent;
			_LabelActionBuy.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			_LabelActionBuy.ForeColor = System.Drawing.Color.Gray;
			_LabelActionBuy.Location = new System.Drawing.Point(-1, 22);
			_LabelActionBuy.Margin = new System.Windows.Forms.Padding(0);
			_LabelActionBuy.Name = "_LabelActionBuy";
			_LabelActionBuy.Size = new System.Drawing.Size(64, 15);
			_LabelActionBuy.TabIndex = 3;
			_LabelActionBuy.Text = "BUY";
			_LabelActionBuy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// LblDirection
			// 
			_lblDirection.AutoSize = true;
			_lblDirection.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			_lblDirection.Location = new System.Drawing.Point(6, 7);
			_lblDirection.Margin = new System.Windows.Forms.Padding(0);
			_lblDirection.Name = "_lblDirection";
			_lblDirection.Size = new System.Drawing.Size(52, 14);
			_lblDirection.TabIndex = 4;
			_lblDirection.Text = "Direction:";
			_lblDirection.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// _buttonSell
			// 
			_buttonSell.AllowKeyboard = true;
			_buttonSell.BackColor = System.Drawing.Color.Transparent;
			_buttonSell.Depressed = L2.CommonControls.Properties.Resources.Sell_inactive;
			_buttonSell.DialogResult = System.Windows.Forms.DialogResult.None;
			_buttonSell.DrawDropDownArrow = false;
			_buttonSell.DrawFocusRectangle = false;
			_buttonSell.Highlit = L2.CommonControls.Properties.Resources.Sell_inactive;
			_buttonSell.Icon = null;
			_buttonSell.LabelColor = System.Drawing.Color.Black;
			_buttonSell.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			_buttonSell.LabelText = "";
			_buttonSell.Location = new System.Drawing.Point(15, 70);
			_buttonSell.Margin = new System.Windows.Forms.Padding(0);
			_buttonSell.Name = "_buttonSell";
			_buttonSell.Normal = L2.CommonControls.Properties.Resources.Sell_inactive;
			_buttonSell.Size = new System.Drawing.Size(30, 23);
			_buttonSell.TabIndex = 1;
			_buttonSell.MouseLeave += new System.EventHandler(this._buttonSell_MouseLeave);
			_buttonSell.Click += new System.EventHandler(this._buttonSell_Click);
			_buttonSell.MouseEnter += new System.EventHandler(this._buttonSell_MouseEnter);
			// 
			// _buttonBuy
			// 
			_buttonBuy.AllowKeyboard = true;
			_buttonBuy.BackColor = System.Drawing.Color.Transparent;
			_buttonBuy.Depressed = L2.CommonControls.Properties.Resources.Buy_inactive;
			_buttonBuy.DialogResult = System.Windows.Forms.DialogResult.None;
			_buttonBuy.DrawDropDownArrow = false;
			_buttonBuy.DrawFocusRectangle = false;
			_buttonBuy.Highlit = L2.CommonControls.Properties.Resources.Buy_inactive;
			_buttonBuy.Icon = null;
			_buttonBuy.LabelColor = System.Drawing.Color.Black;
			_buttonBuy.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			_buttonBuy.LabelText = "";
			_buttonBuy.Location = new System.Drawing.Point(15, 37);
			_buttonBuy.Margin = new System.Windows.Forms.Padding(0);
			_buttonBuy.Name = "_buttonBuy";
			_buttonBuy.Normal = L2.CommonControls.Properties.Resources.Buy_inactive;
			_buttonBuy.Size = new System.Drawing.Size(30, 23);
			_buttonBuy.TabIndex = 0;
			_buttonBuy.MouseLeave += new System.EventHandler(this._buttonBuy_MouseLeave);
			_buttonBuy.Click += new System.EventHandler(this._buttonBuy_Click);
			_buttonBuy.MouseEnter += new System.EventHandler(this._buttonBuy_MouseEnter);
			// 
			// SideSelector
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this._lblDirection);
			this.Controls.Add(this._LabelActionBuy);
			this.Controls.Add(this._LabelActionSell);
			this.Controls.Add(this._buttonSell);
			this.Controls.Add(this._buttonBuy);
			this.DoubleBuffered = true;
			this.ForeColor = System.Drawing.Color.White;
			this.Name = "SideSelector";
			this.Size = new System.Drawing.Size(59, 131);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
