using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataManagement.Resources;
using System.Windows.Data;
using System.Globalization;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>Converts the <see cref="IEnumerable{PlotValue}"/> from a <see cref="MultiPlotCursor"/> to a cursor label, based on the specified plot.</summary>
    internal sealed class MultiPlotCursorYValueConverter : IValueConverter
    {
        /// <summary>
        /// A weak reference lets the plot be collected while this converter is still bound.
        /// </summary>
        private readonly WeakReference _plotRef;
        private readonly IMeasurementValueFormatter _customFormatter;

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiPlotCursorYValueConverter"/> class.
        /// </summary>
        /// <param name="plot">The associated plot for the label.</param>
        /// <param name="customYValueFormatter">Returns the value to be used for displaying the y-value of the <see cref="MultiPlotCursor"/>.</param>
        public MultiPlotCursorYValueConverter(Plot plot, IMeasurementValueFormatter customYValueFormatter)
        {
            _plotRef = new WeakReference(plot);
            _customFormatter = customYValueFormatter;
        }

        private object Format(double value, CultureInfo culture)
        {
            var formatArgs = new ValuePresenterArgs(null, culture);
            if (_customFormatter != null)
            {
                return _customFormatter.FormatValueWithUnit(value, formatArgs);
            }

            // Without a custom formatter, an adaptive-precision formatter is built for each call.
            return new AdaptivePrecisionDoubleValueFormatter(null).FormatValueWithUnit(value, formatArgs);
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var values = value as IEnumerable<PlotValue>;
            var plot = _plotRef.Target as Plot;
            // A collected plot shows the no-value text instead of throwing.
            if (plot == null)
            {
                return LocalizedStrings.NoValueFloatingPoint;
            }

            // The cursor entry is found by plot label, and element 1 of its value is taken as the
            // Y value; a missing entry or a non-double value gives the no-value text.
            var plotResult = values?.FirstOrDefault(p => plot.Label.Equals(((IPlot)p.PlotObserver).Label))?.Value[1] as double?;
            if (plotResult == null)
            {
                return LocalizedStrings.NoValueFloatingPoint;
            }

            // Formats with the current culture, not the culture WPF passes to the converter.
            return Format(plotResult.Value, CultureInfo.CurrentCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The label is display only, so converting back is unsupported.
            throw new NotSupportedException();
        }
    }
}
