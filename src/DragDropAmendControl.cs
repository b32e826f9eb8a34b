/*
 * Implements a borderless pop-up form that shows an order being dragged (direction, size left,
 * price, reference) and the level it would move to, then sends an amend or delete for it. Callers
 * set Instrument, CurrentRowDetails and ContCtrl before showing it. Loading the form calls
 * Subscribe with the instrument; L1PriceUpdateCallback stores the latest price update in _ud,
 * which Bid, Ask and order placement read. Mode switches the labels and the icon drawn in the
 * lower panel. SendAmend and SendDelete ask for confirmation unless confirms are disabled, then
 * send a fresh copy of the order through the order manager.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using L2.Business;
using System.ComponentModel;
using L2.Business.OrderManager;
using L2.GeneralFunctionLibrary.Delegates;
using L2.Business.Pricing;
using L2.Business.Pricing.L1;
using L2.Business.Pricing.Common;
using L2.Business.TradeBook.DataModel;
using static L2.CommonControls.Grids.Common;
using L2.GeneralFunctionLibrary.Logger;
using L2.GeneralFunctionLibrary.EnumTypes;

namespace L2.CommonControls
{
    /// <summary>
    /// Summary description for AmendControl.
    /// </summary>
    /// <seealso cref="System.Windows.Forms.Form" />
    /// <seealso cref="L2.GeneralFunctionLibrary.Interfaces.IDealTicket" />
    public partial class DragDropAmendControl : Form, GeneralFunctionLibrary.Interfaces.IDealTicket
    {
        /// <summary>
        /// Large icons drawn by panelWithBorder2_Paint for the delete and ladder modes; black is
        /// made transparent in the constructor.
        /// </summary>
        Bitmap m_buyLadderLargeBitmap; 
        Bitmap m_sellLadderLargeBitmap;
        Bitmap m_deleteLargeBitmap;

        /// <summary>
        /// Holds the copy most recently built by SendAmendToOM or SendDeleteToOM, not the grid's
        /// own order.
        /// </summary>
        private L2Order_Fix m_dragDropOrder = null;

        /// <summary>
        /// Owner control used as the parent of amend dialogs and as the thread target in
        /// SendAmend(double); with it null, SendAmend(double) does nothing.
        /// </summary>
        Control contCtrl = null;

        /// <summary>
        /// When true, SendAmend and SendDelete skip every message box and send straight away.
        /// </summary>
        private bool m_globalDisableConfirms = false;

        private EMode m_mode;
        private RowDetails _rowDetails;

        private InstrumentDefinitionClass m_instrument;
        private bool m_alreadySubscribed = false;
        /// <summary>
        /// Latest L1 update, replaced on each callback; stays null until the first update arrives.
        /// </summary>
        IPriceUpdateL1 _ud = null;
        IPriceHandlerL1 m_priceHandlerL1 = null; 

        private PanelWithBorder panelWithBorder1;
        private Label lblToPrice;
        private Label lblFromPrice;
        private Label lblFromOrderID;
        private Label lblFromVol;
        private PanelWithBorder panelTitle;
        private Label label1;
        private Label lblDirection;
        private PanelWithBorder panelWithBorder2;
        private Label lblModeDesc;
        private Label lblWarning;
        private ImageList imageList1;
        private IContainer components = null;

        #region Tooltip text

        /// <summary>
        /// Texts shown in lblModeDesc by the Mode setter for delete, amend and ladder modes.
        /// </summary>
        private readonly string TEXTWHENOVERDELETEICON = "Delete";
        private readonly string TEXTWHENDOINGAMEND     = "New Level:";
        private readonly string TEXTWHENOVERLADDER     = "Amend Via Ladder";

        #endregion

        public DragDropAmendControl()
        {
            InitializeComponent();

            m_buyLadderLargeBitmap  = Properties.Resources.Buy_Ladder_Large;
            m_sellLadderLargeBitmap = Properties.Resources.Sell_Ladder_Large;
            m_deleteLargeBitmap     = Properties.Resources.DeleteIcon_Large;

            // Pixels that are exactly black become transparent, so the icons blend into the
            // gradient panel when drawn.
            m_buyLadderLargeBitmap.MakeTransparent(Color.Black);
            m_sellLadderLargeBitmap.MakeTransparent(Color.Black);
            m_deleteLargeBitmap.MakeTransparent(Color.Black);
        }

        #region External Handles

        public Control ContCtrl
        {
            get { return contCtrl; }
            set { contCtrl = value; }
        }

        #endregion External Handles

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Form.Load" /> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs" /> that contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises Load first, so AmendControl_Load sets Mode to Amend before
            // Subscribe runs; m_instrument must already be set through Instrument at this point.
            base.OnLoad(e);
            Subscribe(m_instrument);
        }

        /// <summary>
        /// Gets the ask.
        /// </summary>
        /// <value>The ask.</value>
        public double Ask
        {
            // This returns 0 until a price update with L1 data arrives. Bid behaves the same way.
            get { var ud = _ud; return (ud != null && ud.L1 != null) ? ud.L1.BestAsk : 0; }
        }

        /// <summary>
        /// Gets the bid.
        /// </summary>
        /// <value>The bid.</value>
        public double Bid
        {
            // _ud is copied to a local so a callback replacing it between the null check and the
            // read cannot change which update is used.
            get { var ud = _ud; return (ud != null && ud.L1 != null) ? ud.L1.BestBid : 0; }
        }

        /// <summary>
        /// Sets the global disable confirms.
        /// </summary>
        /// <value>The global disable confirms.</value>
        public bool GlobalDisableConfirms
        {
            set { m_globalDisableConfirms = value; }
        }

        /// <summary>
        /// Sets the global consideration orders.
        /// </summary>
        /// <value>The global consideration orders.</value>
        public bool GlobalConsiderationOrders
        {
            set
            { }
        }

        /// <summary>
        /// Sets the default account.
        /// </summary>
        /// <value>The default account.</value>
        public string DefaultAccount
        {
            set
            { }
        }

        /// <summary>
        /// Gets or sets the mode.
        /// </summary>
        /// <value>The mode.</value>
        public EMode Mode
        {
            get
            {
                return m_mode;
            }
            set
            {
                // The mode is stored first because the Refresh below repaints panelWithBorder2,
                // whose paint handler reads Mode to pick the icon.
                m_mode = value;

                if (value == EMode.Delete)
                {
                    lblWarning.Visible = false;
                    lblModeDesc.Text   = TEXTWHENOVERDELETEICON;
                    lblToPrice.Visible = false;
                }
                else if (value == EMode.Amend)
                {
                    lblWarning.Visible = false;
                    lblModeDesc.Text   = TEXTWHENDOINGAMEND;
                    lblToPrice.Visible = true;
                }
                else if (value == EMode.TruMarket)
                {
                    // TruMarket shows the warning icon and the target price but leaves lblModeDesc
                    // with whatever text it had before.
                    lblWarning.Visible = true;
                    lblToPrice.Visible = true;
                }
                else 
                {
                    // BuyLadder and SellLadder land here; the price is hidden and the ladder icon
                    // is drawn by the paint handler instead.
                    lblWarning.Visible = false;
                    lblModeDesc.Text   = TEXTWHENOVERLADDER;
                    lblToPrice.Visible = false;
                }
                Refresh();
            }
        }

        /// <summary>
        /// Gets or sets to price.
        /// </summary>
        /// <value>To price.</value>
        public string ToPrice
        {
            set
            {
                if (InvokeRequired)
                {
                    // BeginInvoke is asynchronous, so a read of ToPrice straight after an
                    // off-thread set can still return the old text.
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        lblToPrice.Text = value;
                    }));
                }
                else 
                {
                    lblToPrice.Text = value;
                }
            }
            get
            {
                // Numeric text is reformatted with the instrument's price format, e.g. "1355" is
                // parsed to 1355 and returned as the instrument formats it; text that doesn't
                // parse, or no instrument, returns the raw label text.
                if (m_instrument != null && double.TryParse(lblToPrice.Text ,out double num))                
                    return m_instrument.FormatPriceAsString(num);
                return lblToPrice.Text;
            }
        }

        /// <summary>
        /// Gets or sets the current row details.
        /// </summary>
        /// <value>The current row details.</value>
        public RowDetails CurrentRowDetails
        {
            get { return _rowDetails; }
            set
            {
                // value must not be null, since its Order is read at once below.
                _rowDetails = value;
                lblFromPrice.Text = value.Order.Price.ToString();
                lblFromVol.Text   = value.Order.SizeLeft.ToString();
                lblFromOrderID.Text = value.OrderRef;

                // Any direction other than Buy is shown as Sell; both the target price text and
                // the whole form background take the direction colour.
                if (value.Order.Direction == TradeDirection.Buy)
                {
                    lblToPrice.ForeColor = BackColor = Colours.Buy;
                    lblDirection.Text = "Buy";
                }
                else
                {
                    lblToPrice.ForeColor = BackColor = Colours.Sell;
                    lblDirection.Text = "Sell";
                }
            }
        }

        /// <summary>
        /// Gets or sets the instrument.
        /// </summary>
        /// <value>The instrument.</value>
        public InstrumentDefinitionClass Instrument
        {
            set { m_instrument = value; }
        }

        /// <summary>
        /// Sends the amend.
        /// </summary>
        /// <param name="price">The price.</param>
        /// <returns></returns>
        public void SendAmend(double price)
        {
            // Setting the price and sending run together as one queued call on ContCtrl's thread,
            // so SendAmend() sees the new ToPrice when that thread owns the form.
            if (ContCtrl != null)
            {
                ContCtrl.BeginInvoke(new MethodInvoker(() => 
                    {
                        ToPrice = price.ToString();
                        SendAmend();
                    }
                    ));
            }
        }

        /// <summary>
        /// Sends the amend.
        /// </summary>
        public void SendAmend()
        {
            // With no row details there is nothing to amend, so the call returns quietly.
            if (CurrentRowDetails == null)
            {
            }
            else if (Convert.ToDecimal(ToPrice) == CurrentRowDetails.Order.Price)
            {
                if(m_globalDisableConfirms is false)
                {
                    MessageBox.Show(ContCtrl, "Price has not changed.", "L2 Amend Order");
                }
            }
            else
            {
                // With confirms on, the order is sent only if the user answers OK; Cancel drops
                // it.
                if (m_globalDisableConfirms is false)
                {
                    var r = MessageBox.Show(ContCtrl, "Send amend for " + CurrentRowDetails.OrderRef
                        + " from: " + CurrentRowDetails.Order.Price.ToString()
                        + " to: " + ToPrice + "?", "L2 Amend Order", MessageBoxButtons.OKCancel);
                    if (r == DialogResult.OK)
                    {
                        SendAmendToOM();
                    }
                }
                else
                {
                    SendAmendToOM();
                }
            }
        }

        /// <summary>
        /// Sends the delete.
        /// </summary>
        public void SendDelete()
        {
            // Any exception raised while confirming or sending the delete is logged as critical
            // rather than passed to the caller.
            try
            {
                if (CurrentRowDetails == null)
                {
                    MessageBox.Show(this, "No details to delete!");
                }
                else
                {
                    if (m_globalDisableConfirms is false)
                    {
                        var r = MessageBox.Show(this, "Send delete for " + CurrentRowDetails.OrderRef + "?", "L2 Delete Order", MessageBoxButtons.OKCancel);
                        if (r == DialogResult.OK)
                        {
                            SendDeleteToOM();
                        }
                    }
                    else
                    {
                        SendDeleteToOM();
                    }
                }
            }
            catch(Exception ex)
            {
                Logger.LogCritical("DragDropAmend - error sending delete: " + ex.Message);
            }
        }


        /// <summary>
        /// Sends the amend to om.
        /// </summary>
        private void SendAmendToOM()
        {
            // Nothing is sent without row details; failures, including a non-limit order type, are
            // logged and leave the grid order untouched.
            if(_rowDetails != null)
            {
                try
                {
                    // The order manager builds a new order from the grid's order, and only that
                    // copy gets the new price, so the grid's own order keeps its price.
                    m_dragDropOrder = L2OrderManager.GetInstance(false).NewOrder(_rowDetails.Order) as L2Order_Fix;

                    // Only limit-price order types can take a new level; the new limit is read
                    // straight from the label text, not the formatted ToPrice.
                    if (m_dragDropOrder.Type is IOrderType_LimitPrice)
                    {
                        ((IOrderType_LimitPrice)m_dragDropOrder.Type).LimitPrice = Convert.ToDouble(lblToPrice.Text);
                    }
                    else
                    {
                      throw new Exception("unknown order type!");
                    }
                    // The copy is tagged "D" and given the latest market prices before it is
                    // placed.
                    m_dragDropOrder.MetaData = "D";
                    UpdateOrderPrices(m_dragDropOrder);
                    m_dragDropOrder.PlaceOrderWithOptionalOrderId(null);
                }
                catch(Exception ex)
                {
                    Logger.LogCritical("DragDropAmend: couldn't send amend, error: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Sends the delete to om.
        /// </summary>
        private void SendDeleteToOM()
        {
            if (_rowDetails != null)
            {
                try
                {
                    // Create a new Order object so that we don't affect the price of the grid
                    m_dragDropOrder = L2OrderManager.GetInstance(false).NewOrder(_rowDetails.Order) as L2Order_Fix;

                    // The latest price snapshot, or null if none has arrived, is attached before
                    // the delete request goes out.
                    UpdateOrderPrices(m_dragDropOrder);
                    m_dragDropOrder.DeleteOrder();
                }
                catch(Exception ex)
                {
                    Logger.LogCritical("DragDropAmend: couldn't send delete, error: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Handles the Load event of the AmendControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void AmendControl_Load(object sender, EventArgs e)
        {
            // Every load starts in Amend mode, whatever mode was set before.
            Mode = EMode.Amend;
        }

        /// <summary>
        /// Handles the Paint event of the panelWithBorder2 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PaintEventArgs"/> instance containing the event data.</param>
        private void panelWithBorder2_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            // All three icons are centred on the delete icon's width across the form's width; e.g.
            // a form 186 wide and a 32-wide icon give xPos 77. They sit 27 pixels down, under the
            // mode text.
            int xPos = (this.Width - m_deleteLargeBitmap.Width) / 2;

            // Amend and TruMarket draw no icon, leaving room for the large target price.
            if (Mode == EMode.Delete)
            {
                e.Graphics.DrawImage(m_deleteLargeBitmap, new Point(xPos, 27));
            }
            else if (Mode == EMode.BuyLadder)
            {
                e.Graphics.DrawImage(m_buyLadderLargeBitmap, new Point(xPos, 27));
            }
            else if (Mode == EMode.SellLadder)
            {
                e.Graphics.DrawImage(m_sellLadderLargeBitmap, new Point(xPos, 27));
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.MouseUp" /> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Forms.MouseEventArgs" /> that contains the event data.</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
        }

        private bool AlreadySubscribed
        {
            get
            {
                // Reads and writes lock on the form instance so the flag is seen consistently
                // across threads.
                lock (this)
                {
                    return m_alreadySubscribed;
                }
            }
            set
            {
                lock (this)
                {
                    m_alreadySubscribed = value;
                }
            }
        }


        /// <summary>
        /// Updates the order prices.
        /// </summary>
        /// <param name="Order">The order.</param>
        private void UpdateOrderPrices(L2Order_Fix Order)
        {            
            // A null order is skipped; _ud may itself be null if no price update has arrived yet.
            if (Order != null)
            {
                Order.MarketPrices = _ud;
            }
        }

        /// <summary>
        /// Unsubscribes this instance.
        /// </summary>
        private void Unsubscribe()
        {
            // Disposes the L1 handler and clears the field, so a second call does nothing.
            if (m_priceHandlerL1 != null)
            {
                ((IPriceHandler)m_priceHandlerL1).Dispose();
                m_priceHandlerL1 = null;
            }
        }

        /// <summary>
        /// L1s the price update callback.
        /// </summary>
        /// <param name="prices">The prices.</param>
        private void L1PriceUpdateCallback(List<IPriceUpdateL1> prices)
        {
            // Each update in the batch replaces _ud in turn, so the last one in the list is the
            // one later reads use.
            foreach (var priceUpdate in prices)
            {
                _ud = priceUpdate;
                // A failed subscription is logged but the update is still stored and passed on.
                if (priceUpdate.SubscriptionDetails.Status == SubscriptionStatus.Failed)
                {
                    L2.GeneralFunctionLibrary.Logger.Logger.LogError("DragDropAmend: price sub failed for : " + (priceUpdate.Symbol == null ? "null" : priceUpdate.Symbol));
                }

                // Subscribers get bid then ask for every update that carries L1 data.
                if (_ud != null && _ud.L1 != null && OnBidAskChanged != null) 
                    OnBidAskChanged(_ud.L1.BestBid, _ud.L1.BestAsk);
            }

        }

        #region Simplify dispose of any resources

        /// <summary>
        /// Raised from L1PriceUpdateCallback with best bid first, best ask second.
        /// </summary>
        public event TwoParamsDelegate<double, double>  OnBidAskChanged;

        private bool _bDisposed = false;

        /// <summary>
        /// The _bDisposed flag makes this run only once, however many times Dispose is called; it
        /// releases the L1 price handler the same way Unsubscribe does.
        /// </summary>
        private void LocalDispose()
        {
            if (!_bDisposed)
            {
                _bDisposed = true;

                if (m_priceHandlerL1 != null)
                {
                    ((IPriceHandler)m_priceHandlerL1).Dispose();
                    m_priceHandlerL1 = null;
                }
            }
        }


        #endregion

        /// <summary>
        /// Row details.
        /// </summary>
        public class RowDetails
        {
            /// <summary>
            /// The _order
            /// </summary>
            private BaseOrder _order;	
            /// <summary>
            /// The _order reference
            /// </summary>
            private string _orderRef;

            /// <summary>
            /// Gets or sets the order.
            /// </summary>
            /// <value>The order.</value>
            public BaseOrder Order
            {
                get { return _order; }
                set { _order = value; }
            }

            /// <summary>
            /// Gets or sets the order reference.
            /// </summary>
            /// <value>The order reference.</value>
            public string OrderRef
            {
                get { return _orderRef; }
                set { _orderRef = value; }
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="RowDetails"/> class.
            /// </summary>
            /// <param name="order">The order.</param>
            /// <param name="orderRef">The order reference.</param>
            public RowDetails(BaseOrder order, string orderRef)
            {
                _order    = order;
                _orderRef = orderRef;
            }
        }

        /// <summary>
        /// Selects the labels the Mode setter shows and the icon the paint handler draws.
        /// </summary>
        public enum EMode
        {
            Amend,
            Delete,
            BuyLadder,
            SellLadder,
            TruMarket
        }

        #region Dispose

        /// <summary>
        /// Designer components go first, then the price handler through LocalDispose, then the base
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            LocalDispose(); 

            { base.Dispose(disposing); }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the layout: a title strip with the order reference, a row with direction, size
        /// left and current price, and a lower panel holding the mode text, the large target price
        /// and the warning icon, plus the paint and Load handlers the class relies on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DragDropAmendControl));
            this.panelWithBorder1 = new L2.CommonControls.PanelWithBorder();
            this.label1 = new System.Windows.Forms.Label();
            this.lblDirection = new System.Windows.Forms.Label();
            this.panelWithBorder2 = new L2.CommonControls.PanelWithBorder();
            this.lblWarning = new System.Windows.Forms.Label();
            this.lblModeDesc = new System.Windows.Forms.Label();
            this.lblToPrice = new System.Windows.Forms.Label();
            this.panelTitle = new L2.CommonControls.PanelWithBorder();
            this.lblFromOrderID = new System.Windows.Forms.Label();
            this.lblFromVol = new System.Windows.Forms.Label();
            this.lblFromPrice = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panelWithBorder1.SuspendLayout();
            this.panelWithBorder2.SuspendLayout();
            this.panelTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelWithBorder1
            // 
            this.panelWithBorder1.BackColor = System.Drawing.Color.Black;
            this.panelWithBorder1.BorderColor = System.Drawing.Color.Gray;
            this.panelWithBorder1.BordersToPaint = L2.CommonControls.PanelWithBorder.EBorders.ALL;
            this.panelWithBorder1.BorderThickness = ((uint)(1u));
            this.panelWithBorder1.Controls.Add(this.label1);
            this.panelWithBorder1.Controls.Add(this.lblDirection);
            this.panelWithBorder1.Controls.Add(this.panelWithBorder2);
            this.panelWithBorder1.Controls.Add(this.panelTitle);
            this.panelWithBorder1.Controls.Add(this.lblFromVol);
            this.panelWithBorder1.Controls.Add(this.lblFromPrice);
            this.panelWithBorder1.GradientBackground = true;
            this.panelWithBorder1.Location = new System.Drawing.Point(1, 1);
            this.panelWithBorder1.Margin = new System.Windows.Forms.Padding(0);
            this.panelWithBorder1.Name = "panelWithBorder1";
            this.panelWithBorder1.Size = new System.Drawing.Size(184, 103);
            this.panelWithBorder1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Arial", 8F);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(101, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(16, 14);
            this.label1.TabIndex = 16;
            this.label1.Text = "at";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDirection
            // 
            this.lblDirection.BackColor = System.Drawing.Color.Transparent;
            this.lblDirection.Font = new System.Drawing.Font("Arial", 8F);
            this.lblDirection.ForeColor = System.Drawing.Color.White;
            this.lblDirection.Location = new System.Drawing.Point(9, 22);
            this.lblDirection.Name = "lblDirection";
            this.lblDirection.Size = new System.Drawing.Size(33, 14);
            this.lblDirection.TabIndex = 15;
            this.lblDirection.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelWithBorder2
            // 
            this.panelWithBorder2.BackColor = System.Drawing.Color.Black;
            this.panelWithBorder2.BorderColor = System.Drawing.Color.Gray;
            this.panelWithBorder2.BordersToPaint = L2.CommonControls.PanelWithBorder.EBorders.ALL;
            this.panelWithBorder2.BorderThickness = ((uint)(1u));
            this.panelWithBorder2.Controls.Add(this.lblWarning);
            this.panelWithBorder2.Controls.Add(this.lblModeDesc);
            this.panelWithBorder2.Controls.Add(this.lblToPrice);
            this.panelWithBorder2.GradientBackground = true;
            this.panelWithBorder2.Location = new System.Drawing.Point(1, 36);
            this.panelWithBorder2.Margin = new System.Windows.Forms.Padding(0);
            this.panelWithBorder2.Name = "panelWithBorder2";
            this.panelWithBorder2.Size = new System.Drawing.Size(182, 66);
            this.panelWithBorder2.TabIndex = 14;
            this.panelWithBorder2.Paint += new System.Windows.Forms.PaintEventHandler(this.panelWithBorder2_Paint);
            // 
            // lblWarning
            // 
            this.lblWarning.BackColor = System.Drawing.Color.Transparent;
            this.lblWarning.ImageIndex = 0;
            this.lblWarning.ImageList = this.imageList1;
            this.lblWarning.Location = new System.Drawing.Point(150, 21);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(22, 22);
            this.lblWarning.TabIndex = 11;
            this.lblWarning.Visible = false;
            // 
            // lblModeDesc
            // 
            this.lblModeDesc.BackColor = System.Drawing.Color.Transparent;
            this.lblModeDesc.Font = new System.Drawing.Font("Arial", 8F);
            this.lblModeDesc.ForeColor = System.Drawing.Color.White;
            this.lblModeDesc.Location = new System.Drawing.Point(3, 5);
            this.lblModeDesc.Name = "lblModeDesc";
            this.lblModeDesc.Size = new System.Drawing.Size(177, 14);
            this.lblModeDesc.TabIndex = 10;
            this.lblModeDesc.Text = "New Level:";
            this.lblModeDesc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblToPrice
            // 
            this.lblToPrice.BackColor = System.Drawing.Color.Transparent;
            this.lblToPrice.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold);
            this.lblToPrice.ForeColor = System.Drawing.Color.Yellow;
            this.lblToPrice.Location = new System.Drawing.Point(3, 25);
            this.lblToPrice.Name = "lblToPrice";
            this.lblToPrice.Size = new System.Drawing.Size(177, 29);
            this.lblToPrice.TabIndex = 9;
            this.lblToPrice.Text = "1355";
            this.lblToPrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelTitle
            // 
            this.panelTitle.BackColor = System.Drawing.Color.Black;
            this.panelTitle.BorderColor = System.Drawing.Color.Gray;
            this.panelTitle.BordersToPaint = L2.CommonControls.PanelWithBorder.EBorders.ALL;
            this.panelTitle.BorderThickness = ((uint)(1u));
            this.panelTitle.Controls.Add(this.lblFromOrderID);
            this.panelTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.panelTitle.GradientBackground = true;
            this.panelTitle.Location = new System.Drawing.Point(1, 0);
            this.panelTitle.Margin = new System.Windows.Forms.Padding(0);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(182, 22);
            this.panelTitle.TabIndex = 13;
            // 
            // lblFromOrderID
            // 
            this.lblFromOrderID.BackColor = System.Drawing.Color.Transparent;
            this.lblFromOrderID.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.lblFromOrderID.ForeColor = System.Drawing.Color.White;
            this.lblFromOrderID.Location = new System.Drawing.Point(2, 4);
            this.lblFromOrderID.Name = "lblFromOrderID";
            this.lblFromOrderID.Size = new System.Drawing.Size(178, 14);
            this.lblFromOrderID.TabIndex = 10;
            this.lblFromOrderID.Text = "NT1-1234";
            this.lblFromOrderID.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFromVol
            // 
            this.lblFromVol.BackColor = System.Drawing.Color.Transparent;
            this.lblFromVol.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.lblFromVol.ForeColor = System.Drawing.Color.White;
            this.lblFromVol.Location = new System.Drawing.Point(38, 22);
            this.lblFromVol.Name = "lblFromVol";
            this.lblFromVol.Size = new System.Drawing.Size(62, 14);
            this.lblFromVol.TabIndex = 12;
            this.lblFromVol.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFromPrice
            // 
            this.lblFromPrice.BackColor = System.Drawing.Color.Transparent;
            this.lblFromPrice.Font = new System.Drawing.Font("Arial", 8F);
            this.lblFromPrice.ForeColor = System.Drawing.Color.White;
            this.lblFromPrice.Location = new System.Drawing.Point(121, 22);
            this.lblFromPrice.Name = "lblFromPrice";
            this.lblFromPrice.Size = new System.Drawing.Size(58, 14);
            this.lblFromPrice.TabIndex = 7;
            this.lblFromPrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Black;
            this.imageList1.Images.SetKeyName(0, "agt_update_critical.png");
            // 
            // DragDropAmendControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Red;
            this.ClientSize = new System.Drawing.Size(186, 105);
            this.Controls.Add(this.panelWithBorder1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DragDropAmendControl";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.AmendControl_Load);
            this.panelWithBorder1.ResumeLayout(false);
            this.panelWithBorder2.ResumeLayout(false);
            this.panelTitle.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
