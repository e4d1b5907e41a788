/*
 * A one-way multi-binding converter that asks the page control for a tile's margin. It expects
 * exactly two values, the tile first and the control second; converting back is not supported.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using NationalInstruments.Core;
using NationalInstruments.SoftFrontPanel.Launcher;

namespace NationalInstruments.Restricted.SoftFrontPanel.Launcher
{
    public class SoftFrontPanelTileMarginConverter : IMultiValueConverter
    {
        /// <inheritdoc />
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A wrong count is only logged. The casts below still throw InvalidCastException if
            // the values have the wrong types.
            Log.Assert(1303836933, values.Count() == 2, "Expected two binding values for binding");
            var tile = (SoftFrontPanelTile)values[0];
            var control = (SoftFrontPanelPageControl)values[1];
            var margin = control.CalculateSoftFrontPanelTileMargin(tile);
            return margin;
        }

        /// <inheritdoc />
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
            CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
