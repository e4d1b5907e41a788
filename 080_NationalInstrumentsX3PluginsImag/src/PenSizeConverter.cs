/*
 * Binding converters for PenSize. One maps between the enum and a uint; the other turns a PenSize
 * into a width as a double. Mapping a uint back to the enum recognizes only three values.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.X3.Plugins.ImageEditor
{
    public class PenSizeConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// A PenSize becomes its underlying numeric value, a uint passes through unchanged, and
        /// anything else, including null, yields null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if(value is PenSize)
            {
                return (uint)(((PenSize)value));
            }
            if(value is uint)
            {
                return (uint)value;
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if(value is PenSize)
                return value;
            // Only 1, 5 and 11 map to Small, Medium and Large. Any other uint, such as 3, falls
            // back to Small.
            if (value is uint)
            {
                uint val = (uint)value;
                if(val == 1u)
                    return PenSize.Small;
                else if (val == 5u)
                    return PenSize.Medium;
                else if (val == 11u)
                    return PenSize.Large;
                else
                    return PenSize.Small;
            }
            return null;
        }
    }


    public class PenSizeToWidthConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Small gives 3, Medium gives 5, Large gives 9, and any other PenSize value gives 3. The
        /// unboxing cast throws if value is not a boxed PenSize.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            PenSize penSize = (PenSize)value;
            if (penSize == PenSize.Small)
            {
                return 3d;
            }
            else if(penSize == PenSize.Medium)
            {
                return 5d;
            }
            else if(penSize == PenSize.Large)
            {
                return 9d;
            }
            return 3d;
        }

        /// <summary>
        /// This always throws, so the converter works only in bindings that never convert back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
