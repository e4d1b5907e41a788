using System;
using System.ComponentModel;
using System.Windows.Forms;
using NationalInstruments.MeasurementStudio;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    /// <summary>
    /// Represents the base wizard for continuous input designer wizards.
    /// </summary>
    /// <typeparam name="TControlDataType">The type of data displayed on the control.</typeparam>
    internal abstract class ContinuousInputWizard<TControlDataType> : ContinuousWizard<TControlDataType>
    {
        private string _dataReadyHandler;

        /// <summary>
        /// Initializes a new instance of the <see cref="ContinuousInputWizard&lt;TControlDataType&gt;"/> class.
        /// </summary>
        protected ContinuousInputWizard(IDesignerWizardContext context)
            : base(context)
        {
            ParameterCheck.NoValidation(context, "context");

            // The default name is built from the component name, for example the component name
            // followed by DataReady.
            DataReadyHandler = Host.CreateEventHandlerName(ComponentName, "DataReady");
        }

        /// <summary>
        /// Specifies the name to use for the generated DataReady.
        /// </summary>
        [DisplayName("Data ready handler")]
        [Description("Specifies the name of the component DataReady event handler that will be generated.")]
        [Category("Code Generation")]
        [DesignerWizardOption]
        public string DataReadyHandler
        {
            get
            {
                return _dataReadyHandler;
            }
            set
            {
                ParameterCheck.NoValidation(value, "value");

                if (_dataReadyHandler != value)
                {
                    ValidateEventHandlerName(value);
                    _dataReadyHandler = value;
                    OnOptionChanged();
                }
            }
        }

        /// <summary>
        /// Writes the continuous operation start statements that are a part of the switch state changed event handler.
        /// </summary>
        /// <param name="writer">The code writer.</param>
        protected override void WriteStartContinuousOperationStatements(CodeWriter writer)
        {
            ParameterCheck.ValidateNotNull(writer, "writer");

            writer.WriteInstanceMethodCall(ComponentName, "StartRead");
        }

        /// <summary>
        /// Writes the continuous operation stop statements that are a part of the switch state changed event handler.
        /// </summary>
        /// <param name="writer">The code writer.</param>
        protected override void WriteStopContinuousOperationStatements(CodeWriter writer)
        {
            ParameterCheck.ValidateNotNull(writer, "writer");

            writer.WriteInstanceMethodCall(ComponentName, "StopRead");
        }

        /// <summary>
        /// Allows derived classes to add additional event handlers to the update.
        /// </summary>
        /// <param name="update">The updates to add the event handlers.</param>
        protected override void AddComponentEventHandlers(DesignerWizardUpdate<Control> update)
        {
            ParameterCheck.ValidateNotNull(update, "update");

            base.AddComponentEventHandlers(update);
            update.AddEventHandler(CreateComponentDataReadyEventHandler());
        }

        /// <summary>        
        /// Creates the DataReady event handler.
        /// </summary>
        private DesignerWizardEventHandler CreateComponentDataReadyEventHandler()
        {
            CodeWriter writer = new CodeWriter();
            
            // The generated handler holds a lock on the component while it reads the data and
            // hands it to the display. No try/finally is generated, so an exception in the display
            // call leaves the lock held.
            writer.WriteInstanceMethodCall("System.Threading.Monitor", "Enter", ComponentName);
            writer.WriteVariableDeclarationWithInstanceMethodCall(ComponentDataType, "acquiredData", "e", "GetData");
            WriteDataDisplayStatements(writer, "acquiredData");
            writer.WriteInstanceMethodCall("System.Threading.Monitor", "Exit", ComponentName);            

            return new DesignerWizardEventHandler(Component, "DataReady", DataReadyHandler, writer.GetCodeStatements());
        }

        protected override DesignerWizardEventHandler CreateErrorEventHandler()
        {
            CodeWriter writer = new CodeWriter();

            writer.WriteComment(Resources.TodoHandleDaqErrors);
            writer.WriteVariableDeclarationWithPropertyReference(typeof(string), "message", "e", "Exception", "Message");
            writer.WriteMessageBoxShowErrorStatementWithTextVariable("message", Resources.ErrorHandlerCaption);
            // Unlike the base handler, this one also turns the switch off, so the switch shows the
            // acquisition as stopped after an error.
            writer.WritePropertySetWithPrimitiveValue(SwitchName, "Value", false);

            return new DesignerWizardEventHandler(Component, "Error", ErrorHandler, writer.GetCodeStatements());
        }
    }
}
