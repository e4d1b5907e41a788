#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.HelpServer.Triggers;
using NationalInstruments.InteractiveDocumentation.Model;
using NationalInstruments.Shell;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;

#endregion

namespace NationalInstruments.Restricted.VI.HelpServer.Triggers
{
    /// <summary>
    /// A trigger to run VIs.
    /// </summary>
	[TriggerName(RunVirtualInstrumentTriggerConfigurationUI.RunVirtualInstrumentTriggerName)]
	[Export(typeof(ITriggerConfigurationType))]
    internal class RunVirtualInstrumentTriggerConfigurationType : ITriggerConfigurationType
	{
		#region ITriggerConfigurationType Members

		/// <summary>
		/// Gets the <see cref="NationalInstruments.Composition.ICompositionHost"/>.
		/// </summary>
		[Import(typeof(NationalInstruments.Composition.ICompositionHost))]
		public NationalInstruments.Composition.ICompositionHost Host { get; set; }

		/// <summary>
		/// Gets the trigger display name.
		/// </summary>
		public string TriggerDisplayName
		{
			get { return RunVirtualInstrumentTriggerConfigurationCommon.TriggerDisplayName; }
		}

		/// <summary>
		/// Creates the trigger configuration UI.
		/// </summary>
		public ITriggerConfiguration CreateTriggerConfigurationUI()
		{
			return Host.CreateInstance<RunVirtualInstrumentTriggerConfigurationUI>();
		}
				
		#endregion
	}

    public partial class RunVirtualInstrumentTriggerConfigurationUI : BaseTriggerConfigurationControl
    {
		/// <summary>
		/// The name of the run VI trigger.
		/// </summary>
		public const string RunVirtualInstrumentTriggerName = "RunVirtualInstrument";

		/// <summary>
		/// RunVirtualInstrumentTriggerConfigurationUI constructor.
		/// </summary>
		public RunVirtualInstrumentTriggerConfigurationUI()
		{
			// InitializeComponent must run first because it creates _viName from the XAML, and the
			// binding below targets that combo box.
			InitializeComponent();

			//Add the binding
			var viExpressionBinding = new Binding { RelativeSource = new RelativeSource(RelativeSourceMode.Self), Path = new PropertyPath("Text", Array.Empty<object>()) };
			// Update source triggers are as follows:
			// PropertyChanged (default) - updates the source data object as you are typing at the GuidedHelp control from .NET
			// LostFocus - updates the source data object only when the GuidedHelp control loses focus (after you are done typing)
			viExpressionBinding.UpdateSourceTrigger = UpdateSourceTrigger.LostFocus;
			// The rule marks the binding as in error when the text lacks the .gvi extension. With
			// LostFocus it runs only when focus leaves the box or when InputHasError forces
			// UpdateSource.
			viExpressionBinding.ValidationRules.Add(new FileExtensionMatchValidationRule(".gvi"));
			// The binding maps the combo box's Text onto its own Text, so it moves no data
			// anywhere. It exists only so the validation rule has a binding to run on.
			BindingOperations.SetBinding(_viName, ComboBox.TextProperty, viExpressionBinding);

			//Add a custom loaded event to the UserControl
			Loaded += RunVirtualInstrumentTriggerConfigurationUI_Loaded;
		}

		/// <summary>
		/// Gets the selected trigger information.
		/// </summary>
		public override TriggerInformation SelectedTriggerInfo
		{
			get
			{
				//Don't create the Trigger information if the VI name is empty.
				if (string.IsNullOrEmpty(_viName.Text))
				{
					// Null means no trigger is configured. An empty or null name never produces
					// trigger information.
					return null;
				}
				//Create the Trigger information
				return new TriggerInformation
					   {
						   TriggerName = RunVirtualInstrumentTriggerName,
						   OrderedTriggerParameters = { { "VINAME", _viName.Text } }
					   };
			}
		}

		/// <summary>
		/// Gets the trigger operation.
		/// </summary>
		public override string TriggerOperation
		{
			get { return RunVirtualInstrumentTriggerConfigurationCommon.TriggerOperation; }
		}

		/// <summary>
		/// Gets the button display text.
		/// </summary>
		public override string ButtonDisplayText
		{
			// This reads the combo text directly, so it is empty until a program is chosen or
			// typed.
			get { return _viName.Text; }
		}

		/// <summary>
		/// Gets the trigger CSS class name.
		/// </summary>
		public override string TriggerCssClassName
		{
			get { return RunVirtualInstrumentTriggerConfigurationCommon.TriggerCssClassName; }
		}

