/*
 * Shows the details of one trading order, or a summary of a group of orders, inside a small panel,
 * and keeps it current from events raised by the order object. A caller sets OrderState and then
 * calls ConnectOrder, which subscribes three handlers: placement events record client order IDs,
 * business messages update the level row for those IDs, and order updates fill in the grid, a
 * rejection message or a group summary. A different order is watched only after DisconnectOrder
 * removes the handlers. Every handler that may run off the UI thread posts itself back with
 * BeginInvoke before it touches any control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using L2.Business;
using L2.Business.InstrumentDefinition.InstrumentTypes;
using L2.Business.OrderManager.Orders;
using L2.Business.TradeBook.DataModel;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.Fix;
using L2.GeneralFunctionLibrary.Translator;
using System.Linq;
using L2.Business.AccountManagement;

namespace L2.CommonControls
{
    public class OrderReportDetailsControl : UserControl
    {
        /// <summary>
        /// Read only by OrderUpdateEvent, which uses it to choose the dealt or rejected view, so it
        /// must be set before updates arrive.
        /// </summary>
        private L2.Business.OrderManager.Orders.EOrderState _orderState;
        /// <summary>
        /// Used as a set of the client order IDs placed through the connected order; the stored
        /// value 1 is never read.
        /// </summary>
        private readonly Dictionary<string, int> _placedOrderIDs = new Dictionary<string, int>();
        
        public L2.Business.OrderManager.Orders.EOrderState OrderState
        {
            get { return _orderState; }
            set { _orderState = value; }
        }

        /// <summary>
        /// Designer-created controls: detailsPanel holds eleven label rows, each a caption docked
        /// left and a value docked right, while pnlMultipleDetails holds the group summary and its
        /// reject list.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTipLevel;
        private System.Windows.Forms.ToolTip toolTip1;
        private Label errorLabel;
        private Panel detailsPanel;
        private Panel panel1;
        private Label marketDataLbl;
        private Label marketLbl;
        private Panel panel11;
        private Label timeDataLbl;
        private Label timeLbl;
        private Panel panel2;
        private Label periodDataLbl;
        private Label periodLbl;
        private Panel panel4;
        private Label sizeDataLbl;
        private Label sizeLbl;
        private Panel panel3;
        private Label levelDataLbl;
        private Label levelLbl;
        private Panel panel12;
        private Label orderTypeDataLbl;
        private Label orderTypeLbl;
        private Panel panel9;
        private Label limitLevelDataLbl;
        private Label limitLevelLbl;
        private Panel panel8;
        private Label stopTypeDataLbl;
        private Label stopTypeLbl;
        private Panel panel10;
        private Label referenceDataLbl;
        private Label referenceLbl;
        private Panel panel6;
        private Label currencyDataLbl;
        private Label currencyLbl;
        private Panel panel7;
        private Label stopLevelDataLbl;
        private Label stopLevelLbl;
        private Panel pnlMultipleDetails;
        private Label lblRejects;
        private Label lblSummary;
        
        // Ensure cleanup of any resources being used.
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        public OrderReportDetailsControl()
        {
            InitializeComponent();

            // The error label starts hidden and empty; the rejection paths show it in red bold
            // text on black.
            errorLabel.Visible = false;
            errorLabel.BackColor = System.Drawing.Color.Black;
            errorLabel.Font = new System.Drawing.Font(errorLabel.Font, System.Drawing.FontStyle.Bold);
            errorLabel.ForeColor = System.Drawing.Color.Red;
            errorLabel.Text = string.Empty;

            PerformLayout();

            // Translation waits for Load so that Translator is first used when the control is
            // shown, not when it is built.
            Load += OrderReportDetailsControl_Load;
        }

        private void OrderReportDetailsControl_Load(object sender, EventArgs e)
        {
            PerformTranslations();
        }

        private void PerformTranslations()
        {
            // With no entry assembly, such as when the runtime is hosted from unmanaged code, the
            // captions keep their designer English text.
            if (System.Reflection.Assembly.GetEntryAssembly() != null)
            {
                Translator t = Translator.Instance;

                orderTypeLbl.Text	        = t.GetWord("OrderType");
                timeLbl.Text		        = t.GetWord("Time");
                marketLbl.Text		        = t.GetWord("Market");
                periodLbl.Text		        = t.GetWord("Period");
                levelLbl.Text		        = t.GetWord("Level");
                sizeLbl.Text		        = t.GetWord("Size");
                currencyLbl.Text	        = t.GetWord("Currency");
                stopLevelLbl.Text	        = t.GetWord("Stoplevel");
                stopTypeLbl.Text	        = t.GetWord("StopType");
                limitLevelLbl.Text	        = t.GetWord("Limitlevel");
                referenceLbl.Text           = t.GetWord("Reference");
            }
        }

        private void OnOrderBusinessEvent(FixMessage message)
        {
            string messageType;

            // Only messages whose message type tag is "8" are handled; all others are ignored.
            if (message != null && message.TryGet(FixTag.msgType, out messageType) && messageType == "8")
            {
                string clOrdID;
                if (message.TryGet(FixTag.clOrdID, out clOrdID))
                {
                    // A message whose client order ID was not recorded by OnOrderPlaced is
                    // dropped, but a message with no client order ID tag at all passes through.
                    if (!_placedOrderIDs.ContainsKey(clOrdID)) return;
                }

                var price = string.Empty;

                string rawPrice;
                // The level comes from the price tag when it is present and not empty; otherwise
                // it is parsed from the free text tag.
                if (message.TryGet(FixTag.price, out rawPrice)  && !string.IsNullOrEmpty(rawPrice))
                {
                    price = rawPrice;
                }
                else
                {
                    string freeText;
                    if (message.TryGet(FixTag.freeTextL2, out freeText) && !string.IsNullOrEmpty(freeText))
                    {
                        // The lazy group stops at the next pipe, so "a|Level=1.25|b" gives "1.25";
                        // with no match Groups[1].Value is empty and the label is cleared.
                        price = new System.Text.RegularExpressions.Regex("\\|Level=(.*?)\\|").Match(freeText).Groups[1].Value;
                    }
                }

                if (InvokeRequired)
                {
                    // Captured price is posted to the UI thread without waiting, so this handler
                    // returns at once.
                    BeginInvoke(new MethodInvoker(() => levelDataLbl.Text = price));
                }
                else
                {
                    levelDataLbl.Text = price;
                }
            }
        }

        public void ConnectOrder(L2Order order)
        {
            if (order == null) 
                return;

            // Clearing drops IDs from any earlier order so its messages no longer pass the filter
            // in OnOrderBusinessEvent.
            _placedOrderIDs.Clear();

            order.OnBusinessEvent += OnOrderBusinessEvent;
            order.BaseOrderUpdateEvent += OrderUpdateEvent;
            order.PlaceOrderEvent += OnOrderPlaced;
        }

        private void OnOrderPlaced(object sender, EventArgs<string> e)
        {
            var orderPlaced = e.Value;
            if (orderPlaced != null)
            {
                // Indexer assignment, not Add, so a repeated ID causes no error.
                _placedOrderIDs[orderPlaced] = 1;
            }
        }

        public void DisconnectOrder(L2Order order)
        {
            if (order == null) 
                return;

            // After this no ID is recorded, and nothing is recorded again until the next
            // ConnectOrder.
            _placedOrderIDs.Clear();

            order.OnBusinessEvent -= OnOrderBusinessEvent;
            order.BaseOrderUpdateEvent -= OrderUpdateEvent;
            order.PlaceOrderEvent -= OnOrderPlaced;
        }

        private void OrderUpdateEvent(L2Order orderIn)
        {
            if (InvokeRequired)
            {
                // Re-posts this same method with the same order on the UI thread, where
                // InvokeRequired is false and one of the branches below runs.
                BeginInvoke(new SingleParamDelegate<L2Order>(OrderUpdateEvent), new object[] { orderIn });
            }
            else if (orderIn is MultipleOrder)
            {
                var multiOrder = orderIn as MultipleOrder;

                var successOrderCount = multiOrder.AcceptedOrders.Count;
                var rejectedOrderList = multiOrder.RejectedOrders;
                var rejectedOrderCount = rejectedOrderList.Count;
                // Pending is what is neither accepted nor rejected: 10 orders with 6 accepted and
                // 1 rejected gives "6 accepted, 3 pending, 1 rejected".
                var pendingOrderCount = multiOrder.Orders.Count - successOrderCount - rejectedOrderCount;

                detailsPanel.Visible = false;
                pnlMultipleDetails.Visible = true;
                lblSummary.Text = $@"{successOrderCount} accepted, {pendingOrderCount} pending, {rejectedOrderCount} rejected";

                var rejectString = "";
                if (rejectedOrderCount > 0)
                {
                    foreach (var rejectedOrder in rejectedOrderList)
                    {
                        var baseOrder = rejectedOrder.BaseOrder as BaseOrder;
                        // One line per rejected order, account then reason; the reason is blank
                        // when BaseOrder is not a BaseOrder.
                        rejectString += $@"{rejectedOrder.LastOrder.Account} : {baseOrder?.RejectionReason}{"\n"}";
                    }
                }
                lblRejects.Text = rejectString;
            }
            else
            {
                // Updates whose BaseOrder is missing or of another type leave the display
                // unchanged.
                if (orderIn.BaseOrder == null || !(orderIn.BaseOrder is BaseOrder)) return;
                var baseOrder = (BaseOrder)orderIn.BaseOrder;

                // The exact runtime type is compared, so only instruments of these two types, not
                // subclasses of them, fill the dealt grid; any other state or instrument leaves
                // the display unchanged.
                if (OrderState == L2.Business.OrderManager.Orders.EOrderState.Dealt && (orderIn.Instrument.GetType() == typeof(InstrumentDefinitionOTC) || orderIn.Instrument.GetType() == typeof(InstrumentDefinitionOTCBinary)))
                {
                    timeDataLbl.Text = baseOrder.TransactionTime;
                    marketDataLbl.Text = ((InstrumentDefinitionFields)orderIn.Instrument).Name;
                    periodDataLbl.Text = PeriodFormatter.ParseAndFormatPeriod(baseOrder.Period);

                    var size = string.Empty;
                    if (baseOrder.SizeAsString != null)
                    {
                        size = baseOrder.SizeAsString;
                    }
                    var shareCount = string.Empty;
                    // The unit suffix is added only for bet inputs whose account site type matches
                    // the instrument kind; otherwise the size shows bare.
                    var input = orderIn as L2Order_BetInput;
                    if (input != null && input.Instrument != null)
                    {
                        if (input.AccountSiteType == AccountSiteType.SiteTypeCfdAbr && input.Instrument.IsCFD)
                        {
                            // Singular only for exactly "1": size "5" on a CFD site shows "5
                            // contracts.".
                            shareCount = size == "1" ? " contract." : " contracts.";
                        }
                        if (input.AccountSiteType == AccountSiteType.SiteTypeBettingAbr && input.Instrument.IsBetting)
                        {
                            shareCount = " Amt/pt.";
                        }
                        if (input.AccountSiteType == AccountSiteType.SiteTypePhysicalAbr && input.Instrument.IsPhysical)
                        {
                            shareCount = size == "1" ? " share." : " shares.";
                        }
                    }
                    // Direction, size and unit in one label, e.g. direction, then "2", then "
                    // shares.".
                    sizeDataLbl.Text = $"{baseOrder.Side.Direction} {size}{shareCount}";

                    currencyDataLbl.Text = CurrencyMappingFactory.Instance.GetCurrency(baseOrder.Currency).IsoCode;
                    stopLevelDataLbl.Text = baseOrder.StopLevel;

                    var stopType = baseOrder.StopType;
                    // The check ignores case but Replace matches only "Distance" as written, so
                    // "Trailing Distance" becomes "Trailing Dist".
                    if (baseOrder.StopType != null && baseOrder.StopType.ToUpper().Contains("TRAILING"))
                    {
                        stopType = baseOrder.StopType.Replace("Distance", "Dist");
                    }
                    stopTypeDataLbl.Text = stopType;
                    limitLevelDataLbl.Text = baseOrder.LimitLevel;
                    referenceDataLbl.Text = baseOrder.OrderId;
                    orderTypeDataLbl.Text = baseOrder.OrderTypeFriendly;
                    errorLabel.Visible = false;
                    detailsPanel.Visible = true;
                }
                // Display rejected order report details
                else if (OrderState == L2.Business.OrderManager.Orders.EOrderState.OrderRejected)
                {
                    detailsPanel.Visible = false;
                    // Sized a few pixels smaller than the control and set 3 pixels down, so the
                    // red text sits within the black background.
                    errorLabel.Size = new System.Drawing.Size(Width - 6, Height - 6);
                    errorLabel.Location = new System.Drawing.Point(0, 3);
                    errorLabel.Visible = true;
                    // Falls back to the order status reject reason when RejectionReason is null.
                    errorLabel.Text = baseOrder.RejectionReason ?? baseOrder.CurrentOrderStatusRejectReason;
                }
            }
        }

        public void DisplayStackedOrderRejectionReason(string rejectionReason)
        {
            if (InvokeRequired)
            {
                // The call is re-posted to the UI thread with the same text, then runs the else
                // branch.
                BeginInvoke(new MethodInvoker(() => { DisplayStackedOrderRejectionReason(rejectionReason); }));
            }
            else
            {
                detailsPanel.Visible = false;
                // Unlike the dealt view's rejection path, this docks the label to fill the whole
                // control.
                errorLabel.Dock = DockStyle.Fill;
                errorLabel.Size = new System.Drawing.Size(Width - 6, Height - 6);
                errorLabel.Location = new System.Drawing.Point(0, 3);
                errorLabel.Visible = true;
                errorLabel.Text = rejectionReason;
            }
        }

        public void DisplayStackedOrderFilledReport()
        {
            // Every value label shows "N/A" and the details grid is shown, with no data read from
            // any order.
            timeDataLbl.Text = "N/A";
            marketDataLbl.Text = "N/A";
            periodDataLbl.Text = "N/A";
            sizeDataLbl.Text = "N/A";
            currencyDataLbl.Text = "N/A";
            stopLevelDataLbl.Text = "N/A";
            levelDataLbl.Text = "N/A";
            stopTypeDataLbl.Text = "N/A";
            limitLevelDataLbl.Text = "N/A";
            referenceDataLbl.Text = "N/A";
            orderTypeDataLbl.Text = "N/A";
            errorLabel.Visible = false;
            detailsPanel.Visible = true;
        }

        /// <summary>
        /// Dispose of all objects being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the two tooltips made in InitializeComponent, so disposing it
            // releases them.
            if (disposing && components != null)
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
            this.components = new System.ComponentModel.Container();
            this.toolTipLevel = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.errorLabel = new System.Windows.Forms.Label();
            this.detailsPanel = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.marketDataLbl = new System.Windows.Forms.Label();
            this.marketLbl = new System.Windows.Forms.Label();
            this.panel11 = new System.Windows.Forms.Panel();
            this.timeDataLbl = new System.Windows.Forms.Label();
            this.timeLbl = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.periodDataLbl = new System.Windows.Forms.Label();
            this.periodLbl = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.sizeDataLbl = new System.Windows.Forms.Label();
            this.sizeLbl = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.levelDataLbl = new System.Windows.Forms.Label();
            this.levelLbl = new System.Windows.Forms.Label();
            this.panel12 = new System.Windows.Forms.Panel();
            this.orderTypeDataLbl = new System.Windows.Forms.Label();
            this.orderTypeLbl = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.limitLevelDataLbl = new System.Windows.Forms.Label();
            this.limitLevelLbl = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.stopTypeDataLbl = new System.Windows.Forms.Label();
            this.stopTypeLbl = new System.Windows.Forms.Label();
            this.panel10 = new System.Windows.Forms.Panel();
            this.referenceDataLbl = new System.Windows.Forms.Label();
            this.referenceLbl = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.currencyDataLbl = new System.Windows.Forms.Label();
            this.currencyLbl = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.stopLevelDataLbl = new System.Windows.Forms.Label();
            this.stopLevelLbl = new System.Windows.Forms.Label();
            this.pnlMultipleDetails = new System.Windows.Forms.Panel();
            this.lblRejects = new System.Windows.Forms.Label();
            this.lblSummary = new System.Windows.Forms.Label();
            this.detailsPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel12.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.pnlMultipleDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorLabel
            // 
            this.errorLabel.Location = new System.Drawing.Point(0, 3);
            this.errorLabel.Name = "errorLabel";
            this.errorLabel.Size = new System.Drawing.Size(167, 54);
            this.errorLabel.TabIndex = 0;
            this.errorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // detailsPanel
            // 
            this.detailsPanel.Controls.Add(this.panel1);
            this.detailsPanel.Controls.Add(this.panel11);
            this.detailsPanel.Controls.Add(this.panel2);
            this.detailsPanel.Controls.Add(this.panel4);
            this.detailsPanel.Controls.Add(this.panel3);
            this.detailsPanel.Controls.Add(this.panel12);
            this.detailsPanel.Controls.Add(this.panel9);
            this.detailsPanel.Controls.Add(this.panel8);
            this.detailsPanel.Controls.Add(this.panel10);
            this.detailsPanel.Controls.Add(this.panel6);
            this.detailsPanel.Controls.Add(this.panel7);
            this.detailsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailsPanel.Location = new System.Drawing.Point(0, 0);
            this.detailsPanel.Name = "detailsPanel";
            this.detailsPanel.Size = new System.Drawing.Size(373, 298);
            this.detailsPanel.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panel1.Controls.Add(this.marketDataLbl);
            this.panel1.Controls.Add(this.marketLbl);
            this.panel1.Location = new System.Drawing.Point(0, 15);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(373, 14);
            this.panel1.TabIndex = 46;
            // 
            // marketDataLbl
            // 
            this.marketDataLbl.BackColor = System.Drawing.Color.Transparent;
            this.marketDataLbl.Dock = System.Windows.Forms.DockStyle.Right;
            this.marketDataLbl.ForeColor = System.Drawing.Color.White;
            this.marketDataLbl.Location = new System.Drawing.Point(215, 0);
            this.marketDataLbl.Name = "marketDataLbl";
            this.marketDataLbl.Size = new System.Drawing.Size(165, 14);
            this.marketDataLbl.TabIndex = 34;
            // 
            // marketLbl
            // 
            this.marketLbl.BackColor = System.Drawing.Color.Transparent;
            this.marketLbl.Dock = System.Windows.Forms.DockStyle.Left;
            this.marketLbl.ForeColor = System.Drawing.Color.White;
            this.marketLbl.Location = new System.Drawing.Point(0, 0);
            this.marketLbl.Name = "marketLbl";
            this.marketLbl.Size = new System.Drawing.Size(60, 14);
            this.marketLbl.TabIndex = 14;
            this.marketLbl.Text = "Market";
            this.marketLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panel11
            // 
            this.panel11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel11.BackColor = System.Drawing.Color.Black;
            this.panel11.Controls.Add(this.timeDataLbl);
            this.panel11.Controls.Add(this.timeLbl);
            this.panel11.Location = new System.Drawing.Point(0, 1);
            this.panel11.Margin = new System.Windows.Forms.Padding(0);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(373, 14);
            this.panel11.TabIndex = 54;
            // 
            // timeDataLbl
            // 
            this.timeDataLbl.BackColor = System.Drawing.Color.Transparent;
            this.timeDataLbl.Dock = System.Windows.Forms.DockStyle.Right;
            this.timeDataLbl.ForeColor = System.Drawing.Color.White;
            this.timeDataLbl.Location = new System.Drawing.Point(215, 0);
            this.timeDataLbl.Name = "timeDataLbl";
            this.timeDataLbl.Size = new System.Drawing.Size(165, 14);
            this.timeDataLbl.TabIndex = 33;
            // 
            // timeLbl
            // 
            this.timeLbl.BackColor = System.Drawing.Color.Transparent;
            this.timeLbl.Dock = System.Windows.Forms.DockStyle.Left;
            this.timeLbl.ForeColor = System.Drawing.Color.White;
            this.timeLbl.Location = new System.Drawing.Point(0, 0);
            this.timeLbl.Name = "timeLbl";
            this.timeLbl.Size = new System.Drawing.Size(60, 14);
            this.timeLbl.TabIndex = 32;
            this.timeLbl.Text = "Time";
            this.timeLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.Black;
            this.panel2.Controls.Add(this.periodDataLbl);
            this.panel2.Controls.Add(this.periodLbl);
            this.panel2.Location = new System.Drawing.Point(0, 29);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(373, 14);
            this.panel2.TabIndex = 47;
            // 
            // periodDataLbl
            // 
            this.periodDataLbl.BackColor = System.Drawing.Color.Transparent;
            this.periodDataLbl.Dock = System.Windows.Forms.DockStyle.Right;
            this.periodDataLbl.ForeColor = System.Drawing.Color.White;
            this.periodDataLbl.Location = new System.Drawing.Point(215, 0);
            this.periodDataLbl.Name = "periodDataLbl";
            this.periodDataLbl.Size = new System.Drawing.Size(165, 14);
            this.periodDataLbl.TabIndex = 34;
            // 
            // periodLbl
            // 
            this.periodLbl.BackColor = System.Drawing.Color.Transparent;
            this.periodLbl.Dock = System.Windows.Forms.DockStyle.Left;
            this.periodLbl.ForeColor = System.Drawing.Color.White;
            this.periodLbl.Location = new System.Drawing.Point(0, 0);
            this.periodLbl.Name = "periodLbl";
            this.periodLbl.Size = new System.Drawing.Size(60, 14);
            this.periodLbl.TabIndex = 14;
            this.periodLbl.Text = "Period";
            this.periodLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.BackColor = System.Drawing.Color.Black;
            this.panel4.Controls.Add(this.sizeDataLbl);
            this.panel4.Controls.Add(this.sizeLbl);
            this.panel4.Location = new System.Drawing.Point(0, 57);
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(373, 14);
            this.panel4.TabIndex = 49;
            // 
            // sizeDataLbl
            // 
            this.sizeDataLbl.BackColor = System.Drawing.Color.Transparent;
            this.sizeDataLbl.Dock = System.Windows.Forms.DockStyle.Right;
            this.sizeDataLbl.ForeColor = System.Drawing.Color.White;
            this.sizeDataLbl.Location = new System.Drawing.Point(215, 0);
            this.sizeDataLbl.Name = "sizeDataLbl";
            this.sizeDataLbl.Size = new System.Drawing.Size(165, 14);
            this.sizeDataLbl.TabIndex = 34;
            // 
            // sizeLbl
            // 
            this.sizeLbl.BackColor = System.Drawing.Color.Transparent;
            this.sizeLbl.Dock = System.Windows.Forms.DockStyle.Left;
            this.sizeLbl.ForeColor = System.Drawing.Color.White;
            this.sizeLbl.Location = new System.Drawing.Point(0, 0);
            this.sizeLbl.Name = "sizeLbl";
            this.sizeLbl.Size = new System.Drawing.Size(60, 14);
            this.sizeLbl.TabIndex = 17;
            this.sizeLbl.Text = "Size";
            this.sizeLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panel3.Controls.Add(this.levelDataLbl);
            this.panel3.Controls.Add(this.levelLbl);
            this.panel3.Location = new System.Drawing.Point(0, 43);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(373, 14);
            this.panel3.TabIndex = 48;
            // 
            // levelDataLbl
            // 
            this.levelDataLbl.BackColor = System.Drawing.Color.Transparent;
            this.levelDataLbl.Dock = System.Windows.Forms.DockStyle.Right;
            this.levelDataLbl.ForeColor = System.Drawing.Color.White;
            this.levelDataLbl.Location = new System.Drawing.Point(215, 0);
            this.levelDataLbl.Name = "levelDataLbl";
            this.levelDataLbl.Size = new System.Drawing.Size(165, 14);
            this.levelDataLbl.TabIndex = 34;
            // 
            // levelLbl
            // 
            this.levelLbl.BackColor = System.Drawing.Color.Transparent;
            this.levelLbl.Dock = System.Windows.Forms.DockStyle.Left;
            this.levelLbl.ForeColor = System.Drawing.Color.White;
            this.levelLbl.Location = new System.Drawing.Point(0, 0);
            this.levelLbl.Name = "levelLbl";
            this.levelLbl.Size = new System.Drawing.Size(60, 14);
            this.levelLbl.TabIndex = 16;
            this.levelLbl.Text = "Level";
            this.levelLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panel12
            // 
            this.panel12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panel12.Controls.Add(this.orderTypeDataLbl);
            this.panel12.Controls.Add(this.orderTypeLbl);
            this.panel12.Location = new System.Drawing.Point(0, 71);
            this.panel12.Margin = new System.Windows.Forms.Padding(0);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(373, 14);
            this.panel12.TabIndex = 55;
            // 
            // orderTypeDataLbl
            // 
            this.orderTypeDataLbl.BackColor = System.Drawing.Color.Transparent;
            this.orderTypeDataLbl.Dock = System.Windows.Forms.DockStyle.Right;
            this.orderTypeDataLbl.ForeColor = System.Drawing.Color.White;
            this.orderTypeDataLbl.Location = new System.Drawing.Point(215, 0);
            this.orderTypeDataLbl.Name = "orderTypeDataLbl";
            this.orderTypeDataLbl.Size = new System.Drawing.Size(165, 14);
            this.orderTypeDataLbl.TabIndex = 34;
            // 
            // orderTypeLbl
            // 
            this.orderTypeLbl.BackColor = System.Drawing.Color.Transparent;
            this.orderTypeLbl.Dock = System.Windows.Forms.DockStyle.Left;
            this.orderTypeLbl.ForeColor = System.Drawing.Color.White;
            this.orderTypeLbl.Location = new System.Drawing.Point(0, 0);
            this.orderTypeLbl.Name = "orderTypeLbl";
            this.orderTypeLbl.Size = new System.Drawing.Size(60, 14);
            this.orderTypeLbl.TabIndex = 32;
            this.orderTypeLbl.Text = "Order Type";
            this.orderTypeLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panel9
            // 
            this.panel9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panel9.Controls.Add(this.limitLevelDataLbl);
            this.panel9.Controls.Add(this.limitLevelLbl);
            this.panel9.Location = new System.Drawing.Point(0, 127);
            this.panel9.Margin = new System.Windows.Forms.Padding(0);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(373, 14);
            this.panel9.TabIndex = 53;
            // 
            // limitLevelDataLbl
            // 
            this.limitLevelDataLbl.BackColor = System.Drawing.Color.Transparent;
            this.limitLevelDataLbl.Dock = System.Windows.Forms.DockStyle.Right;
            this.limitLevelDataLbl.ForeColor = System.Drawing.Color.White;
            this.limitLevelDataLbl.Location = new System.Drawing.Point(215, 0);
            this.limitLevelDataLbl.Name = "limitLevelDataLbl";
            this.limitLevelDataLbl.Size = new System.Drawing.Size(165, 14);
            this.limitLevelDataLbl.TabIndex = 34;
            // 
            // limitLevelLbl
            // 
            this.limitLevelLbl.BackColor = System.Drawing.Color.Transparent;
            this.limitLevelLbl.Dock = System.Windows.Forms.DockStyle.Left;
            this.limitLevelLbl.ForeColor = System.Drawing.Color.White;
            this.limitLevelLbl.Location = new System.Drawing.Point(0, 0);
            this.limitLevelLbl.Name = "limitLevelLbl";
            this.limitLevelLbl.Size = new System.Drawing.Size(60, 14);
            this.limitLevelLbl.TabIndex = 33;
            this.limitLevelLbl.Text = "Limit level";
            this.limitLevelLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panel8
            // 
            this.panel8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel8.BackColor = System.Drawing.Color.Black;
            this.panel8.Controls.Add(this.stopTypeDataLbl);
            this.panel8.Controls.Add(this.stopTypeLbl);
            this.panel8.Location = new System.Drawing.Point(0, 113);
            this.panel8.Margin = new System.Windows.Forms.Padding(0);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(373, 14);
            this.panel8.TabIndex = 52;
            // 
            // stopTypeDataLbl
            // 
            this.stopTypeDataLbl.BackColor = System.Drawing.Color.Transparent;
            this.stopTypeDataLbl.Dock = System.Windows.Forms.DockStyle.Right;
            this.stopTypeDataLbl.ForeColor = System.Drawing.Color.White;
            this.stopTypeDataLbl.Location = new System.Drawing.Point(215, 0);
            this.stopTypeDataLbl.Name = "stopTypeDataLbl";
            this.stopTypeDataLbl.Size = new System.Drawing.Size(165, 14);
            this.stopTypeDataLbl.TabIndex = 34;
            // 
            // stopTypeLbl
            // 
            this.stopTypeLbl.BackColor = System.Drawing.Color.Transparent;
            this.stopTypeLbl.Dock = System.Windows.Forms.DockStyle.Left;
            this.stopTypeLbl.ForeColor = System.Drawing.Color.White;
            this.stopTypeLbl.Location = new System.Drawing.Point(0, 0);
            this.stopTypeLbl.Name = "stopTypeLbl";
            this.stopTypeLbl.Size = new System.Drawing.Size(60, 14);
            this.stopTypeLbl.TabIndex = 21;
            this.stopTypeLbl.Text = "Stop Type";
            this.stopTypeLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panel10
            // 
            this.panel10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel10.BackColor = System.Drawing.Color.Black;
            this.panel10.Controls.Add(this.referenceDataLbl);
            this.panel10.Controls.Add(this.referenceLbl);
            this.panel10.Location = new System.Drawing.Point(0, 141);
            this.panel10.Margin = new System.Windows.Forms.Padding(0);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(373, 14);
            this.panel10.TabIndex = 56;
            // 
            // referenceDataLbl
            // 
            this.referenceDataLbl.BackColor = System.Drawing.Color.Transparent;
            this.referenceDataLbl.Dock = System.Windows.Forms.DockStyle.Right;
            this.referenceDataLbl.ForeColor = System.Drawing.Color.White;
            this.referenceDataLbl.Location = new System.Drawing.Point(215, 0);
            this.referenceDataLbl.Name = "referenceDataLbl";
            this.referenceDataLbl.Size = new System.Drawing.Size(165, 14);
            this.referenceDataLbl.TabIndex = 34;
            // 
            // referenceLbl
            // 
            this.referenceLbl.BackColor = System.Drawing.Color.Transparent;
            this.referenceLbl.Dock = System.Windows.Forms.DockStyle.Left;
            this.referenceLbl.ForeColor = System.Drawing.Color.White;
            this.referenceLbl.Location = new System.Drawing.Point(0, 0);
            this.referenceLbl.Name = "referenceLbl";
            this.referenceLbl.Size = new System.Drawing.Size(60, 14);
            this.referenceLbl.TabIndex = 23;
            this.referenceLbl.Text = "Reference";
            this.referenceLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panel6
            // 
            this.panel6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel6.BackColor = System.Drawing.Color.Black;
            this.panel6.Controls.Add(this.currencyDataLbl);
            this.panel6.Controls.Add(this.currencyLbl);
            this.panel6.Location = new System.Drawing.Point(0, 85);
            this.panel6.Margin = new System.Windows.Forms.Padding(0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(373, 14);
            this.panel6.TabIndex = 50;
            // 
            // currencyDataLbl
            // 
            this.currencyDataLbl.BackColor = System.Drawing.Color.Transparent;
            this.currencyDataLbl.Dock = System.Windows.Forms.DockStyle.Right;
            this.currencyDataLbl.ForeColor = System.Drawing.Color.White;
            this.currencyDataLbl.Location = new System.Drawing.Point(215, 0);
            this.currencyDataLbl.Name = "currencyDataLbl";
            this.currencyDataLbl.Size = new System.Drawing.Size(165, 14);
            this.currencyDataLbl.TabIndex = 34;
            // 
            // currencyLbl
            // 
            this.currencyLbl.BackColor = System.Drawing.Color.Transparent;
            this.currencyLbl.Dock = System.Windows.Forms.DockStyle.Left;
            this.currencyLbl.ForeColor = System.Drawing.Color.White;
            this.currencyLbl.Location = new System.Drawing.Point(0, 0);
            this.currencyLbl.Name = "currencyLbl";
            this.currencyLbl.Size = new System.Drawing.Size(60, 14);
            this.currencyLbl.TabIndex = 19;
            this.currencyLbl.Text = "Currency";
            this.currencyLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panel7
            // 
            this.panel7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panel7.Controls.Add(this.stopLevelDataLbl);
            this.panel7.Controls.Add(this.stopLevelLbl);
            this.panel7.Location = new System.Drawing.Point(0, 99);
            this.panel7.Margin = new System.Windows.Forms.Padding(0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(373, 14);
            this.panel7.TabIndex = 51;
            // 
            // stopLevelDataLbl
            // 
            this.stopLevelDataLbl.BackColor = System.Drawing.Color.Transparent;
            this.stopLevelDataLbl.Dock = System.Windows.Forms.DockStyle.Right;
            this.stopLevelDataLbl.ForeColor = System.Drawing.Color.White;
            this.stopLevelDataLbl.Location = new System.Drawing.Point(215, 0);
            this.stopLevelDataLbl.Name = "stopLevelDataLbl";
            this.stopLevelDataLbl.Size = new System.Drawing.Size(165, 14);
            this.stopLevelDataLbl.TabIndex = 34;
            // 
            // stopLevelLbl
            // 
            this.stopLevelLbl.BackColor = System.Drawing.Color.Transparent;
            this.stopLevelLbl.Dock = System.Windows.Forms.DockStyle.Left;
            this.stopLevelLbl.ForeColor = System.Drawing.Color.White;
            this.stopLevelLbl.Location = new System.Drawing.Point(0, 0);
            this.stopLevelLbl.Name = "stopLevelLbl";
            this.stopLevelLbl.Size = new System.Drawing.Size(60, 14);
            this.stopLevelLbl.TabIndex = 20;
            this.stopLevelLbl.Text = "Stop level";
            this.stopLevelLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pnlMultipleDetails
            // 
            this.pnlMultipleDetails.Controls.Add(this.lblRejects);
            this.pnlMultipleDetails.Controls.Add(this.lblSummary);
            this.pnlMultipleDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMultipleDetails.Location = new System.Drawing.Point(0, 0);
            this.pnlMultipleDetails.Name = "pnlMultipleDetails";
            this.pnlMultipleDetails.Size = new System.Drawing.Size(373, 298);
            this.pnlMultipleDetails.TabIndex = 57;
            this.pnlMultipleDetails.Visible = false;
            // 
            // lblRejects
            // 
            this.lblRejects.AutoSize = true;
            this.lblRejects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRejects.ForeColor = System.Drawing.Color.Red;
            this.lblRejects.Location = new System.Drawing.Point(0, 13);
            this.lblRejects.Name = "lblRejects";
            this.lblRejects.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblRejects.Size = new System.Drawing.Size(43, 18);
            this.lblRejects.TabIndex = 1;
            this.lblRejects.Text = "Rejects";
            // 
            // lblSummary
            // 
            this.lblSummary.AutoSize = true;
            this.lblSummary.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSummary.ForeColor = System.Drawing.Color.LimeGreen;
            this.lblSummary.Location = new System.Drawing.Point(0, 0);
            this.lblSummary.Name = "lblSummary";
            this.lblSummary.Size = new System.Drawing.Size(50, 13);
            this.lblSummary.TabIndex = 0;
            this.lblSummary.Text = "Summary";
            // 
            // OrderReportDetailsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.pnlMultipleDetails);
            this.Controls.Add(this.detailsPanel);
            this.Controls.Add(this.errorLabel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "OrderReportDetailsControl";
            this.Size = new System.Drawing.Size(373, 298);
            this.detailsPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.pnlMultipleDetails.ResumeLayout(false);
            this.pnlMultipleDetails.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
