using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using L2.Business;
using L2.Business.OrderManager;
using L2.Business.OrderManager.Orders;

namespace L2.CommonControls.BetInput.Stacker
{
    /// <summary>
    /// The batch of stacked bet-input orders, shared by the Stacker window, its presenter and the
    /// confirmation dialog. Instance gives the one handler and counts a reference; each holder gives
    /// it back with ReleaseInstanceReference, and the last one disposes the batch, so the next
    /// Instance starts an empty one. The batch keeps its own copy of each order, so later changes on
    /// the ticket do not change the stack. Cap check answers and order states arrive on the servers'
    /// threads.
    /// </summary>
    public class StackedOrdersHandler : IStackedOrdersHandler
    {
        #region Private fields

        private static readonly object _instanceLock = new object();
        private static StackedOrdersHandler _instance;
        private static int _references;

        // Orders by their place in the batch (1-based), in that order.
        private readonly SortedDictionary<int, L2Order_BetInput> _orders = new SortedDictionary<int, L2Order_BetInput>();
        // Counts the cap checks started, so the answers of a cleared check are dropped.
        private int _capCheck;

        #endregion Private fields

        public event EventHandler<CapCheckResponseEventArgs> CapCheckResponse;
        public event EventHandler<OrderStateChangedEventArgs> OrderStateChanged;

        private StackedOrdersHandler()
        {
            Alive = true;
            ResetEnabled = true;
        }

        /// <summary>
        /// The handler of the current batch; each call counts one more reference to it.
        /// </summary>
        public static StackedOrdersHandler Instance
        {
            get
            {
                lock (_instanceLock)
                {
                    if (_instance == null)
                    {
                        _instance = new StackedOrdersHandler();
                    }
                    _references++;
                    return _instance;
                }
            }
        }

        public bool Alive { get; set; }

        public bool ResetEnabled { get; set; }

        public bool MultipleAccounts
        {
            get { return GetOrders().Select(o => o.AccountProfile == null ? null : o.AccountProfile.Account).Distinct().Count() > 1; }
        }

        public bool MultipleCurrencies
        {
            get { return GetOrders().Select(o => o.Currency).Distinct().Count() > 1; }
        }

        public ReadOnlyCollection<L2Order_BetInput> GetOrders()
        {
            lock (_orders)
            {
                return _orders.Values.ToList().AsReadOnly();
            }
        }

        public void AddOrder(L2Order_BetInput order, int idx)
        {
            lock (_orders)
            {
                _orders[idx] = Copy(order);
            }
        }

        public void RemoveOrder(int idx)
        {
            lock (_orders)
            {
                _orders.Remove(idx);
            }
        }

        /// <summary>
        /// Numbers the orders 1, 2, 3... in their order, as the Stacker numbers its rows.
        /// </summary>
        public void CorrectIndexes()
        {
            lock (_orders)
            {
                List<L2Order_BetInput> orders = _orders.Values.ToList();
                _orders.Clear();
                for (int i = 0; i < orders.Count; i++)
                {
                    _orders[i + 1] = orders[i];
                }
            }
        }

        /// <summary>
        /// Asks the cap check server about the batch; each answer is raised as CapCheckResponse.
        /// </summary>
        public void BeginSendCaps()
        {
            ClearCaps();
            int capCheck = _capCheck;
            CapCheckRequester.Instance.BeginCapCheck(GetOrders(), (result, status, number, complete) =>
                {
                    EventHandler<CapCheckResponseEventArgs> handler = CapCheckResponse;
                    if (capCheck == _capCheck && handler != null)
                    {
                        handler(this, new CapCheckResponseEventArgs(result, status, complete));
                    }
                });
        }

        /// <summary>
        /// Forgets the cap check under way: its answers are no longer raised.
        /// </summary>
        public void ClearCaps()
        {
            _capCheck++;
        }

        /// <summary>
        /// Places each order of the batch with the order server; every report on it comes back as
        /// OrderStateChanged with the order's index.
        /// </summary>
        public void SendOrders()
        {
            List<KeyValuePair<int, L2Order_BetInput>> orders;
            lock (_orders)
            {
                orders = _orders.ToList();
            }
            foreach (KeyValuePair<int, L2Order_BetInput> order in orders)
            {
                order.Value.BaseOrderUpdateEvent += OnBaseOrderUpdate;
                order.Value.PlaceOrderWithOptionalOrderId(null);
                RaiseOrderStateChanged(order.Key, order.Value);
            }
        }

        public void Reset()
        {
            ClearCaps();
            lock (_orders)
            {
                foreach (L2Order_BetInput order in _orders.Values)
                {
                    order.BaseOrderUpdateEvent -= OnBaseOrderUpdate;
                }
                _orders.Clear();
            }
        }

        /// <summary>
        /// Gives back one reference; the last one disposes the batch.
        /// </summary>
        public void ReleaseInstanceReference()
        {
            lock (_instanceLock)
            {
                // A handler already disposed holds no references.
                if (_instance != this || --_references > 0)
                {
                    return;
                }
            }
            Dispose();
        }

        public void Dispose()
        {
            Reset();
            Alive = false;
            lock (_instanceLock)
            {
                if (_instance == this)
                {
                    _instance = null;
                    _references = 0;
                }
            }
        }

        private void OnBaseOrderUpdate(L2Order order)
        {
            int index;
            lock (_orders)
            {
                index = _orders.FirstOrDefault(o => o.Value == order).Key;
            }
            if (index > 0)
            {
                RaiseOrderStateChanged(index, order);
            }
        }

        private void RaiseOrderStateChanged(int index, L2Order order)
        {
            var report = order.BaseOrder as BaseOrder;
            EventHandler<OrderStateChangedEventArgs> handler = OrderStateChanged;
            if (handler != null)
            {
                handler(this, new OrderStateChangedEventArgs(index, order.GetStatusFromOrder(), report == null ? null : report.RejectionReason));
            }
        }

        /// <summary>
        /// A new order with the values the Stacker shows and the server takes.
        /// </summary>
        private static L2Order_BetInput Copy(L2Order_BetInput order)
        {
            OrderType type = order.Type;
            double level = type is IOrderType_LimitPrice ? ((IOrderType_LimitPrice)type).LimitPrice
                           : type is IOrderType_StopPrice ? ((IOrderType_StopPrice)type).StopPrice : double.NaN;
            var copy = new L2Order_BetInput(order.Instrument)
            {
                Type = type == null ? null : OrderType.Create(type.ID, order.Instrument, level),
                Quantity = order.Quantity,
                AccountProfile = order.AccountProfile,
                StopDistance = order.StopDistance,
                LimitDistance = order.LimitDistance,
                AbsoluteStopLimit = order.AbsoluteStopLimit,
                AbsStopDistance = order.AbsStopDistance,
                AbsLimitDistance = order.AbsLimitDistance,
                ControlledRisk = order.ControlledRisk,
                TrailingStop = order.TrailingStop,
                TrailingStep = order.TrailingStep,
                KnockoutLevel = order.KnockoutLevel,
                ExcludeTransactionReport = order.ExcludeTransactionReport
            };
            if (type is OrderType_AtQuote && copy.Type is OrderType_AtQuote)
            {
                ((OrderType_AtQuote)copy.Type).OptionalPrice = ((OrderType_AtQuote)type).OptionalPrice;
            }
            copy.Side.Direction = order.Side.Direction;
            copy.ListOfPositionOrderIDs.AddRange(order.ListOfPositionOrderIDs);
            return copy;
        }
    }
}
