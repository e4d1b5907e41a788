using System;

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// Marks a type that an application built on the runtime (outside this assembly) consumes, so its shape is kept
    /// stable. It carries no behaviour.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Delegate, Inherited = false)]
    public sealed class ConsumedByApplicationAttribute : Attribute
    {
    }
}
