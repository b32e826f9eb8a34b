/*
 * Holds the buy, sell, total and selected sizes of a position selection together with an
 * explicit-close flag, and only stores these values.
 */
namespace L2.CommonControls.MiniPositions
{
    public class MiniPositionsSelectionModel
    {
        /// <summary>
        /// Sizes are decimals stored exactly as given. Nothing here checks that they are
        /// non-negative or that SelectedSize fits within TotalSize.
        /// </summary>
        private decimal _buySize;
        private decimal _sellSize;
        private decimal _totalSize;
        private decimal _selectedSize;
        private bool _explicitClose;

        /// <summary>
        /// Buy, sell, total and selected size are positional arguments of the same type, so callers
        /// must keep this order.
        /// </summary>
        public MiniPositionsSelectionModel(decimal buySize, decimal sellSize,decimal totalSize, decimal selectedSize, bool explicitClose)
        {
            _buySize = buySize;
            _sellSize = sellSize;
            _totalSize = totalSize;
            _selectedSize = selectedSize;
            _explicitClose = explicitClose;
        }

        /// <summary>
        /// Copies all five values through the properties. They are value types, so the copy is
        /// independent of the source, and a null source throws NullReferenceException.
        /// </summary>
        public MiniPositionsSelectionModel(MiniPositionsSelectionModel other)
        {
            BuySize = other.BuySize;
            SellSize = other.SellSize;
            TotalSize = other.TotalSize;
            SelectedSize = other.SelectedSize;
            IsExplicitClose = other.IsExplicitClose;
        }

        public decimal BuySize
        {
            get
            {
                return _buySize;
            }

            set
            {
                _buySize = value;
            }
        }

        public decimal SellSize
        {
            get
            {
                return _sellSize;
            }

            set
            {
                _sellSize = value;
            }
        }
        public decimal TotalSize
        {
            get
            {
                return _totalSize;
            }

            set
            {
                _totalSize = value;
            }
        }

        public decimal SelectedSize
        {
            get
            {
                return _selectedSize;
            }

            set
            {
                _selectedSize = value;
            }
        }

        /// <summary>
        /// Starts as the constructor's explicitClose argument or the copied source's value.
        /// </summary>
        public bool IsExplicitClose
        {
            get
            {
                return _explicitClose;
            }

            set
            {
                _explicitClose = value;
            }
        }
    }
}
