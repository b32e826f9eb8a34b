namespace L2.CommonControls.DealTicket.CommonTickets
{
	partial class ActionPanelBetInput
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code
		private GraphicsButton _btnStack;

        private void InitializeComponent()
		{
			this.checkResetOnSuccess = new System.Windows.Forms.CheckBox();
			this._btnStack = new L2.CommonControls.GraphicsButton();
			this.SuspendLayout();
			// 
			// proceedButton
			// 
			this.proceedButton.Location = new System.Drawing.Point(620, 10);
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new System.Drawing.Point(552, 10);
			this.cancelButton.MouseEnter += new System.EventHandler(this.CancelButtonMouseEnter);
			// 
			// checkResetOnSuccess
			// 
			this.checkResetOnSuccess.AutoSize = true;
			this.checkResetOnSuccess.BackColor = System.Drawing.Color.Transparent;
			this.checkResetOnSuccess.Location = new System.Drawing.Point(188, 10);
			this.checkResetOnSuccess.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.checkResetOnSuccess.Name = "checkResetOnSuccess";
			this.checkResetOnSuccess.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.checkResetOnSuccess.Size = new System.Drawing.Size(144, 20);
			this.checkResetOnSuccess.TabIndex = 136;
			this.checkResetOnSuccess.Text = "Reset on Success";
			this.checkResetOnSuccess.UseVisualStyleBackColor = false;
			// 
			// _btnStack
			// 
			this._btnStack.AllowKeyboard = true;
			this._btnStack.BackColor = System.Drawing.Color.Transparent;
			this._btnStack.Depressed = L2.CommonControls.Properties.Resources.CancelButton_Down;
			this._btnStack.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._btnStack.Disabled = null;
			this._btnStack.DrawDropDownArrow = false;
			this._btnStack.DrawFocusRectangle = false;
			this._btnStack.Enabled = false;
			this._btnStack.ForeColor = System.Drawing.Color.White;
			this._btnStack.Highlit = L2.CommonControls.Properties.Resources.CancelButtonUp_Lit;
			this._btnStack.Icon = null;
			this._btnStack.LabelColor = System.Drawing.Color.White;
			this._btnStack.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._btnStack.LabelText = "Stack";
			this._btnStack.Location = new System.Drawing.Point(12, 9);
			this._btnStack.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this._btnStack.Name = "_btnStack";
			this._btnStack.Normal = L2.CommonControls.Properties.Resources.CancelButtonUp_Unlit;
			this._btnStack.Size = new System.Drawing.Size(75, 24);
			this._btnStack.TabIndex = 137;
			this._btnStack.Click += new System.EventHandler(this.BtnStackClick);
			// 
			// ActionPanelBetInput
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.Controls.Add(this._btnStack);
			this.Controls.Add(this.checkResetOnSuccess);
			this.MinimumSize = new System.Drawing.Size(716, 46);
			this.Name = "ActionPanelBetInput";
			this.Size = new System.Drawing.Size(716, 46);
			this.MouseEnter += new System.EventHandler(this.ActionPanelBetInputMouseEnter);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ActionPanelBetInputMouseMove);
			this.Controls.SetChildIndex(this.poaCheckPanel1, 0);
			this.Controls.SetChildIndex(this.deleteButton, 0);
			this.Controls.SetChildIndex(this.checkResetOnSuccess, 0);
			this.Controls.SetChildIndex(this.proceedButton, 0);
			this.Controls.SetChildIndex(this.cancelButton, 0);
			this.Controls.SetChildIndex(this._btnStack, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.CheckBox checkResetOnSuccess;
	}
}
