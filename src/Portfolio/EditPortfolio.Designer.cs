using L2.CommonControls.Portfolio.Controls;

namespace L2.CommonControls.Portfolio
{
	partial class EditPortfolio
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.editBookCostCtl1 = new EditBookCostCtl();
			this.SuspendLayout();
			// 
			// editBookCostCtl1
			// 
			this.editBookCostCtl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.editBookCostCtl1.BackColor = System.Drawing.Color.Black;
			this.editBookCostCtl1.ForeColor = System.Drawing.Color.White;
			this.editBookCostCtl1.Location = new System.Drawing.Point(-1, -1);
			this.editBookCostCtl1.Margin = new System.Windows.Forms.Padding(0);
			this.editBookCostCtl1.Name = "editBookCostCtl1";
			this.editBookCostCtl1.Size = new System.Drawing.Size(307, 134);
			this.editBookCostCtl1.TabIndex = 0;
			// 
			// EditPortfolio
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(302, 134);
			this.Controls.Add(this.editBookCostCtl1);
			this.ForeColor = System.Drawing.Color.White;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.DoubleBuffered = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditPortfolio";
			this.Text = "Edit Portfolio";
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditPortfolioFormFormClosing);
			this.ResumeLayout(false);

		}

		#endregion

		private EditBookCostCtl editBookCostCtl1;
	}
}
