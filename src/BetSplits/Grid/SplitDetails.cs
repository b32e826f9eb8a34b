/*
 * Holds one bet split's row index, size, stop price, stop type and limit price; BetSplitGridModel
 * builds one from each parsed grid row and stores it under that index.
 */
namespace L2.CommonControls.BetSplits.Grid
{
    /// <summary>
    /// Being a struct, a copy read from the splits dictionary changes nothing stored, so the model
    /// replaces whole entries.
    /// </summary>
    public struct SplitDetails
    {
        private int _index;
        private double _size;
        private double _stop;
        private string _stopType;
        private double _limit;

        public int Index { get { return _index; } set { _index = value; } }
        public double Size { get { return _size; } set { _size = value; } }
        public double Stop { get { return _stop; } set { _stop = value; } }
        public string StopType { get { return _stopType; } set { _stopType = value; } }
        public double Limit { get { return _limit; } set { _limit = value; } }

        public SplitDetails(int index, double size, double stop, string stopType, double limit)
        {
            _index = index;
            _size = size;
            _stop = stop;
            _stopType = stopType;
            _limit = limit;
        }
    }
}
