/*
 * Sets up a continuous-output wizard that shows generated DigitalWaveform arrays on a
 * DigitalWaveformGraph. It supplies the graph control and declares the generated data as an array
 * sized by NumberOfChannelsToWrite, one waveform per channel. It also names PlotWaveforms as the
 * method that the inherited Method-style display settings target.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using NationalInstruments.MeasurementStudio;




namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal class ContinuousOutputDigitalWaveformGraphWizard : ContinuousOutputGraphWizard<DigitalWaveform[]>
    {
        public ContinuousOutputDigitalWaveformGraphWizard(IDesignerWizardContext context) : base(context)
        {
            ParameterCheck.NoValidation(context, "context");
        }

        protected override Control CreateGraphControl(DesignerWizardUpdateContext context)
        {
            ParameterCheck.NoValidation(context, "context");
            // Created under the inherited GraphName. The base class then applies layout to it.
            return CreateControl(context, "NationalInstruments.UI.WindowsForms.DigitalWaveformGraph", GraphName);
        }

        protected override void WriteGeneratedDataDeclaration(CodeWriter writer, string variableName)
        {
            ParameterCheck.ValidateNotNull(writer, "writer");
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");
            writer.WriteVariableDeclarationArray1D(ComponentDataType, variableName, ComponentName, "NumberOfChannelsToWrite");
        }

        protected override string DataDisplayMember
        {
            get { return "PlotWaveforms"; }
        }
    }
}
