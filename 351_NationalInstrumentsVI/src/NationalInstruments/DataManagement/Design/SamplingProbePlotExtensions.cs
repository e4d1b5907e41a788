/*
 * Extension methods and attached properties fit digital graphs and plots to the sampling probe.
 * Attached properties store a plot's order, radix and messages on the plot itself. Renderer
 * helpers give each plot its own group and signal DigitalPlotRenderer on first use, copied from
 * the renderer in effect, so per-plot changes leave shared ones alone. Hover, active-plot and
 * template-plot accessors read and write through the graph's DataContext when it is a
 * SamplingProbeDataViewModel, mapping plots to waveform indices. Hit-test helpers turn a screen
 * point into a plot index or a sample and its horizontal position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Controls = NationalInstruments.Controls;
using Rendering = NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement.Design
{
    public class PlotRadixChangedEventArgs : EventArgs
    {
        public PlotRadixChangedEventArgs(SamplingProbeWaveform waveform)
        {
            Waveform = waveform;
        }

        public SamplingProbeWaveform Waveform { get; private set; }
    }

    public class PlotLabelChangedEventArgs : EventArgs
    {
        public PlotLabelChangedEventArgs(double newWidth)
        {
            Width = newWidth;
        }

        public double Width { get; private set; }
    }

    public class PlotSourceChangedEventArgs : EventArgs
    {
        public PlotSourceChangedEventArgs(object sourceData)
        {
            SourceData = sourceData;
        }

        public object SourceData { get; private set; }
    }

    static class SamplingProbeGraphExtensions
    {
        /// <summary>
        /// -1 is the default when no order has been assigned.
        /// </summary>
        public static readonly DependencyProperty PlotOrderProperty =
            DependencyProperty.RegisterAttached("PlotOrder", typeof(int), typeof(SamplingProbeGraphExtensions), new PropertyMetadata(-1));

        /// <summary>
        /// A null radix means none was chosen; GetPlotRadixFromDataType then derives one from the
        /// data type.
        /// </summary>
        public static readonly DependencyProperty PlotRadixProperty =
            DependencyProperty.RegisterAttached("PlotRadix", typeof(Controls.RadixBase?), typeof(SamplingProbeGraphExtensions), new PropertyMetadata(null));

        /// <summary>
        /// The default is one empty sequence shared by every plot that has not set its own.
        /// </summary>
        public static readonly DependencyProperty PlotMessagesProperty =
            DependencyProperty.RegisterAttached("PlotMessages", typeof(IEnumerable<string>), typeof(SamplingProbeGraphExtensions), new PropertyMetadata(Enumerable.Empty<string>()));

        /// <summary>
        /// A shared result for GetDigitalSampleAt when no sample is hit: a default DigitalSample at
        /// horizontal position NaN.
        /// </summary>
        public static readonly SamplingProbePlotData NullSamplingProbeData = new SamplingProbePlotData(new DigitalSample(), Double.NaN);

        private static void RestoreGroupRendererProperty(this Controls.DigitalPlot plot, DependencyProperty dependency)
        {
            // The template plot is found through the parent graph's view model.
            var self = plot.GraphParent as Controls.DigitalGraph;
            var templatePlot = self?.GetTemplatePlot();
            plot.ModifyGroupRendererProperty(dependency, templatePlot.GetGroupRendererValue(dependency));
        }

        private static void ModifyGroupRendererProperty(this Controls.DigitalPlot plot, DependencyProperty property, object value)
        {
            var groupRenderer = plot.GetGroupRenderer();
            groupRenderer?.SetValue(property, value);
        }

        /// <summary>
        /// Six appearance properties are copied so that a new per-plot renderer first looks like
        /// the renderer it replaces. A null source gives a renderer with default values.
        /// </summary>
        private static Controls.Rendering.DigitalPlotRenderer CreateDigitalPlotRenderer(Controls.Rendering.DigitalPlotRenderer copyRenderer)
        {
            var renderer = new Controls.Rendering.DigitalPlotRenderer();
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

        public static Controls.Rendering.DigitalPlotRenderer GetGroupRenderer(this Controls.DigitalPlot plot)
        {
            // A local renderer is created lazily from the one the plot actually uses. After the
            // first call the plot keeps this renderer in GroupRenderer.
            if (plot.GroupRenderer == null)
            {
                plot.GroupRenderer = CreateDigitalPlotRenderer(plot.ActualRenderer.GroupRenderer as Controls.Rendering.DigitalPlotRenderer);
            }
            else if (!(plot.GroupRenderer is Controls.Rendering.DigitalPlotRenderer))
            {
                throw new InvalidCastException("DigitalPlotRenderer is expected");
            }
            return (Controls.Rendering.DigitalPlotRenderer)plot.GroupRenderer;
        }

        public static Controls.Rendering.DigitalPlotRenderer GetSignalRenderer(this Controls.DigitalPlot plot)
        {
            // This follows the same lazy copy-on-first-use rule as GetGroupRenderer, for the
            // signal renderer.
            if (plot.SignalRenderer == null)
            {
                plot.SignalRenderer = CreateDigitalPlotRenderer(plot.ActualRenderer.SignalRenderer as Controls.Rendering.DigitalPlotRenderer);
            }
            else if (!(plot.SignalRenderer is Controls.Rendering.DigitalPlotRenderer))
            {
                throw new InvalidCastException("DigitalPlotRenderer is expected");
            }
            return (Controls.Rendering.DigitalPlotRenderer)plot.SignalRenderer;
        }

        public static void ResetRenderers(this Controls.DigitalPlot plot)
        {
            // Clears ValuePresenter on the renderer before dropping it, since
            // CreateDigitalPlotRenderer may have copied that presenter from a renderer still in
            // use. Setting both renderers to null makes the next Get call create them again from
            // ActualRenderer.
            var gRenderer = plot.GroupRenderer as Controls.Rendering.DigitalPlotRenderer;
            if (gRenderer != null)
                gRenderer.ValuePresenter = null;
            plot.GroupRenderer = null;

            var sRenderer = plot.SignalRenderer as Controls.Rendering.DigitalPlotRenderer;
            if (sRenderer != null)
                sRenderer.ValuePresenter = null;
            plot.SignalRenderer = null;
        }

        public static Controls.DigitalPlot GetTemplatePlot(this Controls.DigitalGraph self)
        {
            var viewModel = self.DataContext as SamplingProbeDataViewModel;
            if(viewModel != null)
                return viewModel.TemplatePlot;
            return null;
        }

        public static object GetGroupRendererValue(this Controls.DigitalPlot plot, DependencyProperty property)
        {
            // Even a read goes through GetGroupRenderer, so reading can create the plot's local
            // renderer.
            return plot.GetGroupRenderer().GetValue(property);
        }

        public static void SetGroupRendererValue(this Controls.DigitalPlot plot, DependencyProperty property, object value)
        {
            var groupRenderer = plot.GetGroupRenderer();
            groupRenderer?.SetValue(property, value);
        }

        public static object GetSignalRendererValue(this Controls.DigitalPlot plot, DependencyProperty property)
        {
            return plot.GetSignalRenderer().GetValue(property);
        }

        public static void SetSignalRendererValue(this Controls.DigitalPlot plot, DependencyProperty property, object value)
        {
            var signalRenderer = plot.GetSignalRenderer();
            signalRenderer?.SetValue(property, value);
        }

        public static Controls.Primitives.IPlot GetHoveredPlot(this Controls.DigitalGraph self)
        {
            var viewModel = self.DataContext as SamplingProbeDataViewModel;
            // The plot whose Index equals HoveredWaveform is returned. When HoveredWaveform
            // matches no plot, including -1, or the view model is missing, the result is null.
            var item = viewModel != null
                ? self.AllPlots.FirstOrDefault(o => o.Index == viewModel.HoveredWaveform)
                : null;

            return item?.Value;
        }

        public static void SetHoveredPlot(this Controls.DigitalGraph self, Controls.Primitives.IPlot value)
        {
            var viewModel = self.DataContext as SamplingProbeDataViewModel;
            if (viewModel != null)
                viewModel.HoveredWaveform = value?.Index ?? -1;
        }

        public static Controls.Primitives.IPlot GetActivePlot(this Controls.DigitalGraph self)
        {
            var viewModel = self.DataContext as SamplingProbeDataViewModel;
            // The active plot is returned only while ActiveWaveformVisible is true; otherwise the
            // result is null even if ActiveWaveform holds an index.
            var item = (viewModel != null && viewModel.ActiveWaveformVisible)
                ? self.AllPlots.FirstOrDefault(o => o.Index == viewModel.ActiveWaveform)
                : null;

            return item?.Value;
        }

        public static void SetActivePlot(this Controls.DigitalGraph self, Controls.Primitives.IPlot value)
        {
            var viewModel = self.DataContext as SamplingProbeDataViewModel;
            if (viewModel != null)
                viewModel.ActiveWaveform = value?.Index ?? -1;
        }

        public static int GetPlotOrder(this Controls.DigitalPlot self)
        {
            return (int)self.GetValue(PlotOrderProperty);
        }

        public static void SetPlotOrder(this Controls.DigitalPlot self, int value)
        {
            self.SetValue(PlotOrderProperty, value);
        }

        public static Controls.RadixBase? GetPlotRadix(this Controls.DigitalPlot self)
        {
            return (Controls.RadixBase?)self.GetValue(PlotRadixProperty);
        }

        public static void SetPlotRadix(this Controls.DigitalPlot self, Controls.RadixBase value)
        {
            self.SetValue(PlotRadixProperty, value);
        }

        public static Controls.RadixBase GetPlotRadixFromDataType(this Controls.DigitalPlot plot, ValriTor type)
        {
            // A radix set on the plot always wins. Otherwise fixed-point, integer, array, cluster
            // and enumeration types get Decimal, and any other type gets Hexadecimal.
            var radix = GetPlotRadix(plot);
            if (!radix.HasValue)
            {
                if (type.IsAnyFixedPoint() || type.IsInteger()
                    || type.IsArray() || type.IsCluster() || type.IsEnumeration())
                {
                    return Controls.RadixBase.Decimal;
                }
                return Controls.RadixBase.Hexadecimal;
            }
            return radix.Value;
        }

        public static Controls.MultiPlotCursor GetPlotCursor(this Controls.DigitalGraph self)
        {
            // The graph must have a MultiPlotCursor child, because First throws
            // InvalidOperationException when there is none.
            return (Controls.MultiPlotCursor)self.Children.First(child => child is Controls.MultiPlotCursor);
        }

        public static int GetPlotIndexAt(this Controls.DigitalGraph self, Point point)
        {
            // Only the vertical position picks the row. The digital axis maps it back to a sample
            // whose ParentIndex is the plot index, and the result is -1 when the position maps to
            // no sample.
            Point relative = self.ScreenToRelative(point);
            DigitalSample value;
            if (!self.DigitalAxis.GetDataMapper()
                .TryInverseMap(relative.Y, out value))
                return -1;
            return value.ParentIndex;
        }

        public static SamplingProbePlotData GetDigitalSampleAt(this Controls.DigitalGraph self, Point point)
        {
            Point relative = self.ScreenToRelative(point);
            DigitalSample value;
            var self_index = self.DigitalAxis.GetDataMapper().TryInverseMap(relative.Y, out value) ? value.ParentIndex : -1;
            if (self_index != -1)
            {
                // ParentIndex is used directly as a position in AllPlots.
                var plot = self.AllPlots[self_index].Value;
                // The search covers only the plot under the point and runs forward along the
                // horizontal axis from the point's X.
                Controls.Primitives.GraphQueryArgs args = new Controls.Primitives.GraphQueryArgs(new SamplingProbePlotCursor.ReferencedPlotToSearch(plot), Controls.Primitives.SearchDimensions.Horizontal, Controls.Primitives.SearchDirections.Forward, true);
                var val1 = self.FindNearestValues(self.HorizontalAxis, relative.X, args).FirstOrDefault();
                // In the nearest-value result, Value[0] is the horizontal position and Value[1]
                // the sample. Only a DigitalSample there produces real data.
                var val2 = val1?.Value[1];
                if (val2 is DigitalSample)
                    return new SamplingProbePlotData((DigitalSample)val2, (double)val1.Value[0]);
            }
            return NullSamplingProbeData;
        }
    }
}
