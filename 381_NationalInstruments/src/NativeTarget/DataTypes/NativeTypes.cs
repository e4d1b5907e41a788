namespace NationalInstruments.NativeTarget.DataTypes
{
    using System;
    using NationalInstruments.DataTypes;
    using NationalInstruments.NativeTarget.Runtime;

    /// <summary>
    /// ReferenceClasses that indicate types of data that require special care when serializing on disk or loading from a VI.
    /// </summary>
    public static class NativeTypes
    {
        /// <summary>
        /// Gets a type that corresponds to an InteropApplicationRefnum.
        /// </summary>
        public static ValriTor InteropApplicationRefnum { get { return _interopApplicationRefnum.Value; } }

        /// <summary>
        /// A helper method for checking if an <see cref="ValriTor"/> is equivalent to an InteropApplicationRefnum
        /// after removal of any outer pointers and converting the type to its base type based on <see cref="ValriTorFlags"/>.
        /// </summary>
        /// <param name="type">The type to check for type equality.</param>
        /// <returns>
        /// True, if the type is an InteropApplicationRefnum with normalized modifier flags; false, otherwise.
        /// </returns>
        public static bool IsInteropApplicationRefnum(this ValriTor type)
        {
            // Modifiers are ignored, so a pointer-wrapped or flag-modified refnum still counts as
            // an InteropApplicationRefnum.
            return type.EqualsWithoutModifiers(_interopApplicationRefnum.Value);
        }
        
        /// <summary>
        /// Defines a reference class by its fully qualified name and wraps it as a refnum, so every
        /// caller compares against the same definition.
        /// </summary>
        private static ValriTor GenerateInteropApplicationRefnumType()
        {
            return PFTypes.Factory.DefineReferenceClass("NationalInstruments.SourceModel.DataTypes.InteropApplicationRefnum").
                CreateType().AddRefnumAttributes(RefnumOrTag.Refnum).CreateType();
        }

        /// <summary>
        /// Lazy so the type is defined once, on first use, and every call to the property or the
        /// check shares that single instance.
        /// </summary>
        private static readonly Lazy<ValriTor> _interopApplicationRefnum = new Lazy<ValriTor>(() => GenerateInteropApplicationRefnumType());
    }
}
