#region Using Directives

using System.ComponentModel;
using System.Reflection;
using L2.Business;
using L2.CommonControls.Dordalix;

#endregion

namespace L2.CommonControls.DealTicket.CommonTickets
{
    /// <summary>
    /// The Dordalix order ticket: the OTC ticket (side, order type, level, size, account) of the
    /// order window DordalixForm, whose action panel sits outside the ticket and is told whether
    /// the order can go. The price-distance guard applies its own rules to an order from it.
    /// </summary>
    public class DealTicketDordalix : DealTicketHostControl
    {
        #region Controls & Components

        private IContainer components = null;
        private DealTicketOTC dealTicketOTC;

        #endregion

        #region Constructor

        public DealTicketDordalix()
        {
            InitializeComponent();

            // Don't behave when in design mode
            if (Assembly.GetEntryAssembly() == null) return;

            TicketControls.Add(dealTicketOTC);
        }

        #endregion

        #region Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override L2Order_Fix L2OrderFix
        {
            get { return base.L2OrderFix; }
            set
            {
                if (value == L2OrderFix) return;
                base.L2OrderFix = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>Clears the ticket for a new order on the same instrument.</summary>
        public void Reset()
        {
            foreach (ICommonDealTicketControl control in TicketControls)
            {
                control.ResetTicket();
            }
        }

        protected override void FinalInit()
        {
            // The ticket is set up for its order only once it is loaded and has a handle.
            if (!_loaded || !IsHandleCreated) return;
            base.FinalInit();
        }

        /// <summary>The window's action panel follows whether the order can go.</summary>
        protected override void OnOrderValidated(bool valid)
        {
            var window = ParentForm as DordalixForm;
            if (window != null)
            {
                window.HandleValidationChanged(valid);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.dealTicketOTC = new L2.CommonControls.DealTicket.CommonTickets.DealTicketOTC(this);
            this.SuspendLayout();
            // 
            // dealTicketOTC
            // 
            this.dealTicketOTC.BackColor = System.Drawing.Color.Black;
            this.dealTicketOTC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dealTicketOTC.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dealTicketOTC.ForeColor = System.Drawing.Color.White;
            this.dealTicketOTC.Location = new System.Drawing.Point(0, 0);
            this.dealTicketOTC.Margin = new System.Windows.Forms.Padding(0);
            this.dealTicketOTC.Name = "dealTicketOTC";
            this.dealTicketOTC.Size = new System.Drawing.Size(403, 152);
            this.dealTicketOTC.TabIndex = 0;
            // 
            // DealTicketDordalix
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.dealTicketOTC);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DealTicketDordalix";
            this.Size = new System.Drawing.Size(403, 152);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
