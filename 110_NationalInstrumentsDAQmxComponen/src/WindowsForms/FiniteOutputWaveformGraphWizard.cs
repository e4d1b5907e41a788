/*
 * Sets up the finite-output wizard variant that plots AnalogWaveform<double>[] data on a waveform
 * graph. It creates the graph through CreateWaveformGraph under the GraphName option and declares
 * the generated waveform array. PlotWaveforms is named as the receiving member, while layout,
 * naming and the display target come from FiniteOutputGraphWizard.
 */
using System.Windows.Forms;

using NationalInstruments;
using NationalInstruments.MeasurementStudio;

using NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal class FiniteOutputWaveformGraphWizard : FiniteOutputGraphWizard<AnalogWaveform<double>[]>
    {
        // Construction & Destruction Methods

        public FiniteOutputWaveformGraphWizard(IDesignerWizardContext context) :
            base(context)
        {
            ParameterCheck.NoValidation(context, "context");
        }

        // Implementation Methods

        protected override Control CreateGraphControl(DesignerWizardUpdateContext context)
        {
            ParameterCheck.NoValidation(context, "context");

            // CreateWaveformGraph receives GraphName directly.
            // FiniteOutputGraphWizard.CreateDisplayControl then overrides its anchor, location and
            // size.
            return CreateWaveformGraph(context, GraphName);
        }

        protected override void WriteGeneratedDataDeclaration(CodeWriter writer,
            string variableName)
        {
            ParameterCheck.ValidateNotNull(writer, "writer");
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");

            // The array of waveforms is tied to NumberOfChannelsToWrite, giving one waveform per
            // channel.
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