		/// <summary>
		/// Check if an input text has error.
		/// </summary>
		/// <returns>True, if the trigger parameters are not configured. Else returns false.</returns>
		public override bool InputHasError(out string errorMessage)
		{
			// With no binding on Text there is nothing to validate, so the input counts as valid.
			BindingExpression be = _viName.GetBindingExpression(ComboBox.TextProperty);
			errorMessage = string.Empty;
			if (be == null)
			{
				return false;
			}
			// This forces the LostFocus binding to validate now, so text still being edited is
			// checked before HasError is read.
			be.UpdateSource();
			bool isError = be.HasError;
			if (isError)
			{
				errorMessage = LocalizedStrings.GuidedHelpTriggerConfiguration_InvalidVIErrorMessage;

				//Add event handlers to hide the error message when the configuration is changed.
				_viName.SelectionChanged -= OnPostErrorTriggerConfigurationChanged;
				_viName.SelectionChanged += OnPostErrorTriggerConfigurationChanged;
				// PART_EditableTextBox is the editable combo box's template part. The lookup can
				// return null if the template has not been applied, and then only selection
				// changes clear the error.
				TextBox editableTextBox = _viName.Template.FindName("PART_EditableTextBox", _viName) as TextBox;
				if (editableTextBox != null)
				{
					editableTextBox.TextChanged -= OnPostErrorTriggerConfigurationChanged;
					editableTextBox.TextChanged += OnPostErrorTriggerConfigurationChanged;
				}
			}
			return isError;
		}

		public override event EventHandler PostErrorTriggerConfigurationChanged;

		#region Private Methods

		/// <summary>
		/// This can run on every Loaded. The list is fetched only when it is empty, so an earlier
		/// selection survives reloading.
		/// </summary>
		private void RunVirtualInstrumentTriggerConfigurationUI_Loaded(object sender, RoutedEventArgs e)
		{
			//If the items source property is not set yet, Get the list of VIs.
			if(_viName.ItemsSource == null || _viName.ItemsSource.IsEmpty())
			{
				var editSite = NationalInstruments.Design.DesignerExtensions.GetEditSite(this);
				_viName.ItemsSource = VirtualInstrumentTriggerConfigurationHelper.GetVIDocumentList(editSite);
				//Disable the Element.If the items source is null at this point.
				if (_viName.ItemsSource == null || _viName.ItemsSource.IsEmpty())
				{
					// With no programs to choose, the whole control is disabled, not just the
					// combo box.
					IsEnabled = false;
				}
                else
                {
                    // Preselecting the first program gives Text a value, so SelectedTriggerInfo is
                    // not null by default.
                    _viName.SelectedIndex = 0;
                }
			}

			//Clear invalid binding errors.
			BindingExpression be = _viName.GetBindingExpression(ComboBox.TextProperty);
			if (be != null)
			{
				// Setting the selection updates Text and may have flagged a validation error.
				// Clearing it keeps the box from showing an error before the user has done
				// anything.
				Validation.ClearInvalid(be);
			}
		}

		/// <summary>
		/// Removes the error handlers and raises PostErrorTriggerConfigurationChanged.
		/// </summary>
		protected virtual void OnPostErrorTriggerConfigurationChanged(object sender, EventArgs e)
		{
			// The handlers are one-shot. They are removed before the event is raised, so each
			// detected error raises it once.
			_viName.SelectionChanged -= OnPostErrorTriggerConfigurationChanged;
			TextBox editableTextBox = _viName.Template.FindName("PART_EditableTextBox", _viName) as TextBox;
			if (editableTextBox != null)
			{
				editableTextBox.TextChanged -= OnPostErrorTriggerConfigurationChanged;
			}

			var handler = PostErrorTriggerConfigurationChanged;
			if (handler != null)
			{
			    // The event is raised with null arguments, so subscribers must not read them.
			    handler(this, null);
			}
		}

		#endregion
	}

