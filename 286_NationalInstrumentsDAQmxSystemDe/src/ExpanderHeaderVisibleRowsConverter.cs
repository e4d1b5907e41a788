/*
 * Splits an expander header string into its title and a trailing "(N of M shown)" label. The
 * converter returns the label when the parameter is "VisibleRowsLabel" and the title otherwise. A
 * header with no such label passes through unchanged.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Data;

namespace NationalInstruments.DAQmx.SystemDesigner.SctWindow
{
    public class ExpanderHeaderVisibleRowsConverter : IValueConverter
    {
        public const string VisibleRowsLabelFormat = @"\([0-9]+\sof\s[0-9]+\sshown\)";

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var stringValue = value as string;
            string result;
            // Show VisibleRowsLabel (#/# shown) when parameter is set to VisibleRowsLabel
            var rg = new Regex(VisibleRowsLabelFormat);
            var m = rg.Match(stringValue);
            if (!m.Success)
            {
                return stringValue;
            }

            var labelStartIndex = m.Index;
            var labelLength = m.Length;
            // Stops one character before the label to drop the separating space: "Rack 1 (3 of 10
            // shown)" matches at index 7, giving "Rack 1", while a label at index 0 gives an empty
            // title.
            result = labelStartIndex > 0 ? stringValue.Substring(0, labelStartIndex - 1) : string.Empty;
            var labelValue = stringValue.Substring(labelStartIndex, labelLength);
            if ((parameter as string) == "VisibleRowsLabel")
            {
                return labelValue;
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
