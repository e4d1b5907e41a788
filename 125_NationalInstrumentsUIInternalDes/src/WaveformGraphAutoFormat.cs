/*
 * Defines the waveform graph auto formats and exposes them as three shared static instances. The
 * sealed override receives the XY graph and plot, converts them with as to waveform types, and
 * forwards them to the abstract waveform overload that the nested formats implement. The
 * drop-lines format derives from XYGraphAutoFormat instead, so it works on the XY plot directly.
 */
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    internal abstract class WaveformGraphAutoFormat : XYGraphAutoFormat
    {
        #region Protected

        /// <summary>
        /// Sealed so that waveform subclasses implement only the waveform overload. An argument
        /// that is not a waveform type arrives there as null.
        /// </summary>
        protected sealed override void ApplyChanges(IXYGraph graph, XYPlot plot, XAxis xAxis, YAxis yAxis)
        {
            IWaveformGraph waveformGraph = graph as IWaveformGraph;
            WaveformPlot waveformPlot = plot as WaveformPlot;

            ApplyChanges(waveformGraph, waveformPlot, xAxis, yAxis);
        }

        protected abstract void ApplyChanges(IWaveformGraph graph, WaveformPlot plot, XAxis xAxis, YAxis yAxis);
        #endregion

        #region Private
        private class HistogramAutoFormat : WaveformGraphAutoFormat
        {
            public override string Name
            {
                get { return "Histogram"; }
            }

            public override string Description
            {
                get { return "Configures the graph with settings that are ideal for displaying a histogram of the plot data."; }
            }

            protected override void ApplyChanges(IWaveformGraph graph, WaveformPlot plot, XAxis xAxis, YAxis yAxis)
            {
                // Hides the connecting line and draws only lines down to the base, each 5 wide, so
                // every point appears as a bar.
                plot.LineStyle = LineStyle.None;
                plot.FillMode = PlotFillMode.Lines;
                plot.LineToBaseWidth = 5f;
            }
        }

        private class DropFillToBaseAutoFormat : WaveformGraphAutoFormat
        {
            public override string Name
            {
                get { return "Drop-fill to 0"; }
            }

            public override string Description
            {
                get { return "Configures the graph to fill the plot area from the plot line to a 0 base value."; }
            }

            protected override void ApplyChanges(IWaveformGraph graph, WaveformPlot plot, XAxis xAxis, YAxis yAxis)
            {
                // Draws centered steps filled to the base, and sets the line color to the
                // line-to-base color so the line blends into the fill.
                plot.LineStep = LineStep.CenteredXYStep;
                plot.FillMode = PlotFillMode.FillAndLines;
                plot.LineColor = plot.LineToBaseColor;
            }
        }

        /// <summary>
        /// Derives from XYGraphAutoFormat, not WaveformGraphAutoFormat, so it overrides the XY
        /// overload and sets properties on any XYPlot.
        /// </summary>
        private class DropLinesToBaseAutoFormat : XYGraphAutoFormat
        {
            public override string Name
            {
                get { return "Drop-lines to 0"; }
            }

            public override string Description
            {
                get { return "Configures the graph to display drop lines from the plot data points to a 0 base value."; }
            }

            protected override void ApplyChanges(IXYGraph graph, XYPlot plot, XAxis xAxis, YAxis yAxis)
            {
                // The base value of 0 only takes effect because FillBase is set to YValue;
                // together they make the lines drop to y = 0.
                plot.BaseYValue = 0;
                plot.FillBase = XYPlotFillBase.YValue;
                plot.FillMode = PlotFillMode.Lines;
                plot.LineToBaseColor = Color.DarkSeaGreen;
                plot.LineToBaseStyle = LineStyle.Dot;
            }
        }
        #endregion

        #region Public

        /// <summary>
        /// Each format is a single shared instance that callers pick by reference.
        /// </summary>
        public static readonly ComponentAutoFormat Histogram = new HistogramAutoFormat();
        public static readonly ComponentAutoFormat DropFillToBase = new DropFillToBaseAutoFormat();
        public static readonly ComponentAutoFormat DropLinesToBase = new DropLinesToBaseAutoFormat();
        #endregion
    }
}
