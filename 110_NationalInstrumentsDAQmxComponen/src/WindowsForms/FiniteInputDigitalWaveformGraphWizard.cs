/*
 * Supplies a finite-input wizard whose display is a digital waveform graph. CreateGraphControl
 * builds the control from its type name under the inherited GraphName, and the base graph wizard
 * then anchors, places and sizes it. Generated code hands the read data to the graph's
 * PlotWaveforms method.
 */
using NationalInstruments.MeasurementStudio;
using System.Windows.Forms;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal class FiniteInputDigitalWaveformGraphWizard : FiniteInputGraphWizard<NationalInstruments.DigitalWaveform[]>
    {
        public FiniteInputDigitalWaveformGraphWizard(IDesignerWizardContext context)
            : base(context)
        {
            ParameterCheck.NoValidation(context, "context");
        }

        protected override Control CreateGraphControl(DesignerWizardUpdateContext context)
        {
            ParameterCheck.NoValidation(context, "context");

            return CreateControl(context, "NationalInstruments.UI.WindowsForms.DigitalWaveformGraph", GraphName);
        }

        protected override string DataDisplayMember
        {
            get
            {
                return "PlotWaveforms";
            }
        }
    }
}
