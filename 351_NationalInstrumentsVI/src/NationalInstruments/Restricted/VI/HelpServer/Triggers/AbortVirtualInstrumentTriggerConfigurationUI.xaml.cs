using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Design;
using NationalInstruments.HelpServer.Triggers;
using NationalInstruments.InteractiveDocumentation.Model;
using NationalInstruments.Restricted.VI.HelpServer.Triggers;
using NationalInstruments.Shell;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.Restricted.VI.HelpServer.Triggers
{
    /// <summary>
    /// Trigger configuration actions for Guided Help
    /// </summary>
    public partial class AbortVirtualInstrumentTriggerConfigurationUI : BaseTriggerConfigurationControl
    {
        /// <summary>
        /// Shared with the pane content provider's TriggerName, so both surfaces produce the same
        /// trigger.
        /// </summary>
        internal const string AbortVirtualInstrumentTriggerName = "AbortVirtualInstrument";

        /// <summary>
        /// Initializes a new instance of the AbortVirtualInstrumentTriggerConfigurationUI class.
        /// </summary>
        public AbortVirtualInstrumentTriggerConfigurationUI()
        {
            // The combo box must exist before the binding below is attached to it.
            InitializeComponent();
            // Two-way binding to cover unknown input from the XML source
            Binding viNameBinding = new Binding()
            {
                RelativeSource = new RelativeSource(RelativeSourceMode.Self),
                Path = new PropertyPath("Text"),
                UpdateSourceTrigger = UpdateSourceTrigger.LostFocus,
            };

            // Validate the input based on ".gvi" file extension
            viNameBinding.ValidationRules.Add(new FileExtensionMatchValidationRule(new[] { ".gvi" }));
            // Binds Text to itself purely so the ".gvi" validation rule runs. LostFocus means it
            // runs on leaving the field or on an explicit UpdateSource.
            BindingOperations.SetBinding(_viName, ComboBox.TextProperty, viNameBinding);
            // The list is filled on Loaded, when the control can reach its edit site.
            Loaded += AbortVirtualInstrumentTriggerConfigurationUI_Loaded;
        }

        /// <summary>
        /// Gets Trigger information which represents the currently selected value in UI
        /// </summary>
        public override TriggerInformation SelectedTriggerInfo
        {
            get
            {
                // An empty name yields no trigger at all, rather than one with an empty VINAME.
                return string.IsNullOrEmpty(_viName.Text)
                    ? null
                    : new TriggerInformation { TriggerName = AbortVirtualInstrumentTriggerName, OrderedTriggerParameters = { { "VINAME", _viName.Text } } };
            }
        }

        /// <summary>
        /// Gets the trigger's operation to display on the button.
        /// </summary>
        public override string TriggerOperation
        {
            get { return AbortVirtualInstrumentTriggerConfigurationCommon.TriggerOperation; }
        }

        /// <summary>
        /// Gets the trigger's button content to display on the button.
        /// </summary>
        public override string ButtonDisplayText
        {
            get { return _viName.Text; }
        }

        /// <summary>
        /// Gets the css class to associate with the trigger to give it a style in the doc.
        /// </summary>
        public override string TriggerCssClassName
        {
            get { return AbortVirtualInstrumentTriggerConfigurationCommon.TriggerCssClassName; }
        }

        /// <summary>
        /// Checks if the input has an error
        /// </summary>
        /// <param name="errorMessage">True if the input has an error and why</param>
        /// <returns>True if the input has an error</returns>
        public override bool InputHasError(out string errorMessage)
        {
            // Check binding error for the VI name field
            BindingExpression bindingExpression = _viName.GetBindingExpression(ComboBox.TextProperty);
            // Empty unless validation fails below.
            errorMessage = string.Empty;
            // With no binding there is nothing to validate, so the input counts as valid.
            if (bindingExpression == null)
            {
                return false;
            }

            // Forces validation now instead of waiting for focus to leave the field.
            bindingExpression.UpdateSource();
            bool viNameHasError = bindingExpression.HasError;            
            if (viNameHasError)
            {
                errorMessage = LocalizedStrings.GuidedHelpTriggerConfiguration_InvalidVIErrorMessage;
                // After an error, the next selection or typed change raises
                // PostErrorTriggerConfigurationChanged once. The handler removes itself on first
                // use.
                _viName.SelectionChanged -= OnPostErrorTriggerConfigurationChanged;
                _viName.SelectionChanged += OnPostErrorTriggerConfigurationChanged;

                // PART_EditableTextBox is the standard editable part of the ComboBox template.
                // Typing raises TextChanged there rather than SelectionChanged.
                TextBox editableTextBox = _viName.Template.FindName("PART_EditableTextBox", _viName) as TextBox;
                if (editableTextBox != null)
                {
                    editableTextBox.TextChanged -= OnPostErrorTriggerConfigurationChanged;
                    editableTextBox.TextChanged += OnPostErrorTriggerConfigurationChanged;
                }
            }
            
            return viNameHasError;
        }

        /// <summary>
        /// Called when [post error trigger configuration changed].
        /// </summary>
        public override event EventHandler PostErrorTriggerConfigurationChanged;

        private void AbortVirtualInstrumentTriggerConfigurationUI_Loaded(object sender, RoutedEventArgs e)
        {
            // Items are loaded only once. A source that is already filled is left as it is.
            if (_viName.ItemsSource == null || _viName.ItemsSource.IsEmpty())
            {
                DocumentEditSite editSite = this.GetEditSite();
                _viName.ItemsSource = VirtualInstrumentTriggerConfigurationHelper.GetVIDocumentList(editSite);
                if (_viName.ItemsSource == null || _viName.ItemsSource.IsEmpty())
                {
                    // Disabled when the project has no .gvi files, since there is nothing to
                    // choose.
                    this.IsEnabled = false;
                }
                else
                {
                    // Preselects the first VI so the field starts with a valid name.
                    _viName.SelectedIndex = 0;
                }
            }

            // Clear validation errors during the load
            BindingExpression bindingExpression = _viName.GetBindingExpression(ComboBox.TextProperty);
            if (bindingExpression != null)
            {
                // Filling the list can trigger validation. The error is cleared so the control
                // does not open in an error state.
                Validation.ClearInvalid(bindingExpression);
            }
        }

        /// <summary>
        /// Called when [post error trigger configuration changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">EventArgs</param>
        protected virtual void OnPostErrorTriggerConfigurationChanged(object sender, EventArgs e)
        {
            // Both subscriptions are removed before raising the event, so the event fires once per
            // reported error.
            _viName.SelectionChanged -= OnPostErrorTriggerConfigurationChanged;

            TextBox editableTextBox = _viName.Template.FindName("PART_EditableTextBox", _viName) as TextBox;
            if (editableTextBox != null)
            {
                editableTextBox.TextChanged -= OnPostErrorTriggerConfigurationChanged;
            }

            EventHandler handler = PostErrorTriggerConfigurationChanged;
            if (handler != null)
            {
                // Subscribers receive null event args, not EventArgs.Empty.
                handler(this, null);
            }
        }
    }
}
