#pragma warning disable 1591

namespace NationalInstruments.UI.Internal.Design
{

    /// <summary>
    /// Provides the editing user interface for StateStyle property of a DigitalSignalPlot object.
    /// </summary>
    internal class DigitalSignalStateStyleEditor : NationalInstruments.Internal.Design.PreviewDropDownEditor
    {
        /// <summary>
        /// Pixels removed from the top and bottom of each item before the signal is drawn.
        /// </summary>
        private const int VerticalPadding = 2;

        /// <summary>
        /// Used to get the height of the editor item.
        /// </summary>
        protected override int ItemHeight
        {
            get
            {
                return 32;
            }
        }

        /// <summary>
        /// Used to get the width of the preview.
        /// </summary>
        protected override int PreviewWidth
        {
            get
            {
                return 134;
            }
        }

        /// <summary>
        /// Used to get the width of the editor.
        /// </summary>
        protected override int EditorWidth
        {
            get
            {
                return 200;
            }
        }

        /// <summary>
        /// Used to get the type converter.
        /// </summary>
        protected override System.ComponentModel.TypeConverter ConverterFromTypeDescriptor
        {
            get
            {
                return System.ComponentModel.TypeDescriptor.GetConverter(typeof(NationalInstruments.UI.DigitalStateStyle));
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
            // Only a plot hosted in a graph lends its plot area color; otherwise Color.Empty goes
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
            NationalInstruments.UI.DigitalStateStyle stateStyle = (NationalInstruments.UI.DigitalStateStyle)item;

            // leave a 2 pixel margin on the top and bottom
            System.Drawing.Rectangle inflated = System.Drawing.Rectangle.Inflate(bounds, 0, -VerticalPadding);

            // draw the state style
            using (NationalInstruments.UI.WindowsForms.DigitalWaveformGraph graph = new NationalInstruments.UI.WindowsForms.DigitalWaveformGraph())
            {
                graph.XAxis.Mode = NationalInstruments.UI.DigitalAxisMode.Auto;

                // create the sample waveform to display 
                NationalInstruments.DigitalWaveform waveform = new NationalInstruments.DigitalWaveform(5, 1);
                waveform.Signals[0].States[0] = NationalInstruments.DigitalState.ForceDown;
                waveform.Signals[0].States[1] = NationalInstruments.DigitalState.ForceOff;
                waveform.Signals[0].States[2] = NationalInstruments.DigitalState.ForceUp;
                waveform.Signals[0].States[3] = NationalInstruments.DigitalState.CompareUnknown;
                waveform.Signals[0].States[4] = NationalInstruments.DigitalState.ForceDown;

                // create a custom plot to show the state labels
                NationalInstruments.UI.DigitalWaveformPlot digitalPlot = CloneWaveformPlot();
                graph.Plots.Add(digitalPlot);
                // Must follow adding the plot; SignalPlots[0] only exists once the waveform has
                // been plotted.
                graph.PlotWaveform(waveform);

                // override the fill style
                NationalInstruments.UI.DigitalSignalPlot signalPlot = digitalPlot.SignalPlots[0];
                // The style under preview replaces whatever the clone had, and labels are forced
                // on so each state is identifiable.
                signalPlot.StateStyle = stateStyle;
                signalPlot.StateLabelVisible = true;
                signalPlot.Draw(new NationalInstruments.UI.ComponentDrawArgs(graphics, inflated));
            }
        }

        /// <summary>
        /// Same cloning rule as the label display mode editor: copy the edited signal plot's parent
        /// when there is one, else a default plot.
        /// </summary>
        private NationalInstruments.UI.DigitalWaveformPlot CloneWaveformPlot()
        {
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
    }
}
