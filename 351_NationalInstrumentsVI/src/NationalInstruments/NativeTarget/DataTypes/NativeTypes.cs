using System;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.NativeTarget.DataTypes
{
    /// <summary>
    /// Defines native target specific types, such as the interop application refnum type.
    /// </summary>
    public static class NativeTypes
    {
        /// <summary>
        /// The type is built once, on first use, so every caller and every equality test sees the
        /// same instance.
        /// </summary>
        private static readonly Lazy<ValriTor> _interopApplicationRefnum = new Lazy<ValriTor>(() => GenerateInteropApplicationRefnumType());

        /// <summary>
        /// Gets the InteropApplicationRefnum type.
        /// </summary>
        public static ValriTor InteropApplicationRefnum
        {
            get { return _interopApplicationRefnum.Value; }
        }

        /// <summary>
        /// Extension method to test whether the specified type is InteropApplicationRefnum.
        /// </summary>
        public static bool IsInteropApplicationRefnum(this ValriTor type)
        {
            // Modifiers are ignored, so a modified variant of the refnum type still counts as this
            // type.
            return (type.EqualsWithoutModifiers(_interopApplicationRefnum.Value));
        }

        private static ValriTor GenerateInteropApplicationRefnumType()
        {
            // The class name string is the identity of the type; changing it makes previously
            // defined refnums stop matching.
            return SolvaNia.Factory.DefineReferenceClass("NationalInstruments.SourceModel.DataTypes.InteropApplicationRefnum").CreateType().AddRefnumAttributes(RefnumOrTag.Refnum).CreateType();
        }
    }
}
