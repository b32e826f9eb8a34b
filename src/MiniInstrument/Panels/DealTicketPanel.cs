using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using L2.Business;
using L2.Business.AccountManagement;
using L2.Business.OrderManager;
using L2.CommonControls.DealTicket.CommonTickets;
using L2.GeneralFunctionLibrary.Delegates;

namespace L2.CommonControls.MiniInstrument.Panels
{
    /// <summary>
    /// The deal-ticket panel of the mini deal window: a deal ticket host with a new order for the
    /// instrument, and the order report that shows the answers to the orders of every panel. A
    /// local order of a touch panel (a double-click on a bar) is staged on the ticket.
    /// </summary>
    public class DealTicketPanel : UserControl, IDisplayPanel, IHasInstrument, IAttachPanel, ISharedAccount, IOrderStatus, INotifyPropertyChanged
    {
        private readonly DealTicketHostControl _host;
        private readonly OrderReportControl _orderReport;

        public event SingleParamDelegate<IAllocationIdentifier> AccountUpdateEvent;
        public event PropertyChangedEventHandler PropertyChanged;

        protected DealTicketPanel(DealTicketHostControl host)
        {
            _host = host;
            _orderReport = new OrderReportControl { Dock = DockStyle.Top };
            _host.Dock = DockStyle.Top;
            _host.AutomaticOrderProcessing = true;
            _host.OrderReportCtrl = _orderReport;
            _host.AccountChangedEvent += HostAccountChanged;
            BackColor = System.Drawing.Color.Black;
            Controls.Add(_orderReport);
            Controls.Add(_host);
            Height = 420;
        }

        /// <summary>The ticket host, for the panels that show more of the order.</summary>
        protected DealTicketHostControl Host
        {
            get { return _host; }
        }

        public int PanelHeight
        {
            get { return Height; }
        }

        public IList PanelControls
        {
            get { return Controls; }
        }

        public PanelPositions Position
        {
            get { return PanelPositions.DealTicket; }
        }

        public OrderReportControl OrderStatus
        {
            get { return _orderReport; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public InstrumentDefinitionClass Instrument
        {
            get { return _host.L2OrderFix == null ? null : _host.L2OrderFix.Instrument; }
            set { SetOrder(value == null ? null : L2OrderManager.GetInstance(false).NewOrder(value) as L2Order_Fix); }
        }

        public IAllocationIdentifier Account
        {
            get { return _host.L2OrderFix == null ? null : _host.L2OrderFix.AccountProfile; }
        }

        public void Update(object o)
        {
            InstrumentDefinitionClass instrument = o as InstrumentDefinitionClass;
            if (instrument != null) Instrument = instrument;
        }

        /// <summary>Puts the order on the ticket; the report follows its answers.</summary>
        protected virtual void SetOrder(L2Order_Fix order)
        {
            if (_host.L2OrderFix != null) _orderReport.DisconnectOrder(_host.L2OrderFix);
            _host.L2OrderFix = order;
            if (order != null) _orderReport.ConnectOrder(order);
            HostAccountChanged(null);
        }

        public void Attach(IDisplayPanel panel)
        {
            ILocalOrderEvent local = panel as ILocalOrderEvent;
            if (local != null) local.OnLocalOrder += OnLocalOrder;
        }

        public void Detach(IDisplayPanel panel)
        {
            ILocalOrderEvent local = panel as ILocalOrderEvent;
            if (local != null) local.OnLocalOrder -= OnLocalOrder;
        }

        /// <summary>A touch panel staged its order: the ticket takes it as it is now (side, type and level).</summary>
        private void OnLocalOrder(object sender, L2Order order)
        {
            L2Order_Fix staged = order as L2Order_Fix;
            if (staged == null) return;
            L2Order_Fix copy = L2OrderManager.GetInstance(false).NewOrder(staged.Instrument) as L2Order_Fix;
            copy.Side.Direction = staged.Side.Direction;
            copy.Type = staged.Type;
            copy.Quantity = staged.Quantity;
            copy.AccountProfile = staged.AccountProfile;
            copy.MarketPrices = staged.MarketPrices;
            SetOrder(copy);
        }

        private void HostAccountChanged(string account)
        {
            if (AccountUpdateEvent != null) AccountUpdateEvent(Account);
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Account"));
        }
    }
}
