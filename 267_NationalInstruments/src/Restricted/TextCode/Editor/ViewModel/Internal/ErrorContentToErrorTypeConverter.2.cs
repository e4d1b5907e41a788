using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.TextCode.Design;
using NationalInstruments.Restricted.TextCode.Design.Internal;
using NationalInstruments.TextCode.Design;

namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal
{
    /// <summary>
    /// Error Content to error type Converter
    /// </summary>
    internal class ErrorContentToErrorTypeConverter : IValueConverter
    {
        /// <summary>
        /// Get {Value}tag from error content
        /// </summary>
        public string GetValueTag { get; set; }

        /// <summary>
        /// Separator used to differentiate between various values in error context.
        /// </summary>
        public string Separator { get; set; }

        /// <summary>
        /// Converts a value. 
        /// </summary>
        /// <param name="value">The value that is produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null, non-string and empty values pass through unchanged.
            if (value == null || !(value is string))
            {
                return value;
            }
            var errorContent = System.Convert.ToString(value, culture);
            if (String.IsNullOrEmpty(errorContent))
            {
                return value;
            }

            // The first entry containing "tag=" anywhere is returned with every occurrence of
            // "tag=" removed. Example: tag "Type", separator ";", content "Code=5;Type=Syntax"
            // gives "Syntax".
            var searchString = GetValueTag + "=";
            // Empty entries from adjacent separators are dropped.
            foreach (var entryInErrorContext in errorContent.Split(new[] { Separator }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (entryInErrorContext.Contains(searchString))
                {
                    return entryInErrorContext.Replace(searchString, String.Empty);
                }
            }
            // If no entry holds the tag, the whole original content is shown.
            return value;
        }

        /// <summary>
        /// Converts a value. 
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one way binding is required in current scenario.
            return null;
        }
    }
}
