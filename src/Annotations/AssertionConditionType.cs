namespace L2.CommonControls.Annotations
{
  /// <summary>
  /// Specifies assertion type.
  /// </summary>
  public enum AssertionConditionType
  {
    /// <summary>
    /// Values are explicit so they stay stable if members are reordered.
    /// </summary>
    IS_TRUE = 0,
    IS_FALSE = 1,
    IS_NULL = 2,
    IS_NOT_NULL = 3,
  }
}
