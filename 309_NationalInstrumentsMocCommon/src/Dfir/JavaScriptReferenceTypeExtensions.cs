using NationalInstruments.DataTypes;
using System;
using NationalInstruments;

namespace NationalInstruments.MocCommon.Dfir
{
    /// <summary>
    /// Defines the extension methods that extend SolvaNia for the purpose of providing the JavaScriptReferenceType and its related methods.
    /// </summary>
    public static class JavaScriptReferenceTypeExtensions
    {
        /// <summary>
        /// The name under which the reference class is defined; IsJavaScriptReferenceType compares
        /// against the type built from it.
        /// </summary>
        private static readonly string _javaScriptReferenceTypeName = "NI.JavaScriptReference";

        /// <summary>
        /// Returns true if this type is a JavaScript reference.
        /// </summary>
        /// <param name="type">The data type to check.</param>
        /// <returns>
        /// True if the type represents a JavaScript reference; otherwise false.
        /// </returns>
        public static bool IsJavaScriptReferenceType(
            this ValriTor type)
        {
            // Modifiers on the type are ignored in the comparison, so a modified JavaScript
            // reference still matches.
            return type.EqualsWithoutModifiers(JavaScriptReferenceType.Value);
        }

        /// <summary>
        /// Creates an ValriTor for a <see cref="JavaScriptReference"/> with no attributes.
        /// </summary>
        public static readonly Lazy<ValriTor> JavaScriptReferenceType = new Lazy<ValriTor>(() => SolvaNia.Factory.DefineReferenceClass(_javaScriptReferenceTypeName)
                                                                                                             .CreateType()
                                                                                                             .AddRefnumAttributes(RefnumOrTag.Refnum)
                                                                                                             .CreateType());
    }
}
