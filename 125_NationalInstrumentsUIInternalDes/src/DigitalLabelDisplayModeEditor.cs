#pragma warning disable 1591

namespace NationalInstruments.UI.Internal.Design
{

    /// <summary>
    /// Base for state label placement editors; subclasses supply the plot to copy and the drawing
    /// for each display mode, while this class builds the sample waveform and chooses the mode.
    /// </summary>
    internal abstract class DigitalLabelDisplayModeEditor : NationalInstruments.Internal.Design.PreviewDropDownEditor
    {
        /// <summary>
        /// Pixels removed from the top and bottom only; the full width stays available for the
        /// waveform.
        /// </summary>
        private const int VerticalPadding = 2;

        private static readonly System.Drawing.Font DefaultLabelFont = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 8.0f);
        private static readonly System.Drawing.Color DefaultLabelForeColor = System.Drawing.Color.LimeGreen;

        /// <summary>
        /// Clone the specific type of digital plot for drawing
        /// </summary>
        /// <returns>
        /// Cloned DigitalWaveformPlot
        /// </returns>
        protected abstract NationalInstruments.UI.DigitalWaveformPlot CloneWaveformPlot();

        /// <summary>
        /// Draws the editor item per state
        /// </summary>
        /// <param name="graphics">
        /// Graphic context
        /// </param>
        /// <param name="bounds">
        /// Bounds to draw within
        /// </param>
        /// <param name="plot">
        /// Plot with which to draw
        /// </param>
        protected abstract void DrawPerState(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds, NationalInstruments.UI.DigitalWaveformPlot plot);

        /// <summary>
        /// Draws the editor item per transition
        /// </summary>
        /// <param name="graphics">
        /// Graphic context
        /// </param>
        /// <param name="bounds">
        /// Bounds to draw within
        /// </param>
        /// <param name="plot">
        /// Plot with which to draw
        /// </param>
        protected abstract void DrawPerTransition(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds, NationalInstruments.UI.DigitalWaveformPlot plot);

        /// <summary>
        /// Gets the height of the editor item.
        /// </summary>
        protected override int ItemHeight
        {
            get
            {
                return 32;
            }
        }

        /// <summary>
        /// Gets the width of the preview.
        /// </summary>
        protected override int PreviewWidth
        {
            get
            {
                return 134;
            }
        }

        /// <summary>
        /// Gets the width of the editor.
        /// </summary>
        protected override int EditorWidth
        {
            get
            {
                return 216;
            }
        }

        /// <summary>
        /// Gets the type converter.
        /// </summary>
        protected override System.ComponentModel.TypeConverter ConverterFromTypeDescriptor
        {
            get
            {
                return System.ComponentModel.TypeDescriptor.GetConverter(typeof(NationalInstruments.UI.DigitalLabelDisplayMode));
            }
        }

