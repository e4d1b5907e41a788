/*
 * Abstract design-time wizard for finite acquisitions that pairs a Read button with a data
 * display. CreateUpdate builds a container panel holding the button and the control from
 * CreateDisplayControl. It then attaches generated event handlers chosen by AsynchronousRead: a
 * Click handler that reads and displays in synchronous mode, or a Click handler plus a
 * ReadCompleted handler in asynchronous mode. Derived classes position the button through
 * ConfigureReadButton and emit the display code through WriteDataDisplayStatements. In
 * asynchronous mode the generated code disables the button while a read runs and re-enables it on
 * completion, on an exception from ReadAsync, or in the Error handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.MeasurementStudio;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal abstract class FiniteInputWizard<TControlDataType> :
        DataDisplayWizard<TControlDataType>
    {
        #region Constants

        /// <summary>
        /// Reads are generated as synchronous unless the user turns AsynchronousRead on.
        /// </summary>
        private const Boolean DefaultAsynchronousRead = false;
        private const String ReadButtonText = "Read";
        private static readonly Size ReadButtonSize = new Size(75, 23);

        #endregion

        #region Members

        private Boolean _asynchronousRead;
        private String _readButtonName;
        private String _readClickHandler;
        private String _readCompletedHandler;

        #endregion

        #region Construction

        protected FiniteInputWizard(IDesignerWizardContext context)
            : base(context)
        {
            ParameterCheck.NoValidation(context, "context");

            // ReadButtonName must be assigned before ReadClickHandler, because the handler's
            // default name is derived from the button name. ComponentName, from the base, seeds
            // the ReadCompleted handler name.
            AsynchronousRead = DefaultAsynchronousRead;
            ReadButtonName = Host.CreateComponentName("System.Windows.Forms.Button");
            ReadClickHandler = Host.CreateEventHandlerName(ReadButtonName, "Click");
            ReadCompletedHandler = Host.CreateEventHandlerName(ComponentName,
                "ReadCompleted");
        }

        #endregion

        #region Public Properties

        [DesignerWizardOption]
        [Category("Code Generation")]
        [ResourceDisplayName("WizardDisplayNameAsynchronousRead")]
        [ResourceDescription("WizardDescriptionAsynchronousRead")]
        public Boolean AsynchronousRead
        {
            get
            {
                return _asynchronousRead;
            }
            set
            {
                ParameterCheck.NoValidation(value, "value");

                // Only a real change raises OnOptionChanged. A flag needs no name validation.
                if (_asynchronousRead != value)
                {
                    _asynchronousRead = value;
                    OnOptionChanged();
                }
            }
        }

        [DesignerWizardOption]
        [Category("Code Generation")]
        [ResourceDisplayName("WizardDisplayNameReadButtonName")]
        [ResourceDescription("WizardDescriptionReadButtonName")]
        public String ReadButtonName
        {
            get
            {
                return _readButtonName;
            }
            set
            {
                ParameterCheck.NoValidation(value, "value");

                // Renaming the button does not update ReadClickHandler, which keeps the name
                // derived when the wizard was constructed.
                if (_readButtonName != value)
                {
                    ValidateComponentName(value);

                    _readButtonName = value;
                    OnOptionChanged();
                }
            }
        }

        [DesignerWizardOption]
        [Category("Code Generation")]
        [ResourceDisplayName("WizardDisplayNameReadClickHandler")]
        [ResourceDescription("WizardDescriptionReadClickHandler")]
        public String ReadClickHandler
        {
            get
            {
                return _readClickHandler;
            }
            set
            {
                ParameterCheck.NoValidation(value, "value");

                if (_readClickHandler != value)
                {
                    // Handler names are checked with ValidateEventHandlerName, while control names
                    // use ValidateComponentName.
                    ValidateEventHandlerName(value);

                    _readClickHandler = value;
                    OnOptionChanged();
                }
            }
        }

        [DesignerWizardOption]
        [Category("Code Generation")]
        [ResourceDisplayName("WizardDisplayNameReadCompletedHandler")]
        [ResourceDescription("WizardDescriptionReadCompletedHandler")]
        public String ReadCompletedHandler
        {
            get
            {
                return _readCompletedHandler;
            }
            set
            {
                ParameterCheck.NoValidation(value, "value");

                if (_readCompletedHandler != value)
                {
                    ValidateEventHandlerName(value);

                    _readCompletedHandler = value;
                    OnOptionChanged();
                }
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Derived classes set the button's anchor and location. CreateReadButton has already set
        /// its size and text when this is called.
        /// </summary>
        protected abstract void ConfigureReadButton(Control readButton);

        /// <summary>
        /// Creates the panel, button and display control, makes the two controls children of the
        /// panel, and wraps the panel in a DesignerWizardUpdate. The button and display are also
        /// registered as associated components. The handlers added depend on AsynchronousRead at
        /// the time of the call.
        /// </summary>
        protected override DesignerWizardUpdate<Control> CreateUpdate(
            DesignerWizardUpdateContext context)
        {
            ParameterCheck.NoValidation(context, "context");

            // create host panel
            Control containerPanel = CreateContainerPanel(context);

            // create read button
            Control readButton = CreateReadButton(context);

            // create display controls
            Control displayControl = CreateDisplayControl(context);

            containerPanel.Controls.Add(readButton);
            containerPanel.Controls.Add(displayControl);

            // create event wizard updates
            DesignerWizardUpdate<Control> wizardUpdate =
                new DesignerWizardUpdate<Control>(Host, context, containerPanel);
            wizardUpdate.AddAssociatedComponent(readButton);
            wizardUpdate.AddAssociatedComponent(displayControl);

            // Asynchronous mode needs two handlers: Click starts ReadAsync and ReadCompleted shows
            // the data. In synchronous mode the Click handler does both.
            if (AsynchronousRead)
            {
                wizardUpdate.AddEventHandler(
                    CreateAsynchronousReadButtonClickEventHandler(readButton));
                wizardUpdate.AddEventHandler(CreateReadCompletedEventHandler());
            }
            else
            {
                wizardUpdate.AddEventHandler(
                    CreateSynchronousReadButtonClickEventHandler(readButton));
            }

            return wizardUpdate;
        }

        private Control CreateReadButton(DesignerWizardUpdateContext context)
        {
            ParameterCheck.NoValidation(context, "context");

            Control readButton = CreateControl(context, "System.Windows.Forms.Button",
                ReadButtonName);
            // Size and text are set before ConfigureReadButton, so an override sees them and could
            // change them.
            readButton.Size = ReadButtonSize;
            readButton.Text = ReadButtonText;
            ConfigureReadButton(readButton);

            return readButton;
        }

        private DesignerWizardEventHandler CreateSynchronousReadButtonClickEventHandler(
            Control readButton)
        {
            ParameterCheck.ValidateNotNull(readButton, "readButton");

            // The generated Click code reads into acquiredData and passes it to the derived
            // display statements inside a try block. Any DaqException's message is shown in an
            // error message box.
            CodeWriter writer = new CodeWriter();
            writer.WriteTryBlock();
            writer.WriteVariableDeclarationWithInstanceMethodCall(ComponentDataType,
                "acquiredData", ComponentName, ReadButtonText);
            WriteDataDisplayStatements(writer, "acquiredData");
            writer.WriteCatchClause(typeof(DaqException), "ex");
            writer.WriteMessageBoxShowErrorStatementWithTextVariable("ex.Message",
                Resources.ErrorHandlerCaption);
            writer.WriteEndTry();

            return new DesignerWizardEventHandler(readButton, "Click",
                ReadClickHandler, writer.GetCodeStatements());
        }

        private DesignerWizardEventHandler CreateAsynchronousReadButtonClickEventHandler(
            Control readButton)
        {
            ParameterCheck.ValidateNotNull(readButton, "readButton");

            CodeWriter writer = new CodeWriter();
            writer.WriteTryBlock();
            // Disabling the button before ReadAsync keeps it from being clicked again while a read
            // is running. The catch re-enables it, so a failed start does not leave the button
            // disabled.
            writer.WritePropertySetWithPrimitiveValue(ReadButtonName, "Enabled", false);
            writer.WriteInstanceMethodCall(ComponentName, "ReadAsync");
            writer.WriteCatchClause(typeof(DaqException), "ex");
            writer.WriteMessageBoxShowErrorStatementWithTextVariable("ex.Message",
                Resources.ErrorHandlerCaption);
            writer.WritePropertySetWithPrimitiveValue(ReadButtonName, "Enabled", true);
            writer.WriteEndTry();

            return new DesignerWizardEventHandler(readButton, "Click",
                ReadClickHandler, writer.GetCodeStatements());
        }

        private DesignerWizardEventHandler CreateReadCompletedEventHandler()
        {
            CodeWriter writer = new CodeWriter();
            // The data comes from the event arguments' GetData. It is then displayed and the
            // button is re-enabled, ending the cycle begun by the asynchronous Click handler.
            writer.WriteVariableDeclarationWithInstanceMethodCall(ComponentDataType,
                "acquiredData", "e", "GetData");
            WriteDataDisplayStatements(writer, "acquiredData");
            writer.WritePropertySetWithPrimitiveValue(ReadButtonName, "Enabled", true);

            return new DesignerWizardEventHandler(Component, "ReadCompleted",
                ReadCompletedHandler, writer.GetCodeStatements());
        }

        /// <summary>
        /// The generated Error handler begins with a to-do comment from resources. It shows
        /// e.Exception.Message in an error message box and stops the task.
        /// </summary>
        protected override DesignerWizardEventHandler CreateErrorEventHandler()
        {
            CodeWriter writer = new CodeWriter();
            writer.WriteComment(Resources.TodoHandleDaqErrors);
            writer.WriteVariableDeclarationWithPropertyReference(typeof(String),
                "message", "e", "Exception", "Message");
            writer.WriteMessageBoxShowErrorStatementWithTextVariable("message",
                Resources.ErrorHandlerCaption);
            writer.WriteInstanceMethodCall(ComponentName, "StopTask");

            // Only asynchronous mode disables the button, so only then is a re-enable written
            // here.
            if (AsynchronousRead)
            {
                writer.WritePropertySetWithPrimitiveValue(ReadButtonName, "Enabled", true);
            }

            return new DesignerWizardEventHandler(Component, "Error", ErrorHandler,
                writer.GetCodeStatements());
        }

        #endregion
    }
}
