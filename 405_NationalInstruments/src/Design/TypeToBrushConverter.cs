using System;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (this generation declares it in no part; 094 holds the older framework's): the brush of a data type, for a
    // binding of a view's background to its view model's DataType (309's numeric literal, 238's data probe).

    /// <summary>Converts a data type to the brush its view model paints it with; the converter parameter is the view model.</summary>
    public class TypeToBrushConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var viewModel = parameter as IViewModel;
            var host = (viewModel as ElementViewModel)?.Host;
            var resources = host == null || host.IsDisposed ? null : host.GetSharedExportedValue<StockDiagramUIResources>();
            if (!(value is ValriTor type) || resources == null)
            {
                return null;
            }
            return resources.TypeToBrush(viewModel, type).Brush;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A brush names no data type.
            throw new NotSupportedException();
        }
    }
}
