/*
 * Makes the digital label-format editor use the state label colors of the DigitalWaveformPlot
 * being edited. The state label back and fore colors are read from the plot's SampleLabelBackColor
 * and SampleLabelForeColor. Each falls back to the base editor's color when the instance does not
 * resolve to a DigitalWaveformPlot.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Manages editing <see cref="DigitalLabelFormat"/> instances.
    /// </summary>
    /// <seealso cref="DigitalLabelFormat"/>
    /// <seealso cref="DigitalLabelFormatEditor"/>
    internal class DigitalWaveformLabelFormatEditor : DigitalLabelFormatEditor
    {
        protected override System.Drawing.Color StateLabelBackColor
        {
            get
            {
                // Starting from the base color keeps a usable preview color when no plot is found.
                System.Drawing.Color labelBackColor = base.StateLabelBackColor;
                if (DesignUtility.GetInstanceOfType(Instance, typeof(DigitalWaveformPlot)) is DigitalWaveformPlot plot)
                {
                    labelBackColor = plot.SampleLabelBackColor;
                }
                return labelBackColor;
            }
        }

        protected override System.Drawing.Color StateLabelForeColor
        {
            get
            {
                // The fore color follows the same rule as the back color: the base value unless a
                // DigitalWaveformPlot is found.
                System.Drawing.Color labelForeColor = base.StateLabelForeColor;
                if (DesignUtility.GetInstanceOfType(Instance, typeof(DigitalWaveformPlot)) is DigitalWaveformPlot plot)
                {
                    labelForeColor = plot.SampleLabelForeColor;
                }
                return labelForeColor;
            }
        }
    }
}
