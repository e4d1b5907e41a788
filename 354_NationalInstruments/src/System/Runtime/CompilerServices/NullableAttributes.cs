/*
 * Defines two internal attribute classes that hold nullability bytes. The first can be applied to
 * classes, members, parameters, return values and generic parameters, and the second to type,
 * method and delegate declarations. Warning 1591 is turned off for the rest of the file.
 */
#pragma warning disable 1591

namespace System.Runtime.CompilerServices;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.GenericParameter, AllowMultiple = false, Inherited = false)]
internal sealed partial class NullableAttribute : Attribute
{
    /// <summary>
    /// Wraps the single byte in a one-element array, so NullableFlags is an array whichever
    /// constructor is used.
    /// </summary>
    public NullableAttribute(byte c)
    {
        NullableFlags = new byte[] { c };
    }

    /// <summary>
    /// Keeps the caller's array reference as given, with no copy and no null check.
    /// </summary>
    public NullableAttribute(byte[] c)
    {
        NullableFlags = c;
    }
}

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Method | AttributeTargets.Interface | AttributeTargets.Delegate, AllowMultiple = false, Inherited = false)]
internal sealed partial class NullableContextAttribute : Attribute
{
    public NullableContextAttribute(byte c)
    {
        Flag = c;
    }
}
