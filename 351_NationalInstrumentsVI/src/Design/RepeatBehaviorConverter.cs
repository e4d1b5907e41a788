/*
 * Converts between RepeatBehavior and text for bindings: Forever maps to and from "Forever", and a
 * count maps to its number with an "x" suffix. Converting back strips one trailing "x", parses an
 * integer in the binding's culture and returns UnsetValue when the text does not parse.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using NationalInstruments.VI.Resources;
using NationalInstruments.Controls.Primitives;
using System.Globalization;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Converter between integer iteration count and RepeatBehavior.
    /// </summary>
    [ValueConversion(typeof(RepeatBehavior), typeof(string))]
    public class RepeatBehaviorConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The unboxing cast throws on null or any other type.
            RepeatBehavior behavior = (RepeatBehavior)value;
            if (behavior == RepeatBehavior.Forever)
            {
                return "Forever";
            }
            else
            {
                // Count is valid only for count-based behaviors and is formatted in the binding
                // culture; e.g. 3 gives "3x".
                return behavior.Count.ToString(culture) + "x";
            }
        }

        /// <inheritdoc/>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string str = (string)value;
            // Exact, case-sensitive match.
            if (str == "Forever")
            {
                return RepeatBehavior.Forever;
            }
            else
            {
                // Only one trailing "x" is removed; e.g. "3x" becomes "3".
                if (str.EndsWith("x", StringComparison.CurrentCulture))
                {
                    str = str.Substring(0, str.Length - 1);
                }
                int iterationCount = 1;
                // Unparsable text produces no value, which the binding reports as a conversion
                // error; a null string throws before this at EndsWith.
                if (!int.TryParse(str, NumberStyles.Integer, culture, out iterationCount))
                {
                    return DependencyProperty.UnsetValue;
                }
                // A negative count makes the RepeatBehavior constructor throw.
                return new RepeatBehavior(iterationCount);
            }
        }
    }
}
