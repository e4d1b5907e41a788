namespace NationalInstruments.DAQmx.SystemDesigner.SctWindow
{
    using System;
    using System.Globalization;
    using System.Text.RegularExpressions;
    using System.Windows.Data;

    /// <summary>
    /// Converter to change the Visible Rows portion of the expander header independent of the header label.
    /// </summary>
    public class ExpanderHeaderVisibleRowsConverter : IValueConverter
    {
        /// <summary>
        /// The expand regular expression.
        /// </summary>
        public const string VisibleRowsLabelFormat = @"\([0-9]+\sof\s[0-9]+\sshown\)";

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string input = value as string;

            // The pattern matches the English text "(N of M shown)", so a label in any other
            // wording passes through unchanged.
            Regex regex = new(VisibleRowsLabelFormat);
            Match match = regex.Match(input);
            if (!match.Success)
            {
                return input;
            }

            var lastIndexOfVisibleRowsCountLabel = match.Index;
            var lengthOfVisibleRowsLabel = match.Length;
            // One character before the match is dropped, which assumes a single separator space
            // between the header and the label, as added in ConfigurationWindow.
            var header = lastIndexOfVisibleRowsCountLabel > 0
                         ? input.Substring(0, lastIndexOfVisibleRowsCountLabel - 1)
                         : string.Empty;

            var visibleRowsLabel = input.Substring(lastIndexOfVisibleRowsCountLabel, lengthOfVisibleRowsLabel);

            // With the parameter "VisibleRowsLabel" only the count part is returned; any other
            // parameter returns the header text without it.
            if (parameter as string == "VisibleRowsLabel")
            {
                return visibleRowsLabel;
            }
            else
            {
                return header;
            }
        }

        /// <summary>
        /// Converting back is not supported.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
