using System;
using System.Linq;
namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// Various helper methods for determining a types properties.
    /// </summary>
    public static class TypeHelpers
    {
        /// <summary>
        /// Determines if the type is list type.
        /// </summary>
        /// <param name="t">The type to determine.</param>
        /// <returns>True if the input is a list type.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = @"t", Justification = @"TODO")]
        public static bool IsListType(this Type t)
        {
            if (t == null)
            {
                return false;
            }
            Type[] interfaces = t.GetInterfaces();
            // Matching is by name prefix, so the non-generic prefix also matches any interface
            // whose full name starts with System.Collections.IList.
            return interfaces.Any(i => i.FullName.StartsWith("System.Collections.Generic.IList`1", StringComparison.OrdinalIgnoreCase)) ||
                   interfaces.Any(i => i.FullName.StartsWith("System.Collections.IList", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Determines if the type is a dictionary type.
        /// </summary>
        /// <param name="t">The type to determine.</param>
        /// <returns>True if the input is a dictionary type.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = @"t", Justification = @"TODO")]
        public static bool IsDictionaryType(this Type t)
        {
            if (t == null)
            {
                return false;
            }
            Type[] interfaces = t.GetInterfaces();
            // Both the generic and non-generic dictionary interfaces count, matched by name prefix
            // in the same way.
            return interfaces.Any(i => i.FullName.StartsWith("System.Collections.Generic.IDictionary`2", StringComparison.OrdinalIgnoreCase)) ||
                   interfaces.Any(i => i.FullName.StartsWith("System.Collections.IDictionary", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Determines if the type is a colllection type.
        /// </summary>
        /// <param name="t">The type to determine.</param>
        /// <returns>True if the input is a colllection type.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = @"t", Justification = @"TODO")]
        public static bool IsCollectionType(this Type t)
        {
            if (t == null)
            {
                return false;
            }
            Type[] interfaces = t.GetInterfaces();
            return interfaces.Any(i => i.FullName.StartsWith("System.Collections.Generic.ICollection`1", StringComparison.OrdinalIgnoreCase)) ||
                   interfaces.Any(i => i.FullName.StartsWith("System.Collections.ICollection", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        ///     Default value for serializing nulled out collections.
        /// </summary>
        /// <param name="t">The type.</param>
        /// <returns><c>null</c> If there is no appropriate value.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = @"t", Justification = @"TODO")]
        public static object DefaultValue(this Type t)
        {
            // Value types get their zero-initialized instance, for example 0 for an int; reference
            // types and a null type give null.
            if (typeof (ValueType).IsAssignableFrom(t))
            {
                return Activator.CreateInstance(t);
            }
            return null;
        }
    }
}