        /// <summary>
        /// Draws the background.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="bounds">The bounds.</param>
        protected override void DrawBackground(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds)
        {
            System.Drawing.Color backColor = System.Drawing.Color.Empty;
            NationalInstruments.UI.DigitalPlot plot = NationalInstruments.Internal.Design.DesignUtility.GetInstanceOfType(Instance, typeof(NationalInstruments.UI.DigitalPlot)) as NationalInstruments.UI.DigitalPlot;
            // Only a plot hosted in a graph lends the plot area color; otherwise Color.Empty goes
            // to the utility.
            if (plot != null && plot.Owner != null && plot.Owner is IGraph)
            {
                IGraph owner = plot.Owner as IGraph;
                backColor = owner.PlotAreaColor;
            }

            GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, bounds, backColor);
        }

        /// <summary>
        /// Draws the specified graphics.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="bounds">The bounds.</param>
        /// <param name="item">The item.</param>
        protected override void Draw(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds, object item)
        {
            NationalInstruments.UI.DigitalLabelDisplayMode displayMode = (NationalInstruments.UI.DigitalLabelDisplayMode)item;

            // leave a 2 pixel margin on the top and bottom
            bounds.Inflate(0, -VerticalPadding);

            // draw the label display mode
            using (NationalInstruments.UI.WindowsForms.DigitalWaveformGraph graph = new NationalInstruments.UI.WindowsForms.DigitalWaveformGraph())
            {
                // The throwaway graph gets auto axis mode so its axis setup does not affect the
                // preview.
                graph.XAxis.Mode = NationalInstruments.UI.DigitalAxisMode.Auto;

                // create the sample waveform
                NationalInstruments.DigitalWaveform waveform = new NationalInstruments.DigitalWaveform(4, 1);
                waveform.Signals[0].States[0] = NationalInstruments.DigitalState.ForceUp;
                waveform.Signals[0].States[1] = NationalInstruments.DigitalState.ForceUp;
                waveform.Signals[0].States[2] = NationalInstruments.DigitalState.ForceDown;
                waveform.Signals[0].States[3] = NationalInstruments.DigitalState.ForceDown;

                // create a custom plot to show the state labels
                NationalInstruments.UI.DigitalWaveformPlot plot = CloneWaveformPlot();

                graph.Plots.Add(plot);
                // The waveform is plotted after the plot is added so that it reaches the cloned
                // plot and creates its signal plots.
                graph.PlotWaveform(waveform);

                // Display modes other than these two draw nothing beyond the background.
                switch (displayMode)
                {
                    case NationalInstruments.UI.DigitalLabelDisplayMode.PerState:
                        DrawPerState(graphics, bounds, plot);
                        break;
                    case NationalInstruments.UI.DigitalLabelDisplayMode.PerTransition:
                        DrawPerTransition(graphics, bounds, plot);
                        break;
                    default:
                        break;
                }

            }// end using graph
        }

        /// <summary>
        /// Gets the state label font.
        /// </summary>
        /// <value>The state label font.</value>
        protected virtual System.Drawing.Font LabelFont
        {
            get
            {
                return DefaultLabelFont;
            }
        }

        /// <summary>
        /// Gets the state label color.
        /// </summary>
        /// <value>The state label color.</value>
        protected virtual System.Drawing.Color LabelForeColor
        {
            get
            {
                return DefaultLabelForeColor;
            }
        }

        /// <summary>
        /// Draws the preview.
        /// </summary>
        /// <param name="graphics">Graphics to draw with.</param>
        /// <param name="bounds">Bounds to draw within.</param>
        /// <param name="item">Item to draw.</param>
        protected override void DrawPreview(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds, object item)
        {
            NationalInstruments.UI.DigitalLabelDisplayMode labelDisplayMode = (NationalInstruments.UI.DigitalLabelDisplayMode)item;

            // The sample label is the character for ForceUp, the same glyph the plot shows for a
            // high state.
            string sampleText = NationalInstruments.DigitalStateUtility.ToChar(NationalInstruments.DigitalState.ForceUp).ToString();
            System.Drawing.Font font = LabelFont;
            System.Drawing.Color color = LabelForeColor;

            using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(color))
            {
                switch (labelDisplayMode)
                {
                    case NationalInstruments.UI.DigitalLabelDisplayMode.PerState:
                        // per state, we want a high and low bounds within the bounds given
                        System.Drawing.Rectangle drawBoundsLeft = new System.Drawing.Rectangle(bounds.Location, new System.Drawing.Size(bounds.Width / 2, bounds.Height));
                        System.Drawing.Rectangle drawBoundsRight = new System.Drawing.Rectangle((bounds.X + bounds.Width / 2), bounds.Y, bounds.Width / 2, bounds.Height);
                        // Measured once against half the width; both halves have the same size, so
                        // one measurement serves both.
                        System.Drawing.Size sourceMeasured = graphics.MeasureString(sampleText, font, bounds.Width / 2).ToSize();
                        System.Drawing.Rectangle drawSourceLeft = CalculateLabelBounds(drawBoundsLeft, sourceMeasured);
                        System.Drawing.Rectangle drawSourceRight = CalculateLabelBounds(drawBoundsRight, sourceMeasured);
                        graphics.DrawString(sampleText, font, brush, drawSourceLeft);
                        graphics.DrawString(sampleText, font, brush, drawSourceRight);
                        break;
                    case NationalInstruments.UI.DigitalLabelDisplayMode.PerTransition:
                        // Per transition draws a single centered label across the full width.
                        System.Drawing.Size stateMeasured = graphics.MeasureString(sampleText, font, bounds.Width).ToSize();
                        System.Drawing.Rectangle drawState = CalculateLabelBounds(bounds, stateMeasured);
                        graphics.DrawString(sampleText, font, brush, drawState);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Calculates the label bounds.
        /// </summary>
        /// <param name="bounds">The bounds.</param>
        /// <param name="labelSize">Size of the label.</param>
        /// <returns>The calculation of an appropriate place to draw the label.</returns>
        private static System.Drawing.Rectangle CalculateLabelBounds(System.Drawing.Rectangle bounds, System.Drawing.Size labelSize)
        {
            // Centers the label by integer division; for example a 67 by 28 area with a 9 by 14
            // label gives an offset of 33 - 4 = 29 and 14 - 7 = 7.
            return new System.Drawing.Rectangle(bounds.X + ((bounds.Width / 2) - (labelSize.Width / 2)), bounds.Y + ((bounds.Height / 2) - (labelSize.Height / 2)), labelSize.Width, labelSize.Height);
        }
    }
}
