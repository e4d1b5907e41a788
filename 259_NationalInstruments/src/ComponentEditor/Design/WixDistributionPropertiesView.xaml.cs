/*
 * Holds one-way value converters for the distribution files view; every ConvertBack throws. One
 * builds the root-location prefix shown for a row, one turns a relative-location string into an
 * NIPath, and one passes a tooltip through only when a second bound value is true.
 */
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Controls.Editors;
using NationalInstruments.Core.IO;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted.ComponentEditor.Design;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace NationalInstruments.ComponentEditor.Design
{
    [ValueConversion(typeof(DistributionFilesTableRowViewModel), typeof(string))]
    class RowViewModelToRootLocationStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that is not a row view model, including null, yields an empty string
            // instead of throwing.
            if (!(value is DistributionFilesTableRowViewModel rowVm))
            {
                return string.Empty;
            }
            else if (!string.IsNullOrEmpty(rowVm.RelativeLocation))
            {
                // With a relative location present, the root ends with a separator so the relative
                // part can follow it directly.
                return rowVm.RootLocation.GetFormattedRootLocationString() + LongPath.DirectorySeparatorChar;
            }
            else
            {
                // With no relative location, the root is shown alone as a localized string, with
                // no trailing separator.
                return rowVm.RootLocation.VelleviaRootLocationToLocalizedString();
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotImplementedException();
    }

    [ValueConversion(typeof(string), typeof(NIPath))]
    class RelativeLocationToPathConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            NIPath.FromWindowsPath(value as string);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotImplementedException();
    }

    class PathToTooltipConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // ElementAtOrDefault guards arrays shorter than two. A missing, null, non-bool or
            // false second value returns null, so no tooltip appears.
            if (!((values?.ElementAtOrDefault(1) as bool?) ?? false))
            {
                return null;
            }
            // This is reached only when the array has at least two elements, so index 0 exists.
            return values[0];
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) =>
            throw new NotImplementedException();
    }
}
