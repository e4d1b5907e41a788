/*
 * Puts a switch control on a Windows Forms design surface and generates a StateChanged handler
 * that drives the task. The constructor takes a switch name from the designer host and then
 * derives the handler name from that switch name. Both names are options that validate new values
 * and call OnOptionChanged. CreateUpdate creates the switch, wraps it in the update and adds the
 * handler. The handler calls StartTask when the switch is on and StopTask when it is off.
 */
using System;
using NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms;

using NationalInstruments.MeasurementStudio;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
	// StartLoopStop.WindowsForms Wizard implementation.
	internal class StartLoopStopWizard : WindowsFormsDesignerWizard
	{
		private string _switchName;
		private string _stateChangedHandler;
		/// <summary>
		/// Initializes a new instance of the StartLoopStopWizard class.
		/// </summary>
		/// <param name="context">The wizard context.</param>
		/// <exception cref="ArgumentNullException">
		/// The context parameter is a null reference (Nothing in Visual Basic).
		/// </exception>
		public StartLoopStopWizard(IDesignerWizardContext context) : base(context)
		{
			ParameterCheck.NoValidation(context, "context");
			// The handler name on the next line depends on this name, so SwitchName is set first.
			// Changing SwitchName afterwards does not update the handler name.
			SwitchName = Host.CreateComponentName("NationalInstruments.UI.WindowsForms.Switch");
			StateChangedHandler = Host.CreateEventHandlerName(SwitchName, "StateChanged");
		}
		/// <summary>
		/// Gets or sets the name of the Switch component.
		/// </summary>
		/// <exception cref="ArgumentException">
		/// The value is a null reference (Nothing in Visual Basic) or not a valid component name.</exception>
		[DesignerWizardOption, ResourceDisplayName("WizardDisplayNameSwitchName"), ResourceDescription("WizardDescriptionSwitchName"), System.ComponentModel.Category("Code Generation")]
		public string SwitchName
		{
			get
			{
				return _switchName;
			}
			set
			{
				ParameterCheck.NoValidation(value, "value");
				// Setting the same value again returns without validating or notifying. The new
				// value is stored only once validation has returned.
				if (_switchName != value)
				{
					ValidateComponentName(value);
					_switchName = value;
					OnOptionChanged();
				}
			}
		}
		[System.ComponentModel.DisplayName("State changed handler"), System.ComponentModel.Description("Specifies the name of the switch StateChanged event handler that will be generated."), DesignerWizardOption, System.ComponentModel.Category("Code Generation")]
		public string StateChangedHandler
		{
			get
			{
				return _stateChangedHandler;
			}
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
		public override DesignerWizardDependency UpdateDependency
		{
			get
			{
				// The control is the NationalInstruments.UI.WindowsForms.Switch type, so the
				// update depends on MeasurementStudio as well as the framework.
				return DesignerWizardDependency.FrameworkAndMeasurementStudio;
			}
		}
		protected override DesignerWizardUpdate<System.Windows.Forms.Control> CreateUpdate(DesignerWizardUpdateContext context)
		{
			ParameterCheck.NoValidation(context, "context");
			System.Windows.Forms.Control switchControl = CreateSwitch(context, SwitchName);
			DesignerWizardUpdate<System.Windows.Forms.Control> result = new DesignerWizardUpdate<System.Windows.Forms.Control>(Host, context, switchControl);
			// The handler targets the same control instance the update adds.
			result.AddEventHandler(CreateSwitchStateChangedEventHandler(switchControl));
			return result;
		}
		private DesignerWizardEventHandler CreateSwitchStateChangedEventHandler(System.Windows.Forms.Control switchControl)
		{
			ParameterCheck.ValidateNotNull(switchControl, "switchControl");
			CodeWriter writer = new CodeWriter();
			writer.WriteTryBlock();

			// The switch Value selects the call. True emits ComponentName.StartTask() and false
			// emits ComponentName.StopTask(), both inside the try.
			writer.WriteBeginConditionWithProperty(SwitchName, "Value");
			writer.WriteInstanceMethodCall(ComponentName, "StartTask");
			writer.WriteElseCondition();
			writer.WriteInstanceMethodCall(ComponentName, "StopTask");
			writer.WriteEndCondition();

			writer.WriteCatchClause(typeof(DaqException), "ex");
			writer.WriteMessageBoxShowErrorStatementWithTextVariable("ex.Message", Resources.ErrorHandlerCaption);
			// Once the error message is shown, the generated code sets Value to false, so the
			// switch ends up off after a failed call.
			writer.WritePropertySetWithPrimitiveValue(SwitchName, "Value", false);

			writer.WriteEndTry();
			return new DesignerWizardEventHandler(switchControl, "StateChanged", StateChangedHandler, writer.GetCodeStatements());
		}
	}
}
