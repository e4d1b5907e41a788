/*
 * Supplies a drop-down editor for digital waveform sample transition styles, drawing each style as
 * a short two-state waveform in that style. Draw builds a temporary graph and plot, feeds them a
 * fixed waveform whose states flip at every sample, and draws only the plot into the item's
 * bounds. LineColor and LineWidth are virtual so derived editors can supply values from the edited
 * plot. DrawBackground paints the plot area color found from Instance.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal.Design;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI.Internal.Design
{
    internal class DigitalWaveformTransitionStyleEditor : PreviewDropDownEditor
    {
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
            get
            {
                return TypeDescriptor.GetConverter(typeof(DigitalWaveformSampleTransitionStyle));
            }
        }

        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, bounds, GraphicsUtility.GetGraphPlotAreaColorFromSubObject(Instance));
        }

        protected override void Draw(System.Drawing.Graphics graphics, Rectangle bounds, object item)
        {
            // Nothing is drawn when item is null or not a DigitalWaveformSampleTransitionStyle.
            DigitalWaveformSampleTransitionStyle transitionStyle = item as DigitalWaveformSampleTransitionStyle;
            if (transitionStyle != null)
            {
                // Shrinks the height by 2 at the top and at the bottom while keeping the full
                // width, so a 30-high row draws in 26.
                bounds.Inflate(0, -2);
                // The graph and plot exist only for this one drawing and are disposed on leaving,
                // the plot first.
                using (DigitalWaveformGraph dwg = new DigitalWaveformGraph())
                {
                    using (DigitalWaveformPlot dwp = new DigitalWaveformPlot())
                    {
                        // Manual mode with a range of 0 to 2 fixes the x axis span so it fits the
                        // three samples written below.
                        dwg.XAxis.Mode = DigitalAxisMode.Manual;
                        dwg.XAxis.Range = new Range(0, 2);
                        dwp.TransitionStyle = transitionStyle;
                        dwp.LineColor = LineColor;
                        dwp.LineWidth = LineWidth;
                        // Sample labels are off and transitions sit at sample edges, so only the
                        // line shapes show the style.
                        dwp.SampleLabelFormat = DigitalWaveformSampleFormat.None;
                        dwp.TransitionLocation = DigitalTransitionLocation.Edge;
                        dwg.Plots.Add(dwp);
                        // Each sample gets two states, and they alternate: state 0 runs up, down,
                        // up and state 1 runs down, up, down, so both change between every pair of
                        // samples.
                        DigitalWaveform waveform = new DigitalWaveform(3, 2);
                        waveform.Samples[0].States[0] = DigitalState.ForceUp;
                        waveform.Samples[0].States[1] = DigitalState.ForceDown;
                        waveform.Samples[1].States[0] = DigitalState.ForceDown;
                        waveform.Samples[1].States[1] = DigitalState.ForceUp;
                        waveform.Samples[2].States[0] = DigitalState.ForceUp;
                        waveform.Samples[2].States[1] = DigitalState.ForceDown;
                        // dwp is already in dwg.Plots when the graph plots the waveform.
                        // Afterwards only dwp is drawn, so the graph itself never paints into the
                        // item.
                        dwg.PlotWaveform(waveform);
                        dwp.Draw(new ComponentDrawArgs(graphics, bounds));
                    }
                }
            }
        }

        /// <summary>
        /// Defaults to yellow. Derived editors such as the plot transition style editor override it
        /// with a plot's color.
        /// </summary>
        protected virtual Color LineColor
        {
            get
            {
                return DefaultLineColor;
            }
        }

        /// <summary>
        /// Defaults to a width of 1, and the value is passed straight to the temporary plot's
        /// LineWidth.
        /// </summary>
        protected virtual float LineWidth
        {
            get
            {
                return DefaultLineWidth;
            }
        }

        private static readonly Color DefaultLineColor = Color.Yellow;
        private const float DefaultLineWidth = 1;
        private const int BorderBuffer = 2;
    }
}
