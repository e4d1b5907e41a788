using System;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;
using SizeF = NationalInstruments.Core.SizeF;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    ///     Defines a valueconverter that converts samples to tool tip properties
    ///     based on the <see cref="SamplingProbeSampleToTooltipPropertyType" />
    /// </summary>
    internal class SamplingProbeSampleToTooltipProperty : IValueConverter
    {
        /// <summary>
        /// Must be set before Convert runs. Every conversion reads axes and plots from it.
        /// </summary>
        public DigitalGraph Graph { get; set; }

        /// <summary>
        /// A single default state is used only to map a row position on the digital axis. Its value
        /// does not matter to the offset.
        /// </summary>
        private readonly DigitalState[] _lowDigitalStates = new DigitalState[1];

        /// <summary>
        ///     Converts the <see cref="SamplingProbePlotData" /> to a string for the ToolTip Content
        /// </summary>
        /// <param name="sample"> sample to convert </param>
        /// <param name="culture"></param>
        /// <returns> a string </returns>
        private object ConvertToContent(DigitalSample sample, System.Globalization.CultureInfo culture)
        {
            // Content is produced only for a non-empty sample whose StateIndex is -1 and which has
            // a parent plot index. Any other sample shows no tooltip text.
            var plot = sample.StateIndex == -1 && sample.ParentIndex >= 0 && !sample.IsEmpty()
                ? Graph.AllPlots[sample.ParentIndex].Value as DigitalPlot
                : null;
            var plotRenderer = plot == null ? null : plot.GetGroupRenderer();
            var plotBrush = plotRenderer == null ? null : plotRenderer.ValuePresenter as ValueFormatter;
            
            var formatter = plotBrush as SamplingProbeFixedPointFormatter;
            if (formatter != null)
            {
                plotBrush = formatter;
            }
            if (plotBrush != null)
            {
                return plotBrush.Format(sample, new ValuePresenterArgs(null, culture));
            }

            // DoNothing leaves the tooltip content as it was, instead of clearing it.
            return Binding.DoNothing;
        }

        /// <summary>
        ///     Converts the <see cref="SamplingProbePlotData" /> to the relative coordinates for the horizontal
        ///     offset of the Tool Tip
        /// </summary>
        /// <param name="time"> time based on the x-axis coordinates </param>
        /// <returns> a double representing the relative x-coordinate </returns>
        private object ConvertToHorizontalOffset(double time)
        {
            var dataMapper = (IDataMapper<double>)Graph.HorizontalAxis.GetDataMapper(Graph);
            // The time is mapped to the axis's relative range before being converted to screen
            // coordinates.
            double newX = dataMapper.Map(time);
            var newPoint = Graph.RelativeToScreen(new Point(newX, 0));

            if (!double.IsNaN(newPoint.X))
            {
                // Clamped at zero, so a time left of the visible range still puts the tooltip at
                // the plot area's left edge.
                return Math.Max(0, newPoint.X) + Graph.PlotAreaMargin.Left + 1;
            }

            return Binding.DoNothing;
        }

        /// <summary>
        ///     Converts the <see cref="SamplingProbePlotData" /> to the relative coordinates for the vertical
        ///     offset of the Tool Tip
        /// </summary>
        /// <param name="sample"> sample containing the parent index </param>
        /// <returns> a double representing the relative y-coordinate </returns>
        private object ConvertToVerticalOffset(DigitalSample sample)
        {
            // A negative parent index is clamped to 0, so the tooltip falls back to the first row.
            double newY = Graph.DigitalAxis.GetDataMapper()
                                .Map(new DigitalSample(_lowDigitalStates, Math.Max(0, sample.ParentIndex)));

            var newPoint = Graph.RelativeToScreen(new Point(0, newY));

            if (!double.IsNaN(newPoint.Y))
            {
                // Clamped at zero, so the tooltip never goes above the plot area.
                return Math.Max(0, newPoint.Y) + 2;
            }

            return Binding.DoNothing;
        }

        /// <summary>
        ///     Converts the <see cref="SamplingProbePlotData" /> according to the
        ///     <see cref="SamplingProbeSampleToTooltipPropertyType" /> provided.
        /// </summary>
        /// <param name="value"> The <see cref="SamplingProbePlotData" /> to convert </param>
        /// <param name="parameter">
        ///     The <see cref="SamplingProbeSampleToTooltipPropertyType" /> to convert
        ///     the data to
        /// </param>
        /// <param name="targetType"></param>
        /// <param name="culture"></param>
        /// <returns> The data converted based on <see cref="SamplingProbeSampleToTooltipPropertyType" /> </returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            object ret;
            SamplingProbePlotData newData = (SamplingProbePlotData)value;
            // The parameter must be a SamplingProbeSampleToTooltipPropertyType. Any other value
            // throws.
            switch ((SamplingProbeSampleToTooltipPropertyType)parameter)
            {
                case SamplingProbeSampleToTooltipPropertyType.Content:
                    ret = ConvertToContent(newData.Sample, culture);
                    break;

                case SamplingProbeSampleToTooltipPropertyType.HorizontalOffset:
                    ret = ConvertToHorizontalOffset(newData.Time);
                    break;

                case SamplingProbeSampleToTooltipPropertyType.VerticalOffset:
                    ret = ConvertToVerticalOffset(newData.Sample);
                    break;

                default:
                    throw new ArgumentOutOfRangeException("parameter", parameter, null);
            }

            return ret;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
