using System;

namespace IL
{
    /// <summary>
    /// Marks a parameter, field or property that is never null (371 writes it as <c>[IL.NotNull]</c>; no part declares it).
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Method | AttributeTargets.ReturnValue)]
    internal sealed class NotNullAttribute : Attribute
    {
    }
}
