using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using NationalInstruments.DataValues;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// A value converter to extract the root location string
    /// of a <see cref="DistributionFilesTableRowViewModel"/>.
    /// </summary>
    [ValueConversion(typeof(DistributionFilesTableRowViewModel), typeof(string))]
    internal class RowViewModelToRootLocationStringConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value other than a row view model produces null rather than an exception.
            var rowViewModel = value as DistributionFilesTableRowViewModel;
            // A null result is also returned when the item's parent is not a
            // DistributionViewModel.
            return (rowViewModel?.RowContent.AssociatedItem.ParentViewModel as DistributionViewModel)
                ?.DistributionOutputViewModel.GetFormattedRootLocationForMember(rowViewModel?.RowContent.AssociatedItem);
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way converter; writing back from the view is not supported.
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// A value converter to extract the relative directory
    /// of a <see cref="DistributionFilesTableRowViewModel"/>.
    /// </summary>
    [ValueConversion(typeof(DistributionFilesTableRowViewModel), typeof(NIPath))]
    internal class RowViewModelToRelativePathConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var rowViewModel = value as DistributionFilesTableRowViewModel;
            // The formatted relative location is a Windows-style path string and is converted to
            // an NIPath for binding.
            return NIPath.FromWindowsPath((rowViewModel?.RowContent.AssociatedItem.ParentViewModel as DistributionViewModel)
                ?.DistributionOutputViewModel.GetFormattedRelativeLocationForMember(rowViewModel?.RowContent.AssociatedItem));
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way converter.
            throw new NotImplementedException();
        }
    }
    
    /// <summary>
    /// Returns the first value if the second is truthy, else null. Used to change a TextBlock's ToolTip conditionally
    /// on IsTextTrimmed.
    /// </summary>
    internal class PathToTooltipConverter : IMultiValueConverter
    {
        /// <inheritdoc/>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A null array, a missing second value or a non-bool value all count as not trimmed,
            // so no tooltip is shown.
            var isTrimmed = (values?.ElementAtOrDefault(1) as bool?) is true;
            if (!isTrimmed)
            {
                return null;
            }

            // The first value is indexed directly; once the trimmed flag is true the array has at
            // least two elements.
            return values[0];
        }

        /// <inheritdoc />
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // One-way converter.
            throw new NotImplementedException();
        }
    }
}
