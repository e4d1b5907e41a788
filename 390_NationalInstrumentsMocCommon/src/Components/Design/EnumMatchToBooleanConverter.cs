using System;
using System.Globalization;
using System.Windows.Data;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Multi-valued converter that converts an enum into a boolean.
    /// The enum "value" specified on the binding expression determines
    /// the enum "case" that results in a true value.
    /// Use <see cref="T:System.Windows.Controls.RadioButton"/> to bind to a radio button.
    /// </summary>
    [ValueConversion(typeof(Enum), typeof(bool))]
    public class EnumMatchToBooleanConverter : IValueConverter
    {
        /// <summary>
        /// Converts an enum value to a corresponding boolean.
        /// </summary>
        /// <param name="value">The enum value.</param>
        /// <param name="targetType">Expected to be boolean.</param>
        /// <param name="parameter">
        /// The desired enum (as a string) that should result in a return value of true.
        /// </param>
        /// <param name="culture">Ignored.</param>
        /// <returns>True if the enum "value" matches the enum "case".</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A missing value or parameter never matches, so a radio button bound to it shows
            // unchecked.
            if (value == null || parameter == null)
            {
                return false;
            }
            var actual = value.ToString();
            var target = parameter.ToString();
            // The comparison is on names, case-insensitive, so the parameter may differ in case
            // from the enum member.
            return actual.Equals(target, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Converts a boolean back to an enum value.
        /// </summary>
        /// <param name="value">The boolean.</param>
        /// <param name="targetType">The expected enum type.</param>
        /// <param name="parameter">
        /// The desired enum (as a string) that should result in a return value of true.
        /// </param>
        /// <param name="culture">Ignored.</param>
        /// <returns>The enum, or <see cref="Binding.DoNothing"/> if the boolean is false.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || parameter == null)
            {
                return null;
            }
            // Throws if the bound value is not a bool.
            var active = (bool)value;
            var target = parameter.ToString();
            // Enum.Parse here is case-sensitive, unlike Convert, and throws when the parameter is
            // not a member of targetType. Skipping the update for false keeps an unchecked radio
            // button from overwriting the source.
            return active ? Enum.Parse(targetType, target) : Binding.DoNothing;
        }
    }
}
