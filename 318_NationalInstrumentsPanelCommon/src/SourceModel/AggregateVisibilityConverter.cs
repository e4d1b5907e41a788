using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.PanelCommon.SourceModel
{
    // Written new: LabelViewModel combines its owner's visibility with its own through it.

    /// <summary>
    /// Combines visibilities: visible when all of them are, else the first one that is not.
    /// </summary>
    public sealed class AggregateVisibilityConverter : IMultiValueConverter
    {
        /// <inheritdoc />
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return values.OfType<Visibility>().FirstOrDefault(visibility => visibility != Visibility.Visible);
        }

        /// <inheritdoc />
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
