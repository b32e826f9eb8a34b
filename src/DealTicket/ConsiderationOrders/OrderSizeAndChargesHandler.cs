namespace L2.CommonControls.DealTicket.ConsiderationOrders
{
    /// <summary>
    /// The view that holds both the Slider and SharesChargesGrid. 
    /// </summary>
    public class OrderSizeAndChargesHandler
    {
        /// <summary>
        /// The view responsible for handling the slider and shares charges grid behaviour.
        /// </summary>
        /// <param name="view">The IView</param>
        public OrderSizeAndChargesHandler(IView view)
        {
            _view = view;
            
            // The presenter is created with the same view and a fresh model, then handed to the
            // view, which keeps the only reference to it.
            _view.SetPresenter(new OrderSizeAndChargesPresenter(view, new OrderSizeAndChargesModel()));
        }

        //Stores a reference to the view
        private readonly IView _view;
    }
}
