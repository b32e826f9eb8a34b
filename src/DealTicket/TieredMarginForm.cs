/*
 * Borderless, slightly transparent popup that hosts a TieredMarginsGrid and passes the instrument,
 * the margin data and the info toggle straight to it. It implements IDealTicketPopup by forwarding
 * each member to the matching Form property or method, so callers can position, size, show and
 * hide it through the interface.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using L2.Business.BetInputAccountService;
using L2.CommonControls.DealTicket;
using L2.GeneralFunctionLibrary.Logger;

namespace L2.CommonControls.DealTicket
{
    public class TieredMarginForm : Form, IDealTicketPopup
    {
        private TieredMarginsGrid tieredGrid;
        private IContainer components = null;

        public TieredMarginForm()
        {
            InitializeComponent();
        }

        public void SetInstrumentDefinition(L2.Business.InstrumentDefinitionClass instrument)
        {
            tieredGrid.SetInstrumentDefinition(instrument);
        }

        public void SetContent(AccountTieredMarginsV2 margins)
        {
            try
            {
                // Any exception from the grid while loading margins is logged as critical and
                // swallowed, so callers see no error.
                tieredGrid.SetContent(margins);
            }
            catch (Exception err)
            {
                Logger.Log(LogLevel.Critical, "Error: ", err);
            }
        }
        public void ShowInfo(bool show)
        {
            tieredGrid.ShowInfo(show);
        }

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
        /// The form auto-sizes to the grid, has no border or control box, stays out of the taskbar
        /// and uses a Manual start position, so the Location set by the caller decides placement.
        /// </summary>
        private void InitializeComponent()
        {
            this.tieredGrid = new L2.CommonControls.DealTicket.TieredMarginsGrid();
            this.SuspendLayout();
            // 
            // tieredGrid
            // 
            this.tieredGrid.AutoSize = true;
            this.tieredGrid.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tieredGrid.BackColor = System.Drawing.Color.Black;
            this.tieredGrid.CausesValidation = false;
            this.tieredGrid.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tieredGrid.Location = new System.Drawing.Point(0, 0);
            this.tieredGrid.Margin = new System.Windows.Forms.Padding(0);
            this.tieredGrid.MinimumSize = new System.Drawing.Size(250, 0);
            this.tieredGrid.Name = "tieredGrid";
            this.tieredGrid.Size = new System.Drawing.Size(250, 183);
            this.tieredGrid.TabIndex = 0;
            // 
            // TieredMarginForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.BackColor = System.Drawing.Color.Black;
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(249, 185);
            this.ControlBox = false;
            this.Controls.Add(this.tieredGrid);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Orange;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(248, 132);
            this.Name = "TieredMarginForm";
            this.Opacity = 0.9D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        /// <summary>
        /// Explicit implementations, reachable only through an IDealTicketPopup reference, each
        /// delegating to the form's own member.
        /// </summary>
        bool IDealTicketPopup.Visible { get => this.Visible; set => this.Visible = value; }
        void IDealTicketPopup.Show(IWin32Window owner) => Show(owner);
        Point IDealTicketPopup.Location { get => Location; set => Location = value; }
        int IDealTicketPopup.Width { get => this.Width; set => this.Width = value; }
        int IDealTicketPopup.Height { get => this.Height; set => this.Height = value; }
    }
}
