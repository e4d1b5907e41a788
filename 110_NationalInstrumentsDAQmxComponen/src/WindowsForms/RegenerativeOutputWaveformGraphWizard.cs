/*
 * Provides the regenerative-output wizard variant that plots AnalogWaveform<double>[] data on a
 * waveform graph. It creates the graph through CreateWaveformGraph under GraphName and declares
 * the generated waveform array. PlotWaveforms is named as the receiving member. Layout, start/stop
 * code and error handling come from the base classes.
 */
using System.Windows.Forms;

using NationalInstruments;
using NationalInstruments.MeasurementStudio;

using NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal class RegenerativeOutputWaveformGraphWizard : RegenerativeOutputGraphWizard<AnalogWaveform<double>[]>
    {
        // Construction & Destruction Methods

        public RegenerativeOutputWaveformGraphWizard(IDesignerWizardContext context) :
            base(context)
        {
            ParameterCheck.NoValidation(context, "context");
        }

        // Implementation Methods

        protected override Control CreateGraphControl(DesignerWizardUpdateContext context)
        {
            ParameterCheck.NoValidation(context, "context");

            // The graph is created under GraphName.
            // RegenerativeOutputGraphWizard.CreateDisplayControl then fixes its anchor, location
            // and size.
            return CreateWaveformGraph(context, GraphName);
        }

        protected override void WriteGeneratedDataDeclaration(CodeWriter writer,
            string variableName)
        {
            ParameterCheck.ValidateNotNull(writer, "writer");
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");

            // This declaration becomes the generatedData variable that RegenerativeOutputWizard
            // passes to StartWrite, sized by NumberOfChannelsToWrite.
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
