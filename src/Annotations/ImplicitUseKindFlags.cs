using System;

namespace L2.CommonControls.Annotations
{
  /// <summary>
  /// Specify the details of implicit usage of <see cref="UsageFlags"/>-annotated symbol.
  /// </summary>
  [Flags]
  public enum ImplicitUseKindFlags
  {
    /// <summary>
    /// Default value.
    /// </summary>
    Default = Access | Assign | InstantiatedWithFixedConstructorSignature,

    /// <summary>
    /// Type member is accessed by the code. Use when auto-generated code does some reflection-based access to the member.
    /// </summary>
    Access = 1 << 0,

    /// <summary>
    /// Type member is assigned in the code. Use when auto-generated code does some assignment to type member.
    /// </summary>
    Assign = 1 << 1,

    /// <summary>
    /// Class/Type instantiation can be marked as implicitly-used. Use when auto-generated code instantiates type using optimistic fixed constructor signatures.
    /// </summary>
    InstantiatedWithFixedConstructorSignature = 1 << 2,

    /// <summary>
    /// Class/Type instantiation can be marked as implicitly-used. Use when auto-generated code instantiates type using IoC container, reflection or marker interfaces with unforeseeable constructor signature. 
    /// </summary>
    InstantiatedNoFixedConstructorSignature = 1 << 3,
  }
}
