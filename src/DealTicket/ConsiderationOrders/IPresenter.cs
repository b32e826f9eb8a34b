/*
 * Presenter contract for consideration orders. It requests a size estimate from string inputs,
 * receives a callback with an IAsyncResult, and reacts to model changes by property name.
 */
using System;

namespace L2.CommonControls.DealTicket.ConsiderationOrders
{
    public interface IPresenter
    {
        void GetConsiderationOrderEstimateSize(string accountId, string epic, string direction, string considerationAmount, string considerationCurrencyCode, string tradeCurrencyCode, string orderLevel);

        void OrderSizeAndChargesModelUpdated(string propertyname);

        void EstimateOrderSizeCallback(IAsyncResult asyncResult);

    }
}
