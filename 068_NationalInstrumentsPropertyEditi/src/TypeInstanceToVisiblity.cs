using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Data;
using System.Windows;
using System.Globalization;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// Produces visibility based on whether subject's type is a T or not
    /// </summary>
    /// <typeparam name="T">The type to check for</typeparam>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Visiblity", Justification = "TODO")]
    public class TypeInstanceToVisiblity<T> : IValueConverter
        where T : class
    {
        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        /// <param name="value">The value produced by the binding source.</param><param name="targetType">The type of the binding target property.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "3#", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#", Justification = "TODO")]
        public object Convert(object value, Type target, object param, CultureInfo info)
        {
            // The "as" test accepts T and any type derived from it or implementing it. With T =
            // Transform, a RotateTransform gives Visible, while a string or null gives Collapsed.
            T t = value as T;
            if (t != null)
            {
                return Visibility.Visible;
            }
            return Visibility.Collapsed;
        }
        
        /// <summary>
        /// Converting back is not supported.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param><param name="target">The type to convert to.</param><param name="param">The converter parameter to use.</param><param name="info">The culture to use in the converter.</param>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "3#", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#", Justification = "TODO")]
        public object ConvertBack(object value, Type target, object param, CultureInfo info)
        {
            // Only one-way bindings can use this converter; a TwoWay binding throws here when it
            // writes back.
            throw new NotSupportedException();
        }
    }
}
