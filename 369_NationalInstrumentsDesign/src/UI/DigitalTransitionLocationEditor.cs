/*
 * Paints the items and the preview of a drop-down editor for DigitalTransitionLocation values.
 * Each paint builds a throwaway DigitalWaveformGraph and plots a fixed up, down, up signal with a
 * clone of the plot being edited. It then draws the plot area, grid lines and plot into the given
 * bounds. Draw also shrinks the bounds and adds an x axis; DrawPreview uses the full bounds, draws
 * no axis and marks each integer x position with custom-division grid lines. Colors come from the
 * graph that owns the edited plot, with Color.Empty and black as fallbacks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using System.Runtime.CompilerServices;

namespace NationalInstruments.Design.UI
{
    internal class DigitalTransitionLocationEditor : PreviewDropDownEditor
    {
        // The padding inside of each bounding rect.
        private const int Padding = 2;

        protected override int ItemHeight
        {
            get
            {
                return 32;
            }
        }

        protected override int PreviewWidth
        {
            get
            {
                return 68;
            }
        }

        protected override int EditorWidth
        {
            get
            {
                return 132;
            }
        }

        // Set the converter from the digital transition location type descriptor.
        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get
            {
                // The base editor uses this converter for DigitalTransitionLocation values rather
                // than one taken from the edited property.
                return TypeDescriptor.GetConverter(typeof(DigitalTransitionLocation));
            }
        }

        // Use the color of the ownership parent when drawing the background.
        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            Color backColor = Color.Empty;

            // The owner is read only when it is an IGraph; otherwise backColor stays Color.Empty
            // and the helper receives that.
            DigitalPlot digitalPlot = DesignUtility.GetInstanceOfType(Instance, typeof(DigitalPlot)) as DigitalPlot;
            if (digitalPlot != null && digitalPlot.Owner != null && digitalPlot.Owner is IGraph)
            {
                IControlBase owner = digitalPlot.Owner;
                backColor = owner.BackColor; // Entity's Painted Background Color.
            }

            GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, backColor);
        }

        protected override void Draw(Graphics graphics, Rectangle bounds, Object item)
        {
            DigitalTransitionLocation transitionLocation = (DigitalTransitionLocation)item;
            // Negative inflation shrinks the rectangle on every side, so bounds of (0, 0, 132, 32)
            // become (2, 2, 128, 28).
            bounds.Inflate(-Padding, -Padding);
            Color plotAreaColor = PlotAreaColor;
            Rectangle plotAreaBounds = bounds;

            // The graph is only a drawing aid and is disposed as soon as this item has been
            // painted.
            using (DigitalWaveformGraph graph = new DigitalWaveformGraph())
            {
                graph.XAxis.Mode = DigitalAxisMode.MinimalLabels;
                // The plot area is computed before anything is drawn so the axis can sit in the
                // strip left below it.
                plotAreaBounds = CalculatePlotAreaBounds(bounds, graph);
                DrawPlotArea(graphics, plotAreaBounds, plotAreaColor);
                PlotData(graph);
                // DrawXAxis also applies ConfigureXAxis, so it must run before DrawGridLines for
                // the grid to follow one-unit divisions; the plot is drawn last so it lies on top
                // of the grid.
                DrawXAxis(graphics, plotAreaBounds, graph);
                DrawGridLines(graphics, plotAreaBounds, graph);
                DrawPlot(graphics, plotAreaBounds, graph, transitionLocation);
            }
        }

        /// <summary>
        /// Prefers a DigitalWaveformPlot instance; for a DigitalSignalPlot it clones the owning
        /// waveform plot instead, and it returns null when neither is found. The clone gives the
        /// temporary graph its own plot object that carries the edited plot's settings.
        /// </summary>
        protected DigitalWaveformPlot CloneWaveformPlot()
        {
            DigitalWaveformPlot digitalWaveformPlot = DesignUtility.GetInstanceOfType(Instance, typeof(DigitalWaveformPlot)) as DigitalWaveformPlot;
            DigitalSignalPlot digitalSignalPlot = DesignUtility.GetInstanceOfType(Instance, typeof(DigitalSignalPlot)) as DigitalSignalPlot;

            if (digitalWaveformPlot != null)
            {
                return digitalWaveformPlot.Clone() as DigitalWaveformPlot;
            }

            if (digitalSignalPlot != null)
            {
                return digitalSignalPlot.WaveformPlot.Clone() as DigitalWaveformPlot;
            }

            return null;
        }

        private Rectangle CalculatePlotAreaBounds(Rectangle bounds, DigitalWaveformGraph graph)
        {
            // Only the height shrinks, by the axis tick length: a 28-pixel-high area with a tick
            // length of 5 leaves 23 pixels of plot.
            return new Rectangle(
                bounds.X,
                bounds.Y,
                bounds.Width,
                bounds.Height - (int)graph.XAxis.MajorDivisions.TickLength);
        }

        private void DrawPlotArea(Graphics graphics, Rectangle plotAreaBounds, Color plotAreaColor)
        {
            GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, plotAreaBounds, plotAreaColor);
        }

        private void PlotData(DigitalWaveformGraph graph)
        {
            // The single signal at index 0 gets three samples, giving one falling and one rising
            // transition to show where transitions are drawn.
            DigitalWaveform digitalWaveform = new DigitalWaveform(3, 1);
            digitalWaveform.Signals[0].States[0] = DigitalState.ForceUp;
            digitalWaveform.Signals[0].States[1] = DigitalState.ForceDown;
            digitalWaveform.Signals[0].States[2] = DigitalState.ForceUp;

            DigitalWaveformPlot digitalWaveformPlot = CloneWaveformPlot();
            graph.Plots.Add(digitalWaveformPlot);

            // The waveform goes to the cloned plot added just above, so the sample uses the edited
            // plot's look.
            graph.PlotWaveform(digitalWaveform);
        }

        private void ConfigureXAxis(DigitalWaveformGraph graph)
        {
            DigitalXAxis xAxis = graph.XAxis;

            xAxis.MajorDivisions.LabelVisible = false;
            xAxis.AutoSpacing = false;
            // A base of 0 with an interval of 1 places a major division at every sample index, so
            // each transition lines up with a grid line.
            xAxis.MajorDivisions.Base = 0.0;
            xAxis.MajorDivisions.Interval = 1.0;
        }

        private void DrawXAxis(Graphics graphics, Rectangle plotAreaBounds, DigitalWaveformGraph graph)
        {
            DigitalXAxis xAxis = graph.XAxis;
            ConfigureXAxis(graph);

            // The axis bounds are measured from the plot area with the axis at the bottom, which
            // fills the strip that CalculatePlotAreaBounds left free.
            Rectangle xAxisBounds = xAxis.GetBounds(graphics, plotAreaBounds, XAxisPosition.Bottom);
            xAxis.Draw(new ComponentDrawArgs(graphics, xAxisBounds), XAxisPosition.Bottom);
        }

        private void DrawGridLines(Graphics graphics, Rectangle plotAreaBounds, DigitalWaveformGraph graph)
        {
            graph.DrawGridLines(new ComponentDrawArgs(graphics, plotAreaBounds));
        }

        private void DrawPlot(Graphics graphics, Rectangle plotAreaBounds, DigitalWaveformGraph graph, DigitalTransitionLocation transitionLocation)
        {
            // Index 0 is the clone that PlotData added.
            DigitalWaveformPlot plot = graph.Plots[0];
            DigitalWaveformPlot digitalWaveformPlot;
            DigitalSignalPlot digitalSignalPlot;

            // 4 pixels of padding at the top and at the bottom.
            Rectangle drawRect = Rectangle.Inflate(plotAreaBounds, 0, -4);

            // Only Beginning and Middle draw anything; any other value falls to default and leaves
            // just the background and grid. Each case looks up the edited instance again to choose
            // where the location is set. For a waveform plot it goes on the whole plot; for a
            // signal plot it goes on the first signal plot, matching what CloneWaveformPlot
            // copied.
            switch (transitionLocation)
            {
                default:
                    break;
                case DigitalTransitionLocation.Beginning:
                    digitalWaveformPlot = DesignUtility.GetInstanceOfType(Instance, typeof(DigitalWaveformPlot)) as DigitalWaveformPlot;
                    digitalSignalPlot = DesignUtility.GetInstanceOfType(Instance, typeof(DigitalSignalPlot)) as DigitalSignalPlot;

                    if (digitalWaveformPlot != null)
                    {
                        plot.TransitionLocation = DigitalTransitionLocation.Beginning;
                        plot.Draw(new ComponentDrawArgs(graphics, drawRect));
                    }
                    else if (digitalSignalPlot != null)
                    {
                        plot.SignalPlots[0].TransitionLocation = DigitalTransitionLocation.Beginning;
                        plot.SignalPlots[0].Draw(new ComponentDrawArgs(graphics, drawRect));
                    }
                    break;
                case DigitalTransitionLocation.Middle:
                    digitalWaveformPlot = DesignUtility.GetInstanceOfType(Instance, typeof(DigitalWaveformPlot)) as DigitalWaveformPlot;
                    digitalSignalPlot = DesignUtility.GetInstanceOfType(Instance, typeof(DigitalSignalPlot)) as DigitalSignalPlot;

                    if (digitalWaveformPlot != null)
                    {
                        plot.TransitionLocation = DigitalTransitionLocation.Middle;
                        plot.Draw(new ComponentDrawArgs(graphics, drawRect));
                    }
                    else if (digitalSignalPlot != null)
                    {
                        plot.SignalPlots[0].TransitionLocation = DigitalTransitionLocation.Middle;
                        plot.SignalPlots[0].Draw(new ComponentDrawArgs(graphics, drawRect));
                    }
                    break;
            }
        }

        /// <summary>
        /// Unlike Draw, the bounds are used without padding and no x axis is drawn, so the whole
        /// preview area is plot area.
        /// </summary>
        protected override void DrawPreview(Graphics graphics, Rectangle bounds, Object item)
        {
            DigitalTransitionLocation transitionLocation = (DigitalTransitionLocation)item;
            Color plotAreaColor = PlotAreaColor;
            Rectangle plotAreaBounds = bounds;

            using (DigitalWaveformGraph graph = new DigitalWaveformGraph())
            {
                graph.XAxis.Mode = DigitalAxisMode.MinimalLabels;
                DrawPlotArea(graphics, plotAreaBounds, plotAreaColor);
                PlotData(graph);
                // ConfigureXAxis is called here because DrawXAxis, which normally applies it, is
                // skipped.
                ConfigureXAxis(graph);
                DrawGridLinesWithCustomDivisions(graphics, plotAreaBounds, graph);
                DrawPlot(graphics, plotAreaBounds, graph, transitionLocation);
            }
        }

        private void DrawGridLinesWithCustomDivisions(Graphics graphics, Rectangle plotAreaBounds, DigitalWaveformGraph graph)
        {
            DigitalXAxis xAxis = graph.XAxis;
            
            // One custom division is added per integer from the rounded minimum up to, but not
            // including, the maximum. With a range of 0 to 2 this adds divisions at 0 and 1.
            for (int i = Convert.ToInt32(xAxis.Range.Minimum); i < xAxis.Range.Maximum; i++)
            {
                AxisCustomDivision axisCustomDivision = new AxisCustomDivision(i);
                // Ticks are hidden because no axis is drawn, and each division takes its grid
                // color from the major divisions so the lines match Draw.
                axisCustomDivision.TickVisible = false;
                axisCustomDivision.GridVisible = true;
                axisCustomDivision.GridColor = xAxis.MajorDivisions.GridColor;
                xAxis.CustomDivisions.Add(axisCustomDivision);
            }

            // Grid lines are drawn after the loop so the added custom divisions appear in them.
            DrawGridLines(graphics, plotAreaBounds, graph);
        }

        private static readonly Color DefaultPlotAreaColor = Color.Black;

        private Color PlotAreaColor
        {
            get
            {
                // Black is used unless the edited plot's owner is an IGraph.
                Color color = DefaultPlotAreaColor;
                DigitalPlot digitalPlot = DesignUtility.GetInstanceOfType(Instance, typeof(DigitalPlot)) as DigitalPlot;
                if (digitalPlot != null && digitalPlot.Owner != null && digitalPlot.Owner is IGraph)
                {
                    // Within the IGraph branch the owner is read as an IDigitalWaveformGraph for
                    // its plot area color.
                    IDigitalWaveformGraph graph = digitalPlot.Owner as IDigitalWaveformGraph;
                    color = graph.PlotAreaColor;
                }

                return color;
            }
        }
    }
}
