using System;
using System.Linq;
using IG.L2.FrontEnd.DealingRest.Exceptions;
using IG.L2.FrontEnd.DealingRest.Factory;
using IG.L2.FrontEnd.DealingRest.Requests;
using IG.L2.FrontEnd.DealingRest.Responses;
using IG.L2.FrontEnd.DealingRest.Services;
using L2.GeneralFunctionLibrary.Logger;

namespace L2.CommonControls.DealTicket.ConsiderationOrders
{
    /// <summary>
    /// Asks the consideration estimate service how many shares an amount buys, keeps the answer in
    /// its model and pushes each model change into the view.
    /// </summary>
    public sealed class OrderSizeAndChargesPresenter : IPresenter
    {
        private readonly IView _view;

        private readonly OrderSizeAndChargesModel _model;

        private readonly ConsiderationOrderEstimateService _estimateService;

        public OrderSizeAndChargesPresenter(IView view, OrderSizeAndChargesModel model)
        {
            _view = view;
            _model = model;
            _estimateService = RestfulFactory.GetInstance.CreateService<ConsiderationOrderEstimateService>();
            _model.PropertyChanged += (sender, e) => OrderSizeAndChargesModelUpdated(e.PropertyName);
        }

        /// <summary>
        /// The request is asynchronous; this returns at once and the answer arrives in
        /// EstimateOrderSizeCallback.
        /// </summary>
        public void GetConsiderationOrderEstimateSize(string accountId, string epic, string direction, string considerationAmount, string considerationCurrencyCode, string tradeCurrencyCode, string orderLevel)
        {
            _estimateService.BeginEstimateOrderSize(
                new ConsiderationOrderEstimateRequest(accountId, epic, direction, considerationAmount, considerationCurrencyCode, tradeCurrencyCode, orderLevel),
                EstimateOrderSizeCallback, null);
        }

        /// <summary>
        /// Runs on the service's thread. The charges are set before the size, so the view has them
        /// before the size change that follows; a refused estimate is logged and leaves the model
        /// as it was.
        /// </summary>
        public void EstimateOrderSizeCallback(IAsyncResult asyncResult)
        {
            try
            {
                ConsiderationOrderEstimateResponse response = _estimateService.EndEstimateOrderSize(asyncResult);

                _model.Charges = response.Charges.Select(ToCharge).ToList();
                _model.Commission = ToCharge(response.Commission);
                _model.Total = new MonetaryAmount
                {
                    Amount = response.TotalChargesAndCommissionTradeCurrency.Amount,
                    CurrencyCode = response.TotalChargesAndCommissionTradeCurrency.CurrencyCode
                };
                _model.Size = response.Size;
            }
            catch (RestfulException<GlobalErrorsResponse> restfulException)
            {
                Logger.LogError("Restful Exception. Failed to estimate the consideration order size. Global Error: " +
                                string.Join(", ", restfulException.ErrorResponse.GlobalErrors));
            }
            catch (Exception ex)
            {
                Logger.LogError("Failed to estimate the consideration order size", ex);
            }
        }

        /// <summary>
        /// Hands the changed model property to the view.
        /// </summary>
        public void OrderSizeAndChargesModelUpdated(string propertyname)
        {
            switch (propertyname)
            {
                case "Size":
                    _view.UpdateSizeForConsiderationOrder(_model.Size);
                    break;
                case "Charges":
                    _view.UpdateChargesForConsiderationOrder(_model.Charges);
                    break;
                case "Commission":
                    _view.UpdateChargesForConsiderationOrder(_model.Commission);
                    break;
                case "Total":
                    _view.UpdateChargesForConsiderationOrder(_model.Total);
                    break;
            }
        }

        private static Charge ToCharge(StockbrokingCharge charge)
        {
            return new Charge { Key = charge.Key, DisplayName = charge.DisplayName, Amount = charge.Amount, CurrencyCode = charge.CurrencyCode };
        }
    }
}
