using System.ComponentModel;
using System.Windows.Forms;
using NationalInstruments.DAQmx;
using NationalInstruments.MeasurementStudio;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    /// <summary>
    /// Represents the base class for continuous designer wizards.
    /// </summary>
    /// <typeparam name="TControlDataType">The type of data displayed on the control.</typeparam>
    internal abstract class ContinuousWizard<TControlDataType> : DataDisplayWizard<TControlDataType>
    {
        private string _switchName;
        private string _stateChangedHandler;

        /// <summary>
        /// Initializes a new instance of the <see cref="ContinuousWizard&lt;TControlDataType&gt;"/> class.
        /// </summary>
        protected ContinuousWizard(IDesignerWizardContext context)
            : base(context)
        {
            ParameterCheck.NoValidation(context, "context");

            // The switch name is generated before the handler name, because the default handler
            // name is built from it.
            SwitchName = Host.CreateComponentName("NationalInstruments.UI.WindowsForms.Switch");
            StateChangedHandler = Host.CreateEventHandlerName(SwitchName, "StateChanged");
        }

        /// <summary>
        /// Gets or sets the name of the switch.
        /// </summary>
        [Category("Code Generation")]
        [DesignerWizardOption]
        [ResourceDescription("WizardDescriptionSwitchName")]
        [ResourceDisplayName("WizardDisplayNameSwitchName")]
        public string SwitchName
        {
            get { return _switchName; }
            set 
            {
                ParameterCheck.NoValidation(value, "value");

                if (_switchName != value)
                {
                    ValidateComponentName(value);
                    _switchName = value;
                    OnOptionChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the switch StateChanged
        /// event handler to be added.
        /// </summary>
        [Category("Code Generation")]
        [DesignerWizardOption]
        [ResourceDescription("WizardDescriptionStateChangedHandler")]
        [ResourceDisplayName("WizardDisplayNameStateChangedHandler")]
        public string StateChangedHandler
        {
            get { return _stateChangedHandler; }
            set 
            {
                ParameterCheck.NoValidation(value, "value");

                if (_stateChangedHandler != value)
                {
                    ValidateEventHandlerName(value);
                    _stateChangedHandler = value;
                    OnOptionChanged();    
                }
            }
        }

        /// <summary>
        /// Gets the control for display data.
        /// </summary>
        protected override DesignerWizardUpdate<Control> CreateUpdate(DesignerWizardUpdateContext context)
        {
            ParameterCheck.NoValidation(context, "context");

            Control panel = CreateContainerPanel(context);
            // The switch and graph are added to the panel and registered as associated components,
            // so they are created with the panel and receive the designer names chosen in the
            // options.
            Control toggle = CreateSwitch(context);
            Control graph = CreateDisplayControl(context);

            panel.Controls.Add(toggle);
            panel.Controls.Add(graph);

            DesignerWizardUpdate<Control> update = new DesignerWizardUpdate<Control>(Host, context, panel);
            update.AddAssociatedComponent(toggle);
            update.AddAssociatedComponent(graph);
            // The switch handler is added before the subclass handlers, so it comes before them in
            // the update.
            update.AddEventHandler(CreateSwitchStateChangedEventHandler(toggle));

            AddComponentEventHandlers(update);
            AddComponentMethods(update);

            return update;
        }

        /// <summary>
        /// Allows derived classes to add additional event handlers to the update.
        /// </summary>
        /// <param name="update">The updates to add the event handlers.</param>
        protected virtual void AddComponentEventHandlers(DesignerWizardUpdate<Control> update)
        {
            ParameterCheck.NoValidation(update, "update");
        }

        /// <summary>
        /// Allows derived classes to add additional methods to the update.
        /// </summary>
        /// <param name="update">The updates to add the methods.</param>
        protected virtual void AddComponentMethods(DesignerWizardUpdate<Control> update)
        {
            ParameterCheck.NoValidation(update, "update");
        }

        private DesignerWizardEventHandler CreateSwitchStateChangedEventHandler(Control switchControl)
        {
            ParameterCheck.ValidateNotNull(switchControl, "switchControl");

            CodeWriter writer = new CodeWriter();
            // In the generated handler a switch value of true starts the operation and false stops
            // it.
            writer.WriteTryBlock();

            // Start Continuous Operation
            writer.WriteBeginConditionWithProperty(SwitchName, "Value");            
            WriteStartContinuousOperationStatements(writer);
            writer.WriteElseCondition();

            // Stop Continuous Operation
            WriteStopContinuousOperationStatements(writer);
            writer.WriteEndCondition();

            // Catch daq exception
            writer.WriteCatchClause(typeof(DaqException), "ex");

            // When start or stop throws a DaqException, the generated code shows the message and
            // turns the switch off so that it matches the stopped state. Setting the value raises
            // StateChanged again and runs the stop branch.
            writer.WriteMessageBoxShowErrorStatementWithTextVariable("ex.Message", Resources.ErrorHandlerCaption);
            writer.WritePropertySetWithPrimitiveValue(SwitchName, "Value", false);

            writer.WriteEndTry();
            
            return new DesignerWizardEventHandler(switchControl, "StateChanged", StateChangedHandler, writer.GetCodeStatements());
        }

        /// <summary>
        /// Writes the continuous operation start statements that are a part of the switch state changed event handler.
        /// </summary>
        /// <param name="writer">The code writer.</param>
        protected abstract void WriteStartContinuousOperationStatements(CodeWriter writer);

        /// <summary>
        /// Writes the continuous operation stop statements that are a part of the switch state changed event handler.
        /// </summary>
        /// <param name="writer">The code writer.</param>
        protected abstract void WriteStopContinuousOperationStatements(CodeWriter writer);

        #region Control Creation

        private Control CreateSwitch(DesignerWizardUpdateContext context)
        {
            ParameterCheck.NoValidation(context, "context");

            Control switchControl = CreateSwitch(context, SwitchName);
            ConfigureSwitch(switchControl);

            return switchControl;
        }

        /// <summary>
        /// Configures the switch control.
        /// </summary>
        protected abstract void ConfigureSwitch(Control switchControl);

        #endregion
    }
}
