using System;

namespace L2.CommonControls.Annotations
{
  /// <summary>
  /// Specify the details of implicit usage of <see cref="UsageFlags"/>-annotated symbol.
  /// </summary>
  [Flags]
  public enum ImplicitUseTargetFlags
  {
    /// <summary>
    /// Default value, equivalent to <see cref="ImplicitUseTargetFlags.Itself"/>.
    /// </summary>
    Default = Itself,

    /// <summary>
    /// Targets item on which usage attribute is specified.
    /// </summary>
    Itself = 1 << 0,

    /// <summary>
    /// Targets the members of the item on which usage attribute is specified.
    /// </summary>
    Members = 1 << 1,

    /// <summary>
    /// Denotes that all members of the target type should be considered as used.
    /// </summary>
    WithMembers = Itself | Members,
  }
}
