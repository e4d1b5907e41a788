/*
 * Supplies the base for finite-output wizards. It builds a panel holding a Write button and a
 * subclass-made display control, and generates code for the button's Click handler, an optional
 * WriteCompleted handler and the task's Error handler. CreateUpdate creates both controls,
 * registers them with the update and attaches the handlers, while subclasses place the button,
 * build the display and declare the data variable. AsynchronousWrite decides whether generated
 * code calls WriteAsync and disables the button until completion or error, or calls Write
 * directly.
 */
using NationalInstruments.DAQmx;
using NationalInstruments.MeasurementStudio;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal abstract class FiniteOutputWizard<TControlDataType> : DataDisplayWizard<TControlDataType>
    {
        protected FiniteOutputWizard(IDesignerWizardContext context)
            : base(context)
        {
            ParameterCheck.NoValidation(context, "context");

            // Set before the names below because the WriteCompleted handler name is created only
            // when this is true; the default is true.
            AsynchronousWrite = DefaultAsynchronousWrite;

            WriteButtonName = Host.CreateComponentName("System.Windows.Forms.Button");
            // The handler name is derived once from the button name here, so renaming the button
            // later leaves the handler name unchanged.
            WriteClickHandler = Host.CreateEventHandlerName(WriteButtonName, "Click");

            // If AsynchronousWrite is later turned off, this name stays stored, but CreateUpdate
            // then adds no WriteCompleted handler.
            if (AsynchronousWrite)
            {
                WriteCompletedHandler = Host.CreateEventHandlerName(ComponentName, "WriteCompleted");
            }
        }

        private static readonly Size WriteButtonSize = new Size(75, 23);

        private const bool DefaultAsynchronousWrite = true;
        private const string WriteButtonText = "Write";

        private bool _asynchronousWrite;
        private string _writeButtonName;
        private string _writeClickHandler;
        private string _writeCompletedHandler;

        [ResourceDisplayName("WizardDisplayNameAsynchronousWrite")]
        [ResourceDescription("WizardDescriptionAsynchronousWrite")]
        [DesignerWizardOption]
        [System.ComponentModel.Category("Code Generation")]
        public bool AsynchronousWrite
        {
            get
            {
                return _asynchronousWrite;
            }
            set
            {
                ParameterCheck.NoValidation(value, "value");

                // Only a real change raises OnOptionChanged; this flag needs no name validation.
                if (_asynchronousWrite != value)
                {
                    _asynchronousWrite = value;
                    OnOptionChanged();
                }
            }
        }

        [ResourceDisplayName("WizardDisplayNameWriteButtonName")]
        [ResourceDescription("WizardDescriptionWriteButtonName")]
        [DesignerWizardOption]
        [System.ComponentModel.Category("Code Generation")]
        public string WriteButtonName
        {
            get
            {
                return _writeButtonName;
            }
            set
            {
                ParameterCheck.NoValidation(value, "value");

                if (_writeButtonName != value)
                {
                    ValidateComponentName(value);
                    _writeButtonName = value;
                    OnOptionChanged();
                }
            }
        }

        [ResourceDisplayName("WizardDisplayNameWriteClickHandler")]
        [ResourceDescription("WizardDescriptionWriteClickHandler")]
        [DesignerWizardOption]
        [System.ComponentModel.Category("Code Generation")]
        public string WriteClickHandler
        {
            get
            {
                return _writeClickHandler;
            }
            set
            {
                ParameterCheck.NoValidation(value, "value");

                // Handler names go through ValidateEventHandlerName rather than the component-name
                // check used for the button.
                if (_writeClickHandler != value)
                {
                    ValidateEventHandlerName(value);
                    _writeClickHandler = value;
                    OnOptionChanged();
                }
            }
        }

        [ResourceDisplayName("WizardDisplayNameWriteCompletedHandler")]
        [ResourceDescription("WizardDescriptionWriteCompletedHandler")]
        [DesignerWizardOption]
        [System.ComponentModel.Category("Code Generation")]
        public string WriteCompletedHandler
        {
            get
            {
                return _writeCompletedHandler;
            }
            set
            {
                ParameterCheck.NoValidation(value, "value");

                if (_writeCompletedHandler != value)
                {
                    ValidateEventHandlerName(value);
                    _writeCompletedHandler = value;
                    OnOptionChanged();
                }
            }
        }

        protected override DesignerWizardUpdate<Control> CreateUpdate(DesignerWizardUpdateContext context)
        {
            ParameterCheck.NoValidation(context, "context");

            var updateObject = CreateContainerPanel(context);

            // The button is created and added before the display control, so in WinForms z-order
            // it sits in front wherever the two overlap.
            var writeButton = CreateWriteButton(context);
            var displayObject = CreateDisplayControl(context);

            updateObject.Controls.Add(writeButton);
            updateObject.Controls.Add(displayObject);

            // Both child controls are registered as associated components of the update, and the
            // Click handler is always attached.
            var update = new DesignerWizardUpdate<Control>(Host, context, updateObject);
            update.AddAssociatedComponent(writeButton);
            update.AddAssociatedComponent(displayObject);
            update.AddEventHandler(CreateWriteButtonClickEventHandler(writeButton));

            if (AsynchronousWrite)
            {
                update.AddEventHandler(CreateWriteCompletedEventHandler());
            }

            return update;
        }

        private Control CreateWriteButton(DesignerWizardUpdateContext context)
        {
            ParameterCheck.NoValidation(context, "context");

            var writeButton = CreateControl(context, "System.Windows.Forms.Button", WriteButtonName);

            writeButton.Size = WriteButtonSize;
            writeButton.Text = WriteButtonText;

            // Size and caption are set first, then the subclass sets anchor and location.
            ConfigureWriteButton(writeButton);

            return writeButton;
        }

        protected abstract void ConfigureWriteButton(Control writeButton);

        private DesignerWizardEventHandler CreateWriteButtonClickEventHandler(Control writeButton)
        {
            ParameterCheck.ValidateNotNull(writeButton, "writeButton");

            var statementWriter = new CodeWriter();

            const string generatedDataVariableName = "generatedData";

            statementWriter.WriteTryBlock();

            if (AsynchronousWrite)
            {
                // In asynchronous mode the button stays disabled for the whole write. A successful
                // write re-enables it in the WriteCompleted handler, a DaqException in the catch
                // below, and a task error in the Error handler.
                statementWriter.WritePropertySetWithPrimitiveValue(WriteButtonName, "Enabled", false);
            }

            WriteGeneratedDataDeclaration(statementWriter, generatedDataVariableName);

            statementWriter.WriteBlankLine();

            statementWriter.WriteComment(Resources.TodoPopulateDataToWrite);
            // The generated throw stops the handler before the write until the user replaces it
            // with code that fills the data.
            statementWriter.WriteThrowException(typeof(NotImplementedException), ExceptionMessage.PopulateDataBeforeWriting);

            statementWriter.WriteBlankLine();

            if (AsynchronousWrite)
            {
                statementWriter.WriteInstanceMethodCall(ComponentName, "WriteAsync", generatedDataVariableName);
            }
            else
            {
                // The synchronous call reuses WriteButtonText as the method name, so changing the
                // button caption also changes the generated Write call.
                statementWriter.WriteInstanceMethodCall(ComponentName, WriteButtonText, generatedDataVariableName);
            }

            // A blank line separates the display statements only when the display data type
            // differs from the component data type.
            if (ComponentDataType != DisplayControlDataType)
            {
                statementWriter.WriteBlankLine();
            }

            // Display statements run after the write inside the try, so a write that throws skips
            // them.
            WriteDataDisplayStatements(statementWriter, generatedDataVariableName);

            statementWriter.WriteCatchClause(typeof(DaqException), "ex");
            statementWriter.WriteMessageBoxShowErrorStatementWithTextVariable("ex.Message", Resources.ErrorHandlerCaption);

            if (AsynchronousWrite)
            {
                statementWriter.WritePropertySetWithPrimitiveValue(WriteButtonName, "Enabled", true);
            }

            statementWriter.WriteEndTry();

            return new DesignerWizardEventHandler(writeButton, "Click", WriteClickHandler, statementWriter.GetCodeStatements());
        }

        protected abstract void WriteGeneratedDataDeclaration(CodeWriter writer, string variableName);

        private DesignerWizardEventHandler CreateWriteCompletedEventHandler()
        {
            var statementWriter = new CodeWriter();

            // The only statement re-enables the Write button, ending the disable made at the start
            // of an asynchronous Click.
            statementWriter.WritePropertySetWithPrimitiveValue(WriteButtonName, "Enabled", true);

            return new DesignerWizardEventHandler(Component, "WriteCompleted", WriteCompletedHandler, statementWriter.GetCodeStatements());
        }

        protected override DesignerWizardEventHandler CreateErrorEventHandler()
        {
            // The generated Error handler shows the exception message and stops the task. For
            // asynchronous writes it also re-enables the button so another write can start.
            var statementWriter = new CodeWriter();
            statementWriter.WriteComment(Resources.TodoHandleDaqErrors);
            statementWriter.WriteVariableDeclarationWithPropertyReference(typeof(string), "message", "e", "Exception", "Message");
            statementWriter.WriteMessageBoxShowErrorStatementWithTextVariable("message", Resources.ErrorHandlerCaption);
            statementWriter.WriteInstanceMethodCall(ComponentName, "StopTask");

            if (AsynchronousWrite)
            {
                statementWriter.WritePropertySetWithPrimitiveValue(WriteButtonName, "Enabled", true);
            }

            return new DesignerWizardEventHandler(Component, "Error", ErrorHandler, statementWriter.GetCodeStatements());
        }
    }
}
