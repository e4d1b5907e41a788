using System;
using System.Windows.Data;

using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// QualifiedNameConverter
    /// </summary>
    [ValueConversion(typeof(QualifiedName), typeof(string))]
    public class QualifiedNameConverter : IValueConverter
    {
        /// <summary>
        /// Convert method
        /// </summary>
        /// <param name="value">qualified name to convert</param>
        /// <param name="targetType">requested target type</param>
        /// <param name="parameter">unused</param>
        /// <param name="culture">unused</param>
        /// <returns>the name as a string, or null if the target type is not string</returns>
        public object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            if (targetType == typeof(string))
            {
                // The value is cast directly, so a non-null value of another type throws here.
                return QualifiedName.ToStringOrDefault((QualifiedName)value);
            }
            // Any target type other than string gives null, not the unconverted value.
            return null;
        }

        /// <summary>
        /// ConvertBack method
        /// </summary>
        /// <param name="value">string to convert</param>
        /// <param name="targetType">requested target type</param>
        /// <param name="parameter">unused</param>
        /// <param name="culture">unused</param>
        /// <returns>a new qualified name</returns>
        public object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // A non-string value becomes null through the as cast, and that null is passed to the
            // QualifiedName constructor.
            return new QualifiedName(value as string);
        }
    }
}
