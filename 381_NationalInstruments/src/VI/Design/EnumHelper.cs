using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.ComponentModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Helper class for reading enum descriptions.
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// Gets the enum description from the Description attribute.
        /// </summary>
        /// <param name="enumValue">An enum value.</param>
        /// <returns>The description, or the value's name if it has no Description attribute.</returns>
        public static string Description(this Enum enumValue)
        {
            // A value that is not a single named member, such as combined flags or an undefined
            // number, has no matching field, so GetField returns null and this line throws.
            object[] attributes = enumValue.GetType().GetField(enumValue.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes.Any() ? (attributes.First() as DescriptionAttribute).Description : enumValue.ToString();
        }

        /// <summary>
        /// Returns a dictionary of enum value and enum description
        /// </summary>
        public static IEnumerable<KeyValuePair<string, string>> GetAllValuesAndDescriptions<TEnum>() where TEnum : struct, IConvertible, IComparable, IFormattable
        {
            // The generic constraints also admit non-enum structs such as int, so they are
            // rejected here at run time.
            if (!typeof(TEnum).IsEnum)
                throw new ArgumentException("TEnum must be an Enumeration type");

            // Keys are the member names, and descriptions are read lazily as the sequence is
            // enumerated.
            return Enum.GetValues(typeof(TEnum)).Cast<Enum>().Select(e => { return new KeyValuePair<string, string>(e.ToString(), Description(e)); });
        }
    }
}
