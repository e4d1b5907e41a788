/*
 * Adds regenerative writing to the continuous wizard. It generates the start code, which declares
 * a data array, passes it to StartWrite and shows it, along with the stop code and an Error event
 * handler. The data declaration is left abstract, so each display-specific subclass emits its own
 * array type.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using NationalInstruments;
using NationalInstruments.MeasurementStudio;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal abstract class RegenerativeOutputWizard<TControlDataType> : ContinuousWizard<TControlDataType>
    {
        // Construction & Destruction Methods

        protected RegenerativeOutputWizard(IDesignerWizardContext context) :
            base(context)
        {
            ParameterCheck.NoValidation(context, "context");
        }

        // Implementation Methods

        protected override void WriteStartContinuousOperationStatements(CodeWriter writer)
        {
            ParameterCheck.ValidateNotNull(writer, "writer");

            WriteGeneratedDataDeclaration(writer, "generatedData");
            writer.WriteBlankLine();
            writer.WriteComment(
                Resources.TodoPopulateDataToWrite);
            writer.WriteThrowException(typeof(NotImplementedException),
                ExceptionMessage.PopulateDataBeforeWriting);
            writer.WriteBlankLine();
            // StartWrite receives the same generatedData variable that WriteDataDisplayStatements
            // later shows on the display control.
            writer.WriteInstanceMethodCall(ComponentName, "StartWrite", "generatedData");

            // A blank line is added only when the component's data type differs from the display
            // control's type. Otherwise StartWrite and the display statements stay adjacent.
            if (ComponentDataType != DisplayControlDataType)
            {
                writer.WriteBlankLine();
            }

            WriteDataDisplayStatements(writer, "generatedData");
        }

        protected override void WriteStopContinuousOperationStatements(CodeWriter writer)
        {
            ParameterCheck.ValidateNotNull(writer, "writer");

            writer.WriteInstanceMethodCall(ComponentName, "StopWrite");
        }

        protected abstract void WriteGeneratedDataDeclaration(CodeWriter writer,
            string variableName);

        /// <summary>
        /// The generated handler reads e.Exception.Message into a message variable and shows it in
        /// an error message box. It then calls StopWrite and sets the switch's Value to false.
        /// RegenerativeOutputDigitalWaveformGraphWizard overrides this method.
        /// </summary>
        protected override DesignerWizardEventHandler CreateErrorEventHandler()
        {
            CodeWriter writer = new CodeWriter();

            writer.WriteComment(Resources.TodoHandleDaqErrors);

            writer.WriteVariableDeclarationWithPropertyReference(typeof(string), "message", "e",
                "Exception", "Message");
            writer.WriteMessageBoxShowErrorStatementWithTextVariable("message",
                Resources.ErrorHandlerCaption);

            writer.WriteInstanceMethodCall(ComponentName, "StopWrite");
            writer.WritePropertySetWithPrimitiveValue(SwitchName, "Value", false);

            return new DesignerWizardEventHandler(Component, "Error",
                ErrorHandler, writer.GetCodeStatements());
        }
    }
}
