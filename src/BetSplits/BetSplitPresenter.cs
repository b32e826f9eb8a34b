/*
 * Connects a split view to a model and handler for one position. The constructor creates a handler
 * from the position and a model on top of it, then listens for the handler's order responses.
 * OnSplit rebuilds the model's split list from the view's current entries and asks the handler to
 * place orders. Each response is mapped to a trade status and stored on the model, where views can
 * observe the change event. Disposing detaches from the handler and disposes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using L2.Business;
using L2.Business.BetSplits;
using L2.Business.OrderManager.Orders;
using L2.GeneralFunctionLibrary.Fix;

namespace L2.CommonControls.BetSplits
{
    public class BetSplitPresenter : Component
    {
        private readonly IBetSplitView _view;
        private readonly BetSplitModel _model;
        private readonly IBetSplitHandler _handler;
        private bool _disposed;

        public BetSplitPresenter(IBetSplitView view, PositionDefinition position)
        {
            _view = view;
            _handler = new BetSplitHandler(position);
            _model = new BetSplitModel(_handler);

            _handler.OnOrderResponseEvent += OnOrderResponse;
        }

        public void OnSplit()
        {
            // The handler receives the model's open position, which is null if the original
            // position was not an OpenPositionDefinition.
            var position = _model.Position;
            BuildBetSplits();

            if (_handler != null)
            {
                _handler.PlaceOrders(position);
            }
        }

        private void BuildBetSplits()
        {
            // A new list on each call, so splits from an earlier OnSplit are dropped and a
            // BetSplits change is raised.
            _model.BetSplits = new List<BetSplit>();
            if (_view.CurrentSplits != null)
            {
                foreach (var split in _view.CurrentSplits.Values)
                {
                    _model.AddSplit(new BetSplit(split.Limit.ToString(), split.Limit.ToString(), split.StopType, split.Stop.ToString(), split.Stop.ToString(),
                        split.Size.ToString(), string.Empty));
                }
            }
        }

        public BetSplitModel Model
        {
            get { return _model; }
        }

        private void OnOrderResponse(EOrderState orderState, string message, string clientOrderId)
        {
            BetSplitForm.ETradeStatus tradeStatus;
            switch (orderState)
            {
                case EOrderState.AuthWaiting:
                    tradeStatus = BetSplitForm.ETradeStatus.Accepted;
                    break;
                case EOrderState.Idle:
                    tradeStatus = BetSplitForm.ETradeStatus.None;
                    break;
                case EOrderState.Rejected:
                    tradeStatus = BetSplitForm.ETradeStatus.Rejected;
                    break;
                default:
                    // Any order state other than these three throws, on whichever thread raised
                    // the handler event.
                    throw new NotSupportedException(orderState.ToString());
            }

            _model.OrderResponse = new BetSplitOrderResponseData(tradeStatus, message, clientOrderId);
        }

        protected override void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                // Unsubscribed before disposal so this presenter stops receiving order responses.
                _handler.OnOrderResponseEvent -= OnOrderResponse;
                _handler.Dispose();
            }            

            base.Dispose(disposing);
            _disposed = true;
        }
    }
}
