using System;
using System.Globalization;
using System.Windows.Data;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A value converter that applies a function to the source value.
    /// </summary>
    public class OmniConverter<TSource, TTarget> : IValueConverter
    {
        /// <summary>
        /// The function that converts a source value.
        /// </summary>
        public Func<TSource, TTarget> Converter { get; set; }

        /// <summary>
        /// The function that converts back, if the conversion can go both ways.
        /// </summary>
        public Func<TTarget, TSource> BackConverter { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Converter((TSource)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (BackConverter == null)
            {
                throw new NotSupportedException();
            }
            return BackConverter((TTarget)value);
        }
    }
}
