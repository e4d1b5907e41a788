using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.HelpServer.Triggers;
using NationalInstruments.InteractiveDocumentation.Model;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.VI.HelpServer.Triggers
{
    /// <summary>
    /// Control for the 'Run Virtual Instrument' trigger configuration UI.
    /// </summary>
    public partial class RunVirtualInstrumentTriggerConfigurationUI : BaseTriggerConfigurationControl
    {
        /// <summary>
        /// Gets the name of the Run VI trigger.
        /// </summary>
        /// <remarks>
        /// Must be kept in sync with the name of the runvi trigger on the HTML side of Interactive Documentation Guided Help.
        /// </remarks>
        public const string RunVirtualInstrumentTriggerName = "RunVirtualInstrument";

        /// <summary>
        /// Initializes a new instance of the <see cref="RunVirtualInstrumentTriggerConfigurationUI"/> class.
        /// </summary>
        public RunVirtualInstrumentTriggerConfigurationUI()
        {
            InitializeComponent();

            // The binding targets the combo box's own Text, so it exists only to run the
            // validation rule; LostFocus means the rule runs when focus leaves or when
            // InputHasError forces UpdateSource.
            Binding binding = new Binding { RelativeSource = new RelativeSource(RelativeSourceMode.Self), Path = new PropertyPath("Text"), UpdateSourceTrigger = UpdateSourceTrigger.LostFocus };
            // Only the ".gvi" extension passes; any other text marks the binding as having an
            // error.
            binding.ValidationRules.Add(new FileExtensionMatchValidationRule(new string[] { ".gvi" }));
            BindingOperations.SetBinding(_viName, ComboBox.TextProperty, binding);

            // The item list is filled on Loaded rather than here, because the edit site is looked
            // up from the control.
            Loaded += RunVirtualInstrumentTriggerConfigurationUI_Loaded;
        }

        /// <summary>
        /// Gets the TriggerInformation that needs to be posted to the browser containing the selected vi name.
        /// </summary>
        public override TriggerInformation SelectedTriggerInfo
        {
            get
            {
                // An empty or null name yields no trigger at all, so nothing is posted to the
                // browser.
                if (string.IsNullOrEmpty(_viName.Text))
                {
                    return null;
                }

                TriggerInformation triggerInfo = new TriggerInformation();
                triggerInfo.TriggerName = RunVirtualInstrumentTriggerName;
                // The "VINAME" key must match the key read and written by the pane content
                // provider.
                triggerInfo.OrderedTriggerParameters.Add("VINAME", _viName.Text);
                return triggerInfo;
            }
        }

        /// <summary>
        /// Gets the operation text string that defines the action performed by this trigger.
        /// </summary>
        public override string TriggerOperation { get { return RunVirtualInstrumentTriggerConfigurationCommon.TriggerOperation; } }

        /// <summary>
        /// Gets the display text displayed for this configuration's trigger button.
        /// </summary>
        public override string ButtonDisplayText { get { return _viName.Text; } }

        /// <summary>
        /// Gets the CSS Class name for this trigger.
        /// </summary>
        public override string TriggerCssClassName { get { return RunVirtualInstrumentTriggerConfigurationCommon.TriggerCssClassName; } }

        /// <summary>
        /// Checks if the text entered in the VI name combobox has any error or not.
        /// If no error is found then returns false and hooks up to respond to changes in 
        /// the combobox content text and selection so that trigger configuration event
        /// is raised whenever content changes and is checked again to see if the change
        /// resulted in a correct selection.
        /// </summary>
        /// <param name="errorMessage">Error message to be displayed to user about what the error is in case of an error.</param>
        /// <returns>True if the content  has errors, false otherwise.</returns>
        public override bool InputHasError(out string errorMessage)
        {
            BindingExpression bindingExpression = _viName.GetBindingExpression(ComboBox.TextProperty);
            errorMessage = string.Empty;

            if (bindingExpression == null)
            {
                return false;
            }

            // Validation runs on lost focus, so it is forced here to judge the current text even
            // if focus never left the combo box.
            bindingExpression.UpdateSource();

            bool hasError = bindingExpression.HasError;
            if (hasError)
            {
                errorMessage = LocalizedStrings.GuidedHelpTriggerConfiguration_InvalidVIErrorMessage;

                // These handlers remove themselves on the first change, so each failed check hooks
                // them only until the next edit or selection.
                _viName.SelectionChanged += this.OnPostErrorTriggerConfigurationChanged;
                // The editable text box comes from the template; it is absent if the template has
                // not been applied, and then only selection changes are watched.
                var editor = _viName.Template.FindName("PART_EditableTextBox", _viName) as TextBox;
                if (editor != null)
                {
                    editor.TextChanged += this.OnPostErrorTriggerConfigurationChanged;
                }
            }

            return hasError;
        }

        /// <summary>
        /// Event to be raised when an error was reported in the content of the VI Name combo box and has been fixed.
        /// </summary>
        public override event EventHandler PostErrorTriggerConfigurationChanged;

        /// <summary>
        /// Initializes the trigger configuration UI when loaded. Loads the list of VIs that can be chosen from the UI.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Events arguments.</param>
        private void RunVirtualInstrumentTriggerConfigurationUI_Loaded(object sender, RoutedEventArgs e)
        {
            // Existing items are kept, so reloading the control does not reset the choice or query
            // the project again.
            if (_viName.ItemsSource == null || _viName.ItemsSource.IsEmpty())
            {
                DocumentEditSite docSite = this.GetEditSite();
                _viName.ItemsSource = VirtualInstrumentTriggerConfigurationHelper.GetVIDocumentList(docSite);

                if (_viName.ItemsSource == null || _viName.ItemsSource.IsEmpty())
                {
                    // With no program files in the project, the whole control is disabled so no
                    // invalid name can be typed.
                    this.IsEnabled = false;
                }
                else
                {
                    // Default to the first VI in the combo box.
                    _viName.SelectedIndex = 0;
                }
            }

            // Clear the validation flags because this is first time UI is getting loaded.
            BindingExpression bindingExpression = _viName.GetBindingExpression(ComboBox.TextProperty);
            if (bindingExpression != null)
            {
                // Setting SelectedIndex above can run validation, so any error it flagged is
                // cleared before the author has edited anything.
                Validation.ClearInvalid(bindingExpression);
            }
        }

        /// <summary>
        /// Unhooks event handling for VI name combobox so that it will no longer respond to 
        /// items selection changed and content text changed events after an error has been reported
        /// and fixed in the combobox content.
        /// </summary>
        /// <param name="sender">Sender of this event.</param>
        /// <param name="e">Event arguments.</param>
        protected virtual void OnPostErrorTriggerConfigurationChanged(object sender, EventArgs e)
        {
            // Unhooking comes first so that a later change does not raise the event again until
            // InputHasError finds a new error.
            _viName.SelectionChanged -= this.OnPostErrorTriggerConfigurationChanged;
            var editor = _viName.Template.FindName("PART_EditableTextBox", _viName) as TextBox;
            if (editor != null)
            {
                editor.TextChanged -= this.OnPostErrorTriggerConfigurationChanged;
            }

            // Notify that an error has been fixed in the VI name combobox.
            if (this.PostErrorTriggerConfigurationChanged != null)
            {
                // The event passes null arguments, not EventArgs.Empty.
                this.PostErrorTriggerConfigurationChanged(this, null);
            }
        }
    }

    /// <summary>
    /// Implmentation of ITriggerConfigurationPaneContentProvider for Run VI trigger to provide the configuration pane UI.
    /// Exports the ITriggerConfigurationPaneContentProvider so that it gets discovered when needed.
    /// </summary>
    [Export(typeof(ITriggerConfigurationPaneContentProvider))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "The complexities are unavoidable to support the intended purpose")]
    internal class RunVirtualInstrumentTriggerConfigurationPaneContentProvider : ITriggerConfigurationPaneContentProvider
    {
        /// <summary>
        /// Command to be bound to the VI name list UI, which handles setting the configuration
        /// for the trigger.
        /// </summary>
        private readonly ICommandEx _command;

        /// <summary>
        /// Dictionary containing the trigger parameters for this trigger configuration.
        /// </summary>
        private readonly Dictionary<string, string> _triggerParameters;

        /// <summary>
        /// Initializes a new instance of the <see cref="RunVirtualInstrumentTriggerConfigurationPaneContentProvider"/> class.
        /// </summary>
        public RunVirtualInstrumentTriggerConfigurationPaneContentProvider()
        {
            // Holds at most the "VINAME" entry; it stays empty until a choice is made or
            // parameters are assigned.
            _triggerParameters = new Dictionary<string, string>();

            // Create the command that lets the user choose the VI to run.
            _command = new ShellRelayCommand(this.OnExecute, this.CanExecute)
            {
                LabelTitle = LocalizedStrings.RunVirtualInstrumentTriggerConfigurationUI_SelectVILabel,
                UniqueId = "NI.RunVirtualInstrumentTriggerConfigurationPaneContentProvider:SelectVILabel"
            };
        }

        /// <summary>
        /// Implementation of the CanExecute delegate provided to the VI selection command.
        /// Looks up the available VIs and sets them as choices on the command.
        /// </summary>
        /// <param name="parameter">The command parameter being invoked.</param>
        /// <param name="host">Composition host for resolving parts.  Unused in this implementation.</param>
        /// <param name="site">The document edit site used to look up the available VIs.</param>
        /// <returns>True when the command is executable, false otherwise.</returns>
        private bool CanExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Currently should only be primed with a choice command parameter,
            // So access the choice provided and continue on.
            ChoiceCommandParameter choice = parameter as ChoiceCommandParameter;
            if (choice == null)
            {
                // Only a choice parameter can carry the list, so any other parameter disables the
                // command.
                return false;
            }

            // Add all VIs in our project to the chooser if no choices have been loaded yet
            if (choice.Choices == null || choice.Choices.IsEmpty())
            {
                // Each project entry is used as both the choice value and its label, with no
                // image.
                choice.Choices = VirtualInstrumentTriggerConfigurationHelper.GetVIDocumentList(site)
                                                        .Select(item => new ChoiceCommandParameterChoice(item, (PlatformImage)null, item));

                // If no choices are available, then we have nothing to do, and the CanExecute for
                // the command should return false
                if (choice.Choices.IsEmpty())
                {
                    // An empty project leaves the command disabled and leaves the empty list in
                    // place, so the lookup runs again on the next check.
                    return false;
                }
            }

            string viName;
            // The shown choice is resynced with the stored parameter on every check; with nothing
            // stored it shows no choice.
            choice.Chosen = _triggerParameters.TryGetValue("VINAME", out viName) ? viName : string.Empty;

            return true;
        }

        /// <summary>
        /// Stores the newly chosen VI name and notifies that the configuration has changed.
        /// </summary>
        /// <param name="parameter">The command parameter being invoked.</param>
        /// <param name="host">Composition host for resolving parts.</param>
        /// <param name="site">The document edit site for resolving window-relative information.</param>
        private void OnExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The cast assumes CanExecute only let a choice parameter through; a non-string choice
            // stores null.
            _triggerParameters["VINAME"] = (parameter as ChoiceCommandParameter).Chosen as string;

            // Notify the trigger configuration provider for Run VI, that configuration has changed so that it can
            // take appropriate action.
            this.NotifyConfigurationChanged(parameter, host, site);
        }

        /// <summary>
        /// Notifies the trigger configuration provider for the Run VI trigger that the configuration has changed to reflect
        /// the newly selected VI name.
        /// </summary>
        /// <param name="parameter">The command parameter being invoked.</param>
        /// <param name="host">Composition host for resolving parts.</param>
        /// <param name="site">The document edit site for resolving window-relative information.</param>
        private void NotifyConfigurationChanged(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var handler = this.ConfigurationChanged;

            if (handler != null)
            {
                // The handler is copied to a local first so that an unsubscribe between the null
                // check and the call cannot cause a null call.
                handler(this, new TriggerConfigurationChangedEventArgs(parameter, host, site));
            }
        }

        #region ITriggerConfigurationBase Members

        public string TriggerOperation { get { return RunVirtualInstrumentTriggerConfigurationCommon.TriggerOperation; } }
        public string ButtonDisplayText
        {
            get
            {
                string viName;
                return _triggerParameters.TryGetValue("VINAME", out viName) ? viName
                                                                            : string.Empty;
            }
        }
        public string TriggerCssClassName { get { return RunVirtualInstrumentTriggerConfigurationCommon.TriggerCssClassName; } }
        public void AddConfigurationPaneContent(ICommandPresentationContext context)
        {
            context.Add(_command, ChoiceComboBoxFactory.ForConfigurationPane);
        }

        public IReadOnlyDictionary<string, string> TriggerParameters
        {
            get
            {
                // The wrapper is a read-only view over the live dictionary, so later choices show
                // through a view taken earlier.
                return new System.Collections.ObjectModel.ReadOnlyDictionary<string, string>(_triggerParameters);
            }

            set
            {
                // A null value or one without "VINAME" leaves the stored name unchanged rather
                // than clearing it.
                if (value != null)
                {
                    string viName;
                    if (value.TryGetValue("VINAME", out viName))
                    {
                        _triggerParameters["VINAME"] = viName;
                    }
                }
            }
        }
        #endregion

        #region ITriggerConfigurationPaneContentProvider Members

        /// <summary>
        /// Occurs when Trigger Configuration from this contibutor has been changed and new trigger is 
        /// available to be made visible.
        /// </summary>
        public event EventHandler<TriggerConfigurationChangedEventArgs> ConfigurationChanged;

        public string LargeImagePath { get { return "GuidedHelp/Resources/RunVI_32x32.png"; } }

        public string TriggerName { get { return RunVirtualInstrumentTriggerConfigurationUI.RunVirtualInstrumentTriggerName; } }

        public string TriggerDisplayName { get { return RunVirtualInstrumentTriggerConfigurationCommon.TriggerDisplayName; } }
        #endregion
    }

    [Export(typeof(ITriggerConfigurationType))]
    [TriggerName(RunVirtualInstrumentTriggerConfigurationUI.RunVirtualInstrumentTriggerName)]
    internal class RunVirtualInstrumentTriggerConfigurationType : ITriggerConfigurationType
    {
        /// <summary>
        /// Gets or sets the composition host.
        /// </summary>
        [Import]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly", Justification = "This is MEF-injected.")]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Gets the human readable display name for the Run VI trigger.
        /// </summary>
        public string TriggerDisplayName { get { return RunVirtualInstrumentTriggerConfigurationCommon.TriggerDisplayName; } }

        /// <summary>
        /// Creates the trigger configuration UI of this trigger type.
        /// </summary>
        /// <returns>The created trigger configuration UI.</returns>
        public ITriggerConfiguration CreateTriggerConfigurationUI()
        {
            // The host creates the control, so its imports are satisfied; a new instance is made
            // on every call.
            return Host.CreateInstance<RunVirtualInstrumentTriggerConfigurationUI>();
        }
    }

    /// <summary>
    /// Common logic and data between the <see cref="RunVirtualInstrumentTriggerConfigurationUI"/> 
    /// and the <see cref="RunVirtualInstrumentTriggerConfigurationPaneContentProvider"/> classes.
    /// </summary>
    /// <remarks>
    /// These values are factored out into their own class to simplify the ultimate goal of refactoring
    /// the branching of logic between these classes to support launching trigger configuration as either
    /// standalone ConfigurationUI or as ConfigurationPaneContent provider. By establishing all of the
    /// objects that have specific logic, they can be refactored to better fulfill their 
    /// single responsibilities.
    /// </remarks>
    internal static class RunVirtualInstrumentTriggerConfigurationCommon
    {
        /// <summary>
        /// Gets the human readable display text for the trigger.
        /// </summary>
        public static string TriggerDisplayName { get { return LocalizedStrings.RunVirtualInstrumentTriggerConfigurationUI_TriggerDisplayName; } }

        /// <summary>
        /// Gets the operation text string that defines the action performed by this trigger.
        /// </summary>
        public static string TriggerOperation { get { return LocalizedStrings.RunVirtualInstrumentTriggerConfigurationUI_TriggerOperation; } }

        /// <summary>
        /// Gets the CSS Class name for this trigger.
        /// </summary>
        public static string TriggerCssClassName { get { return "runvi"; } }
    }
}
