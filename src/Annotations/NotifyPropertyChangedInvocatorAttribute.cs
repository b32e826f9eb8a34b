using System;

namespace L2.CommonControls.Annotations
{
    /// <summary>
    /// Indicates that the method raises PropertyChanged for the property whose name it is given.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
    }
}
