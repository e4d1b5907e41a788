/*
 * Draws each DigitalTransitionLocation choice of a property-grid drop-down as a tiny digital
 * graph. Draw and DrawPreview each build a throwaway DigitalWaveformGraph in Transitions axis mode
 * and fill its plot area. They then plot a fixed up-down-up signal through a plot taken from the
 * edited instance, draw grid lines, and finally draw that plot with the item's transition
 * location. Draw also reserves a strip for a bottom x-axis and draws it. DrawPreview draws no axis
 * and instead puts a grid line at each whole number of the axis range. Colors come from the graph
 * that owns the edited plot when there is one.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using NationalInstruments.UI.WindowsForms;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    internal class DigitalTransitionLocationEditor : PreviewDropDownEditor
    {
        /// <summary>
        /// Padding in pixels.  This is used to create a margin on all sides of the preview
        /// graph so that the border is fully visible.
        /// </summary>
        private const int Padding = 2;

        protected override int ItemHeight
        {
            get { return 32; }
        }

        protected override int PreviewWidth
        {
            get { return 68; }
        }

        protected override int EditorWidth
        {
            get { return 132; }
        }

        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get { return TypeDescriptor.GetConverter(typeof(DigitalTransitionLocation)); }
        }

        /// <summary>
        /// Fills the item with the back color of the graph that owns the edited plot. When the
        /// instance is not a DigitalPlot, or its owner is not an IGraph, Color.Empty is passed on
        /// instead.
        /// </summary>
        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            Color backColor = Color.Empty;
            DigitalPlot plot = DesignUtility.GetInstanceOfType(Instance, typeof(DigitalPlot))
                as DigitalPlot;
            if (plot != null && plot.Owner != null && plot.Owner is IGraph)
            {
                IControlBase owner = plot.Owner;
                backColor = owner.BackColor;
            }
            GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, backColor);
        }

        /// <summary>
        /// Draws one list entry, with the steps in painting order: the plot area fill comes first
        /// so the axis, grid and waveform are drawn on top of it.
        /// </summary>
        protected override void Draw(Graphics graphics, Rectangle bounds, object item)
        {
            // The item must be a boxed DigitalTransitionLocation; any other object makes this cast
            // throw InvalidCastException.
            DigitalTransitionLocation transitionLocation = (DigitalTransitionLocation)item;
            // Shrinks the rectangle by Padding on every side, e.g. a 68 by 32 rectangle at (0,0)
            // becomes 64 by 28 at (2,2).
            bounds.Inflate(-Padding, -Padding);
            Color plotAreaColor = PlotAreaColor;

            // Calculate some rectanglular bounds and make sure they are proper.
            Rectangle plotAreaBounds = bounds;

            // The graph only hosts the plot, axis and grid for this one drawing and is disposed
            // when the block ends.
            using (DigitalWaveformGraph graph = new DigitalWaveformGraph())
            {
                graph.XAxis.Mode = DigitalAxisMode.Transitions;
                // Leaves out a bottom strip as tall as the axis tick length, so the x-axis drawn
                // below has room under the plot area.
                plotAreaBounds = CalculatePlotAreaBounds(bounds, graph);
                DrawPlotArea(graphics, plotAreaBounds, plotAreaColor);
                PlotData(graph);
                DrawXAxis(graphics, plotAreaBounds, graph);
                DrawGridLines(graphics, plotAreaBounds, graph);
                DrawPlot(graphics, plotAreaBounds, graph, transitionLocation);
            }
            
        }

        /// <summary>
        /// Finds the plot the preview should copy: the edited instance itself when it is a
        /// DigitalWaveformPlot, otherwise the WaveformPlot of an edited DigitalSignalPlot. Returns
        /// null when neither type is found, and the DigitalWaveformPlot check wins if both lookups
        /// succeed.
        /// </summary>
        protected DigitalWaveformPlot CloneWaveformPlot()
        {
            DigitalWaveformPlot templatePlot = DesignUtility.GetInstanceOfType(Instance, typeof(DigitalWaveformPlot)) as DigitalWaveformPlot;
            DigitalSignalPlot signalPlot = DesignUtility.GetInstanceOfType(Instance, typeof(DigitalSignalPlot))
                as DigitalSignalPlot;
            if (templatePlot != null)
            {
                return templatePlot.Clone() as DigitalWaveformPlot;
            }
            else if (signalPlot != null)
            {
                return signalPlot.WaveformPlot.Clone() as DigitalWaveformPlot;
            }
            return null;
        }

        /// <summary>
        /// Keeps position and width but takes the major tick length, truncated to an int, off the
        /// height. For example, a 64 by 28 area with a tick length of 4.7 gives a 64 by 24 plot
        /// area.
        /// </summary>
        private static Rectangle CalculatePlotAreaBounds(Rectangle bounds,
            DigitalWaveformGraph graph)
        {
            return new Rectangle(bounds.X, bounds.Y, bounds.Width,
                bounds.Height - (int)graph.XAxis.MajorDivisions.TickLength);
        }

        private static void DrawPlotArea(Graphics graphics, Rectangle plotAreaBounds,
            Color plotAreaColor)
        {
            GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, plotAreaBounds, plotAreaColor);
        }

        /// <summary>
        /// Builds one signal of three samples (up, down, up), so two transitions appear whose
        /// placement the item shows. The data is plotted through a copy of the edited plot added as
        /// the graph's first plot, which DrawPlot later reads back as Plots[0].
        /// </summary>
        private void PlotData(DigitalWaveformGraph graph)
        {
            DigitalWaveform waveform = new DigitalWaveform(3, 1);
            waveform.Signals[0].States[0] = DigitalState.ForceUp;
            waveform.Signals[0].States[1] = DigitalState.ForceDown;
            waveform.Signals[0].States[2] = DigitalState.ForceUp;

            DigitalWaveformPlot templatePlot = CloneWaveformPlot();
            graph.Plots.Add(templatePlot);

            graph.PlotWaveform(waveform);
        }

        /// <summary>
        /// Hides axis labels and turns off automatic spacing so major divisions fall at every whole
        /// number from zero, one per sample index. Draw and DrawPreview both call it before their
        /// grid lines are drawn.
        /// </summary>
        private static void ConfigureXAxis(DigitalWaveformGraph graph)
        {
            DigitalXAxis xAxis = graph.XAxis;
            xAxis.MajorDivisions.LabelVisible = false;
            xAxis.AutoSpacing = false;
            xAxis.MajorDivisions.Base = 0.0;
            xAxis.MajorDivisions.Interval = 1.0;
        }

        /// <summary>
        /// Configures the axis first, then asks it for its rectangle below the plot area and draws
        /// it there.
        /// </summary>
        private static void DrawXAxis(Graphics graphics, Rectangle plotAreaBounds, DigitalWaveformGraph graph)
        {
            DigitalXAxis xAxis = graph.XAxis;

            ConfigureXAxis(graph);

            Rectangle xAxisBounds = xAxis.GetBounds(graphics, plotAreaBounds, XAxisPosition.Bottom);
            xAxis.Draw(new ComponentDrawArgs(graphics, xAxisBounds), XAxisPosition.Bottom);
        }

        private static void DrawGridLines(Graphics graphics, Rectangle plotAreaBounds, DigitalWaveformGraph graph)
        {
            graph.DrawGridLines(new ComponentDrawArgs(graphics, plotAreaBounds));
        }

        /// <summary>
        /// Draws the graph's first plot with the chosen location inside the plot area, shrunk by
        /// twice Padding at top and bottom, e.g. a 24-pixel-high area gives a 16-pixel plot. For a
        /// DigitalWaveformPlot instance the whole waveform plot is drawn; for a DigitalSignalPlot
        /// only its first signal plot is. Values other than Center and Edge, or an instance of
        /// neither type, draw nothing.
        /// </summary>
        private void DrawPlot(Graphics graphics, Rectangle plotAreaBounds,
            DigitalWaveformGraph graph, DigitalTransitionLocation transitionLocation)
        {
            DigitalWaveformPlot templatePlot = graph.Plots[0];
            Rectangle plotBounds = Rectangle.Inflate(plotAreaBounds, 0, -2 * Padding); // Extra padding for this preview

            switch (transitionLocation)
            {
                case DigitalTransitionLocation.Center:
                    {
                        DigitalWaveformPlot waveformInstance = DesignUtility.GetInstanceOfType(Instance, typeof(DigitalWaveformPlot))
                            as DigitalWaveformPlot;
                        DigitalSignalPlot signalInstance = DesignUtility.GetInstanceOfType(Instance, typeof(DigitalSignalPlot))
                            as DigitalSignalPlot;
                        if (waveformInstance != null)
                        {
                            templatePlot.TransitionLocation = DigitalTransitionLocation.Center;
                            templatePlot.Draw(new ComponentDrawArgs(graphics, plotBounds));
                        }
                        else if (signalInstance != null)
                        {
                            templatePlot.SignalPlots[0].TransitionLocation = DigitalTransitionLocation.Center;
                            templatePlot.SignalPlots[0].Draw(new ComponentDrawArgs(graphics, plotBounds));
                        }
                    }
                    break;
                case DigitalTransitionLocation.Edge:
                    {
                        DigitalWaveformPlot waveformInstance = DesignUtility.GetInstanceOfType(Instance, typeof(DigitalWaveformPlot))
                            as DigitalWaveformPlot;
                        DigitalSignalPlot signalInstance = DesignUtility.GetInstanceOfType(Instance, typeof(DigitalSignalPlot))
                            as DigitalSignalPlot;
                        if (waveformInstance != null)
                        {
                            templatePlot.TransitionLocation = DigitalTransitionLocation.Edge;
                            templatePlot.Draw(new ComponentDrawArgs(graphics, plotBounds));
                        }
                        else if (signalInstance != null)
                        {
                            templatePlot.SignalPlots[0].TransitionLocation = DigitalTransitionLocation.Edge;
                            templatePlot.SignalPlots[0].Draw(new ComponentDrawArgs(graphics, plotBounds));
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Draws the larger preview of the chosen value. Unlike Draw, it uses the full bounds with
        /// no padding or axis strip and marks each axis integer with a custom grid division in
        /// place of an axis.
        /// </summary>
        protected override void DrawPreview(Graphics graphics, Rectangle bounds, object item)
        {
            DigitalTransitionLocation transitionLocation = (DigitalTransitionLocation)item;
            Color plotAreaColor = PlotAreaColor;

            // Calculate some rectanglular bounds and make sure they are proper.
            Rectangle plotAreaBounds = bounds;

            using (DigitalWaveformGraph graph = new DigitalWaveformGraph())
            {
                graph.XAxis.Mode = DigitalAxisMode.Transitions;
                DrawPlotArea(graphics, plotAreaBounds, plotAreaColor);
                PlotData(graph);
                ConfigureXAxis(graph);
                DrawGridLinesWithCustomDivisions(graphics, plotAreaBounds, graph);
                DrawPlot(graphics, plotAreaBounds, graph, transitionLocation);
            }
        }

        private static readonly Color DefaultPlotAreaColor = Color.Black;

        /// <summary>
        /// Adds one grid-only custom division per whole number, from the range minimum rounded by
        /// Convert.ToInt32 up to but not including the maximum, all in the major grid color, then
        /// draws the grid. For example, a range of 0 to 3 gives lines at 0, 1 and 2.
        /// </summary>
        private static void DrawGridLinesWithCustomDivisions(Graphics graphics, Rectangle plotAreaBounds, DigitalWaveformGraph graph)
        {
            DigitalXAxis xAxis = graph.XAxis;
            for (int  i = Convert.ToInt32(xAxis.Range.Minimum); i < xAxis.Range.Maximum; i++)
            {
                AxisCustomDivision customDiv = new AxisCustomDivision(i);
                customDiv.TickVisible = false;
                customDiv.GridVisible = true;
                customDiv.GridColor = xAxis.MajorDivisions.GridColor;
                xAxis.CustomDivisions.Add(customDiv);
            }
            DrawGridLines(graphics, plotAreaBounds, graph);
        }
        
        /// <summary>
        /// Plot area color of the graph that owns the edited DigitalPlot, read through
        /// IDigitalWaveformGraph. It falls back to black when the instance is not a DigitalPlot or
        /// its owner is not an IGraph.
        /// </summary>
        private Color PlotAreaColor
        {
            get
            {
                Color backColor = DefaultPlotAreaColor;
                DigitalPlot plot = DesignUtility.GetInstanceOfType(Instance, typeof(DigitalPlot))
                    as DigitalPlot;
                if (plot != null && plot.Owner != null && plot.Owner is IGraph)
                {
                    IDigitalWaveformGraph owner = plot.Owner as IDigitalWaveformGraph;
                    backColor = owner.PlotAreaColor;
                }
                return backColor;
            }
        }
    }
}
