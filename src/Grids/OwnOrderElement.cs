/*
 * Holds an identifier, price and volume together as one mutable record; the constructor fills all
 * three through the properties, and each property reads and writes its own backing field with no
 * checks.
 */
namespace L2.CommonControls.Grids
{
    public class OwnOrderElement
    {
        #region Constructors

        /// <summary>
        /// The long volume argument widens implicitly to double when it is assigned to Vol.
        /// </summary>
        public OwnOrderElement(string id, double price, long vol)
        {
            Id = id;
            Price = price;
            Vol = vol;
        }

        #endregion

        #region Fields

        private string id;
        private double price;
        private double vol;

        #endregion

        #region Properties

        public string Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        public double Price
        {
            get
            {
                return price;
            }
            set
            {
                price = value;
            }
        }

        public double Vol
        {
            get
            {
                return vol;
            }
            set
            {
                vol = value;
            }
        }

        #endregion
    }
}
