using System;
using System.Globalization;
using System.Windows.Data;

namespace NationalInstruments.Controls
{
    // Written new (no part declares it): the multi-binding counterpart of OmniConverter, whose subclasses (309's probe
    // column visibility, 351's test panel glyph, 405's context palette title) set Converter to a function of the bound values.

    /// <summary>
    /// A multi-value converter that applies a function to two source values.
    /// </summary>
    public class OmniMultiConverter<TSource1, TSource2, TTarget> : IMultiValueConverter
    {
        /// <summary>
        /// The function that converts the source values.
        /// </summary>
        public Func<TSource1, TSource2, TTarget> Converter { get; set; }

        /// <inheritdoc />
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return Converter(OmniMultiConverterValues.Get<TSource1>(values, 0), OmniMultiConverterValues.Get<TSource2>(values, 1));
        }

        /// <inheritdoc />
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// A multi-value converter that applies a function to three source values.
    /// </summary>
    public class OmniMultiConverter<TSource1, TSource2, TSource3, TTarget> : IMultiValueConverter
    {
        /// <summary>
        /// The function that converts the source values.
        /// </summary>
        public Func<TSource1, TSource2, TSource3, TTarget> Converter { get; set; }

        /// <inheritdoc />
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return Converter(
                OmniMultiConverterValues.Get<TSource1>(values, 0),
                OmniMultiConverterValues.Get<TSource2>(values, 1),
                OmniMultiConverterValues.Get<TSource3>(values, 2));
        }

        /// <inheritdoc />
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Reads the bound values of a multi-binding: a value not yet bound (or of another type) reads as the default.
    /// </summary>
    internal static class OmniMultiConverterValues
    {
        /// <summary>Gets the value at <paramref name="index"/> as a <typeparamref name="T"/>.</summary>
        public static T Get<T>(object[] values, int index)
        {
            return values != null && index < values.Length && values[index] is T value ? value : default(T);
        }
    }
}
