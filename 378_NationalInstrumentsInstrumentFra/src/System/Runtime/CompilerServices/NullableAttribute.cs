/*
 * Declares an internal, non-inherited attribute that records nullability as one or more flag
 * bytes.
 */
namespace System.Runtime.CompilerServices
{
    using System;

    /// <summary>Specifies the syntactic and semantic nullability of a variable.</summary>
    [AttributeUsage(
        AttributeTargets.Class
        | AttributeTargets.Event
        | AttributeTargets.Field
        | AttributeTargets.GenericParameter
        | AttributeTargets.Parameter
        | AttributeTargets.Property
        | AttributeTargets.ReturnValue,
        AllowMultiple = false,
        Inherited = false)]
    internal sealed class NullableAttribute : Attribute
    {
        public readonly byte[] NullableFlags;

        public NullableAttribute(byte a)
        {
            // One byte becomes a one-element array, so both constructors yield an array.
            this.NullableFlags = new[] { a };
        }

        public NullableAttribute(byte[] a)
        {
            // Keeps the caller's array itself, including null; no copy is made.
            this.NullableFlags = a;
        }
    }
}
