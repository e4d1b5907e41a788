/*
 * Shortens a cursor label for display. This WPF value converter returns strings of up to fifteen
 * characters unchanged and cuts longer ones to fifteen characters plus an ellipsis. Converting
 * back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace NationalInstruments.DataManagement.Design
{
    internal sealed class GraphCursorBoxLabelConverter : IValueConverter
    {
        private const int MaxPlotNameCharCount = 15;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var customString = (string)value;

            if (customString.Length <= MaxPlotNameCharCount)
            {
                return customString;
            }
            
            // For example, a 20-character name keeps its first 15 characters, and adding "..."
            // gives 18 characters in all.
            return customString.Substring(0, MaxPlotNameCharCount) + "...";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
