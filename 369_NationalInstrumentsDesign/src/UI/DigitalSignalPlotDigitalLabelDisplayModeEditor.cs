using System.Drawing;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// An editor that shows <see cref="DigitalLabelDisplayMode"/>'s in a drop-down with previews.
    /// </summary>
    internal class DigitalSignalPlotDigitalLabelDisplayModeEditor : DigitalLabelDisplayModeEditor
    {
        #region DigitalLabelDisplayModeEditor Overrides

        /// <summary>
        /// Clones the <see cref="DigitalWaveformPlot"/> on which our <see cref="DigitalLabelDisplayMode"/> lists.
        /// </summary>
        /// <returns>The clone of the <see cref="DigitalWaveformPlot"/>.</returns>
        protected override DigitalWaveformPlot CloneWaveformPlot()
        {
            DigitalWaveformPlot clone;
            DigitalSignalPlot plot = DesignUtility.GetInstanceOfType(Instance, typeof(DigitalSignalPlot)) as DigitalSignalPlot;
            if (plot != null)
            {
                // The signal plot's owning waveform plot is copied, so the signal plot inside the
                // copy keeps its styling without changing the edited plot.
                clone = plot.WaveformPlot.Clone() as DigitalWaveformPlot;
            }
            else
            {
                clone = new DigitalWaveformPlot();
            }

            return clone;
        }

        /// <summary>
        /// Draws state labels in the given bounds for the given plot.
        /// </summary>
        /// <param name="graphics">The <see cref="T:System.Drawing.Graphics"/> to draw into.</param>
        /// <param name="bounds">The bounds in which to draw the labels and plot.</param>
        /// <param name="plot">The plot to draw.</param>
        protected override void DrawPerState(Graphics graphics, Rectangle bounds, DigitalWaveformPlot plot)
        {
            // Index 0 only exists once the sample waveform has been plotted into the copy, which
            // Draw does before calling this.
            DigitalSignalPlot signalPlot = plot.SignalPlots[0];
            // Labels are made visible first, so the chosen mode is shown even when the edited plot
            // hides them.
            signalPlot.StateLabelVisible = true;
            signalPlot.StateLabelDisplayMode = DigitalLabelDisplayMode.PerSampleLabelMode;
            signalPlot.Draw(new ComponentDrawArgs(graphics, bounds));
        }

        /// <summary>
        /// Draws transition labels in the given bounds for the given plot.
        /// </summary>
        /// <param name="graphics">The <see cref="T:System.Drawing.Graphics"/> to draw into.</param>
        /// <param name="bounds">The bounds in which to draw the labels and plot.</param>
        /// <param name="plot">The plot to draw.</param>
        protected override void DrawPerTransition(Graphics graphics, Rectangle bounds, DigitalWaveformPlot plot)
        {
            DigitalSignalPlot signalPlot = plot.SignalPlots[0];
            signalPlot.StateLabelVisible = true;
            // Changing the label mode here mutates only the copy's signal plot.
            signalPlot.StateLabelDisplayMode = DigitalLabelDisplayMode.PerTransitionLabelMode;
            signalPlot.Draw(new ComponentDrawArgs(graphics, bounds));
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
                DigitalSignalPlot plot = DesignUtility.GetInstanceOfType(Instance, typeof(DigitalSignalPlot)) as DigitalSignalPlot;
                if (plot != null)
                {
                    // The font is looked up on each read, so the preview follows the signal plot's
                    // current StateLabelFont.
                    labelFont = plot.StateLabelFont;
                }
                else
                {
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
                DigitalSignalPlot plot = DesignUtility.GetInstanceOfType(Instance, typeof(DigitalSignalPlot)) as DigitalSignalPlot;
                if (plot != null)
                {
                    // Preview labels use the signal plot's own state label color, so the drop-down
                    // matches what the plot will show.
                    labelColor = plot.StateLabelForeColor;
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
