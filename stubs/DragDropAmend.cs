// Stand-in for the price handler's common interface of L2.Business.Pricing.Common (IPriceHandler,
// the disposable interface every price handler has, through which the drag-and-drop amend popup
// releases its level-one handler), which can't be had.
using System;

namespace L2.Business.Pricing.Common
{
    /// <summary>A client of a price feed; disposing it ends all its subscriptions.</summary>
    public interface IPriceHandler : IDisposable
    {
    }
}
