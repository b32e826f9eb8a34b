namespace L2.CommonControls.DealTicket.ConsiderationOrders
{
    /// <summary>
    /// Steps of the consideration amount's spin buttons, growing with the amount: 100 up to 1,000,
    /// 500 up to 10,000, 1,000 up to 100,000 and 10,000 above. At a band's edge a step down uses the
    /// band below, so 1,000 steps up to 1,500 and down to 900.
    /// </summary>
    public class SelectorIncrement : ISelectorIncrement
    {
        private static readonly double[] BandTops = { 1000, 10000, 100000 };
        private static readonly double[] Steps = { 100, 500, 1000, 10000 };

        public double GetIncrement(double value, bool upDirection)
        {
            int band = 0;
            while (band < BandTops.Length && (upDirection ? value >= BandTops[band] : value > BandTops[band]))
            {
                band++;
            }
            return Steps[band];
        }
    }
}
