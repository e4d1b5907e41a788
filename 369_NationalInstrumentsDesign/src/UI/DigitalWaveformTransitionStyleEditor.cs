/*
 * Drop-down editors that preview each digital waveform transition style by drawing a throwaway
 * digital graph with a fixed sample pattern. The overridden item height, preview width and editor
 * width size the drop-down, and the background uses the plot area color of the graph that owns the
 * edited object. The line color and width come from overridable properties, and the plot-specific
 * subclass uses the edited DigitalWaveformPlot's own line color so that the preview matches it.
 */
using System;
using System.Drawing;

using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using System.ComponentModel;

namespace NationalInstruments.Design.UI
{
    internal class DigitalWaveformTransitionStyleEditor : PreviewDropDownEditor
    {
        #region DigitalPlotStyleEditor

        private static readonly Color DefaultLineColor = Color.Yellow;
        private const float DefaultLineWidth = 1.0f;

        /// <summary>
        /// Vertical inset in pixels applied to each preview. For example, a bounds 30 pixels high
        /// leaves 26 pixels for drawing.
        /// </summary>
        private const int BorderBuffer = 2;

        protected override int ItemHeight
        {
            get
            {
                return 30;
            }
        }

        protected override int PreviewWidth
        {
            get
            {
                return 50;
            }
        }

        protected override int EditorWidth
        {
            get
            {
                return 130;
            }
        }

        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get { return TypeDescriptor.GetConverter(typeof(DigitalWaveformSampleTransitionStyle)); }
        }

        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, bounds, GraphicsUtility.GetGraphPlotAreaColorFromSubObject(Instance));
        }

        protected override void Draw(Graphics graphics, Rectangle bounds, object item)
        {
            DigitalWaveformSampleTransitionStyle transitionStyle = item as DigitalWaveformSampleTransitionStyle;
            if (transitionStyle != null)
            {
                bounds.Inflate(0, -BorderBuffer);
                // Both the graph and the plot exist only for this one drawing and are disposed
                // when it ends.
                using (DigitalWaveformGraph graph = new DigitalWaveformGraph())
                using (DigitalWaveformPlot plot = new DigitalWaveformPlot())
                {
                    // set up the plot to reveal the transition style
                    graph.XAxis.Mode = DigitalAxisMode.FixedRange;
                    // Fixing the X range to 0..2 makes the three samples at indices 0, 1 and 2
                    // span the full preview width.
                    graph.XAxis.Range = new Range(0, 2);
                    plot.TransitionStyle = transitionStyle;
                    plot.LineColor = this.LineColor;
                    plot.LineWidth = this.LineWidth;
                    plot.SampleLabelFormat = DigitalWaveformSampleFormat.None;
                    plot.TransitionLocation = DigitalTransitionLocation.Start;
                    graph.Plots.Add(plot);

                    // add a digital waveform with three samples: 1, 0, 0, 1, 1, 0 respectively
                    DigitalWaveform sampleWaveform = new DigitalWaveform(3, 2);
                    // Each line sets one sample's state for one of the two signals. Signal 0 goes
                    // up, down, up and signal 1 goes down, up, down, so both signals change at
                    // every sample and every transition shows the style.
                    sampleWaveform.Samples[0].States[0] = DigitalState.ForceUp;
                    sampleWaveform.Samples[0].States[1] = DigitalState.ForceDown;
                    sampleWaveform.Samples[1].States[0] = DigitalState.ForceDown;
                    sampleWaveform.Samples[1].States[1] = DigitalState.ForceUp;
                    sampleWaveform.Samples[2].States[0] = DigitalState.ForceUp;
                    sampleWaveform.Samples[2].States[1] = DigitalState.ForceDown;
                    // The plot was added to the graph above, so the waveform plotted here has a
                    // plot to land on before plot.Draw is called.
                    graph.PlotWaveform(sampleWaveform);

                    // draw the graph into the passed-in graphics context
                    plot.Draw(new ComponentDrawArgs(graphics, bounds));
                }
            }
        }

        #endregion

        /// <summary>
        /// Color of the preview line: yellow, unless a subclass returns the color of the object
        /// being edited.
        /// </summary>
        protected virtual Color LineColor
        {
            get
            {
                return DefaultLineColor;
            }
        }

        /// <summary>
        /// Width of the preview line: 1.0, unless a subclass overrides it.
        /// </summary>
        protected virtual float LineWidth
        {
            get
            {
                return DefaultLineWidth;
            }
        }
	}

    /// <summary>
    /// Variant used for the transition style of a DigitalWaveformPlot, where the preview line takes
    /// that plot's color.
    /// </summary>
    internal class DigitalWaveformPlotTransitionStyleEditor : DigitalWaveformTransitionStyleEditor
	{
        protected override Color LineColor
        {
            get
            {
                Color color = base.LineColor;
                // The plot is looked up from the edited instance. When none is found, the default
                // yellow is kept.
                DigitalWaveformPlot colorControl = DesignUtility.GetInstanceOfType(Instance, typeof(DigitalWaveformPlot)) as DigitalWaveformPlot;
                if (colorControl != null)
                {
                    color = colorControl.LineColor;
                }
                return color;
            }
        }
	}
}
