using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    ///  Converts from a <see cref="Type"/> to a string representation.
    /// </summary>
    public class TypeToDisplayableStringConverter : IValueConverter
    {
        /// <summary>
        /// Starts as the standard displayable format so a converter declared without StringFormat
        /// still yields readable text.
        /// </summary>
        private TypeStringFormat _stringFormat = TypeStringFormat.StandardDisplayableString;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public TypeToDisplayableStringConverter()
            : base()
        {
        }

        /// <summary>
        /// Gets or sets the format in which the type should be displayed.
        /// </summary>
        public TypeStringFormat StringFormat
        {
            get => _stringFormat;
            set => _stringFormat = value;
        }

        /// <summary>
        /// Converts <see cref="Type"/> to a string representation using the StringFormat enum.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">The type of binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A string representation of the <see cref="Type"/>.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is either a CLR Type or an ValriTor; anything else that is not a Type
            // reaches the ValriTor cast and throws.
            Type type = value as Type;

            if (type == null)
            {
                // A null value also lands here, because the unboxing cast to ValriTor fails on null.
                ValriTor valriTor = ((ValriTor)value);
                // An unset ValriTor shows as an empty string rather than going through the display
                // formatter.
                if (valriTor.IsUnset())
                {
                    return string.Empty;
                }
                return TypeToUserDisplayableStringConverter.ToDisplayString(valriTor, StringFormat);
            }
            return TypeToUserDisplayableStringConverter.ToDisplayString(type, StringFormat);
        }

        /// <summary>
        /// Converting back is not supported by this converter.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">The type of binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>    
        /// <returns>Always returns DependencyProperty.UnsetValue</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returning UnsetValue tells WPF no value is produced, so a two-way binding leaves its
            // source untouched.
            return DependencyProperty.UnsetValue;
        }
    }
}
