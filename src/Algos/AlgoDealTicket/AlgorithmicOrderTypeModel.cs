using L2.Business.Algos.Enumerations;

namespace L2.CommonControls.Algos.AlgoDealTicket
{
    /// <summary>
    /// A read-only pair of a display name and an order type value. Both are fixed at construction.
    /// </summary>
    public class AlgorithmicOrderTypeModel
    {
        private readonly string _name;
        private readonly AlgorithmicOrderType _value;

        public AlgorithmicOrderTypeModel(string name, AlgorithmicOrderType value)
        {
            _name = name;
            _value = value;
        }

        public string Name => _name;

        public AlgorithmicOrderType Value => _value;
    }
}
