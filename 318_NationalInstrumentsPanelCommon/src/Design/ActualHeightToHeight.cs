using System;
using System.Windows.Data;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// IValueConverter that subtracts a fixed offset from an actual height
    /// </summary>
    public class ActualHeightToHeight : IValueConverter
    {
        /// <summary>
        /// Converts actual height to height
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed double, or the cast throws. With the fixed offset of 46,
            // an actual height of 300 gives 254. The result can go negative when the actual height
            // is below 46.
            return (double) value - _offset;
        }

        /// <summary>
        /// Converts actual height to height
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Binding is one way only, so no height is ever mapped back to an actual height.
            throw new NotSupportedException();
        }

        /// <summary>
        /// A fixed offset, the same for every instance, subtracted from each converted height.
        /// </summary>
        private readonly double _offset = 46;
    }
}
