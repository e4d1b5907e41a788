/*
 * Abstract base for continuous-output wizards. It adds generated code that starts and stops
 * writing, plus a GenerateData event handler and an UpdateUI method. The handler declares data
 * through the derived WriteGeneratedDataDeclaration, stores it in the event args with SetData and
 * queues UpdateUI with BeginInvoke. UpdateUI reads the data back with GetData and emits the
 * derived display statements. Both use GetEventArgumentType to find the GenerateData event-args
 * type by reflection, and they share the local name generatedData and the parameter name e.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows.Forms;
using NationalInstruments.MeasurementStudio;




namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal abstract class ContinuousOutputWizard<TControlDataType> : ContinuousWizard<TControlDataType>
    {
        protected abstract void WriteGeneratedDataDeclaration(CodeWriter writer, string variableName);

        protected ContinuousOutputWizard(IDesignerWizardContext context)
            : base(context)
        {
            ParameterCheck.NoValidation(context, "context");
 
            // Both default names are made at construction and assigned through the properties, so
            // they are validated and raise option-changed like later edits.
            GenerateDataHandler = Host.CreateEventHandlerName(ComponentName, "GenerateData");
            UpdateUIMethodName = Host.CreateMethodName("UpdateUI");
        }

        private string _generateDataHandler;

        [Category("Code Generation")]
        [DesignerWizardOption]
        [DisplayName("Generate data handler")]
        [Description("Specifies the name of the component GenerateData event handler that will be generated.")]
        public string GenerateDataHandler
        {
            get
            {
                return _generateDataHandler;
            }
            set
            {
                ParameterCheck.NoValidation(value, "value");
                // The handler name is checked with ValidateEventHandlerName, while the UpdateUI
                // name below is checked with ValidateComponentName.
                if (_generateDataHandler != value)
                {
                    ValidateEventHandlerName(value);
                    _generateDataHandler = value;
                    OnOptionChanged();
                }
            }
        }

        private string _updateUIMethodName;
        [Category("Code Generation")]
        [DesignerWizardOption]
        [ResourceDisplayName("WizardDisplayNameUpdateUIMethodName")]
        [ResourceDescription("WizardDescriptionUpdateUIMethodName")]
        public string UpdateUIMethodName
        {
            get
            {
                return _updateUIMethodName;
            }
            set
            {
                ParameterCheck.NoValidation(value, "value");
                if (_updateUIMethodName != value)
                {
                    ValidateComponentName(value);
                    _updateUIMethodName = value;
                    OnOptionChanged();
                }
            }
        }

        protected override void WriteStartContinuousOperationStatements(CodeWriter writer)
        {
            ParameterCheck.NoValidation(writer, "writer");
            // The generated start and stop code call StartWrite and StopWrite on the component.
            writer.WriteInstanceMethodCall(ComponentName, "StartWrite");
        }

        protected override void WriteStopContinuousOperationStatements(CodeWriter writer)
        {
            ParameterCheck.ValidateNotNull(writer, "writer");
            writer.WriteInstanceMethodCall(ComponentName, "StopWrite");
        }

        protected override void AddComponentEventHandlers(DesignerWizardUpdate<Control> update)
        {
            ParameterCheck.ValidateNotNull(update, "update");
            // Base handlers are added first, and the GenerateData handler is appended after them.
            base.AddComponentEventHandlers(update);
            update.AddEventHandler(CreateComponentGenerateDataEventHandler());
        }

        protected override void AddComponentMethods(DesignerWizardUpdate<Control> update)
        {
            ParameterCheck.ValidateNotNull(update, "update");
            base.AddComponentMethods(update);
            // UpdateUI has to be generated, because the GenerateData handler's invoker refers to
            // it by name.
            update.AddMethod(CreateUpdateUIMethod());
        }

        private DesignerWizardEventHandler CreateComponentGenerateDataEventHandler()
        {
            CodeWriter writer = new CodeWriter();
            // The derived class decides the declared type and the size of generatedData.
            WriteGeneratedDataDeclaration(writer, "generatedData");
            writer.WriteBlankLine();

            // The generated throw makes the handler fail with NotImplementedException until the
            // user populates the array and deletes the throw, so SetData is not reached before
            // that.
            writer.WriteComment(Resources.TodoPopulateDataToWrite);
            writer.WriteThrowException(typeof(NotImplementedException), ExceptionMessage.PopulateDataBeforeWriting);
            writer.WriteBlankLine();

            // SetData stores the array in the event args. The same args object e is later passed
            // through BeginInvoke, and UpdateUI reads it with GetData.
            writer.WriteInstanceMethodCall("e", "SetData", "generatedData");

            if (ComponentDataType != DisplayControlDataType)
            {
                writer.WriteBlankLine();
            }

            Type eventArgsType = GetEventArgumentType("GenerateData");
            
            writer.WriteBlankLine();

            writer.WriteComment("The GenerateData event is raised on a DAQmx thread, so we must invoke a delegate to update the UI.");
            // Builds a ProcessDataInvoker delegate, made generic over the event-args type and
            // bound to UpdateUIMethodName. BeginInvoke queues it with e for the UI thread without
            // waiting for it to finish.
            writer.WriteVariableDeclarationGenericDelegateAssignment("NationalInstruments.DAQmx.ComponentModel.ProcessDataInvoker", eventArgsType, "invoker", UpdateUIMethodName);
            writer.WriteMethodInvocation("BeginInvoke", "invoker", "e");

            return new DesignerWizardEventHandler(Component, "GenerateData", GenerateDataHandler, writer.GetCodeStatements());
        }

        private DesignerWizardMethod CreateUpdateUIMethod()
        {
            CodeWriter writer = new CodeWriter();
            // Declares generatedData of ComponentDataType from e.GetData(). This is the variable
            // name the display statements then read.
            writer.RetriveDataFromEvent(ComponentDataType, "generatedData", "e", "GetData");
            WriteDataDisplayStatements(writer, "generatedData");

            Type eventArgsType = GetEventArgumentType("GenerateData");

            // One parameter named e, of the GenerateData args type, so the signature matches the
            // invoker built in the handler.
            return new DesignerWizardMethod(UpdateUIMethodName, new Type[]{eventArgsType}, new string[]{"e"}, writer.GetCodeStatements());
        }

        /// <summary>
        /// Throws if the component has no GenerateData event descriptor, if the delegate type
        /// cannot be found, or if Invoke is missing. For a handler shaped as (object sender, args
        /// e), Invoke has two parameters and index 1 gives the args type. An Invoke with no
        /// parameters yields null.
        /// </summary>
        private Type GetEventArgumentType(string eventName)
        {
            MethodInfo invokeMethodInfo = null;
            // TypeDescriptor looks the event up by name on this component instance.
            EventDescriptor eventDescriptor = TypeDescriptor.GetEvents(Component)[eventName];
            if (eventDescriptor == null)
            {
                throw ExceptionBuilder.FailedToRetrieveEventDescriptor();
            }
            // The Event's type is going to be the event delegate.
            Type eventArgsDelegateType = eventDescriptor.EventType;
            if (eventArgsDelegateType == null)
            {
                throw ExceptionBuilder.FailedToDetermineEventDelegateType();
            }
            // Find the delegate's Invoke method
            invokeMethodInfo = eventArgsDelegateType.GetMethod("Invoke");
            if (invokeMethodInfo == null)
            {
                throw ExceptionBuilder.FailedToRetrieveEventMethodInfo();
            }
            // Get the method parameters
            ParameterInfo[] methodParameters = invokeMethodInfo.GetParameters();
            
            // Return the type of the second parameter, the EventArgs derived type.
            if (methodParameters.Length > 0)
            {
                return methodParameters[1].ParameterType;
            }
            return null;
        }

        protected override DesignerWizardEventHandler CreateErrorEventHandler()
        {
            CodeWriter writer = new CodeWriter();
            writer.WriteComment(Resources.TodoHandleDaqErrors);
            // The generated handler reads e.Exception.Message, shows it in an error message box
            // with the resource caption, and then turns the switch off by setting its Value to
            // false.
            writer.WriteVariableDeclarationWithPropertyReference(typeof(string), "message", "e", "Exception", "Message");
            writer.WriteMessageBoxShowErrorStatementWithTextVariable("message", Resources.ErrorHandlerCaption);
            writer.WritePropertySetWithPrimitiveValue(SwitchName, "Value", false);
            return new DesignerWizardEventHandler(Component, "Error", ErrorHandler, writer.GetCodeStatements());
        }
    }
}
