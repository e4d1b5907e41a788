/*
 * Reuses the output DataGridView wizard, but sizes the generated data array by the component's
 * NumberOfSamplesToWrite instead of NumberOfChannelsToWrite, giving one element per sample.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using NationalInstruments.DAQmx.ComponentModel;
using NationalInstruments.MeasurementStudio;




namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal class ContinuousOutputBufferedCounterDataGridViewWizard : ContinuousOutputDataGridViewWizard
    {
        public ContinuousOutputBufferedCounterDataGridViewWizard(IDesignerWizardContext context)
            : base(context)
        {
            ParameterCheck.NoValidation(context, "context");
            // Goes through the inherited property, which validates the name and reports it when it
            // differs.
            DataGridViewName = Host.CreateComponentName("System.Windows.Forms.DataGridView");
        }

        protected override void WriteGeneratedDataDeclaration(CodeWriter writer, string variableName)
        {
            ParameterCheck.ValidateNotNull(writer, "writer");
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");
            writer.WriteVariableDeclarationArray1D(ComponentDataType, variableName, ComponentName, "NumberOfSamplesToWrite");
        }
    }
}
