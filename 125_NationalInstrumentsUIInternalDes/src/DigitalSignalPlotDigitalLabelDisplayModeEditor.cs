#pragma warning disable 1591

namespace NationalInstruments.UI.Internal.Design
{

    internal class DigitalSignalPlotDigitalLabelDisplayModeEditor : DigitalLabelDisplayModeEditor
    {
        /// <summary>
        /// Clone the digital waveform plot to draw with.
        /// </summary>
        /// <returns>
        /// The clone for drawing used in graph.
        /// </returns>
        protected override NationalInstruments.UI.DigitalWaveformPlot CloneWaveformPlot()
        {
            // Cloning the owning waveform plot means the preview uses the user's plot styling
            // while the edited plot itself is never touched.
            NationalInstruments.UI.DigitalWaveformPlot result;
            NationalInstruments.UI.DigitalSignalPlot plot = NationalInstruments.Internal.Design.DesignUtility.GetInstanceOfType(Instance, typeof(NationalInstruments.UI.DigitalSignalPlot)) as NationalInstruments.UI.DigitalSignalPlot;
            if (plot != null)
            {
                // clone from the object to respect the plot properties
                result = plot.WaveformPlot.Clone() as DigitalWaveformPlot;
            }
            else
            {
                // otherwise use a default plot
                result = new NationalInstruments.UI.DigitalWaveformPlot();
            }

            return result;
        }

        /// <summary>
        /// Draws the editor item per state.
        /// </summary>
        /// <param name="graphics">
        /// Graphic context.
        /// </param>
        /// <param name="bounds">
        /// Bounds to draw within.
        /// </param>
        /// <param name="plot">
        /// Plot with which to draw.
        /// </param>
        protected override void DrawPerState(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds, NationalInstruments.UI.DigitalWaveformPlot plot)
        {
            // show a label for each state
            NationalInstruments.UI.DigitalSignalPlot signalPlot = plot.SignalPlots[0];
            // Labels are turned on explicitly because the cloned plot may have them hidden, and
            // then the preview would show no difference between modes.
            signalPlot.StateLabelVisible = true;
            signalPlot.StateLabelDisplayMode = NationalInstruments.UI.DigitalLabelDisplayMode.PerState;

            // draw the thing
            signalPlot.Draw(new NationalInstruments.UI.ComponentDrawArgs(graphics, bounds));
        }

        /// <summary>
        /// Draws the editor item per transition.
        /// </summary>
        /// <param name="graphics">
        /// Graphic context.
        /// </param>
        /// <param name="bounds">
        /// Bounds to draw within.
        /// </param>
        /// <param name="plot">
        /// Plot with which to draw.
        /// </param>
        protected override void DrawPerTransition(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds, NationalInstruments.UI.DigitalWaveformPlot plot)
        {
            // show that there is only one label per state
            NationalInstruments.UI.DigitalSignalPlot signalPlot = plot.SignalPlots[0];
            signalPlot.StateLabelVisible = true;
            signalPlot.StateLabelDisplayMode = NationalInstruments.UI.DigitalLabelDisplayMode.PerTransition;

            // Drawn straight into the supplied bounds, not through the graph, so only the signal
            // trace and labels appear.
            signalPlot.Draw(new NationalInstruments.UI.ComponentDrawArgs(graphics, bounds));
        }

        /// <summary>
        /// Gets the state label font.
        /// </summary>
        /// <value>The state label font.</value>
        protected override System.Drawing.Font LabelFont
        {
            get
            {
                System.Drawing.Font result;
                NationalInstruments.UI.DigitalSignalPlot plot = NationalInstruments.Internal.Design.DesignUtility.GetInstanceOfType(Instance, typeof(NationalInstruments.UI.DigitalSignalPlot)) as NationalInstruments.UI.DigitalSignalPlot;
                // Without an edited signal plot, the base defaults are used: monospace 8 point in
                // lime green.
                if (plot != null)
                {
                    result = plot.StateLabelFont;
                }
                else
                {
                    result = base.LabelFont;
                }

                return result;
            }
        }

        /// <summary>
        /// Gets the state label foreground color.
        /// </summary>
        /// <value>The state label foreground color.</value>
        protected override System.Drawing.Color LabelForeColor
        {
            get
            {
                System.Drawing.Color result;
                NationalInstruments.UI.DigitalSignalPlot plot = NationalInstruments.Internal.Design.DesignUtility.GetInstanceOfType(Instance, typeof(NationalInstruments.UI.DigitalSignalPlot)) as NationalInstruments.UI.DigitalSignalPlot;
                if (plot != null)
                {
                    result = plot.StateLabelForeColor;
                }
                else
                {
                    result = base.LabelForeColor;
                }

                return result;
            }
        }
    }
}
