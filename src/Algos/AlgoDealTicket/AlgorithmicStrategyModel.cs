using L2.Business.Algos.Enumerations;

namespace L2.CommonControls.Algos.AlgoDealTicket
{
    /// <summary>
    /// A read-only pair of a display name and a strategy value. Both are fixed at construction.
    /// </summary>
    public class AlgorithmicStrategyModel
    {
        private readonly string _name;
        private readonly AlgorithmicStrategyType _value;

        public AlgorithmicStrategyModel(string name, AlgorithmicStrategyType value)
        {
            _name = name;
            _value = value;
        }

        public string Name => _name;

        public AlgorithmicStrategyType Value => _value;
    }
}
