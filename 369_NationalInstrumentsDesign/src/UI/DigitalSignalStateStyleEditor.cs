/*
 * Draws the drop-down preview entries for choosing a digital state style. Each entry builds a
 * throwaway digital waveform graph with a fixed five-sample signal and draws that signal with the
 * candidate style and its state labels turned on. The plot settings are cloned from the waveform
 * plot of the signal plot being edited, so the preview can follow that plot's look. The background
 * uses the plot area color of the graph that owns the edited DigitalPlot, when one can be found.
 */
using System.Drawing;
using System.ComponentModel;

using NationalInstruments.UI.WindowsForms;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    internal class DigitalSignalStateStyleEditor : PreviewDropDownEditor
    {
        #region Private Data

        /// <summary>
        /// Pixels taken from both the top and the bottom of each item. For example, a row 32 pixels
        /// high at Y=0 is drawn into Y=2 with a height of 28, so neighbouring previews don't touch.
        /// </summary>
        private const int VerticalPadding = 2;

        #endregion

        protected override int ItemHeight
        {
            get { return 32; }
        }

        protected override int PreviewWidth
        {
            get { return 134; }
        }

        protected override int EditorWidth
        {
            get { return 200; }
        }

        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get { return TypeDescriptor.GetConverter(typeof(DigitalStateStyle)); }
        }

        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            // Stays Color.Empty when the edited instance isn't inside a DigitalPlot, or when that
            // plot's owner isn't an IGraph.
            Color backColor = Color.Empty;
            
            // Get the color from the ambient DigitalPlot (in case the DigitalSignalPlot properties are being configured) and its owner graph
            DigitalPlot plot = DesignUtility.GetInstanceOfType(Instance, typeof (DigitalPlot)) as DigitalPlot;
            if (plot != null && plot.Owner != null && plot.Owner is IGraph)
            {
                IGraph ownerGraph = plot.Owner as IGraph;
                backColor = ownerGraph.PlotAreaColor;
            }
            
            GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, bounds, backColor);
        }

        protected override void Draw(Graphics graphics, Rectangle bounds, object item)
        {
            DigitalStateStyle thisItem = (DigitalStateStyle) item;
            Rectangle graphBounds = Rectangle.Inflate(bounds, 0, -VerticalPadding);

            using (DigitalWaveformGraph editorGraph = new DigitalWaveformGraph())
            {
                editorGraph.XAxis.Mode = DigitalAxisMode.FixedLength;

                // One signal with samples 0 to 4, so States[0..4] are its only slots. The sequence
                // passes through down, off, up and unknown, which shows how the style renders each
                // state.
                DigitalWaveform previewWaveform = new DigitalWaveform(5, 1);
                previewWaveform.Signals[0].States[0] = DigitalState.ForceDown;
                previewWaveform.Signals[0].States[1] = DigitalState.ForceOff;
                previewWaveform.Signals[0].States[2] = DigitalState.ForceUp;
                previewWaveform.Signals[0].States[3] = DigitalState.CompareUnknown;
                previewWaveform.Signals[0].States[4] = DigitalState.ForceDown;

                // The plot is added before PlotWaveform so the data has a plot to land on.
                // SignalPlots[0] is only read after plotting.
                DigitalWaveformPlot plot = CloneWaveformPlot();
                editorGraph.Plots.Add(plot);
                editorGraph.PlotWaveform(previewWaveform);

                plot.SignalPlots[0].StateStyle = thisItem;
                plot.SignalPlots[0].StateLabelVisible = true;

                // Only the signal plot is drawn, straight into the list item's graphics and the
                // padded bounds. The graph itself is never shown on screen.
                plot.SignalPlots[0].Draw(new ComponentDrawArgs(graphics, graphBounds));
            }
        }

        /// <summary>
        /// Works on a clone so the preview can change the state style and labels without touching
        /// the plot being edited. It falls back to a new default plot when the edited instance
        /// isn't inside a DigitalSignalPlot.
        /// </summary>
        private DigitalWaveformPlot CloneWaveformPlot()
        {
            DigitalWaveformPlot parentWaveformPlot;
            DigitalSignalPlot plot = DesignUtility.GetInstanceOfType(Instance, typeof(DigitalSignalPlot)) as DigitalSignalPlot;
            if (plot != null)
                parentWaveformPlot = plot.WaveformPlot.Clone() as DigitalWaveformPlot;
            else
                parentWaveformPlot = new DigitalWaveformPlot();
            return parentWaveformPlot;
        }
    }
}
