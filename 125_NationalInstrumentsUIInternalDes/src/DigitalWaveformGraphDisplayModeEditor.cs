/*
 * Draws each DigitalWaveformGraphDisplayMode choice of a property-grid drop-down as a small
 * picture of how a digital graph lays out its plots. When the edited graph is found, it supplies
 * the back color, the plot area color and the signal and waveform plot templates that are cloned
 * for drawing. Otherwise Color.Empty and newly created plots are used. Draw plots a fixed
 * three-sample signal on a throwaway graph. Depending on the mode, it then draws either the signal
 * plot alone or the waveform plot above the signal plot.
 */
using System.ComponentModel;
using System.Drawing;

using NationalInstruments.UI.WindowsForms;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Implements a ComboBox drop-down editor for DigitalWaveformGraphDisplayMode editing within the PropertyGrid.
    /// </summary>
    internal class DigitalWaveformGraphDisplayModeEditor : PreviewDropDownEditor
    {
        /// <summary>
        /// Padding in pixels.  This is used to create a margin on all sides of the preview
        /// graph so that the border is fully visible.
        /// </summary>
        private const int Padding = 2;

        protected override int ItemHeight
        {
            get { return 40; }
        }

        protected override int PreviewWidth
        {
            get { return 100; }
        }

        protected override int EditorWidth
        {
            get { return 216; }
        }

        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get { return TypeDescriptor.GetConverter(typeof(DigitalWaveformGraphDisplayMode)); }
        }

        /// <summary>
        /// Fills the item with the edited graph's BackColor, or passes Color.Empty when the
        /// instance is not an IDigitalWaveformGraph.
        /// </summary>
        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            Color backColor = Color.Empty;
            IDigitalWaveformGraph owner = DesignUtility.GetInstanceOfType(Instance,
                typeof(IDigitalWaveformGraph)) as IDigitalWaveformGraph;
            if (owner != null)
            {
                backColor = owner.BackColor;
            }
            GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, backColor);
        }

        /// <summary>
        /// The item must be a boxed DigitalWaveformGraphDisplayMode, or this cast throws
        /// InvalidCastException.
        /// </summary>
        protected override void Draw(Graphics graphics, Rectangle bounds, object item)
        {
            DigitalWaveformGraphDisplayMode displayMode = (DigitalWaveformGraphDisplayMode)item;

            // Get plot area color from plot's owner.
            Color plotAreaColor = Color.Empty;
            IDigitalWaveformGraph owner = DesignUtility.GetInstanceOfType(Instance,
                typeof(IDigitalWaveformGraph)) as IDigitalWaveformGraph;
            if (owner != null)
            {
                plotAreaColor = owner.PlotAreaColor;
            }

            // Draw plot background.
            Rectangle plotBounds = Rectangle.Inflate(bounds, -Padding, -Padding);
            // The plot bounds are the item shrunk by Padding on every side, e.g. a 100 by 40 item
            // at (0,0) gives a 96 by 36 area at (2,2).
            GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, plotBounds, plotAreaColor);

            // Create some data.
            DigitalWaveform data = new DigitalWaveform(3, 1);
            // One signal with three samples (up, down, up), giving two transitions in each drawn
            // plot.
            data.Signals[0].States[0] = DigitalState.ForceUp;
            data.Signals[0].States[1] = DigitalState.ForceDown;
            data.Signals[0].States[2] = DigitalState.ForceUp;

            using (DigitalWaveformGraph graph = new DigitalWaveformGraph())
            {
                graph.XAxis.Mode = DigitalAxisMode.Transitions;
                DigitalSignalPlot templateSignalPlot;
                DigitalWaveformPlot templateWaveformPlot;
                // Templates are cloned from the edited graph when it is found, so the preview
                // takes on its plot styles; otherwise default plots are created.
                if (owner != null)
                {
                    templateSignalPlot = owner.SignalPlotTemplate.Clone() as DigitalSignalPlot;
                    templateWaveformPlot = owner.WaveformPlotTemplate.Clone() as DigitalWaveformPlot;
                }
                else
                {
                    templateSignalPlot = new DigitalSignalPlot();
                    templateWaveformPlot = new DigitalWaveformPlot();
                }
                // Replaces the waveform plot's signal plots with the one signal template, so the
                // waveform plot holds just that signal plot when the data is plotted.
                templateWaveformPlot.SignalPlots.Clear();
                templateWaveformPlot.SignalPlots.Add(templateSignalPlot);
                graph.Plots.Add(templateWaveformPlot);
                
                // Plot the data.
                graph.PlotWaveform(data);
            
                // Calculate some rectanglular bounds and make sure they are proper.
                Rectangle innerBounds = Rectangle.Inflate(plotBounds, 0, -Padding);
                // the graph keeps SingleSignal and SplitSignal as SignalsOnly and WaveformAndSignals, which the drop-down lists
                switch (displayMode)
                {
                    // Signal-only modes draw the signal plot across the whole inner area. A
                    // negative width or height becomes 1, while zero stays zero.
                    case DigitalWaveformGraphDisplayMode.SignalsOnly:
                    case DigitalWaveformGraphDisplayMode.SingleSignal:
                    {
                        innerBounds.Width = innerBounds.Width < 0 ? 1 : innerBounds.Width;
                        innerBounds.Height = innerBounds.Height < 0 ? 1 : innerBounds.Height;
                        templateSignalPlot.Draw(new ComponentDrawArgs(graphics, innerBounds));
                    }
                    break;
                // Split modes stack the waveform plot over the signal plot with a gap of 2 *
                // Padding. A 40-pixel item gives a 32-pixel inner area: the waveform gets 32 / 2 -
                // 2 = 14 pixels, and the signal starts 4 pixels below it with 16 pixels. Other
                // mode values draw nothing over the background.
                case DigitalWaveformGraphDisplayMode.WaveformAndSignals:
                case DigitalWaveformGraphDisplayMode.SplitSignal:
                    {
                        Rectangle boundsWaveform = new Rectangle(innerBounds.X, innerBounds.Y,
                            innerBounds.Width, innerBounds.Height / 2
                            - Padding);

                        Rectangle boundsSignal = new Rectangle(innerBounds.X, boundsWaveform.Bottom + 2 * Padding,
                            innerBounds.Width, innerBounds.Height / 2);
                        
                        // Negative sizes from very small items are clamped to 1 before each plot
                        // is drawn.
                        boundsWaveform.Width = boundsWaveform.Width < 0 ? 1 : boundsWaveform.Width;
                        boundsWaveform.Height = boundsWaveform.Height < 0 ? 1 : boundsWaveform.Height;
                        templateWaveformPlot.Draw(new ComponentDrawArgs(graphics, boundsWaveform));

                        boundsSignal.Width = boundsSignal.Width < 0 ? 1 : boundsSignal.Width;
                        boundsSignal.Height = boundsSignal.Height < 0 ? 1 : boundsSignal.Height;
                        templateSignalPlot.Draw(new ComponentDrawArgs(graphics, boundsSignal));
                        break;
                    }
                }
            }
        }
    }
} // NationalInstruments.UI.Internal.Design
