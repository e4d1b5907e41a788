/*
 * Builds a form of name labels and input controls from a list of custom fields, and writes each
 * user edit straight back into that field's Value. When the data context changes, the page binds
 * three dependency properties to the new context: the user-info fields, the computer-info fields
 * and the kind of fields to show. A change to the kind, or a non-null change to the list that
 * matches the current kind, clears CustomFieldsContainer and rebuilds it. Each field adds a name
 * label, then a text box for String fields or a combo box for Enum fields.
 */
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.EngineInterface;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.Controls;
using NationalInstruments.LicenseManagement.UI.LocalizedResources;
using NationalInstruments.LicenseManagement.UI.ViewModels;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace NationalInstruments.LicenseManagement.UI.Views
{
    /// <summary>
    /// Interaction logic for PermissionRequestCustomFieldsPage.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class PermissionRequestCustomFieldsPage : UserControl
    {
        /// <summary>
        /// Dependency property for user info custom fields
        /// </summary>
        public static readonly DependencyProperty UserInfoCustomFieldsProperty =
            DependencyProperty.RegisterAttached("UserInfoCustomFields",
                typeof(IList<ICustomField>),
                typeof(PermissionRequestCustomFieldsPage),
                new PropertyMetadata(default(IList<ICustomField>), OnCustomFieldsChanged));

        /// <summary>
        /// Dependency property for computer info custom fields
        /// </summary>
        public static readonly DependencyProperty ComputerInfoCustomFieldsProperty =
            DependencyProperty.RegisterAttached("ComputerInfoCustomFields",
                typeof(IList<ICustomField>),
                typeof(PermissionRequestCustomFieldsPage),
                new PropertyMetadata(default(IList<ICustomField>), OnCustomFieldsChanged));

        /// <summary>
        /// Dependency property to indicate which type of custom fields should be shown in this page
        /// </summary>
        public static readonly DependencyProperty CustomFieldsKindProperty =
            DependencyProperty.RegisterAttached("CustomFieldsKind",
                typeof(CustomFieldsKind),
                typeof(PermissionRequestCustomFieldsPage),
                new PropertyMetadata(CustomFieldsKind.UserInfo, OnCustomFieldsKindChanged));

        /// <summary>
        /// User info custom fields
        /// </summary>
        public IList<ICustomField> UserInfoCustomFields
        {
            // There is no setter, so this value arrives only through the binding set up in
            // OnDataContextChanged; the same holds for the two properties below.
            get => (IList<ICustomField>)GetValue(UserInfoCustomFieldsProperty);
        }

        /// <summary>
        /// Computer info custom fields
        /// </summary>
        public IList<ICustomField> ComputerInfoCustomFields
        {
            get => (IList<ICustomField>)GetValue(ComputerInfoCustomFieldsProperty);
        }

        /// <summary>
        /// Indicates which type of custom fields should be shown in this page
        /// </summary>
        public CustomFieldsKind CustomFieldsKind
        {
            get => (CustomFieldsKind)GetValue(CustomFieldsKindProperty);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public PermissionRequestCustomFieldsPage()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
        }

        private static void OnCustomFieldsChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            // Rebuilds only when the changed list is the one the page currently shows. For
            // example, with the kind set to ComputerInfo, a new UserInfo list causes no rebuild. A
            // null list is ignored here.
            if (dependencyObject is PermissionRequestCustomFieldsPage customFieldsPage &&
                e.NewValue != null &&
                IsPropertyOfCustomFieldsInPage(e.Property, customFieldsPage))
            {
                customFieldsPage.UpdateCustomFieldControls();
            }
        }

        private static bool IsPropertyOfCustomFieldsInPage(DependencyProperty property, PermissionRequestCustomFieldsPage customFieldsPage)
        {
            // Pairs each list property with its kind, so a list change counts only when that list
            // matches the current CustomFieldsKind.
            return (property == UserInfoCustomFieldsProperty && customFieldsPage.CustomFieldsKind == CustomFieldsKind.UserInfo) ||
                (property == ComputerInfoCustomFieldsProperty && customFieldsPage.CustomFieldsKind == CustomFieldsKind.ComputerInfo);
        }

        private static void OnCustomFieldsKindChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            // Any change of kind rebuilds the controls, which swaps the page to the other list.
            if (dependencyObject is PermissionRequestCustomFieldsPage customFieldsPage)
            {
                customFieldsPage.UpdateCustomFieldControls();
            }
        }

        private static TextBlock CreateTextBlockForCustomFieldName(ICustomField customField)
        {
            string text = customField.Name;
            // Optional fields get the localized optional identifier in parentheses after the name,
            // so required fields show the bare name.
            if (customField.IsOptional)
            {
                text = $"{text} ({LocalizedResources.LocalizedResources.PermissionRequestCustomFieldsPage_CustomFieldsOptionalIdentifier})";
            }

            var textBlock = new TextBlock() { Text = text };
            return textBlock;
        }

        private static WizardTextBox CreateTextBoxForCustomFieldValue(ICustomField customField)
        {
            var textBox = new WizardTextBox() { Text = customField.Value };
            // The closure captures both the field and the text box, so every keystroke writes the
            // full current text into the field's Value.
            textBox.TextChanged +=
                (sender, e) =>
                {
                    customField.Value = textBox.Text;
                };

            return textBox;
        }

        private static ComboBox CreateComboBoxForCustomFieldValue(ICustomField customField)
        {
            // Setting SelectedValue to the field's current value preselects the matching option.
            // If no option matches, nothing is selected.
            var comboBox = new ComboBox() { ItemsSource = CreateOptionItems(customField), SelectedValue = customField.Value };
            comboBox.SelectionChanged +=
                (sender, e) =>
                {
                    // For optional fields, index 0 is the empty placeholder added by
                    // CreateOptionItems. Choosing it stores null and clears the selection.
                    // Clearing the selection raises SelectionChanged again with index -1, which
                    // takes the else branch and also stores null.
                    if (customField.IsOptional && comboBox.SelectedIndex == 0)
                    {
                        customField.Value = null;
                        comboBox.SelectedIndex = -1;
                    }
                    else
                    {
                        customField.Value = (string)comboBox.SelectedValue;
                    }
                };

            return comboBox;
        }

        private static IEnumerable<string> CreateOptionItems(ICustomField customField)
        {
            var options = new List<string>();
            if (customField.IsOptional)
            {
                // The placeholder must be added first so that it sits at index 0, which is what
                // the combo box handler checks.
                options.Add(LocalizedResources.LocalizedResources.PermissionRequestCustomFieldsPage_EmptyEnumField);
            }

            options.AddRange(customField.Options);
            return options;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A null context is skipped, so the existing bindings and controls stay as they were.
            if (e.NewValue == null)
            {
                return;
            }

            // Each binding sets the new context as its Source explicitly and binds by property
            // name. The binding resolves at run time, so the context only needs properties with
            // these names.
            var userInfoBinding = new Binding(nameof(CustomFieldsForPermissionRequestWizardSharedProperties.UserInfo)) { Source = e.NewValue };
            SetBinding(UserInfoCustomFieldsProperty, userInfoBinding);

            var computerInfoBinding = new Binding(nameof(CustomFieldsForPermissionRequestWizardSharedProperties.ComputerInfo)) { Source = e.NewValue };
            SetBinding(ComputerInfoCustomFieldsProperty, computerInfoBinding);

            // The kind is bound after the lists, so both lists are in place when a kind change
            // triggers a rebuild. A list change bound earlier may already rebuild the controls
            // under the previous kind.
            var customFieldsKindBinding = new Binding(nameof(CustomFieldsForPermissionRequestWizardSharedProperties.CustomFieldsKind)) { Source = e.NewValue };
            SetBinding(CustomFieldsKindProperty, customFieldsKindBinding);
        }

        private void UpdateCustomFieldControls()
        {
            // Clearing first makes each call replace the controls instead of appending to them.
            // The controls that are removed keep their handlers, but they are no longer shown.
            CustomFieldsContainer.Children.Clear();

            // ComputerInfo selects the computer list, and every other kind falls back to the
            // user-info list.
            var customFieldsList = CustomFieldsKind == CustomFieldsKind.ComputerInfo ? ComputerInfoCustomFields : UserInfoCustomFields;
            foreach (ICustomField customField in customFieldsList)
            {
                TextBlock nameTextBlock = CreateTextBlockForCustomFieldName(customField);
                CustomFieldsContainer.Children.Add(nameTextBlock);

                switch (customField.Type)
                {
                    case CustomFieldType.String:
                        {
                            WizardTextBox child = CreateTextBoxForCustomFieldValue(customField);
                            CustomFieldsContainer.Children.Add(child);
                            break;
                        }

                    case CustomFieldType.Enum:
                        {
                            ComboBox child = CreateComboBoxForCustomFieldValue(customField);
                            CustomFieldsContainer.Children.Add(child);
                            break;
                        }

                    default:
                        // A field of another type gets only its name label and no input. The
                        // assertion fires only in debug builds.
                        Debug.Assert(false, $"Custom field type {customField.Type} is not supported yet");
                        break;
                }
            }
        }
    }
}
