/*
 * Turns a MatlabParameter into display text for its data type in a WPF binding. Convert gets the
 * type assets for the parameter's data type from the host's shared StockDiagramUIResources export
 * and asks them to describe that type. ConvertBack throws, so only one-way bindings work.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Matlab.Design
{
    /// <summary>
    /// Converts an element to a text description based on its datatype.
    /// </summary>
    [ValueConversion(typeof(MatlabParameter), typeof(string))]
    public class MatlabDataTypeToTextConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any other value, null included, converts to null, so the bound target shows no text.
            if (!(value is MatlabParameter matlabParameter))
                return null;
            var dataType = matlabParameter.DataType;
            var typeAssets = matlabParameter.Host.GetSharedExportedValue<StockDiagramUIResources>().GetTypeAssets(null, dataType);
            return typeAssets.DescribeType(dataType);
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