    /// <summary>
    /// Configuration Pane Content Provider for RunVirtualInstrumentTrigger
    /// </summary>
    [Export(typeof(ITriggerConfigurationPaneContentProvider))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class RunVirtualInstrumentTriggerConfigurationPaneContentProvider : ITriggerConfigurationPaneContentProvider
    {
        #region Constructor

        public RunVirtualInstrumentTriggerConfigurationPaneContentProvider()
        {
            _triggerParameters = new Dictionary<string, string>();
            // CanExecute fills the choices lazily and syncs the chosen value. OnExecute stores the
            // choice and reports the change.
            _command = new ShellRelayCommand(OnExecute, CanExecute)
            {
                LabelTitle = LocalizedStrings.RunVirtualInstrumentTriggerConfigurationUI_SelectVILabel,
                UniqueId = "NI.RunVirtualInstrumentTriggerConfigurationPaneContentProvider:SelectVILabel"
            };
        }

        #endregion

        #region Private Methods

        private bool CanExecute(ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            if (parameter is ChoiceCommandParameter cmd)
            {
                // Choices are fetched only while the parameter has none. An empty project keeps
                // the command unavailable, and the list is fetched again on the next query.
                if (cmd.Choices == null || cmd.Choices.IsEmpty())
                {
                    //Get the list of .vi files and populate the Combobox.
                    cmd.Choices = VirtualInstrumentTriggerConfigurationHelper.GetVIDocumentList(site).Select(item => new ChoiceCommandParameterChoice(item, null, item));

                    if (cmd.Choices.IsEmpty())
                    {
                        return false;
                    }
                }

                // The stored VI is reselected on every query so the combo box reflects the
                // persisted parameter. It is empty when nothing is stored.
                cmd.Chosen = _triggerParameters.TryGetValue("VINAME", out var vi) ? vi : string.Empty;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Handles the execute event of the command
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="host">The composition host to use to create parts.</param>
        /// <param name="site">The site associated with the command.</param>
        void OnExecute(ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            // VINAME is the only key used. It must match the setter, ButtonDisplayText and the key
            // in the UI's trigger information.
            _triggerParameters["VINAME"] = (parameter as ChoiceCommandParameter).Chosen as string;
            NotifyConfigurationChanged(parameter, host, site);
        }

        /// <summary>
        /// Notify the consumer that the configuration has changed and it needs to be persisted.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="host">The composition host to use to create parts.</param>
        /// <param name="site">The site associated with the command.</param>
        void NotifyConfigurationChanged(ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            var handler = ConfigurationChanged;
            if (handler != null)
            {
                handler(this, new TriggerConfigurationChangedEventArgs(parameter, host, site));
            }
        }

        #endregion        

        #region ITriggerConfigurationPaneContentProvider

        public string TriggerOperation
        {
            get { return RunVirtualInstrumentTriggerConfigurationCommon.TriggerOperation; }
        }

        public string ButtonDisplayText
        {
            get
            {
                return _triggerParameters.TryGetValue("VINAME", out var vi) ? vi : string.Empty;
            }
        }

        public string TriggerCssClassName
        {
            get { return RunVirtualInstrumentTriggerConfigurationCommon.TriggerCssClassName; }
        }

        public void AddConfigurationPaneContent(ICommandPresentationContext context)
        {
            context.Add(_command, ChoiceComboBoxFactory.ForConfigurationPane);
        }

        public IReadOnlyDictionary<string, string> TriggerParameters
        {
            // This wraps the live dictionary rather than copying it. Callers see later changes but
            // cannot modify it.
            get { return new System.Collections.ObjectModel.ReadOnlyDictionary<string, string>(_triggerParameters); }
            set
            {
                // Only VINAME is taken, and other keys are ignored. A null or missing value keeps
                // the current one, and setting never raises ConfigurationChanged.
                if (value != null && value.TryGetValue("VINAME", out var vi))
                {
                    _triggerParameters["VINAME"] = vi;
                }
            }
        }

        public event EventHandler<TriggerConfigurationChangedEventArgs> ConfigurationChanged;

        public string LargeImagePath
        {
            get { return "GuidedHelp/Resources/RunVI_32x32.png"; } 
        }

        public string TriggerName
        {
            get { return RunVirtualInstrumentTriggerConfigurationUI.RunVirtualInstrumentTriggerName; }
        }

        public string TriggerDisplayName
        {
            get { return RunVirtualInstrumentTriggerConfigurationCommon.TriggerDisplayName; }
        } 

        #endregion

        #region Private Fields
        private readonly ICommandEx _command;
        private readonly Dictionary<string, string> _triggerParameters;
        #endregion
    }

    #region AbortVirtualInstrumentTriggerConfigurationType

    /// <summary>
    /// TriggerConfiguration type for AbortVirtualInstrumentTrigger
    /// </summary>
    [Export(typeof(ITriggerConfigurationType))]
    [TriggerName("AbortVirtualInstrument")]
    internal class AbortVirtualInstrumentTriggerConfigurationType : ITriggerConfigurationType
    {
        /// <summary>
		/// Gets the <see cref="NationalInstruments.Composition.ICompositionHost"/>.
		/// </summary>
		[Import(typeof(NationalInstruments.Composition.ICompositionHost))]
		public NationalInstruments.Composition.ICompositionHost Host { get; set; }
		
		public string TriggerDisplayName
		{
			get { return AbortVirtualInstrumentTriggerConfigurationCommon.TriggerDisplayName; }
		}

		public ITriggerConfiguration CreateTriggerConfigurationUI()
		{
			return Host.CreateInstance<AbortVirtualInstrumentTriggerConfigurationUI>();
		}
    }

    #endregion

    #region TriggerConfigurationCommon

    /// <summary>
    /// Class that contains methods common to AbortVirtualInstrumentTrigger.
    /// </summary>
    internal static class AbortVirtualInstrumentTriggerConfigurationCommon
    {
        public static string TriggerDisplayName
        {
            get { return LocalizedStrings.AbortVirtualInstrumentTriggerConfigurationUI_TriggerDisplayName; }
        }

        public static string TriggerOperation
        {
            get { return LocalizedStrings.AbortVirtualInstrumentTriggerConfigurationUI_TriggerOperation; }
        }

        public static string TriggerCssClassName
        {
            get { return "abortvi"; }
        }
    }

    internal static class RunVirtualInstrumentTriggerConfigurationCommon
    {
        public static string TriggerDisplayName
        {
            get { return LocalizedStrings.RunVirtualInstrumentTriggerConfigurationUI_TriggerDisplayName; }
        }

        public static string TriggerOperation
        {
            get { return LocalizedStrings.RunVirtualInstrumentTriggerConfigurationUI_TriggerOperation; }
        }

        public static string TriggerCssClassName
        {
            get { return "runvi"; }
        }
    }

    #endregion    
}
