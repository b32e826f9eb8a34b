using System;

namespace L2.CommonControls.Hedging
{
    /// <summary>
    /// Marks a property whose value goes into ExposureHedgeDataRowUpdate.GetCustomHashCode.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class CustomHashCodeContributorAttribute : Attribute
    {
    }
}
