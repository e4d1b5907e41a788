using System.Windows.Controls;
using System.Windows.Documents;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.Controls.Shell;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// View Model for the LVRadioButton.
    /// </summary>
    public class LVRadioButtonViewModel : PanelControlViewModel, ITextEditable
    {
        /// <summary>
        /// Shared by every instance and never reset, so each created view gets a distinct number in
        /// its group name.
        /// </summary>
        private static long _createViewCount = 0;

        /// <summary>
        /// Creates a LVRadioButtonViewModel for the given LVRadioButtonModel.
        /// </summary>
        /// <param name="model">Element model.</param>
        public LVRadioButtonViewModel(Element model)
            : base(model)
        {
            // intentionally empty
        }

        /// <summary>
        /// Gets the ResourceUri that represents the panel control's ForegroundResource.
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(LVRadioButtonViewModel), "Resources/FrontPanel/NeutralRadioButton");

        /// <summary>
        /// Gets the resize behavior
        /// </summary>
        public override ResizeDirections ResizeDirections => ResizeDirections.None;

        /// <inheritdoc/>
        public override bool Resizable => false;

        /// <summary>
        /// Gets the initial selection for LabVIEW text editing.
        /// </summary>
        public TextEntryStartPosition HighlightStartPosition => TextEntryStartPosition.SelectAllText;

        /// <summary>
        /// Gets whether the view sizes itself to its content.
        /// </summary>
        protected virtual bool ViewAutoSize => true;

        /// <summary>
        /// Called when one of the properties in a given modelElement changes
        /// </summary>
        /// <param name="modelElement">The element that fired the property change event.</param>
        /// <param name="propertyName">The name of the property that changed.</param>
        /// <param name="transactionItem">An instance of a TransactionItem you may use to track editing about the change relative to any new transaction.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // A font change alters the content size, so the control is re-measured and the model
            // size is rewritten to match.
            if (propertyName == "Font" && ProxiedElement is LVRadioButton radioButton)
            {
                // Clearing the minimums and fixed size lets Measure report the natural content
                // size rather than the old bounds.
                radioButton.MinHeight = 0;
                radioButton.MinWidth = 0;
                radioButton.Height = double.NaN;
                radioButton.Width = double.NaN;
                radioButton.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                var newSize = radioButton.DesiredSize;
                // Height and MinHeight get the same value, as do Width and MinWidth, so the
                // control cannot be sized below its content.
                TransactionManager.TransactViewControlsSizeBehavior("Change control height and width", () =>
                {
                    Model.Height = (float)newSize.Height;
                    Model.MinHeight = (float)newSize.Height;
                    Model.Width = (float)newSize.Width;
                    Model.MinWidth = (float)newSize.Width;
                });
            }
        }

        /// <summary>
        /// Handle the property changed.
        /// </summary>
        /// <param name="identifier">Identifier of the property.</param>
        /// <param name="value">New value of the property.</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // The as-cast gives null for another view type, and every case below would then throw.
            LVRadioButton radioButton = ProxiedElement as LVRadioButton;
            switch (identifier.Name)
            {
                case "ClickMode":
                    radioButton.ClickMode = (ClickMode)value;
                    break;

                // A null value shows as unchecked; any other non-bool value is ignored and leaves
                // the view unchanged.
                case "Value":
                    if (value is bool)
                    {
                        radioButton.Value = (bool)value;
                    }
                    else if (value == null)
                    {
                        radioButton.Value = false;
                    }

                    break;
                case "Content":
                    BooleanResizeHelper.UpdateContent(Model, radioButton, value);
                    break;

                case "IsThreeState":
                    radioButton.IsThreeState = (bool)value;
                    break;

                case "GroupName":
                    radioButton.GroupName = (string)value;
                    break;

                case "ContentVisibility":
                    radioButton.ContentVisibility = (Visibility)value;
                    break;

                // Returns without reaching the base, so the base never sees IsReadOnly for this
                // control.
                case "IsReadOnly":
                    radioButton.ChangeVisualsWhenDisabled = false;
                    return;

                // With auto-size on, model sizes are not pushed to the view, letting it size to
                // its content.
                case "Width":
                case "Height":
                    if (!ViewAutoSize)
                    {
                        base.SetProperty(identifier, value);
                    }

                    break;
                case "TextAlignment":
                    Block.SetTextAlignment(radioButton, SMTextAlignmentConverter.ToTextAlignment((SMTextAlignment)value));
                    break;

                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <summary>
        /// Create a radio button.
        /// </summary>
        /// <returns>The new LVRadioButton.</returns>
        public override object CreateView()
        {
            // Each view gets a unique group name, for example Group_1 then Group_2, so radio
            // buttons on the panel do not uncheck each other.
            _createViewCount++;
            LVRadioButton lvRadioButton = new LVRadioButton();
            // Checked, Unchecked and Indeterminate all route to one handler that reads the current
            // IsChecked state.
            lvRadioButton.Checked += ToggleButtonOnValueChanged;
            lvRadioButton.Unchecked += ToggleButtonOnValueChanged;
            lvRadioButton.Indeterminate += ToggleButtonOnValueChanged;
            lvRadioButton.GroupName = "Group_".NotLocalized() + _createViewCount;
            return lvRadioButton;
        }

        private void ToggleButtonOnValueChanged(object sender, RoutedEventArgs e)
        {
            // The indeterminate state, IsChecked null, is written to the model as false.
            bool booleanValue = (ProxiedElement as LVRadioButton).IsChecked ?? false;

            BooleanModelOnValueChanged(booleanValue);
        }

        private void BooleanModelOnValueChanged(bool newValue)
        {
            BooleanControlModel booleanModel = Model as BooleanControlModel;

            // Equal values are skipped so that pushing the model value into the view does not
            // record a new undo step.
            if (newValue != booleanModel.Value)
            {
                using (IActiveTransaction transaction = booleanModel.TransactionManager.BeginTransaction(
                    "Update value", TransactionPurpose.User))
                {
                    booleanModel.Value = newValue;
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Whether or not it is OK to edit the text in this visual.
        /// </summary>
        /// <param name="source">The PlatformVisual representing the host of the text.</param>
        /// <returns>Whether or not OK to edit the text.</returns>
        public bool CanEditText(PlatformVisual source)
        {
            TextBlock block = source.AsPlatformSpecificView as TextBlock;
            if (block == null)
            {
                return false;
            }

            // Editing is only allowed when the text block shows the model content text, not some
            // other text in the template.
            if (block.Text == this.GetText(source))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Turn the visual into a text editing lens.
        /// </summary>
        /// <param name="source">The PlatformVisual representing the host of the text.</param>
        /// <returns>The PlatformVisual that is editing the text.</returns>
        public PlatformVisual EditText(PlatformVisual source)
        {
            (ProxiedElement as LVRadioButton).CanSwitchToFastTemplateNow = false;
            return source;
        }

        /// <summary>
        /// Customizes a TextBox to be usable for editing the text on the control.
        /// </summary>
        /// <param name="box">The PlatformVisual representing the TextBox which is to be set up.</param>
        public void CustomizeTextBox(PlatformVisual box)
        {
            ThinTextBox control = box.AsType<ThinTextBox>();
            if (control != null)
            {
                control.AcceptsReturn = true;
            }
        }

        /// <summary>
        /// Get the text for the given control.
        /// </summary>
        /// <param name="source">The PlatformVisual representing the host of the text.</param>
        /// <returns>The text for the given control.</returns>
        public string GetText(PlatformVisual source)
        {
            return (Model as LVRadioButtonModel).Content as string;
        }

        /// <summary>
        /// Set text on the given control.
        /// </summary>
        /// <param name="source">The PlatformVisual representing the host of the text.</param>
        /// <param name="value">The new value for the text.</param>
        public void SetText(PlatformVisual source, string value)
        {
            (ProxiedElement as LVRadioButton).Content = value;
        }

        /// <summary>
        /// Navigate from the given control.
        /// </summary>
        /// <param name="source">The PlatformVisual representing the host of the text.</param>
        /// <param name="navigate">The navigation.</param>
        /// <returns>The PlatformVisual that is editing the text.</returns>
        public PlatformVisual EditText(PlatformVisual source, TextEditorNavigation navigate)
        {
            // Only Tab navigation (forward or back) reopens editing on this control; any other navigation
            // ends with no visual.
            if (navigate == TextEditorNavigation.NextVisual ||
                navigate == TextEditorNavigation.PreviousVisual)
            {
                return this.EditText(source);
            }
            else
            {
                return PlatformVisual.NullVisual;
            }
        }

        /// <summary>
        /// Called when editing is finished for the given control.  Perform any necessary clean-up.
        /// </summary>
        /// <param name="source">The PlatformVisual representing the host of the text.</param>
        /// <param name="result">What should happen next.</param>
        /// <returns>true if any type of navigation should occur.</returns>
        public bool FinishEdit(PlatformVisual source, TextEntryEditResult result)
        {
            var model = (LVRadioButtonModel)Model;
            var textBlock = (TextBlock)(FrameworkElement)source;
            var newContent = textBlock.Text;
            // The view is first restored to the model text, so a cancel or empty edit leaves the
            // old content shown.
            if ((model.Content as string) != newContent)
            {
                this.SetText(textBlock, model.Content as string);

                // The cancel operation should restore to the old text.  If
                // such text remains here in the event we
                // are editing a label that has no old text, and we remove the new text,
                // the item would not be displayed when leaving text edit mode
                // and the user would have to go to another window to retrieve
                // the control
                if (result != TextEntryEditResult.Cancel && !string.IsNullOrEmpty(newContent))
                {
                    model.Content = newContent;
                }
            }

            (ProxiedElement as LVRadioButton).CanSwitchToFastTemplateNow = true;

            // Returns false on cancel so no navigation follows.
            return result != TextEntryEditResult.Cancel;
        }

        /// <summary>
        /// Creates commands that are applicable to a Radio Button designer.
        /// </summary>
        /// <param name="context">The command context</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                using (context.AddGroup(BooleanControlCommands.ValuesSubgroupCommand))
                {
                    // The weight places the separator among the group's items in the pane.
                    context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem) { Weight = 0.69 });
                    context.Add(BooleanControlCommands.ContentVisibilityCommand, CheckBoxFactory.ForConfigurationPane);
                    context.Add(BooleanControlCommands.ContentCommand);
                }

                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    context.Add(BooleanControlCommands.DefaultValueCommandInstance, ChoiceRadioGroupFactory.ForConfigurationPane);
                }
            }
        }

        /// <summary>
        /// Gets the content presenter image used in data binding.
        /// </summary>
        /// <param name="name">The modelable element name.</param>
        /// <param name="bounds">The modelable element bounds.</param>
        /// <returns>Image to be used for binding.</returns>
        public override PlatformImage GetContentPlaceholderImage(string name, SMRect bounds)
        {
            // The cast throws when Content is not a string, and a null Content reaches the image
            // helper as null.
            return ControlEditInitializeHelpers.CreateImageFromContent(Model, bounds, (string)((LVRadioButtonModel)Model).Content, Model.Font, new SMSolidColorBrush(Model.Foreground));
        }
    }
}
