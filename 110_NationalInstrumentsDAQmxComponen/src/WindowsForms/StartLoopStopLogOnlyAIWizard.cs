/*
 * Builds a wizard that adds a switch to the form and generates its StateChanged handler. The
 * handler starts the component's task when the switch is on and stops it when off. The constructor
 * first reserves a switch name, then derives the handler name from it. CreateUpdate creates the
 * switch and attaches the generated handler. A DaqException thrown by either call is shown in a
 * message box and the switch is reset to off.
 */
using System.ComponentModel;
using System.Windows.Forms;

using NationalInstruments;
using NationalInstruments.MeasurementStudio;

using NationalInstruments.DAQmx;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal class StartLoopStopLogOnlyAIWizard : WindowsFormsDesignerWizard
    {
        // Fields

        private string _switchName;
        private string _stateChangedHandler;

        // Construction & Destruction Methods

        public StartLoopStopLogOnlyAIWizard(IDesignerWizardContext context) :
            base(context)
        {
            ParameterCheck.NoValidation(context, "context");

            // The switch name must be set before the handler name, because CreateEventHandlerName
            // builds the handler name from SwitchName. Renaming the switch later leaves the
            // handler name as it was.
            SwitchName = Host.CreateComponentName("NationalInstruments.UI.WindowsForms.Switch");
            StateChangedHandler = Host.CreateEventHandlerName(SwitchName, "StateChanged");
        }

        // Option Properties

        [DesignerWizardOption]
        [ResourceDescription("WizardDescriptionSwitchName")]
        [ResourceDisplayName("WizardDisplayNameSwitchName")]
        [Category("Code Generation")]
        public string SwitchName
        {
            get
            {
                return _switchName;
            }

            set
            {
                ParameterCheck.NoValidation(value, "value");

                // A repeated name is ignored. A new one is validated before being stored and
                // announced through OnOptionChanged.
                if (_switchName != value)
                {
                    ValidateComponentName(value);

                    _switchName = value;

                    OnOptionChanged();
                }
            }
        }

        [DesignerWizardOption]
        [DisplayName("State changed handler")]
        [Description("Specifies the name of the switch StateChanged event handler that will " +
            "be generated.")]
        [Category("Code Generation")]
        public string StateChangedHandler
        {
            get
            {
                return _stateChangedHandler;
            }

            set
            {
                ParameterCheck.NoValidation(value, "value");

                // Handler names go through ValidateEventHandlerName rather than
                // ValidateComponentName, and OnOptionChanged fires only for a real change.
                if (_stateChangedHandler != value)
                {
                    ValidateEventHandlerName(value);

                    _stateChangedHandler = value;

                    OnOptionChanged();
                }
            }
        }

        public override DesignerWizardDependency UpdateDependency
        {
            get
            {
                return DesignerWizardDependency.FrameworkAndMeasurementStudio;
            }
        }

        // Implementation Methods

        protected override DesignerWizardUpdate<Control> CreateUpdate(
            DesignerWizardUpdateContext context)
        {
            ParameterCheck.NoValidation(context, "context");

            // The switch is created under the current SwitchName. The same control is then wrapped
            // in the update and used as the handler's event source.
            Control switchControl = CreateSwitch(context, SwitchName);

            DesignerWizardUpdate<Control> update = new DesignerWizardUpdate<Control>(Host, context,
                switchControl);

            update.AddEventHandler(CreateSwitchStateChangedEventHandler(switchControl));

            return update;
        }

        private DesignerWizardEventHandler CreateSwitchStateChangedEventHandler(
            Control switchControl)
        {
            ParameterCheck.ValidateNotNull(switchControl, "switchControl");

            CodeWriter writer = new CodeWriter();

            // The whole on/off branch is in the generated try block, so a DaqException from either
            // StartTask or StopTask reaches the same catch clause.
            writer.WriteTryBlock();

            // The switch's Value property picks the branch: true calls StartTask, and false calls
            // StopTask.
            writer.WriteBeginConditionWithProperty(SwitchName, "Value");
            writer.WriteInstanceMethodCall(ComponentName, "StartTask");
            writer.WriteElseCondition();
            writer.WriteInstanceMethodCall(ComponentName, "StopTask");
            writer.WriteEndCondition();

            writer.WriteCatchClause(typeof(DaqException), "ex");
            writer.WriteMessageBoxShowErrorStatementWithTextVariable("ex.Message",
                Resources.ErrorHandlerCaption);
            // After showing the error, the generated code sets the switch back to false. This
            // leaves it in the off position once a start or stop has failed.
            writer.WritePropertySetWithPrimitiveValue(SwitchName, "Value", false);

            writer.WriteEndTry();

            // The handler is bound to the created switch's StateChanged event under the
            // StateChangedHandler option's name.
            return new DesignerWizardEventHandler(switchControl, "StateChanged",
                StateChangedHandler, writer.GetCodeStatements());
        }
    }
}
