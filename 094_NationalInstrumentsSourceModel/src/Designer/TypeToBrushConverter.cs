/*
 * Maps a bound value to a stock WPF brush that shows its data type. Convert first normalizes the
 * value through DataTypeConverterHelpers, which accepts an IDataType, an IData's DataType, or a
 * Type resolved by BuiltinDataType. ConvertType then chooses a brush from the type code. Arrays
 * recurse to their element type, so an array takes the colour of its elements. Conversion is
 * one-way only.
 */
using System;
using System.Windows.Data;
using NationalInstruments.SourceModel.DataTypes;
using System.Windows.Media;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Converts data types to brushes indicating the type.
    /// </summary>
    [ValueConversion(typeof(object), typeof(System.Windows.Media.Brush))]
    public class TypeToBrushConverter : IValueConverter
    {
        /// <summary>
        /// Converts a value into a brush indicating its data type.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            IDataType type = DataTypeConverterHelpers.ConvertObjectToIDataType(value);
            // A null input, or a value that none of the three lookups recognizes, gets black
            // instead of failing the binding.
            if (value == null || type == null)
            {
                return Brushes.Black;
            }

            return ConvertType(type);
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Converts a data type into a brush indicating the type.
        /// </summary>
        /// <param name="type">The data type of the node.</param>
        /// <returns>A brush indicating the node type.</returns>
        public static System.Windows.Media.Brush ConvertType(IDataType type)
        {
            // Void is tested by reference equality before the switch, so it is black whatever type
            // code it reports.
            if (type == BuiltinDataType.Void)
            {
                return Brushes.Black;
            }

            switch (type.TypeCode)
            {
                case TypeCode.Boolean:
                    return Brushes.Green;
                case TypeCode.Empty:
                case TypeCode.DBNull:
                case TypeCode.Char:
                case TypeCode.DateTime:
                    return Brushes.Black;
                case TypeCode.Object:
                    // Inside the Object case the order of the checks matters. Enums are tested
                    // first, so they share blue with the integer codes. Arrays come next, then
                    // other value types, which get saddle brown. Everything else gets dark cyan.
                    if (type.IsEnum)
                    {
                        return Brushes.Blue;
                    }
                    else if (type.IsArray)
                    {
                        // Each call removes one array level. For example, an array of arrays of
                        // Double recurses twice, reaches Double, and returns orange.
                        return ConvertType(type.GetElementType());
                    }
                    else if (type.IsValueType)
                    {
                        return Brushes.SaddleBrown;
                    }
                    else
                    {
                        return Brushes.DarkCyan;
                    }
                case TypeCode.Single:
                case TypeCode.Double:
                    return Brushes.Orange;
                case TypeCode.String:
                    return Brushes.Magenta;
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Decimal:
                    return Brushes.Blue;
                default:
                    return Brushes.Black;
            }
        }
    }
}
