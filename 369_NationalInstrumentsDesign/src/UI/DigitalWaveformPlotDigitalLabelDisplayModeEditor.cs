using System.Drawing;
using NationalInstruments.UI;
using System.Drawing.Drawing2D;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// An editor that shows <see cref="DigitalLabelDisplayMode"/>'s in a drop-down with previews.
    /// </summary>
    internal class DigitalWaveformPlotDigitalLabelDisplayModeEditor : DigitalLabelDisplayModeEditor
    {
        #region DigitalLabelDisplayModeEditor Overrides

        /// <summary>
        /// Clones the <see cref="DigitalWaveformPlot"/> on which our <see cref="DigitalLabelDisplayMode"/> lists.
        /// </summary>
        /// <returns>The clone of the <see cref="DigitalWaveformPlot"/>.</returns>
        protected override DigitalWaveformPlot CloneWaveformPlot()
        {
            // A copy of the edited plot is used so that changing its label mode for the preview
            // never changes the designer's instance.
            DigitalWaveformPlot plot = DesignUtility.GetInstanceOfType(Instance, typeof(DigitalWaveformPlot)) as DigitalWaveformPlot;
            if (plot != null)
            {
                return plot.Clone() as DigitalWaveformPlot;
            }

            // With no DigitalWaveformPlot behind the edited instance, a default plot is used so
            // the preview can still be drawn.
            return new DigitalWaveformPlot();
        }

        /// <summary>
        /// Draws state labels in the given bounds for the given plot.
        /// </summary>
        /// <param name="graphics">The <see cref="T:System.Drawing.Graphics"/> to draw into.</param>
        /// <param name="bounds">The bounds in which to draw the labels and plot.</param>
        /// <param name="plot">The plot to draw.</param>
        protected override void DrawPerState(Graphics graphics, Rectangle bounds, DigitalWaveformPlot plot)
        {
            // This mutates the plot handed in, which Draw obtains from CloneWaveformPlot, so the
            // edited plot is left untouched.
            plot.SampleLabelDisplayMode = DigitalLabelDisplayMode.PerSampleLabelMode;
            plot.Draw(new ComponentDrawArgs(graphics, bounds));
        }

        /// <summary>
        /// Draws transition labels in the given bounds for the given plot.
        /// </summary>
        /// <param name="graphics">The <see cref="T:System.Drawing.Graphics"/> to draw into.</param>
        /// <param name="bounds">The bounds in which to draw the labels and plot.</param>
        /// <param name="plot">The plot to draw.</param>
        protected override void DrawPerTransition(Graphics graphics, Rectangle bounds, DigitalWaveformPlot plot)
        {
            plot.SampleLabelDisplayMode = DigitalLabelDisplayMode.PerTransitionLabelMode;
            plot.Draw(new ComponentDrawArgs(graphics, bounds));
        }

        /// <summary>
        /// Gets the label <see cref="T:System.Drawing.Font"/> to use in the preview.
        /// </summary>
        /// <value>The label font.</value>
        protected override Font LabelFont
        {
            get
            {
                Font labelFont;
                // The font is looked up on each read, so the preview follows the plot's current
                // SampleLabelFont.
                DigitalWaveformPlot plot = DesignUtility.GetInstanceOfType(Instance, typeof(DigitalWaveformPlot)) as DigitalWaveformPlot;
                if (plot != null)
                {
                    labelFont = plot.SampleLabelFont;
                }
                else
                {
                    // Falls back to the base editor's default font when the instance has no
                    // DigitalWaveformPlot.
                    labelFont = base.LabelFont;
                }
                return labelFont;
            }
        }

        /// <summary>
        /// Gets the label <see cref="T:System.Drawing.Color"/> to use in the preview.
        /// </summary>
        /// <value>The label color.</value>
        protected override Color LabelForeColor
        {
            get
            {
                Color labelColor;
                DigitalWaveformPlot plot = DesignUtility.GetInstanceOfType(Instance, typeof(DigitalWaveformPlot)) as DigitalWaveformPlot;
                if (plot != null)
                {
                    // Preview labels use the plot's own sample label color, so the drop-down
                    // matches what the plot will show.
                    labelColor = plot.SampleLabelForeColor;
                }
                else
                {
                    labelColor = base.LabelForeColor;
                }
                return labelColor;
            }
        }

        #endregion
    }
}
