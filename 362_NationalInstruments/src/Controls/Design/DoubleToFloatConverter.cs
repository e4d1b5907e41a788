using System;
using System.Windows.Data;
using System.Globalization;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// The Value Converter helps to convert double value to float
    /// It is used in Scatter Graph designer, while binding scaling spring constant to spring constant control.
    /// </summary>
    public class DoubleToFloatConverter : IValueConverter
    {
        /// <summary>
        /// Instance of DoubleToFloatConverter.
        /// </summary>
        public static readonly DoubleToFloatConverter Instance = new DoubleToFloatConverter();

        /// <summary>
        /// Implementation of IValueConverter.Convert
        /// </summary>
        /// <param name="value">Double value from the ScalingSpringConstant viewmodel.</param>
        /// <param name="targetType">Type of target property.</param>
        /// <param name="parameter">Converter parameter.</param>
        /// <param name="culture">Culture information.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing requires a boxed double, so null or any other type throws. Precision beyond
            // float is dropped: 0.1 becomes about 0.1f.
            return (float)((double)value);
        }

        /// <summary>
        /// Implementation of IValueConverter.ConvertBack
        /// </summary>
        /// <param name="value">Float value from the control.</param>
        /// <param name="targetType">Type of target property.</param>
        /// <param name="parameter">Converter parameter.</param>
        /// <param name="culture">Culture information.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Widening back to double does not restore the dropped digits. For example, 0.1f comes
            // back as about 0.100000001490116, not 0.1. The unboxing cast requires a boxed float.
            return (double)((float)value);
        }
    }
}
