/*
 * A borderless, slightly transparent popup (opacity 0.9, no control box, hidden from the taskbar,
 * positioned manually) that hosts a single SharesChargesGrid. Each public method forwards to that
 * grid. Initialise first packs its arguments into a ChargesParameters. Every forwarder checks the
 * grid for null and returns quietly when it is absent, rather than throwing.
 */
#region

using System.Collections.Generic;
using System.Windows.Forms;
using IG.L2.FrontEnd.DealingRest.Responses;
using L2.Business;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.EnumTypes;

#endregion

namespace L2.CommonControls.DealTicket.SharesCharges
{
    public class SharesChargesForm : Form, IDealTicketPopup
    {
        private SharesChargesGrid chargesGrid;

        private System.ComponentModel.IContainer components = null;

        public SharesChargesForm()
        {
            InitializeComponent();
        }

        public void SetInstrumentDefinition(InstrumentDefinitionClass instrument)
        {
            if(chargesGrid == null) return;

            chargesGrid.UpdateInstrument(instrument);
        }

        public void Initialise(string account, string size, TradeDirection direction, string price, string currency, string channel, string executionType, string consideration, bool betInput)
        {
            if (chargesGrid == null) return;

            // The nine inputs travel as one ChargesParameters, so the grid receives them as a
            // single value it can compare with Equals.
            var chargesParameters = new ChargesParameters(account, size, direction, price, currency, channel, executionType, consideration, betInput);

            chargesGrid.UpdateCharges(chargesParameters);
        }

        public void ShowInfo(bool show)
        {
            if(chargesGrid == null) return;

            chargesGrid.ShowInfo(show);
        }

        /// <summary>
        /// Exposes the grid itself, letting callers reach members that these wrappers do not
        /// forward.
        /// </summary>
        public SharesChargesGrid ChargesGrid
        {
            get
            {
                return chargesGrid;
            }
        }

        /// <summary>
        /// The three overloads are chosen by argument type: a whole charges list, a single
        /// commission row, or the total amount.
        /// </summary>
        public void UpdateSharesChargesModel(List<StockbrokingCharge> charges)
        {
            if (chargesGrid != null)
            {
                chargesGrid.UpdateSharesChargesModel(charges);
            }
        }

        public void UpdateSharesChargesModel(StockbrokingCharge commission)
        {
            if (chargesGrid != null)
            {
                chargesGrid.UpdateSharesChargesModel(commission);
            }
        }

        public void UpdateSharesChargesModel(MonetaryAmount total)
        {
            if (chargesGrid != null)
            {
                chargesGrid.UpdateSharesChargesModel(total);
            }
        }

        public void ClearChargesGrid()
        {
            if (chargesGrid != null)
            {
                chargesGrid.ClearChargesGrid();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.chargesGrid = new SharesChargesGrid();
            this.SuspendLayout();
            // 
            // chargesGrid
            // 
            this.chargesGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chargesGrid.AutoSize = true;
            this.chargesGrid.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.chargesGrid.BackColor = System.Drawing.Color.Black;
            this.chargesGrid.CausesValidation = false;
            this.chargesGrid.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chargesGrid.Location = new System.Drawing.Point(0, 0);
            this.chargesGrid.Margin = new System.Windows.Forms.Padding(0);
            this.chargesGrid.Name = "chargesGrid";
            this.chargesGrid.Size = new System.Drawing.Size(216, 50);
            this.chargesGrid.TabIndex = 0;
            // 
            // SharesChargesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.BackColor = System.Drawing.Color.Black;
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(216, 50);
            this.ControlBox = false;
            this.Controls.Add(this.chargesGrid);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Orange;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(216, 50);
            this.Name = "SharesChargesForm";
            this.Opacity = 0.9D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
