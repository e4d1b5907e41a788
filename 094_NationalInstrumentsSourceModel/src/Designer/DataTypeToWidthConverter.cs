using System;
using System.Windows.Data;
using NationalInstruments.SourceModel.DataTypes;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Converts data types to a width indicating the type.
    /// </summary>
    [ValueConversion(typeof(object), typeof(double))]
    public class DataTypeToWidthConverter : IValueConverter
    {
        /// <summary>
        /// Converts a value into a width indicating its data type.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            IDataType type = DataTypeConverterHelpers.ConvertObjectToIDataType(value);
            if (value == null || type == null)
            {
                return 1.0;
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
        /// Converts a data type into a width indicating the type.
        /// </summary>
        /// <param name="type">The data type of the node.</param>
        /// <returns>A width indicating the node type.</returns>
        public static double ConvertType(IDataType type)
        {
            if (type == BuiltinDataType.Void)
            {
                return 1.0;
            }
            else if (type.IsArray)
            {
                // Adds one per dimension, at most 4. Example: a 2-D array of doubles gives 1 + 2 =
                // 3, and a 6-D array gives 1 + 4 = 5.
                return ConvertType(type.GetElementType()) + Math.Min(type.GetArrayRank(), 4);
            }
            else if (type.IsValueType && !type.IsPrimitive)
            {
                return 3.0;
            }
            else
            {
                return 1.0;
            }
        }
    }
}
