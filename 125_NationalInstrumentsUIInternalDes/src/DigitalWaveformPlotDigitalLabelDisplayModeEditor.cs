/*
 * Supplies the label display mode editor for digital waveform plots. CloneWaveformPlot provides
 * the plot to draw with: a clone of the edited plot when Instance resolves to one, and a new
 * default plot otherwise. DrawPerState and DrawPerTransition set that plot's
 * SampleLabelDisplayMode to all labels or to transition labels only, then draw it into the given
 * bounds. LabelFont and LabelForeColor take the plot's sample label font and fore color, falling
 * back to the base values.
 */
using System.Drawing;
using System.Drawing.Design;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal.Design;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;

namespace NationalInstruments.UI.Internal.Design
{
    internal class DigitalWaveformPlotDigitalLabelDisplayModeEditor : DigitalLabelDisplayModeEditor 
    {
        protected override DigitalWaveformPlot CloneWaveformPlot()
        {
            DigitalWaveformPlot wavePlot = NationalInstruments.Internal.Design.DesignUtility.GetInstanceOfType(Instance, typeof(DigitalWaveformPlot)) as DigitalWaveformPlot;
            if (wavePlot != null)
            {
                // Drawing with a clone keeps the display mode changes made by the two draw methods
                // off the plot being edited. The as cast returns null if Clone yields some other
                // type.
                return wavePlot.Clone() as DigitalWaveformPlot;
            }
            return new DigitalWaveformPlot();
        }

        protected override void DrawPerState(Graphics graphics, Rectangle bounds, DigitalWaveformPlot plot)
        {
            // This overwrites the display mode on the plot passed in, so the caller must pass a
            // plot that may be changed, such as one from CloneWaveformPlot.
            plot.SampleLabelDisplayMode = DigitalLabelDisplayMode.AllLabels;
            plot.Draw(new ComponentDrawArgs(graphics, bounds));
        }

        protected override void DrawPerTransition(Graphics graphics, Rectangle bounds, DigitalWaveformPlot plot)
        {
            plot.SampleLabelDisplayMode = DigitalLabelDisplayMode.TransitionLabelsOnly;
            plot.Draw(new ComponentDrawArgs(graphics, bounds));
        }

        protected override Font LabelFont
        {
            get
            {
                Font returnFont;
                DigitalWaveformPlot wavePlot = NationalInstruments.Internal.Design.DesignUtility.GetInstanceOfType(Instance, typeof(DigitalWaveformPlot)) as DigitalWaveformPlot;
                // The font is read again on each access, so the sample follows the plot's current
                // SampleLabelFont.
                if (wavePlot != null)
                {
                    returnFont = wavePlot.SampleLabelFont;
                }
                else
                {
                    returnFont = base.LabelFont;
                }
                return returnFont;
            }
        }

        protected override Color LabelForeColor
        {
            get
            {
                Color returnColor;
                DigitalWaveformPlot wavePlot = NationalInstruments.Internal.Design.DesignUtility.GetInstanceOfType(Instance, typeof(DigitalWaveformPlot)) as DigitalWaveformPlot;
                if (wavePlot != null)
                {
                    returnColor = wavePlot.SampleLabelForeColor;
                }
                else
                {
                    returnColor = base.LabelForeColor;
                }
                return returnColor;
            }
        }
    }
}
