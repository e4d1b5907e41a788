using System;
using System.Drawing;
using NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms;

using NationalInstruments.MeasurementStudio;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
	// StartWaitStopLogOnlyDI.WindowsForms Wizard implementation.
	internal class StartWaitStopLogOnlyDIWizard : WindowsFormsDesignerWizard
	{
		private string _readButtonName;
		private string _readClickHandler;
		/// <summary>
		/// Initializes a new instance of the StartWaitStopLogOnlyDIWizard class.
		/// </summary>
		/// <param name="context">The wizard context.</param>
		/// <exception cref="ArgumentNullException">
		/// The context parameter is a null reference (Nothing in Visual Basic).
		/// </exception>
		public StartWaitStopLogOnlyDIWizard(IDesignerWizardContext context) : base(context)
		{
			// ReadButtonName must be set before the handler name, because the default handler name
			// is derived from it. Renaming the button later does not rename the handler.
			ParameterCheck.NoValidation(context, "context");
			ReadButtonName = Host.CreateComponentName(typeof(System.Windows.Forms.Button).FullName);
			ReadClickHandler = Host.CreateEventHandlerName(ReadButtonName, "Click");
		}
		/// <summary>
		/// Gets or sets the name of the Control component.
		/// </summary>
		/// <exception cref="ArgumentException">
		/// The value is a null reference (Nothing in Visual Basic) or not a valid component name.</exception>
		[DesignerWizardOption, ResourceDisplayName("WizardDisplayNameReadButtonName"), System.ComponentModel.Category("Code Generation"), ResourceDescription("WizardDescriptionReadButtonName")]
		public string ReadButtonName
		{
			get
			{
				return _readButtonName;
			}
			set
			{
				ParameterCheck.NoValidation(value, "value");
				// Assigning the same name again skips validation and raises no option-change
				// notification.
				if (_readButtonName != value)
				{
					// Validation runs before assignment, so a rejected name leaves the previous
					// name in place.
					ValidateComponentName(value);
					_readButtonName = value;
					OnOptionChanged();
				}
			}
		}
		[ResourceDisplayName("WizardDisplayNameReadClickHandler"), System.ComponentModel.Category("Code Generation"), DesignerWizardOption, ResourceDescription("WizardDescriptionReadClickHandler")]
		public string ReadClickHandler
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
					ValidateEventHandlerName(value);
					_readClickHandler = value;
					OnOptionChanged();
				}
			}
		}
		/// <summary>
		/// Only a standard Button is added, so the generated form needs just the framework.
		/// </summary>
		public override DesignerWizardDependency UpdateDependency
		{
			get
			{
				return DesignerWizardDependency.FrameworkOnly;
			}
		}
		protected override DesignerWizardUpdate<System.Windows.Forms.Control> CreateUpdate(DesignerWizardUpdateContext context)
		{
			ParameterCheck.NoValidation(context, "context");
			// The button is created under the current ReadButtonName, the same name the generated
			// handler attaches to.
			System.Windows.Forms.Control readButton = CreateReadButton(context);
			DesignerWizardUpdate<System.Windows.Forms.Control> result = new DesignerWizardUpdate<System.Windows.Forms.Control>(Host, context, readButton);
			result.AddEventHandler(CreateReadButtonClickEventHandler(readButton));
			return result;
		}
		/// <summary>
		/// The size of the Button in the Windows client area.
		/// </summary>
		private static readonly Size ReadButtonSize = new Size(75, 23);
		/// <summary>
		/// The text displayed on the Button in the Windows client area.
		/// </summary>
		private const string ReadButtonText = "Run";
		private System.Windows.Forms.Control CreateReadButton(DesignerWizardUpdateContext context)
		{
			ParameterCheck.NoValidation(context, "context");
			// The 75 by 23 size and the "Run" caption are fixed. Only the name is
			// user-configurable.
			System.Windows.Forms.Control readButton = CreateControl(context, typeof(System.Windows.Forms.Button).FullName, ReadButtonName);
			readButton.Size = ReadButtonSize;
			readButton.Text = ReadButtonText;
			return readButton;
		}
		private DesignerWizardEventHandler CreateReadButtonClickEventHandler(System.Windows.Forms.Control readButton)
		{
			ParameterCheck.ValidateNotNull(readButton, "readButton");
			CodeWriter writer = new CodeWriter();
			writer.WriteTryBlock();
			// ReadButtonText doubles as the name of the method called, so changing the caption
			// also changes the generated call.
			writer.WriteInstanceMethodCall(ComponentName, ReadButtonText);
			// Only DaqException is caught and shown in an error message box. Other exceptions
			// propagate out of the generated handler.
			writer.WriteCatchClause(typeof(DaqException), "ex");
			writer.WriteMessageBoxShowErrorStatementWithTextVariable("ex.Message", Resources.ErrorHandlerCaption);
			writer.WriteEndTry();
			// The backing field holds the same value as ReadClickHandler, already validated by its
			// setter.
			return new DesignerWizardEventHandler(readButton, "Click", _readClickHandler, writer.GetCodeStatements());
		}
	}
}
