/*
 * Supplies the transition style editor for digital waveform plots, replacing the base editor's
 * yellow line color with the edited plot's LineColor so the drawn samples match the plot. The base
 * color remains when Instance resolves to no DigitalWaveformPlot.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal.Design;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI.Internal.Design
{
    internal class DigitalWaveformPlotTransitionStyleEditor : DigitalWaveformTransitionStyleEditor 
    {
        protected override Color LineColor
        {
            get
            {
                Color plotColor = base.LineColor;
                DigitalWaveformPlot plot = NationalInstruments.Internal.Design.DesignUtility.GetInstanceOfType(Instance, typeof(DigitalWaveformPlot)) as DigitalWaveformPlot;
                if (plot != null)
                {
                    plotColor = plot.LineColor;
                }
                return plotColor;
            }
        }
    }
}
