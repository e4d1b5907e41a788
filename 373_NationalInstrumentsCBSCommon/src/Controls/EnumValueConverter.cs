using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using NationalInstruments.Core;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// Converts from a enum, using the ChoicesPresentedCommandOperation to check for associated labels.
    /// Converts back by searching for a matching Object.
    /// </summary>
    public class EnumValueConverter : IValueConverter
    {
        /// <summary>
        /// The choices searched in both directions. When several choices share a Value or match a
        /// label, the first in list order wins.
        /// </summary>
        private readonly IChoiceCommandParameter _commandParameter;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumValueConverter"/> class.
        /// Uses <paramref name="commandParameter"/> when converting.
        /// </summary>
        /// <param name="commandParameter">The command parameter.</param>
        public EnumValueConverter(IChoiceCommandParameter commandParameter)
        {
            _commandParameter = commandParameter;
        }

        /// <summary>
        /// Converts a value. 
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value.If the method returns null, the valid null value is used.A return value of <see cref="T:System.Windows.DependencyProperty"/>.<see cref="F:System.Windows.DependencyProperty.UnsetValue"/> indicates that the converter did not produce a value, and that the binding will use the <see cref="P:System.Windows.Data.BindingBase.FallbackValue"/> if it is available, or else will use the default value.A return value of <see cref="T:System.Windows.Data.Binding"/>.<see cref="F:System.Windows.Data.Binding.DoNothing"/> indicates that the binding does not transfer the value or use the <see cref="P:System.Windows.Data.BindingBase.FallbackValue"/> or the default value.
        /// </returns>
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Compares choices by their Value's Equals. A null value matches no choice whose Value
            // is non-null.
            var label = _commandParameter.Choices.FirstOrDefault(c => c.Value.Equals(value));

            // String targets get the label text. Any other target gets the choice object itself,
            // or null when nothing matched.
            if (targetType == typeof(string))
            {
                if (label == null)
                {
                    return null;
                }
                return label.Label;
            }
            return label;
        }

        /// <summary>
        /// Converts a value. 
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value.If the method returns null, the valid null value is used.A return value of <see cref="T:System.Windows.DependencyProperty"/>.<see cref="F:System.Windows.DependencyProperty.UnsetValue"/> indicates that the converter did not produce a value, and that the binding will use the <see cref="P:System.Windows.Data.BindingBase.FallbackValue"/> if it is available, or else will use the default value.A return value of <see cref="T:System.Windows.Data.Binding"/>.<see cref="F:System.Windows.Data.Binding.DoNothing"/> indicates that the binding does not transfer the value or use the <see cref="P:System.Windows.Data.BindingBase.FallbackValue"/> or the default value.
        /// </returns>
        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Strings match the first choice whose label equals them, else the first choice whose
            // label contains them as an ordinal, case-sensitive substring. For example, "On"
            // matches a label "On" even when a label "Online" is listed before it.
            var s = value as string;
            // A non-string value must already be a ChoiceCommandParameterChoice. Anything else
            // gives null.
            var label = s != null ?
                (_commandParameter.Choices.FirstOrDefault(c => c.Label == s) ??
                 _commandParameter.Choices.FirstOrDefault(c => c.Label.Contains(s))) :
                value as ChoiceCommandParameterChoice;

            // With no match, null goes back to the binding as the value.
            if (label == null)
            {
                return null;
            }
            return label.Value;
        }
    }
}
