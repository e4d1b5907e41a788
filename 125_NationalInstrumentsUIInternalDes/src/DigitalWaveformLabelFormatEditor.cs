/*
 * Supplies the digital label format editor for digital waveform plots. The state label back and
 * fore colors come from the edited plot's sample label colors when Instance resolves to a
 * DigitalWaveformPlot, and from the base editor otherwise. Both properties repeat the lookup on
 * every read.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    internal class DigitalWaveformLabelFormatEditor : DigitalLabelFormatEditor 
    {
        protected override Color StateLabelBackColor
        {
            get
            {
                Color returnColor = base.StateLabelBackColor;
                // If the lookup returns anything other than a DigitalWaveformPlot, the as cast
                // gives null and the base color is kept.
                DigitalWaveformPlot plot = NationalInstruments.Internal.Design.DesignUtility.GetInstanceOfType(Instance, typeof(DigitalWaveformPlot)) as DigitalWaveformPlot;
                if (plot != null)
                {
                    returnColor = plot.SampleLabelBackColor;
                }
                return returnColor;
            }
        }

        protected override Color StateLabelForeColor
        {
            get
            {
                Color returnColor = base.StateLabelForeColor;
                DigitalWaveformPlot plot = NationalInstruments.Internal.Design.DesignUtility.GetInstanceOfType(Instance, typeof(DigitalWaveformPlot)) as DigitalWaveformPlot;
                if (plot != null)
                {
                    returnColor = plot.SampleLabelForeColor;
                }
                return returnColor;
            }
        }
    }
}
