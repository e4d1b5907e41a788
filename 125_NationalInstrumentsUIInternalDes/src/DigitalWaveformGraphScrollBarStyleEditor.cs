/*
 * Supplies the scroll bar style editor for digital waveform graphs, replacing the base editor's
 * back and fore colors with the edited graph's scroll bar colors. Each property looks the graph up
 * from Instance on every read and keeps the base color when no IDigitalWaveformGraph is found.
 */
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
	internal class DigitalWaveformGraphScrollBarStyleEditor : ScrollBarStyleEditor 
	{
        protected override System.Drawing.Color BackColor
        {
            get
            {
                System.Drawing.Color returnColor = base.BackColor;
                IDigitalWaveformGraph dWaveformGraph = NationalInstruments.Internal.Design.DesignUtility.GetInstanceOfType(Instance, typeof(IDigitalWaveformGraph)) as IDigitalWaveformGraph;
                if (dWaveformGraph != null)
                {
                    returnColor = dWaveformGraph.ScrollBarBackColor;
                }
                return returnColor;
            }
        }

        protected override System.Drawing.Color ForeColor
        {
            get
            {
                System.Drawing.Color returnColor = base.ForeColor;
                IDigitalWaveformGraph dWaveformGraph = NationalInstruments.Internal.Design.DesignUtility.GetInstanceOfType(Instance, typeof(IDigitalWaveformGraph)) as IDigitalWaveformGraph;
                if (dWaveformGraph != null)
                {
                    // The graph's ScrollBarForeColor is returned here, not its general ForeColor,
                    // so the sample shows the colors of the scroll bar itself.
                    returnColor = dWaveformGraph.ScrollBarForeColor;
                }
                return returnColor;
            }
        }
	}           
}
