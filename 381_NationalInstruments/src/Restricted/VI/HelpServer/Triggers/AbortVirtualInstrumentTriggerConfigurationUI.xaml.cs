using NationalInstruments.Controls;
using NationalInstruments.Design;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.Shell;
using NationalInstruments.HelpServer.Triggers;
using NationalInstruments.InteractiveDocumentation.Model;
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows.Data;

namespace NationalInstruments.Restricted.VI.HelpServer.Triggers
{
    /// <summary>
    /// Interaction logic for AbortVirtualInstrumentTriggerConfigurationUI.xaml
    /// </summary>
    public partial class AbortVirtualInstrumentTriggerConfigurationUI : BaseTriggerConfigurationControl
    {
        /// <summary>
        /// This name ties together the UI, the pane provider and the exported type. Changing it
        /// breaks trigger lookup for saved triggers.
        /// </summary>
        internal const string AbortVirtualInstrumentTriggerName = "AbortVirtualInstrument";

        /// <summary>
        /// Initializes a new instance of the <see cref="AbortVirtualInstrumentTriggerConfigurationUI"/> class.
        /// </summary>
        public AbortVirtualInstrumentTriggerConfigurationUI()
        {
            InitializeComponent();

            // The binding targets the combo box's own Text, so it exists only to run validation.
            // LostFocus defers the check until focus leaves, which is why InputHasError forces an
            // update.
            var binding = new Binding()
            {
                RelativeSource = new RelativeSource(RelativeSourceMode.Self),
                Path = new PropertyPath("Text"),
                UpdateSourceTrigger = UpdateSourceTrigger.LostFocus,
            };

            // Extensions are case insensitve.
            binding.ValidationRules.Add(new FileExtensionMatchValidationRule(new[] { ".gvi" }));

            // InputHasError and the Loaded handler both depend on this binding being present.
            BindingOperations.SetBinding(this._viName, ComboBox.TextProperty, binding);
            Loaded += AbortVirtualInstrumentTriggerConfigurationUI_Loaded;
        }

        #region Overriding Methods
        /// <summary>
        /// Gets the trigger info that is currently selected.
        /// </summary>
        public override TriggerInformation SelectedTriggerInfo
        {
            get
            {
                // Empty text means no trigger is configured, so null is returned instead of a
                // trigger with an empty VINAME.
                if (string.IsNullOrEmpty(this._viName.Text))
                {
                    return null;
                }
                return new TriggerInformation()
                {
                    TriggerName = AbortVirtualInstrumentTriggerName,
                    OrderedTriggerParameters = { { "VINAME", this._viName.Text } }
                };
            }
        }

        /// <summary>
        /// Returns the trigger operation, name of the owning feature.
        /// </summary>
        public override string TriggerOperation
        {
            get
            {
                return AbortVirtualInstrumentTriggerConfigurationCommon.TriggerOperation;
            }
        }

        /// <summary>
        /// Gets the text that should be displayed on the trigger button in the help viewer.
        /// </summary>
        public override string ButtonDisplayText
        {
            get
            {
                return _viName.Text;
            }
        }

        /// <summary>
        /// Gets the css class that should be applied to the trigger button.
        /// </summary>
        public override string TriggerCssClassName
        {
            get
            {
                return AbortVirtualInstrumentTriggerConfigurationCommon.TriggerCssClassName;
            }
        }

        /// <summary>
        /// Gets if the input has any errors.
        /// </summary>
        /// <param name="errorMessage">Out parameter that returns an error message if the input has an error.</param>
        /// <returns>true if there is an input error, false otherwise.</returns>
        public override bool InputHasError(out string errorMessage)
        {
            // Without the binding there is nothing to validate, so the input counts as valid.
            BindingExpression bindingExpression = this._viName.GetBindingExpression(ComboBox.TextProperty);
            errorMessage = string.Empty;

            if (bindingExpression == null)
            {
                return false;
            }

            // update the source in case the value has been changed but does not have focus, causing us to lose the .LostFocus event
            bindingExpression.UpdateSource();

            // HasError reflects the forced update just above, not a stale LostFocus result.
            bool inputError = bindingExpression.HasError;

            if (inputError)
            {
                errorMessage = LocalizedStrings.GuidedHelpTriggerConfiguration_InvalidVIErrorMessage;
                // These handlers are one-shot. OnPostErrorTriggerConfigurationChanged detaches
                // them on the first edit, so repeated errors don't stack subscriptions.
                this._viName.SelectionChanged += this.OnPostErrorTriggerConfigurationChanged;
                // PART_EditableTextBox exists only in an editable template. When it is absent,
                // only selection changes will clear the error state.
                var viTextBox = this._viName.Template.FindName("PART_EditableTextBox", this._viName) as TextBox;

                if (viTextBox != null)
                {
                    viTextBox.TextChanged += this.OnPostErrorTriggerConfigurationChanged;
                }
            }

            return inputError;
        }

        /// <summary>
        /// Fires when the error state of the input changes to allow the UI to refresh.
        /// </summary>
        public override event EventHandler PostErrorTriggerConfigurationChanged;

        private void AbortVirtualInstrumentTriggerConfigurationUI_Loaded(object sender, RoutedEventArgs e)
        {
            // The list is filled only once. A source supplied earlier is left untouched.
            if (this._viName.ItemsSource == null || this._viName.ItemsSource.IsEmpty())
            {
                var editSite = this.GetEditSite();
                this._viName.ItemsSource = VirtualInstrumentTriggerConfigurationHelper.GetVIDocumentList(editSite);

                // With no project VIs the whole control is disabled, so nothing can be typed or
                // picked.
                if (this._viName.ItemsSource == null || this._viName.ItemsSource.IsEmpty())
                {
                    // No VIs present to allow abort trigger selection
                    this.IsEnabled = false;
                }
                else
                {
                    // The first project VI is preselected so that the default input is valid.
                    this._viName.SelectedIndex = 0;
                }
            }

            BindingExpression bindingExpression = this._viName.GetBindingExpression(ComboBox.TextProperty);

            if (bindingExpression != null)
            {
                // This clears any validation error raised while loading, so the user isn't shown
                // one before editing.
                Validation.ClearInvalid(bindingExpression);
            }
        }

        protected virtual void OnPostErrorTriggerConfigurationChanged(object sender, EventArgs e)
        {
            // Unsubscribing before raising the event keeps the one-shot behaviour set up in
            // InputHasError.
            this._viName.SelectionChanged -= this.OnPostErrorTriggerConfigurationChanged;
            var viTextBox = this._viName.Template.FindName("PART_EditableTextBox", this._viName) as TextBox;

            if (viTextBox != null)
            {
                viTextBox.TextChanged -= this.OnPostErrorTriggerConfigurationChanged;
            }

            this.PostErrorTriggerConfigurationChanged?.Invoke(this, null);
        }
        #endregion
    }
}
