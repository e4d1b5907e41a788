/*
 * Picks the background brush for one of three project sections named by the converter parameter,
 * switching between two brushes depending on which earlier sections have changes in the
 * ProjectPropertiesViewModel.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design.ProjectCompare
{
    /// <summary>
    /// A converter to set the background color for the project DataCaptures, SystemDesigner, Addons items.
    /// </summary>
    public class OtherChangesToBackgroundColorConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var viewModel = (ProjectPropertiesViewModel)value;
            // The parameter must be one of the three section names; any other string, including
            // null, throws InvalidOperationException.
            switch ((string)parameter)
            {
                case "DataCaptures":
                    // The first section always gets the plain background brush.
                    return PlatformBrushes.NIBackgroundBrush.Brush;
                case "SystemDesigner":
                    // Cool white only when the section above has changes, otherwise the plain
                    // background.
                    return (viewModel.HasDataCapturesChanges)
                        ? PlatformBrushes.NICoolWhiteBrush.Brush
                        : PlatformBrushes.NIBackgroundBrush.Brush;
                case "Addons":
                    // Cool white when exactly one earlier section changed: data captures only or
                    // system designer only gives cool white, while both or neither gives the plain
                    // background.
                    return (viewModel.HasDataCapturesChanges ^ viewModel.HasSystemDesignerChanges)
                        ? PlatformBrushes.NICoolWhiteBrush.Brush
                        : PlatformBrushes.NIBackgroundBrush.Brush;
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <inheritdocs/>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
