using System.Drawing;
using NationalInstruments.UI;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// An abstract editor that shows <see cref="DigitalLabelDisplayMode"/>'s in a drop-down with previews.
    /// </summary>
    internal abstract class DigitalLabelDisplayModeEditor : PreviewDropDownEditor
    {
        #region DigitalLabelDisplayModeEditor Interface

        /// <summary>
        /// Clones the <see cref="DigitalWaveformPlot"/> on which our <see cref="DigitalLabelDisplayMode"/> lists.
        /// </summary>
        /// <returns>The clone of the <see cref="DigitalWaveformPlot"/>.</returns>
        protected abstract DigitalWaveformPlot CloneWaveformPlot();

        /// <summary>
        /// Draws state labels in the given bounds for the given plot.
        /// </summary>
        /// <param name="graphics">The <see cref="Graphics"/> to draw into.</param>
        /// <param name="bounds">The bounds in which to draw the labels and plot.</param>
        /// <param name="plot">The plot to draw.</param>
        protected abstract void DrawPerState(Graphics graphics, Rectangle bounds, DigitalWaveformPlot plot);

        /// <summary>
        /// Draws transition labels in the given bounds for the given plot.
        /// </summary>
        /// <param name="graphics">The <see cref="Graphics"/> to draw into.</param>
        /// <param name="bounds">The bounds in which to draw the labels and plot.</param>
        /// <param name="plot">The plot to draw.</param>
        protected abstract void DrawPerTransition(Graphics graphics, Rectangle bounds, DigitalWaveformPlot plot);

        #endregion

        #region PreviewDropDownEditor Overrides

        /// <summary>
        /// Gets the height of each item.
        /// </summary>
        /// <value>The height of each item.</value>
        protected override int ItemHeight
        {
            get
            {
                // Item height 32 loses 2 to the vertical padding at top and bottom, leaving 28 for
                // the waveform drawing.
                return 32;
            }
        }

        /// <summary>
        /// Gets the width of the preview.
        /// </summary>
        /// <value>The width of the preview.</value>
        protected override int PreviewWidth
        {
            get
            {
                return 134;
            }
        }

        /// <summary>
        /// Gets the editor width.
        /// </summary>
        /// <value>The editor width.</value>
        protected override int EditorWidth
        {
            get
            {
                return 216;
            }
        }

        /// <summary>
        /// Gets the converter from the type descriptor.
        /// </summary>
        /// <value>The converter from the type descriptor.</value>
        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get
            {
                return TypeDescriptor.GetConverter(typeof(DigitalLabelDisplayMode));
            }
        }

        /// <summary>
        /// Draws the back ground.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="bounds">The bounds.</param>
        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            Color plotAreaColor = Color.Empty;
            DigitalPlot digitalPlot = DesignUtility.GetInstanceOfType(Instance, typeof(DigitalPlot)) as DigitalPlot;
            if (digitalPlot != null)
            {
                if (digitalPlot.Owner != null)
                {
                    // Only an owner that is an IGraph provides a plot area color; otherwise
                    // Color.Empty goes to the background helper.
                    if (digitalPlot.Owner is IGraph)
                    {
                        IGraph iGraph = digitalPlot.Owner as IGraph;
                        plotAreaColor = iGraph.PlotAreaColor;
                    }
                }
            }
            GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, bounds, plotAreaColor);
        }

        /// <summary>
        /// Draws the specified graphics.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="bounds">The bounds.</param>
        /// <param name="item">The item.</param>
        protected override void Draw(Graphics graphics, Rectangle bounds, object item)
        {
            DigitalLabelDisplayMode labelDisplayMode = (DigitalLabelDisplayMode)item;

            // Only the top and bottom are padded, so the waveform keeps the full item width.
            bounds.Inflate(0, -VerticalPadding);

            // A temporary graph hosts the cloned plot and is disposed after the item is drawn.
            using (DigitalWaveformGraph digitalWaveformGraph = new DigitalWaveformGraph())
            {
                digitalWaveformGraph.XAxis.Mode = DigitalAxisMode.Overlaid;
                // Four samples of one signal give two high then two low, so there is exactly one
                // transition between the per-sample and per-transition label layouts.
                DigitalWaveform dw = new DigitalWaveform(4, 1);
                dw.Signals[0].States[0] = DigitalState.ForceUp;
                dw.Signals[0].States[1] = DigitalState.ForceUp;
                dw.Signals[0].States[2] = DigitalState.ForceDown;
                dw.Signals[0].States[3] = DigitalState.ForceDown;

                // The derived class supplies a copy of the edited plot, so the preview shows its
                // styling without changing it.
                DigitalWaveformPlot plot = CloneWaveformPlot();
                digitalWaveformGraph.Plots.Add(plot);

                // The plot must be in the graph's Plots collection before plotting, so the
                // waveform data reaches this plot.
                digitalWaveformGraph.PlotWaveform(dw);

                // Any label mode other than these two draws nothing but the background.
                switch (labelDisplayMode)
                {
                    case DigitalLabelDisplayMode.PerSampleLabelMode:
                        DrawPerState(graphics, bounds, plot);
                        break;
                    case DigitalLabelDisplayMode.PerTransitionLabelMode:
                        DrawPerTransition(graphics, bounds, plot);
                        break;
                }
            }
        }

        /// <summary>
        /// Gets the label <see cref="T:System.Drawing.Font"/> to use in the preview.
        /// </summary>
        protected virtual Font LabelFont
        {
            get
            {
                return DefaultLabelFont;
            }
        }

        /// <summary>
        /// Gets the label <see cref="T:System.Drawing.Color"/> to use in the preview.
        /// </summary>
        protected virtual Color LabelForeColor
        {
            get
            {
                return DefaultLabelForeColor;
            }
        }

        /// <summary>
        /// Draws the preview.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="bounds">The bounds.</param>
        /// <param name="item">The item.</param>
        protected override void DrawPreview(Graphics graphics, Rectangle bounds, object item)
        {
            DigitalLabelDisplayMode labelDisplayMode = (DigitalLabelDisplayMode)item;

            // The label is the character for ForceUp, the same state the sample waveform starts
            // with.
            string label = DigitalStateUtility.ToChar(DigitalState.ForceUp).ToString();
            Font labelFont = LabelFont;
            Color labelColor = LabelForeColor;
            using (Brush brush = new SolidBrush(labelColor))
            {
                switch (labelDisplayMode)
                {
                    // Per-sample mode splits the box into two halves and centers one label in
                    // each; per-transition centers a single label.
                    case DigitalLabelDisplayMode.PerSampleLabelMode:
                        // in the State mode, we draw two labels
                        Rectangle firstSampleLabelBounds = new Rectangle(bounds.Location, new Size(bounds.Width / 2, bounds.Height));
                        Rectangle secondsSampleLabelBounds = new Rectangle(bounds.X + bounds.Width / 2, bounds.Y, bounds.Width / 2, bounds.Height);

                        // The measuring width is half the box, so the text wraps as it would in
                        // one half.
                        Size labelSize = graphics.MeasureString(label, labelFont, bounds.Width / 2).ToSize();
                        Rectangle firstLabelBounds = CalculateLabelBounds(firstSampleLabelBounds, labelSize);
                        Rectangle secondLabelBounds = CalculateLabelBounds(secondsSampleLabelBounds, labelSize);

                        graphics.DrawString(label, labelFont, brush, firstLabelBounds);
                        graphics.DrawString(label, labelFont, brush, secondLabelBounds);
                        break;
                    case DigitalLabelDisplayMode.PerTransitionLabelMode:
                        // This reuses labelSize from the other case; C# switch sections share one
                        // scope.
                        labelSize = graphics.MeasureString(label, labelFont, bounds.Width).ToSize();
                        Rectangle labelBounds = CalculateLabelBounds(bounds, labelSize);

                        graphics.DrawString(label, labelFont, brush, labelBounds);
                        break;
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Calculates the label bounds that will center the given label size in the given item bounds.
        /// </summary>
        /// <param name="bounds">The bounds to center the <paramref name="labelSize"/> in.</param>
        /// <param name="labelSize">The size of the label to center within the given item bounds.</param>
        /// <returns>The bounds of the centered label size.</returns>
        private Rectangle CalculateLabelBounds(Rectangle bounds, Size labelSize)
        {
            // Centering uses integer division, so odd differences round down; a 10 wide label in a
            // 67 wide box starts at X + 33 - 5 = X + 28.
            return new Rectangle(bounds.X + bounds.Width / 2 - labelSize.Width / 2, bounds.Y + bounds.Height / 2 - labelSize.Height / 2, labelSize.Width, labelSize.Height);
        }


        #endregion

        #region Private Data Members

        /// <summary>The padding.</summary>
        private const int VerticalPadding = 2;
        /// <summary>The default label <see cref="T:System.Drawing.Font "/> .</summary>
        private static readonly Font DefaultLabelFont = new Font(FontFamily.GenericMonospace, 8f);
        /// <summary>The default label <see cref="T:System.Drawing.Color"/>.</summary>
        private static readonly Color DefaultLabelForeColor = Color.LimeGreen;

        #endregion
    }

}
