using L2.GeneralFunctionLibrary.Launcher;
using L2.GeneralFunctionLibrary;

namespace L2.CommonControls.Preferences
{
	partial class TheTradebookPreferences
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public static string SPLITTER_MODE_5050 = "5050";
		public static string SPLITTER_MODE_OPEN_POS = "OPEN_POS";
		public static string SPLITTER_MODE_ORDERS_TO_OPEN = "ORDERS_TO_OPEN";

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			LocalDispose();

			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TheTradebookPreferences));
			this.panelMain = new L2.CommonControls.PanelWithBorder();
			this.panel1 = new System.Windows.Forms.Panel();
			this.browseSoundGraphicsButton = new L2.CommonControls.GraphicsButton();
			this.soundPathTextBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.panelWithBorder1 = new L2.CommonControls.PanelWithBorder();
			this.radioOrdersToOpen = new System.Windows.Forms.RadioButton();
			this.radioOpenPositions = new System.Windows.Forms.RadioButton();
			this.radio5050 = new System.Windows.Forms.RadioButton();
			this.panelMain.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panelWithBorder1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelMain
			// 
			this.panelMain.BackColor = System.Drawing.Color.Black;
			this.panelMain.BorderColor = System.Drawing.Color.Gray;
			this.panelMain.BordersToPaint = L2.CommonControls.PanelWithBorder.EBorders.ALL;
			this.panelMain.BorderThickness = ((uint)(1u));
			this.panelMain.Controls.Add(this.panel1);
			this.panelMain.Controls.Add(this.label1);
			this.panelMain.Controls.Add(this.panelWithBorder1);
			this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMain.GradientBackground = false;
			this.panelMain.Location = new System.Drawing.Point(0, 0);
			this.panelMain.Margin = new System.Windows.Forms.Padding(0);
			this.panelMain.Name = "panelMain";
			this.panelMain.Size = new System.Drawing.Size(308, 208);
			this.panelMain.TabIndex = 14;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.browseSoundGraphicsButton);
			this.panel1.Controls.Add(this.soundPathTextBox);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Location = new System.Drawing.Point(16, 137);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(272, 59);
			this.panel1.TabIndex = 29;
			// 
			// browseSoundGraphicsButton
			// 
			this.browseSoundGraphicsButton.AllowKeyboard = true;
			this.browseSoundGraphicsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.browseSoundGraphicsButton.Depressed = ((System.Drawing.Image)(resources.GetObject("browseSoundGraphicsButton.Depressed")));
			this.browseSoundGraphicsButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.browseSoundGraphicsButton.Disabled = null;
			this.browseSoundGraphicsButton.DrawDropDownArrow = false;
			this.browseSoundGraphicsButton.DrawFocusRectangle = false;
			this.browseSoundGraphicsButton.Highlit = ((System.Drawing.Image)(resources.GetObject("browseSoundGraphicsButton.Highlit")));
			this.browseSoundGraphicsButton.Icon = null;
			this.browseSoundGraphicsButton.LabelColor = System.Drawing.Color.White;
			this.browseSoundGraphicsButton.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseSoundGraphicsButton.LabelText = "Browse...";
			this.browseSoundGraphicsButton.Location = new System.Drawing.Point(194, 29);
			this.browseSoundGraphicsButton.MinimumSize = new System.Drawing.Size(63, 20);
			this.browseSoundGraphicsButton.Name = "browseSoundGraphicsButton";
			this.browseSoundGraphicsButton.Normal = ((System.Drawing.Image)(resources.GetObject("browseSoundGraphicsButton.Normal")));
			this.browseSoundGraphicsButton.Size = new System.Drawing.Size(75, 20);
			this.browseSoundGraphicsButton.TabIndex = 34;
			this.browseSoundGraphicsButton.Click += new System.EventHandler(this.browseSoundGraphicsButton_Click);
			// 
			// soundPathTextBox
			// 
			this.soundPathTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.soundPathTextBox.Location = new System.Drawing.Point(1, 28);
			this.soundPathTextBox.Name = "soundPathTextBox";
			this.soundPathTextBox.Size = new System.Drawing.Size(186, 23);
			this.soundPathTextBox.TabIndex = 33;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(30, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(213, 16);
			this.label3.TabIndex = 32;
			this.label3.Text = "Custom sound for new positions:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(27, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(141, 16);
			this.label1.TabIndex = 28;
			this.label1.Text = "Pane Split Options ";
			// 
			// panelWithBorder1
			// 
			this.panelWithBorder1.BackColor = System.Drawing.Color.Black;
			this.panelWithBorder1.BorderColor = System.Drawing.Color.Gray;
			this.panelWithBorder1.BordersToPaint = L2.CommonControls.PanelWithBorder.EBorders.ALL;
			this.panelWithBorder1.BorderThickness = ((uint)(1u));
			this.panelWithBorder1.Controls.Add(this.radioOrdersToOpen);
			this.panelWithBorder1.Controls.Add(this.radioOpenPositions);
			this.panelWithBorder1.Controls.Add(this.radio5050);
			this.panelWithBorder1.GradientBackground = false;
			this.panelWithBorder1.Location = new System.Drawing.Point(16, 25);
			this.panelWithBorder1.Margin = new System.Windows.Forms.Padding(0);
			this.panelWithBorder1.Name = "panelWithBorder1";
			this.panelWithBorder1.Size = new System.Drawing.Size(272, 108);
			this.panelWithBorder1.TabIndex = 26;
			// 
			// radioOrdersToOpen
			// 
			this.radioOrdersToOpen.AutoSize = true;
			this.radioOrdersToOpen.Location = new System.Drawing.Point(86, 70);
			this.radioOrdersToOpen.Name = "radioOrdersToOpen";
			this.radioOrdersToOpen.Size = new System.Drawing.Size(154, 20);
			this.radioOrdersToOpen.TabIndex = 30;
			this.radioOrdersToOpen.TabStop = true;
			this.radioOrdersToOpen.Text = "Order To Open only";
			this.radioOrdersToOpen.UseVisualStyleBackColor = true;
			this.radioOrdersToOpen.CheckedChanged += new System.EventHandler(this.radioOrdersToOpen_CheckedChanged);
			// 
			// radioOpenPositions
			// 
			this.radioOpenPositions.AutoSize = true;
			this.radioOpenPositions.Location = new System.Drawing.Point(86, 46);
			this.radioOpenPositions.Name = "radioOpenPositions";
			this.radioOpenPositions.Size = new System.Drawing.Size(155, 20);
			this.radioOpenPositions.TabIndex = 29;
			this.radioOpenPositions.TabStop = true;
			this.radioOpenPositions.Text = "Open Positions only";
			this.radioOpenPositions.UseVisualStyleBackColor = true;
			this.radioOpenPositions.CheckedChanged += new System.EventHandler(this.radioOpenPositions_CheckedChanged);
			// 
			// radio5050
			// 
			this.radio5050.AutoSize = true;
			this.radio5050.Location = new System.Drawing.Point(86, 22);
			this.radio5050.Name = "radio5050";
			this.radio5050.Size = new System.Drawing.Size(73, 20);
			this.radio5050.TabIndex = 28;
			this.radio5050.TabStop = true;
			this.radio5050.Text = "50 / 50";
			this.radio5050.UseVisualStyleBackColor = true;
			this.radio5050.CheckedChanged += new System.EventHandler(this.radio5050_CheckedChanged);
			// 
			// TheTradebookPreferences
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.Controls.Add(this.panelMain);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor = System.Drawing.Color.White;
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "TheTradebookPreferences";
			this.Size = new System.Drawing.Size(308, 208);
			this.panelMain.ResumeLayout(false);
			this.panelMain.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panelWithBorder1.ResumeLayout(false);
			this.panelWithBorder1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private PanelWithBorder panelMain;
		private System.Windows.Forms.Label label1;
		private PanelWithBorder panelWithBorder1;
		private System.Windows.Forms.RadioButton radioOrdersToOpen;
		private System.Windows.Forms.RadioButton radioOpenPositions;
		private System.Windows.Forms.RadioButton radio5050;
		private System.Windows.Forms.Panel panel1;
		private GraphicsButton browseSoundGraphicsButton;
		private System.Windows.Forms.TextBox soundPathTextBox;
		private System.Windows.Forms.Label label3;
	}
}
