/*
 * Provides the regenerative-output wizard variant that shows DigitalWaveform[] data on a digital
 * waveform graph. The graph control, data declaration and PlotWaveforms member follow the same
 * pattern as the finite digital graph wizard. It replaces the base Error event handler with
 * generated code that singles out one DAQ error number and prefixes an extra resource message for
 * it. Like the base handler, the generated code then stops writing and turns the start switch off.
 */
using System;
using System.Windows.Forms;

using NationalInstruments;
using NationalInstruments.MeasurementStudio;

using NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal class RegenerativeOutputDigitalWaveformGraphWizard : RegenerativeOutputGraphWizard<DigitalWaveform[]>
    {
        // Constants

        private const int RegenErrorNumber = -200621;

        // Fields

        private readonly string RegenErrorMessage = Resources.DigitalOutputRegenErrorMessage +
             Environment.NewLine + Environment.NewLine;

        // Construction & Destruction Methods

        public RegenerativeOutputDigitalWaveformGraphWizard(IDesignerWizardContext context) :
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

        /// <summary>
        /// The generated code is placed in the component's Error event handler, named by
        /// ErrorHandler. It replaces the handler built by RegenerativeOutputWizard.
        /// </summary>
        protected override DesignerWizardEventHandler CreateErrorEventHandler()
        {
            CodeWriter writer = new CodeWriter();

            writer.WriteComment(Resources.TodoHandleDaqErrors);

            writer.WriteVariableDeclarationWithPropertyReference(typeof(string), "message", "e",
                "Exception", "Message");

            // The exception is converted to a DAQ exception named ex before the condition, because
            // the condition reads ex's Error property.
            writer.WriteGetDaqException("ex", "e", "Exception");
            writer.WriteBeginConditionWithPropertyEqualToValue("ex", "Error", RegenErrorNumber);
            // For the matching error number, the resource text comes first and the exception
            // message follows it. Any other error shows the plain message.
            writer.WriteMessageBoxShowErrorStatementWithTextVariable(RegenErrorMessage, "message",
                Resources.ErrorHandlerCaption);
            writer.WriteElseCondition();
            writer.WriteMessageBoxShowErrorStatementWithTextVariable("message",
                Resources.ErrorHandlerCaption);
            writer.WriteEndCondition();

            // Whichever branch ran, writing is stopped and the switch is set to false, leaving the
            // control showing the stopped state.
            writer.WriteInstanceMethodCall(ComponentName, "StopWrite");
            writer.WritePropertySetWithPrimitiveValue(SwitchName, "Value", false);

            return new DesignerWizardEventHandler(Component, "Error", ErrorHandler, writer.GetCodeStatements());
        }
    }
}
