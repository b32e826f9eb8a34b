using L2.Business.Algos.Enumerations;

namespace L2.CommonControls.Algos.AlgoDealTicket
{
    /// <summary>
    /// A read-only pair of a display name and a risk-aversion value. Both are fixed at
    /// construction.
    /// </summary>
    public class AlgorithmicRiskAversionModel
    {
        // Stores the display name for the item
        private readonly string _name;

        // Stores the risk aversion value for the item
        private readonly AlgorithmicRiskAversionType _value;

        /// <summary>
        /// The name is stored as given. A null or empty name is not rejected.
        /// </summary>
        public AlgorithmicRiskAversionModel(string name, AlgorithmicRiskAversionType value)
        {
            _name = name;
            _value = value;
        }

        // Public getters for the properties
        public string Name => _name;

        public AlgorithmicRiskAversionType Value => _value;
    }
}
