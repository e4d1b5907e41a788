/*
 * Supplies three WPF converters for the sampling probe graph. One turns a plot's active and
 * hovered state, given as indexes, into a thicker stroke or a highlight brush. One writes a signal
 * index inside angle brackets. The last turns a SamplingProbePlotData into tooltip content or a
 * screen offset, chosen by the converter parameter. None of them converts back.
 */
using NationalInstruments.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;
using JetBrains.Annotations;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Math = System.Math;

namespace NationalInstruments.DataManagement.Design
{
    internal class WaveformPropertiesToStrokeProperty : IMultiValueConverter
    {
        public const double ActivePlotThicknessDelta = 1.0;
        public const double HoveredPlotThicknessDelta = 0.5;

        public static readonly WaveformPropertiesToStrokeProperty Instance = new WaveformPropertiesToStrokeProperty();
        
        /// <summary>
        /// Starts from the normal thickness and adds 1.0 when plotIndex equals the first index and
        /// 0.5 when it equals the second; both can apply, so 1.0 becomes 2.5. A plotIndex of -1 is
        /// never thickened.
        /// </summary>
        private static object ConvertThickness(int activeIndex, int hoveredIndex, int plotIndex, double normalThickness)
        {
            var thickness = normalThickness;
            if (plotIndex != -1)
            {
                if (plotIndex == activeIndex)
                {
                    thickness += ActivePlotThicknessDelta;
                }

                if (plotIndex == hoveredIndex)
                {
                    thickness += HoveredPlotThicknessDelta;
                }
            }
            return thickness;
        }

        /// <summary>
        /// Only a match with the second index gives the highlight brush, and -1 never matches.
        /// </summary>
        private static object ConvertBrush(int activeIndex, int hoveredIndex, int plotIndex, object normalBrush)
        {
            if (plotIndex != -1 && hoveredIndex == plotIndex)
            {
                return Brushes.DodgerBlue;
            }
            return normalBrush;
        }

        /// <summary>
        /// values[0] must be an int index and values[1], if present, another, defaulting to -1.
        /// parameter must be an object array holding a Func&lt;int&gt; for the plot index,
        /// evaluated at each conversion, and the normal value. A double target is treated as
        /// thickness and a Brush target as brush; any other target type gets the normal value back.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var activePlot = (int) values[0];
            var hoveredPlot = values.Length > 1 ? (int) values[1] : -1;
            var parameterArray = (object[]) parameter;
            var plotIndex = ((Func<int>) parameterArray[0]).Invoke();
            var normalProperty = parameterArray[1];
            if (targetType == typeof(double))
            {
                return ConvertThickness(hoveredPlot, activePlot, plotIndex, (double)normalProperty);
            }
            if (targetType == typeof(Brush))
            {
                return ConvertBrush(hoveredPlot, activePlot, plotIndex, normalProperty);
            }
            return normalProperty;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    internal class SignalIndexToText : IValueConverter
    {
        public static readonly SignalIndexToText Instance = new SignalIndexToText();

        public object Convert(object value, Type targetType, [CanBeNull] object parameter, [CanBeNull] CultureInfo culture)
        {
            // Example: 3 becomes <3>.
            return "<{0}>".FormatWithCurrentCulture(value);
        }

        public object ConvertBack(object value, Type targetType, [CanBeNull] object parameter, [CanBeNull] CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    internal class SamplingProbeSampleToTooltipProperty : IValueConverter
    {
        /// <summary>
        /// A one-element state array, used only to build a sample that selects a row on the digital
        /// axis.
        /// </summary>
        private readonly DigitalState[] _lowDigitalStates = new DigitalState[1];

        /// <summary>
        /// Must be set before any conversion, since every offset and content lookup reads it.
        /// </summary>
        [JetBrains.Annotations.NotNull]
        public DigitalGraph Graph { get; set; }

        public SamplingProbeDataViewModel ProbeDataViewModel { get; set; }

        /// <summary>
        /// A view from the probe data model takes precedence. Otherwise only a non-empty
        /// group-level sample, with StateIndex -1 and a ParentIndex of at least 0, is formatted
        /// with its parent group's renderer formatter. Anything else yields UnsetValue, so the
        /// binding falls back to its default.
        /// </summary>
        private object ConvertToContent(DigitalSample sample, CultureInfo culture)
        {
            var element = ProbeDataViewModel.GetHoveredViewForData(sample);
            if (element != null)
            {
                return element;
            }
            var hoveredPlot = sample.StateIndex == -1 && sample.ParentIndex >= 0 && !sample.IsEmpty()
                ? Graph.AllPlots[sample.ParentIndex].Value as DigitalPlot
                : null;
            var formatter = hoveredPlot?.GetGroupRenderer()?.ValuePresenter as ValueFormatter;
            if (formatter != null)
            {
                var fixedPointFormatter = formatter as SamplingProbeFixedPointFormatter;
                if (fixedPointFormatter != null)
                {
                    formatter = fixedPointFormatter;
                }
                return formatter.Format(sample, new ValuePresenterArgs(null, culture));
            }
            else
            {
                return DependencyProperty.UnsetValue;
            }
        }

        /// <summary>
        /// Maps time to a relative position on the horizontal axis and then to screen, clamps it at
        /// 0, and shifts it past the plot area's left margin plus one. A NaN position returns
        /// Binding.DoNothing, leaving the offset as it was.
        /// </summary>
        private object ConvertToHorizontalOffset(double time)
        {
            var pixelX = ((IDataMapper<double>)((IScale)Graph.HorizontalAxis).GetDataMapper(Graph)).Map(time);
            var screenX = Graph.RelativeToScreen(new Point(pixelX, 0)).X;
            if (!double.IsNaN(screenX))
            {
                return Math.Max(0, screenX) + Graph.PlotAreaMargin.Left + 1;
            }
            return Binding.DoNothing;
        }

        /// <summary>
        /// Maps a one-state sample at the sample's ParentIndex, clamped to at least 0, to find its
        /// group's row, then clamps the screen position at 0 and adds 2. A NaN position leaves the
        /// offset unchanged.
        /// </summary>
        private object ConvertToVerticalOffset(DigitalSample sample)
        {
            var pixelY = Graph.DigitalAxis.GetDataMapper()
                .Map(new DigitalSample(_lowDigitalStates, Math.Max(0, sample.ParentIndex)));
            var screenY = Graph.RelativeToScreen(new Point(0, pixelY)).Y;
            if (!double.IsNaN(screenY))
            {
                return Math.Max(0, screenY) + 2;
            }
            return Binding.DoNothing;
        }

        /// <summary>
        /// value must be a SamplingProbePlotData and parameter a
        /// SamplingProbeSampleToTooltipPropertyType; an unknown type throws.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            object convertedValue;
            var probeData = (SamplingProbePlotData)value;
            switch ((SamplingProbeSampleToTooltipPropertyType)parameter)
            {
                case SamplingProbeSampleToTooltipPropertyType.Content:
                    convertedValue = ConvertToContent(probeData.Sample, culture);
                    break;
                case SamplingProbeSampleToTooltipPropertyType.HorizontalOffset:
                    convertedValue = ConvertToHorizontalOffset(probeData.Time);
                    break;
                case SamplingProbeSampleToTooltipPropertyType.VerticalOffset:
                    convertedValue = ConvertToVerticalOffset(probeData.Sample);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(parameter), parameter, null);
            }
            return convertedValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
