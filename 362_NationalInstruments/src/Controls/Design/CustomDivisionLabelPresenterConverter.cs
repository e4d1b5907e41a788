/*
 * Converts between a CustomDivisionLabelPresenter and its label text for WPF binding: Convert
 * returns the presenter's Label, and ConvertBack wraps any string in a new presenter.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;

namespace NationalInstruments.Controls.Design
{
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix",
        Justification = "Legacy Code.")]
    internal class CustomDivisionLabelPresenterConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var labelValue = value as CustomDivisionLabelPresenter;
            if (labelValue != null)
            {
                return labelValue.Label;
            }
            // Null or any other type shows as an empty string rather than failing.
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var labelValue = value as string;
            if (labelValue != null)
            {
                return new CustomDivisionLabelPresenter(labelValue);
            }
            // Non-string input yields null, so no presenter is produced.
            return null;
        }
    }
}
