/*
 * Specializes the graph wizard for arrays of digital waveforms: it creates a DigitalWaveformGraph
 * under the chosen graph name as the display control. It also names the graph member that receives
 * each block of acquired data.
 */
using System.Windows.Forms;
using NationalInstruments.MeasurementStudio;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal class ContinuousInputDigitalWaveformGraphWizard : ContinuousInputGraphWizard<DigitalWaveform[]>
    {
        public ContinuousInputDigitalWaveformGraphWizard(IDesignerWizardContext context)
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
                // Since the inherited member type is Method, the generated DataReady code calls
                // GraphName.PlotWaveforms on the acquired data, converting the data first if the
                // component's data type cannot be assigned to DigitalWaveform[].
                return "PlotWaveforms";
            }
        }
    }
}
