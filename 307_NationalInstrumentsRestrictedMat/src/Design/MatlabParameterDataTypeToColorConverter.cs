/*
 * Maps a MatlabParameter to the solid brush that stands for its data type in a WPF binding. It
 * gets the type assets for the parameter's data type from the host's shared
 * StockDiagramUIResources export and returns their SolidColor. ConvertBack throws, so only one-way
 * bindings work.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Matlab.Design
{
    /// <summary>
    /// Converts an element to a color based on its datatype.
    /// </summary>
    [ValueConversion(typeof(MatlabParameter), typeof(Brush))]
    public class MatlabParameterDataTypeToColorConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any other value, null included, yields null, so no brush is supplied to the target.
            if (!(value is MatlabParameter matlabParameter))
                return null;
            var dataType = matlabParameter.DataType;
            var typeAssets = matlabParameter.Host.GetSharedExportedValue<StockDiagramUIResources>().GetTypeAssets(null, dataType);
            return typeAssets.SolidColor;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
