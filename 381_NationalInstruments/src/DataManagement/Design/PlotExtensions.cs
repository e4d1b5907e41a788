/*
 * Gives DigitalGraph and DigitalPlot the attached properties and extension methods used by the
 * sampling probe view, and defines three small event-argument carriers. A plot's group and signal
 * renderers are created lazily and seeded from its actual renderer, so render values can be set
 * per plot; ResetRenderers drops them again. Hovered and active plots are stored as waveform
 * indices on the SamplingProbeDataViewModel in the graph's DataContext, and are found again by
 * matching each plot's Index. Screen points are turned into a plot index or the nearest
 * DigitalSample through the digital axis's data mapper and the horizontal axis.
 */
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataTypes;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace NationalInstruments.DataManagement.Design
{
#pragma warning disable CS1591
    public class PlotRadixChangedEventArgs : System.EventArgs
    {
        public PlotRadixChangedEventArgs(SamplingProbeWaveform waveform)
        {
            Waveform = waveform;
        }

        public SamplingProbeWaveform Waveform { get; private set; }
    }

    public class PlotLabelChangedEventArgs : System.EventArgs
    {
        public PlotLabelChangedEventArgs(double newWidth)
        {
            Width = newWidth;
        }

        public double Width { get; private set; }
    }

    public class PlotSourceChangedEventArgs : System.EventArgs
    {
        public PlotSourceChangedEventArgs(object sourceData)
        {
            SourceData = sourceData;
        }

        public object SourceData { get; private set; }
    }

    internal static class SamplingProbeGraphExtensions
    {
        /// <summary>
        /// The default of -1 is what GetPlotOrder returns for a plot that was never given an order.
        /// </summary>
        public static readonly DependencyProperty PlotOrderProperty = DependencyProperty.RegisterAttached
        (
            name: "PlotOrder",
            propertyType: typeof(int),
            ownerType: typeof(SamplingProbeGraphExtensions),
            defaultMetadata: new PropertyMetadata(-1)
        );

        /// <summary>
        /// The nullable type with a null default lets GetPlotRadixFromDataType tell "never set"
        /// apart from an explicit radix.
        /// </summary>
        public static readonly DependencyProperty PlotRadixProperty = DependencyProperty.RegisterAttached
        (
            name: "PlotRadix",
            propertyType: typeof(RadixBase?),
            ownerType: typeof(SamplingProbeGraphExtensions),
            defaultMetadata: new PropertyMetadata(null)
        );

        /// <summary>
        /// Every plot without its own messages shares this one empty sequence from the default
        /// metadata.
        /// </summary>
        public static readonly DependencyProperty PlotMessagesProperty = DependencyProperty.RegisterAttached
        (
            name: "PlotMessages",
            propertyType: typeof(IEnumerable<string>),
            ownerType: typeof(SamplingProbeGraphExtensions),
            defaultMetadata: new PropertyMetadata(Enumerable.Empty<string>())
        );

        /// <summary>
        /// GetDigitalSampleAt returns this shared instance when no sample is found. Its NaN
        /// position marks it as empty.
        /// </summary>
        public static readonly SamplingProbePlotData NullSamplingProbeData = new(new DigitalSample(), double.NaN);

        #region RenderProperties

        /// <summary>
        /// Creates the plot's own renderer on first use. If the actual renderer's group renderer is
        /// missing or not digital, the new renderer keeps its defaults. An existing renderer of
        /// another type raises InvalidCastException rather than being replaced.
        /// </summary>
        public static DigitalPlotRenderer GetGroupRenderer(this DigitalPlot plot)
        {
            if (plot.GroupRenderer == null)
            {
                var copyRenderer = plot.ActualRenderer.GroupRenderer as DigitalPlotRenderer;
                plot.GroupRenderer = CreateDigitalPlotRenderer(copyRenderer);
            }
            else if (plot.GroupRenderer is not DigitalPlotRenderer)
            {
                throw new System.InvalidCastException("DigitalPlotRenderer is expected");
            }
            return plot.GroupRenderer as DigitalPlotRenderer;
        }

        public static DigitalPlotRenderer GetSignalRenderer(this DigitalPlot plot)
        {
            if (plot.SignalRenderer == null)
            {
                var copyRenderer = plot.ActualRenderer.SignalRenderer as DigitalPlotRenderer;
                plot.SignalRenderer = CreateDigitalPlotRenderer(copyRenderer);
            }
            else if (plot.SignalRenderer is not DigitalPlotRenderer)
            {
                throw new System.InvalidCastException("DigitalPlotRenderer is expected");
            }
            return plot.SignalRenderer as DigitalPlotRenderer;
        }

        /// <summary>
        /// Clears the ValuePresenter that CreateDigitalPlotRenderer shares from the source renderer
        /// before detaching each renderer. The next GetGroupRenderer or GetSignalRenderer call then
        /// builds a fresh copy.
        /// </summary>
        public static void ResetRenderers(this DigitalPlot plot)
        {
            if (plot.GroupRenderer is DigitalPlotRenderer renderer)
            {
                renderer.ValuePresenter = null;
            }
            plot.GroupRenderer = null;
            if (plot.SignalRenderer is DigitalPlotRenderer signalRenderer)
            {
                signalRenderer.ValuePresenter = null;
            }
            plot.SignalRenderer = null;
        }

        #endregion

        /// <summary>
        /// Returns null when the DataContext is not a SamplingProbeDataViewModel.
        /// </summary>
        public static DigitalPlot GetTemplatePlot(this DigitalGraph self)
        {
            return (self.DataContext as SamplingProbeDataViewModel)?.TemplatePlot;
        }

        #region Table GroupRender Properties

        /// <summary>
        /// Reading goes through GetGroupRenderer, so even a read creates the per-plot renderer as a
        /// side effect.
        /// </summary>
        public static object GetGroupRendererValue(this DigitalPlot plot, DependencyProperty dp)
        {
            return plot.GetGroupRenderer().GetValue(dp);
        }

        public static void SetGroupRendererValue(this DigitalPlot plot, DependencyProperty dp, object value)
        {
            plot.GetGroupRenderer()?.SetValue(dp, value);
        }

        /// <summary>
        /// Copies the template plot's group renderer value for dp onto this plot. The template plot
        /// is reached through the parent graph's view model.
        /// </summary>
        private static void RestoreGroupRendererProperty(this DigitalPlot plot, DependencyProperty dp)
        {
            var self = plot.GraphParent as DigitalGraph;
            var templatePlot = self?.GetTemplatePlot();

            plot.ModifyGroupRendererProperty(dp, templatePlot.GetGroupRendererValue(dp));
        }

        private static void ModifyGroupRendererProperty(this DigitalPlot plot, DependencyProperty dp, object value)
        {
            plot.GetGroupRenderer()?.SetValue(dp, value);
        }

        #endregion

        #region Waveform Render Properties
        
        public static object GetSignalRendererValue(this DigitalPlot plot, DependencyProperty dp)
        {
            return plot.GetSignalRenderer().GetValue(dp);
        }

        public static void SetSignalRendererValue(this DigitalPlot plot, DependencyProperty dp, object value)
        {
            plot.GetSignalRenderer()?.SetValue(dp, value);
        }

        /// <summary>
        /// Copies six appearance settings. ValuePresenter is shared by reference rather than
        /// duplicated, which is why ResetRenderers clears it.
        /// </summary>
        private static DigitalPlotRenderer CreateDigitalPlotRenderer(DigitalPlotRenderer copyRenderer)
        {
            var renderer = new DigitalPlotRenderer();

            if (copyRenderer != null)
            {
                renderer.Stroke = copyRenderer.Stroke;
                renderer.StrokeThickness = copyRenderer.StrokeThickness;
                renderer.ValuePresenter = copyRenderer.ValuePresenter;
                renderer.ValueVisibility = copyRenderer.ValueVisibility;
                renderer.RenderMode = copyRenderer.RenderMode;
                renderer.TransitionLocation = copyRenderer.TransitionLocation;
            }

            return renderer;
        }

        #endregion

        /// <summary>
        /// FirstOrDefault gives null when no plot has the stored index, for example the -1 stored
        /// when nothing is hovered.
        /// </summary>
        public static IPlot GetHoveredPlot(this DigitalGraph self)
        {
            if (self.DataContext is not SamplingProbeDataViewModel viewModel)
                 return null;

            var data = self.AllPlots.FirstOrDefault(o => o.Index == viewModel.HoveredWaveform);
            return data?.Value;
        }

        public static void SetHoveredPlot(this DigitalGraph self, IPlot value)
        {
            // A null plot is stored as index -1.
            if (self.DataContext is SamplingProbeDataViewModel viewModel)
                viewModel.HoveredWaveform = value?.Index ?? -1;
        }

        public static IPlot GetActivePlot(this DigitalGraph self)
        {
            // Returns null whenever ActiveWaveformVisible is false, even if ActiveWaveform holds a
            // valid index.
            if (self.DataContext is not SamplingProbeDataViewModel viewModel || !viewModel.ActiveWaveformVisible)
                return null;

            var data = self.AllPlots.FirstOrDefault(o => o.Index == viewModel.ActiveWaveform);
            return data?.Value;
        }

        public static void SetActivePlot(this DigitalGraph self, IPlot value)
        {
            if (self.DataContext is SamplingProbeDataViewModel viewModel)
                viewModel.ActiveWaveform = value?.Index ?? -1;
        }

        public static int GetPlotOrder(this DigitalPlot self)
        {
            return (int)self.GetValue(PlotOrderProperty);
        }

        public static void SetPlotOrder(this DigitalPlot self, int value)
        {
            self.SetValue(PlotOrderProperty, value);
        }

        public static RadixBase? GetPlotRadix(this DigitalPlot self)
        {
            return (RadixBase?)self.GetValue(PlotRadixProperty);
        }

        public static void SetPlotRadix(this DigitalPlot self, RadixBase value)
        {
            self.SetValue(PlotRadixProperty, value);
        }

        /// <summary>
        /// An explicitly set radix always wins. Otherwise fixed-point and integer types show as
        /// Decimal and every other type as Hexadecimal; for example, an unset radix with an integer
        /// type gives Decimal.
        /// </summary>
        public static RadixBase GetPlotRadixFromDataType(this DigitalPlot plot, DataTypes.ValriTor type)
        {
            var radix = plot.GetPlotRadix();
            if (!radix.HasValue)
            {
                return type.IsAnyFixedPoint() || type.IsInteger() ? RadixBase.Decimal : RadixBase.Hexadecimal;
            }

            return radix.Value;
        }

        #region GetPlotCursor

        /// <summary>
        /// First throws InvalidOperationException when the graph has no MultiPlotCursor child.
        /// </summary>
        public static MultiPlotCursor GetPlotCursor(this DigitalGraph self)
        {
            return self.Children.First(child => child is MultiPlotCursor) as MultiPlotCursor;
        }

        #endregion

        /// <summary>
        /// Only the vertical coordinate is used. The screen point becomes relative coordinates, its
        /// Y is inverse-mapped on the digital axis, and the found sample's ParentIndex is the plot
        /// index. A failed mapping gives -1.
        /// </summary>
        public static int GetPlotIndexAt(this DigitalGraph self, Point point)
        {
            var relativePoint = self.ScreenToRelative(point);
            var newValue = self.DigitalAxis.GetDataMapper().TryInverseMap(relativePoint.Y, out var value);
            return newValue ? value.ParentIndex : -1;
        }

        /// <summary>
        /// The Y mapping picks the plot, as in GetPlotIndexAt. The nearest value along the
        /// horizontal axis at the relative X is then searched within that plot only: Value[0] is
        /// the horizontal position and Value[1] the sample. With no plot, no result, or a
        /// non-DigitalSample value, NullSamplingProbeData is returned.
        /// </summary>
        public static SamplingProbePlotData GetDigitalSampleAt(this DigitalGraph self, Point point)
        {
            var relativePoint = self.ScreenToRelative(point);
            var result = self.DigitalAxis.GetDataMapper().TryInverseMap(relativePoint.Y, out var sample);
            var index = result ? sample.ParentIndex : -1;
            if (index != -1)
            {
                var args = new GraphQueryArgs
                (
                    new SamplingProbePlotCursor.ReferencedPlotToSearch(self.AllPlots[index].Value),
                    SearchDimensions.Relative
                );
                var probeData = self.FindNearestValues(self.HorizontalAxis, relativePoint.X, args).FirstOrDefault();
                if (probeData?.Value[1] is DigitalSample obj)
                {
                    return new SamplingProbePlotData(obj, (double)probeData.Value[0]);
                }
            }
            return NullSamplingProbeData;
        }
    }
}
