using System;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Converter from HardwareMatchStates enum to tooltip string.
    /// </summary>
    internal class MatchStateToStringConverter : IValueConverter
    {
        /// <summary>
        /// Converts a HardwareMatchStates enum to its corresponding tooltip string.
        /// </summary>
        /// <param name="value">The HardwareMatchStates enum.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">Additional Parameter.</param>
        /// <param name="culture">Culture to be used in conversion.</param>
        /// <returns>string corresponding to the instance of HardwareMatchStates enum.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The bound value is the row view model, not the enum; anything else, or a row with no
            // content, gives null.
            ISystemModelContent content = (value as SystemDocumentSctTableRowViewModel)?.Content;
            if (content == null)
            {
                return null;
            }

            return HardwareMatchingCommands.GetTooltipTextForMatchState(content);
        }

        /// <summary>
        /// Converts back from string to HardwareMatchStates enum. 
        /// </summary>
        /// <param name="value">Value to be converted.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">Additional Parameter.</param>
        /// <param name="culture">Culture to be used in conversion.</param>
        /// <exception cref="NotSupportedException">
        /// </exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
