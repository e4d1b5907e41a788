using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Converts between SMTextTrimming and TextTrimming enums
    /// </summary>
    public class SMTextTrimmingConverter : IValueConverter
    {
        /// <summary>
        /// Converts from an SMTextTrimming to a TextTrimming enum
        /// </summary>
        /// <param name="value">SMTextTrimming object</param>
        /// <param name="targetType">TextTrimming enum</param>
        /// <param name="parameter">None</param>
        /// <param name="culture">None</param>
        /// <returns>A TextTrimming</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null binding value maps to no trimming instead of throwing.
            if (value != null)
            {
                // Custom trimming modes have no WPF counterpart and come out as TextTrimming.None,
                // so the caller must trim them itself.
                return (((SMTextTrimming)value).ConvertToTextTrimming());
            }
            else
            {
                return TextTrimming.None;
            }
        }

        /// <summary>
        /// Converts from a TextTrimming to an SMTextTrimming enum
        /// </summary>
        /// <param name="value">TextTrimming enum</param>
        /// <param name="targetType">SMTextTrimming enum</param>
        /// <param name="parameter">None</param>
        /// <param name="culture">None</param>
        /// <returns>A SMTextTrimming</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                // This is a plain cast, so the value is assumed to share its numeric value with
                // the matching SMTextTrimming member.
                return (SMTextTrimming)value;
            }
            else
            {
                // A null value gives back TextTrimming.None, not an SMTextTrimming.
                return TextTrimming.None;
            }
        }
    }
}
