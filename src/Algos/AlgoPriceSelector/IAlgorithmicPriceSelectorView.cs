/*
 * View contract that sets a price selector's price and decimal places, plus a delegate mapping one
 * decimal to another.
 */
namespace L2.CommonControls.Algos.AlgoPriceSelector
{
    public interface IAlgorithmicPriceSelectorView
    {
        void UpdatePriceDecimalPlaces(int decimalPlaces);
        void UpdatePrice(decimal price);
    }

    public delegate decimal ValueChangeDel(decimal value);
}
