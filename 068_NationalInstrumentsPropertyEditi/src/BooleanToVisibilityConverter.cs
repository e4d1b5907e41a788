using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>Converts Boolean values to a visibility and vice versa.</summary>
    public class BooleanToVisibilityConverter : IValueConverter
    {
        /// <summary>Converts a boolean or visibility value into a visibility or boolean value.</summary>
        /// <param name="value">The boolean value to convert.</param>
        /// <param name="targetType">The type to convert from bool to visibility.</param>
        /// <param name="param">"InvertLogic" if the boolean value is to be inverted.</param>
        /// <param name="info">A CultureInfo.</param>
        /// <returns>The converted value.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "3#", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#", Justification = "TODO")]
        public object Convert(object value, Type targetType, object param, System.Globalization.CultureInfo info)
        {
            // Only a Boolean converted to Visibility takes this branch. Any other value is unboxed
            // as a Visibility and returned as a bool. The value must not be null, because GetType
            // is called on it.
            if (value.GetType() == typeof(Boolean) && targetType == typeof(Visibility))
            {
                var invert = (bool)value;
                // Only a parameter equal to the exact string "InvertLogic" flips the result. For
                // example, true with "InvertLogic" gives Collapsed.
                bool doInvert = (param != null && param.Equals("InvertLogic"));
                if (doInvert)
                {
                    invert = !invert;
                }
                return invert ? Visibility.Visible : Visibility.Collapsed;
            }
            else
            {
                var boolean = (Visibility)value;
                return boolean == Visibility.Visible;
            }
        }

        /// <summary>Converts a boolean or visibility value into a visibility or boolean value.</summary>
        /// <param name="value">The boolean value to convert.</param>
        /// <param name="targetType">The type to convert from visibility to bool.</param>
        /// <param name="param">"InvertLogic" if the boolean value is to be inverted.</param>
        /// <param name="info">A CultureInfo.</param>
        /// <returns>The converted value.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "3#", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#", Justification = "TODO")]
        public object ConvertBack(object value, Type targetType, object param, System.Globalization.CultureInfo info)
        {
            // A parameter equal to "InvertLogic" inverts the bool returned for a Visibility. A bool still
            // becomes a Visibility, and a Visibility becomes a bool.
            if (value.GetType() == typeof(Boolean))
            {
                var invert = (bool)value;
                return invert ? Visibility.Visible : Visibility.Collapsed;
            }
            else
            {
                var boolean = (Visibility)value;
                bool doInvert = (param != null && param.Equals("InvertLogic"));
                return (boolean == Visibility.Visible) != doInvert;
            }
        }
    }
}
