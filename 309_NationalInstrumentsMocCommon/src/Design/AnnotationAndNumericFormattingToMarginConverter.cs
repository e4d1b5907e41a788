using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Determines whether the literal's content should have a border and margin, based on annotation and format settings
    /// </summary>
    public class AnnotationAndNumericFormattingToMarginConverter : IMultiValueConverter
    {
        /// <inheritdoc/>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // We expect first value is controlAnnotation, second is the value and the third is actual value formatter
            if (values.Length >= 3 &&
                values[0] is string controlAnnotation &&
                values[1] is string value &&
                values[2] is ValueFormatter valueFormatter &&
                parameter is Thickness)
            {
                var literalMargin = (Thickness)parameter;
                // An empty or null annotation keeps the margin passed as the converter parameter;
                // any annotation switches to a unit margin, wider when an SI formatter shows an SI
                // suffix in the value.
                var finalMargin = string.IsNullOrEmpty(controlAnnotation)
                    ? literalMargin
                    : (Thickness)(valueFormatter is SystemInternationalFormatter &&
                    SystemInternationalFormatter.ContainsSISuffix(value)
                        ? LiteralLayoutData.NumericTextContentMarginWithSISuffixAndUnit
                        : LiteralLayoutData.NumericTextContentMarginWithUnit);

                return finalMargin;
            }

            // Returned when fewer than three values arrive or any has the wrong type, so the
            // binding falls back to its default margin.
            return DependencyProperty.UnsetValue;
        }

        /// <inheritdoc/>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Only one-way use is supported; a two-way binding on this converter throws.
            throw new NotSupportedException();
        }
    }
}
