using System;

namespace System.Diagnostics.CodeAnalysis
{
    /// <summary>
    /// The value may be null even if its type does not allow it (a framework attribute of later .NET
    /// versions that net48 lacks; the compiler reads it, nothing else).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.ReturnValue, Inherited = false)]
    internal sealed class MaybeNullAttribute : Attribute
    {
    }

    /// <summary>
    /// The parameter is not null when the method returns the given value (a framework attribute of
    /// later .NET versions that net48 lacks).
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, Inherited = false)]
    internal sealed class NotNullWhenAttribute : Attribute
    {
        public NotNullWhenAttribute(bool returnValue)
        {
            ReturnValue = returnValue;
        }

        public bool ReturnValue { get; }
    }
}
