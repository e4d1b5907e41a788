namespace System.Runtime.CompilerServices
{
    using System;

    // These two attributes and the `EmbeddedAttribute` below are to support Nullable reference types in C# 8 in the compiler
    // Because they are not accessible in .Net Framework targets.
    // see: https://docs.microsoft.com/en-us/archive/msdn-magazine/2019/march/csharp-nullable-reference-types-in-csharp-8#framework-specific-assemblies-for-net-standard-20-and-earlier
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Delegate | AttributeTargets.Method | AttributeTargets.Interface, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableContextAttribute : Attribute
    {
        public byte Flag { get; }

        /// <summary>
        /// Records the default nullability for every member inside the annotated scope that carries
        /// no NullableAttribute of its own.
        /// </summary>
        public NullableContextAttribute(byte a)
        {
            this.Flag = a;
        }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.GenericParameter, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableAttribute : Attribute
    {
        /// <summary>
        /// Public field rather than property, so the compiler can read the flags back from metadata
        /// in the layout it expects.
        /// </summary>
        public readonly byte[] NullableFlags;

        /// <summary>
        /// Single-flag form: the one byte is wrapped in a one-element array, so readers only ever
        /// consult NullableFlags.
        /// </summary>
        public NullableAttribute(byte a)
        {
            this.NullableFlags = new[] { a };
        }

        /// <summary>
        /// Per-position form: the array is kept as given, one flag per type position in the
        /// annotated signature, outermost first.
        /// </summary>
        public NullableAttribute(byte[] a)
        {
            this.NullableFlags = a;
        }
    }
}

namespace Microsoft.CodeAnalysis
{
    /// <summary>
    /// Indicates that the compiler can emit the attribute.  If the attribute is found in source, the compiler will *not* emit it (because it would be a duplicate).
    /// </summary>
    /// <remarks>
    /// This allows netstandard2.0 libraries to cause these attributes to be emitted by the compiler when compiling for previous platforms which would not
    /// otherwise have them available.
    /// </remarks>
    [System.AttributeUsage(System.AttributeTargets.Class | System.AttributeTargets.Struct | System.AttributeTargets.Enum | System.AttributeTargets.Interface | System.AttributeTargets.Delegate, AllowMultiple = false, Inherited = false)]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Minor Code Smell", "S4227:Attributes \\\"AttributeUsage\\\" and \\\"Conditional\\\" should not be used together", Justification = "Matches Microsoft Analyzer Reference Implementation")]
    [System.Diagnostics.Conditional("NEVER_COMPILED")]
    internal sealed class EmbeddedAttribute : System.Attribute { }
}
