/*
 * Sets up the finite-output wizard variant that shows DigitalWaveform[] data on a digital waveform
 * graph. It creates the graph control under the GraphName option and declares the generated data
 * array. It names PlotWaveforms as the member that receives written data. Layout, naming and the
 * display target come from FiniteOutputGraphWizard.
 */
using System.Windows.Forms;

using NationalInstruments;
using NationalInstruments.MeasurementStudio;

using NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal class FiniteOutputDigitalWaveformGraphWizard : FiniteOutputGraphWizard<DigitalWaveform[]>
    {
        // Construction & Destruction Methods

        public FiniteOutputDigitalWaveformGraphWizard(IDesignerWizardContext context) :
            base(context)
        {
            ParameterCheck.NoValidation(context, "context");
        }

        // Implementation Methods

        protected override Control CreateGraphControl(DesignerWizardUpdateContext context)
        {
            ParameterCheck.NoValidation(context, "context");

            return CreateControl(context, "NationalInstruments.UI.WindowsForms.DigitalWaveformGraph",
                GraphName);
        }

        protected override void WriteGeneratedDataDeclaration(CodeWriter writer,
            string variableName)
        {
            ParameterCheck.ValidateNotNull(writer, "writer");
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");

            // The declared array holds ComponentDataType elements. ComponentName and
            // NumberOfChannelsToWrite are passed as the source of its length, so there is one slot
            // per channel being written.
            writer.WriteVariableDeclarationArray1D(ComponentDataType, variableName,
                ComponentName, "NumberOfChannelsToWrite");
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
