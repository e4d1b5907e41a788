using System.ComponentModel;

namespace NationalInstruments.Config.Data
{
    /// <summary>
    /// Converter between string values shown by the control item and UInt32 values.
    /// </summary>
    /// <remarks>
    /// Values are shown as text, and text is parsed back into a UInt32. Text that cannot be parsed converts back to null.
    /// </remarks>
    public class UInt32Converter : global::System.Windows.DependencyObject, global::System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Stands for Minimum value.
        /// </summary>
        public static global::System.Windows.DependencyProperty MinimumProperty = global::System.Windows.DependencyProperty.Register("Minimum",
            typeof(uint), typeof(UInt32Converter), new global::System.Windows.PropertyMetadata((uint)0));

        /// <summary>
        /// Stands for Maximum value.
        /// </summary>
        public static global::System.Windows.DependencyProperty MaximumProperty = global::System.Windows.DependencyProperty.Register("Maximum",
            typeof(uint), typeof(UInt32Converter), new global::System.Windows.PropertyMetadata((uint)uint.MaxValue));

        /// <summary>
        /// Gets or sets the minimum UInt value.
        /// </summary>
        [TypeConverter(typeof(UInt32TypeConverter))]
        public uint Minimum
        {
            get
            {
                // The metadata defaults are cast to uint because a plain 0 literal would box as
                // int, and this unboxing cast to uint would then fail.
                return (uint)GetValue(MinimumProperty);
            }

            set
            {
                SetValue(MinimumProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the Maximum UInt value.
        /// </summary>
        [TypeConverter(typeof(UInt32TypeConverter))]
        public uint Maximum
        {
            get
            {
                return (uint)GetValue(MaximumProperty);
            }

            set
            {
                SetValue(MaximumProperty, value);
            }
        }

        /// <summary>
        /// Converts the string into text for the purpose of populating an item control.
        /// </summary>
        /// <param name="value">The string to convert to text.</param>
        /// <param name="targetType">The Type to return. It is always assumed to be a string.</param>
        /// <param name="parameter">Not used. Can be null.</param>
        /// <param name="culture">Not used. Can be null.</param>
        /// <returns>A string representation of the value</returns>
        public object Convert(object value, global::System.Type targetType, object parameter, global::System.Globalization.CultureInfo culture)
        {
            // Relies on the value's own ToString; a uint gives its plain decimal digits, such as
            // 42 giving "42".
            return value.ToString();
        }

        /// <summary>
        /// Converts back to the original string for bindings to update their source.
        /// </summary>
        /// <param name="value">The string to convert</param>
        /// <param name="targetType">Type of the target to convert to. This should always be the type passed to Convert's value parameter.</param>
        /// <param name="parameter">Not Used. Can be null.</param>
        /// <param name="culture">Not Used. Can be null.</param>
        /// <returns>The original string</returns>
        public object ConvertBack(object value, global::System.Type targetType, object parameter, global::System.Globalization.CultureInfo culture)
        {
            uint temp = 0;
            // TryParse uses the current culture and rejects negatives, fractions, empty text and
            // anything above uint.MaxValue, so "-1" or "4294967296" converts back to null.
            if (global::System.UInt32.TryParse(value.ToString(), out temp))
            {
                return temp;
            }

            // Unparsable text yields null rather than an exception.
            return null;
        }
    }
}
