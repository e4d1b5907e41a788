/*
 * Turns a file item status into the text shown for it: Recording and Exporting map to their
 * localized active-state strings, and every other status maps to an empty string; converting text
 * back into a status is not supported.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.CBSCommon.DataFilesPane.Model.Internal;
using NationalInstruments.ConfigurationUI.DataFilesPane.Resources;

namespace NationalInstruments.CBSCommon.DataFilesPane.ViewModel
{
    /// <summary>
    /// Converts data file status to corresponding text.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Convert",
        Justification = "Reviewed. Suppression is OK here.")]
    [ValueConversion(typeof(DataFilesPaneFileItemStatus), typeof(string))]
    public class FileItemStatusToTextConverter : IValueConverter
    {
        /// <inheritdoc cref="IValueConverter.Convert"/>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-status value becomes the enum's zero value through GetValueOrDefault
            // and is then matched like any other status.
            switch ((value as DataFilesPaneFileItemStatus?).GetValueOrDefault())
            {
                case DataFilesPaneFileItemStatus.Recording:
                    return string.Format(CultureInfo.CurrentCulture, "{0}", LocalizedStrings.RecordingActiveString);
                case DataFilesPaneFileItemStatus.Exporting:
                    return string.Format(CultureInfo.CurrentCulture, "{0}", LocalizedStrings.ExportingActiveString);
                default:
                    return String.Empty;
            }
        }
        
        /// <inheritdoc/>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any binding that tries to convert text back into a status fails here, so only
            // status-to-text conversion works.
            throw new NotSupportedException();
        }
    }
}
