using System;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Converter for types to their displayable string.  Generally used for
    /// debugging purposes, or for the status panel.
    /// </summary>
    public class TypeToDisplayableStringConverter : IValueConverter
    {
        TypeStringFormat _stringFormat = TypeStringFormat.Standard;

        /// <summary>
        /// Format for the Type -> string output conversion
        /// </summary>
        public TypeStringFormat StringFormat 
        {
            set
            {
                _stringFormat = value;
            }

            get
            {
                return _stringFormat;
            }
        }

        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // System types are converted directly; anything else is treated as an ValriTor.
            var systemType = value as Type;

            // Any value that is not a Type is unboxed as ValriTor, so other values or null throw
            // InvalidCastException or NullReferenceException.
            if (systemType != null)
            {
                return TypeToUserDisplayableStringConverter.ToDisplayString(systemType, StringFormat);
            }
            else
            {
                var valriTor = (ValriTor)value;
                // An unset type shows as empty text rather than a placeholder name.
                if (valriTor.IsUnset())
                {
                    return string.Empty;
                }
                return TypeToUserDisplayableStringConverter.ToDisplayString(valriTor, StringFormat);
            }
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The conversion is one-way; returning UnsetValue leaves the source unchanged.
            return System.Windows.DependencyProperty.UnsetValue;
        }
    }
}
