/*
 * Backs a radio button group in the designer. It builds a RadioButtonGroup view, passes model
 * property changes on to that view, and writes the view's measured size back into the model.
 * Inline label editing runs in a fixed order. EditText records the selector info under edit and
 * its content presenter. GetText and SetText read and write that info's DisplayValueOverride.
 * FinishEdit validates the new text, which can revert it, make it unique, or commit it and
 * regenerate the enum data type. FinishEdit then undoes the layout changes that EditText made. The
 * fields below carry this state from EditText to FinishEdit.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using NationalInstruments.Compiler;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.SkinProviders;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.FeatureToggles;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// RadioButtonGroupViewModel
    /// </summary>
    public class RadioButtonGroupViewModel : EnumSelectorViewModel, ITextEditable, IChainedService, IWeightedService
    {
        /// <summary>
        /// Selector info whose label is being edited. EditText sets it and ValidateTextEditing
        /// clears it after a full validation. While it is null, FinishEdit skips validation.
        /// </summary>
        private ISelectorInfoModel _selectorInfoToEdit;
        /// <summary>
        /// Type of the info to edit
        /// </summary>
        private ValriTor _infoType;
        /// <summary>
        /// Presenter inside the radio button being edited. EditText may stretch it, and FinishEdit
        /// sets it back to left alignment.
        /// </summary>
        private ContentPresenter _contentPresenter;

        ///<summary>
        /// Constructor
        /// </summary>
        ///<exception cref="System.ArgumentNullException">Thrown when parameter model is null</exception>
        public RadioButtonGroupViewModel(RadioButtonGroupModel model)
            : base(model)
        {
        }

        /// <summary>
        /// How is this RadioButtonGroup able to be resized.
        /// </summary>
        public override ResizeDirections ResizeDirections => !((RadioButtonGroupModel)Model).WrapRadioButtonText ? ResizeDirections.None : ResizeDirections.Horizontal | ResizeDirections.Vertical;

        /// <summary>
        /// Gets how this radiobutton group can be resized.
        /// </summary>
        public override ViewSizeMode ViewSizeMode
        {
            // Comes from the model's wrap flag alone: wrapping allows free resizing, and no
            // wrapping gives a fixed size that snaps automatically. SetProperty tests this value
            // for AutoSnapToIdeal, and EditText compares against it.
            get { return ((RadioButtonGroupModel)Model).WrapRadioButtonText ? ViewSizeMode.ResizeEverything : ViewSizeMode.FixedWithAutoSnap; }
        }

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(RadioButtonGroupViewModel), @"Resources/FrontPanel/NeutralRadioButton");

        /// <inheritdoc />
        protected override FrameworkElement CreateViewForType(Type selectorType)
        {
            // selectorType is not consulted, so every call returns a new RadioButtonGroup,
            // prepared by SetupNewView before it is returned.
            RadioButtonGroup view = new RadioButtonGroup();
            SetupNewView(view);

            return view;
        }

        /// <inheritdoc />
        protected override void OnBoundViewChanged(PlatformVisual oldView)
        {
            base.OnBoundViewChanged(oldView);
            // The size handler moves from the old view to the new one, so only the current view
            // writes its size into the model. A replaced view left subscribed would keep
            // overwriting the bounds.
            if (oldView != PlatformVisual.NullVisual)
            {
                oldView.AsFrameworkElement.SizeChanged -= ViewSizeChanged;
            }
            if (View != PlatformVisual.NullVisual)
            {
                View.AsFrameworkElement.SizeChanged += ViewSizeChanged;
            }
        }

        /// <summary>
        /// Called when a <see cref="RadioButtonGroup" />'s size changes. The size of the <see cref="VisualModel" /> is then updated if necessary.
        /// </summary>
        protected virtual void ViewSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Every size change of the view funnels into one comparison against the model, which
            // starts a transaction only when the sizes differ.
            UpdateModelBoundsIfNecessary();
        }

        /// <inheritdoc/>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            switch (identifier.Name)
            {
                case "ShowBackground":
                    ((RadioButtonGroup)SelectorElement).ShowBackground = (bool)value;
                    break;
                case "WrapRadioButtonText":
                    // Turning wrapping on or off changes how the view is sized, so the width is
                    // set again here as well as the flag.
                    var wrapRadioButtonText = (bool)value;
                    ((RadioButtonGroup)SelectorElement).WrapRadioButtonText = wrapRadioButtonText;
                    // In auto-snap mode a NaN width lets WPF size the view to its content.
                    // Otherwise the model's stored Width is applied directly.
                    if (ViewSizeMode.HasFlag(ViewSizeMode.AutoSnapToIdeal))
                    {
                        View.AsFrameworkElement.Width = double.NaN;                        
                    }
                    else
                    {
                        View.AsFrameworkElement.Width = Model.Width;
                    }
                    
                    // The view's bounds may have changed, so the selection adorners are redrawn to
                    // match.
                    SelectionToolViewModel.RefreshAdorners(View);
                    break;
                case "Orientation":
                    ((RadioButtonGroup)SelectorElement).Orientation = (Orientation)value;
                    break;
                case "Width":
                    // Width reaches the base class and the view only while wrapping is on;
                    // otherwise the request is dropped and the view keeps its content-driven
                    // width. The value is unboxed as float.
                    if (((RadioButtonGroupModel)Model).WrapRadioButtonText)
                    {
                        base.SetProperty(identifier, value);
                        View.AsFrameworkElement.Width = (float)value;
                    }
                    break;
                case "SelectedButtonBackground":
                    // The brush is stored as a local theme color override under the
                    // selected-button key; a null SMBrush passes a null brush.
                    NationalInstruments.Controls.Primitives.ThemeColorOverrideHelper.UpdateLocalThemeColorAndAssociatedBrushes(SelectorElement, "true_dynamic", ((SMBrush)value)?.AsBrush);
                    break;
                case "UnselectedButtonBackground":
                    NationalInstruments.Controls.Primitives.ThemeColorOverrideHelper.UpdateLocalThemeColorAndAssociatedBrushes(SelectorElement, "brush_false", ((SMBrush)value)?.AsBrush);
                    break;
                // Height is ignored because the model's height is always taken from the view's
                // actual height in UpdateModelBoundsIfNecessary.
                case "Height":
                    break;
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        #region ITextEditable

        /// <summary>
        /// Handles inline editing when the RadioButtonGroup's content presenter contains a textbox.
        /// </summary>
        /// <param name="source">Visual that was clicked for editing.</param>
        /// <returns>True if the text of the source can be edited.</returns>
        public virtual bool CanEditText(PlatformVisual source)
        {
            // Editing is allowed only on a TextBlock whose text equals the bound info's override
            // text, and only when the entry is not externally managed.
            if (source.AsPlatformSpecificView is TextBlock textBlock && textBlock.Text == GetText(source) && !Entry.IsExternallyManaged)
                return true;

            return false;
        }

        /// <summary>
        /// Handles inline editing when the RadioButton's content presenter contains a textbox.
        /// </summary>
        /// <param name="source">Visual whose text is edited.</param>
        /// <returns>PlatformVisual</returns>
        public virtual PlatformVisual EditText(PlatformVisual source)
        {
            // Without an enclosing LVRadioButton no edit state is recorded, and the source is
            // returned unchanged.
            LVRadioButton item = source.FindAncestorOfType<LVRadioButton>();

            if (item != null)
            {
                _contentPresenter = VisualTreeWalker.FindVisualChild<ContentPresenter>(item);
                // In fixed-size mode the presenter is stretched so the editor spans the button's
                // width while editing.
                if (_contentPresenter != null && ViewSizeMode == ViewSizeMode.FixedWithAutoSnap)
                    _contentPresenter.HorizontalAlignment = HorizontalAlignment.Stretch;

                // Stops the button from swapping to its fast template during the edit; FinishEdit
                // allows it again.
                item.CanSwitchToFastTemplateNow = false;

                var selectorInfo = (SelectorInfo)item.Content;
                // Finds the model's info by comparing Value with Equals, taking the first match.
                // First throws if no info has a matching value.
                _selectorInfoToEdit = ((RadioButtonGroupModel)Model).SelectorInfos.First(x => x.Value.Equals(selectorInfo.Value));
                _infoType = _selectorInfoToEdit.ValueType;
            }

            return source;
        }

        /// <summary>
        /// Customize the textbox like no vertical scroll bar.
        /// </summary>
        /// <param name="box">Text box used for editing.</param>
        public virtual void CustomizeTextBox(PlatformVisual box)
        {
            // AsType gives null for other box types, and then nothing is changed. With
            // AcceptsReturn off the editor stays single-line.
            var textBox = box.AsType<ThinTextBox>();
            if (textBox != null)
            {
                textBox.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
                textBox.AcceptsReturn = false;
            }
        }

        /// <summary>
        /// Gets text from the RadioButtonGroup's content presenter textbox.
        /// </summary>
        /// <param name="source">Visual whose text is read.</param>
        /// <returns>String</returns>
        public virtual string GetText(PlatformVisual source)
        {
            // A missing data context reads as an empty string. A non-string override comes back as
            // null.
            if (source.DataContext == null)
                return string.Empty;
            return ((SelectorInfo)source.DataContext).DisplayValueOverride as string;
        }

        /// <summary>
        /// Sets text on the RadioButtonGroup
        /// </summary>
        /// <param name="source">Visual whose text is set.</param>
        /// <param name="value">New text.</param>
        public virtual void SetText(PlatformVisual source, string value)
        {
            // Writes the override on the bound info. When the model does not allow different text
            // and the edited info's DisplayValue and override differ, DisplayValue is set to the
            // same text.
            if (source.DataContext != null)
            {
                ((SelectorInfo)source.DataContext).DisplayValueOverride = value;
                if (!((RadioButtonGroupModel)Model).AllowDifferentText && _selectorInfoToEdit.DisplayValue != _selectorInfoToEdit.DisplayValueOverride)
                {
                    ((SelectorInfo)source.DataContext).DisplayValue = value;
                }
            }
        }

        /// <summary>
        /// Handles inline editing when the source contains a textblock.
        /// </summary>
        /// <param name="source">Visual whose text is edited.</param>
        /// <param name="navigate">Kind of editing requested.</param>
        /// <returns>PlatformVisual</returns>
        public virtual PlatformVisual EditText(PlatformVisual source, TextEditorNavigation navigate)
        {
            // Only resize and standard inline editing start an edit; any other navigation returns
            // NullVisual, so no editor opens.
            if (navigate == TextEditorNavigation.ResizeEditing ||
                navigate == TextEditorNavigation.StandardInlineEditing)
            {
                return EditText(source);
            }
            return PlatformVisual.NullVisual;
        }

        /// <summary>
        /// Checks all of the radio buttons to make sure that no two have the same value with two different displayNames.
        /// Resets the value of the RadioButton and leaves the inline editing mode if incorrect.
        /// </summary>
        /// <param name="source">Visual whose text was edited.</param>
        /// <param name="result">Result of the editing.</param>
        /// <returns>bool</returns>
        public virtual bool FinishEdit(PlatformVisual source, TextEntryEditResult result)
        {
            var radioButtonGroupModel = (RadioButtonGroupModel)Model;
            // The edited source must be a TextBlock; the cast throws for anything else.
            TextBlock textBlock = (TextBlock)(FrameworkElement)source;
            string sourceContent = textBlock.Text;

            // Validation runs only when EditText captured an info for this edit.
            if (_selectorInfoToEdit != null)
            {
                ValidateTextEditing(result, sourceContent, radioButtonGroupModel, textBlock);
            }

            var item = source.FindAncestorOfType<LVRadioButton>();
            if (item != null)
            {
                // Undoes EditText's changes, letting the fast template return and putting the
                // presenter back to left alignment.
                item.CanSwitchToFastTemplateNow = true;
                _contentPresenter.HorizontalAlignment = HorizontalAlignment.Left;
            }

            // Reports success for every result except Cancel, whatever validation did.
            return result != TextEntryEditResult.Cancel;
        }

        private void ValidateTextEditing(TextEntryEditResult result, string sourceContent, RadioButtonGroupModel radioButtonGroupModel, TextBlock textBlock)
        {
            // Unchanged text needs no validation. This early return, like the cancel path below,
            // leaves _selectorInfoToEdit set.
            if (_selectorInfoToEdit.DisplayValueOverride as string == sourceContent)
                return;

            // A cancelled edit or empty text puts the previous override back into the text block.
            if (result == TextEntryEditResult.Cancel || string.IsNullOrEmpty(sourceContent))
            {
                SetText(textBlock, _selectorInfoToEdit.DisplayValueOverride as string);
                return;
            }

            // Make a backup copy
            var overrideValue = _selectorInfoToEdit.DisplayValueOverride;
            // The new text is applied first so that the validator sees it among the other items.
            _selectorInfoToEdit.DisplayValueOverride = sourceContent;
            // Validates a snapshot of every backing item, copied as display value, override, value
            // and enabled flag, using the operations for the captured value type.
            NationalInstruments.PanelCommon.Design.DataModelErrorInfo error = SelectorInfoValidator.ValidateDataCore(radioButtonGroupModel, SelectorHelpers.GetSelectorControlOperations(_infoType), new System.Collections.ObjectModel.Collection<SelectorInfoDataModel>(BackingCollection.Select(info => new SelectorInfoDataModel(info.DisplayValue, info.DisplayValueOverride, info.Value, info.IsEnabled)).ToList()));
            if (error.Error.HasFlag(NationalInstruments.PanelCommon.Design.SelectorInfoError.DuplicateDisplayValueOverride))
            {
                // If the item had no previous label, the duplicate is turned into the next unique
                // variant of the typed text and accepted. Otherwise the backup is restored and
                // shown again.
                if (overrideValue == null || overrideValue.ToString().IsEmpty())
                {
                    _selectorInfoToEdit.DisplayValueOverride = SelectorHelpers.GetNextUniqueDisplayValue(radioButtonGroupModel.SelectorInfos, _selectorInfoToEdit.DisplayValueOverride.ToString(), true);
                    error = SelectorInfoValidator.NoError;
                }
                else
                {
                    _selectorInfoToEdit.DisplayValueOverride = overrideValue;
                    SetText(textBlock, _selectorInfoToEdit.DisplayValueOverride as string);
                }
            }
            // On success, DisplayValue follows the override when different text is not allowed.
            // The enum type is then rebuilt from the infos and set on the model, so the data type
            // carries the new labels.
            if (error.Error == NationalInstruments.PanelCommon.Design.SelectorInfoError.None)
            {
                if (!radioButtonGroupModel.AllowDifferentText && _selectorInfoToEdit.DisplayValue != _selectorInfoToEdit.DisplayValueOverride)
                    _selectorInfoToEdit.DisplayValue = _selectorInfoToEdit.DisplayValueOverride;
                ValriTor type = SelectorHelpers.RegenerateEnumType(radioButtonGroupModel);
                radioButtonGroupModel.UpdateDataType(radioButtonGroupModel, type);
            }
            // Ends the edit, so a later FinishEdit without a new EditText skips validation.
            _selectorInfoToEdit = null;
        }

        /// <summary>
        /// Position of the start of the highlighted text when editing begins.
        /// </summary>
        public virtual TextEntryStartPosition HighlightStartPosition => TextEntryStartPosition.SelectAllText;

        #endregion

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                // The items editor appears only when exactly one control is selected. It shows the
                // override columns and hides the display and value columns.
                if (context.Selection.HasExactly(1))
                {
                    using (context.AddGroup(ConfigurationPaneCommands.ItemsGroupCommand))
                    {
                        context.Add(EditItemsCommands.EditSelectorItemsCommand, new SelectorItemsEditorVisualFactory
                        {
                            ShowDisplayValueOverrideColumns = true,
                            ShowDisplayColumns = false,
                            ShowValueColumn = false
                        });
                    }
                }

                using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                {
                    context.Add(CommandHelpers.CreateAdjacentSeparator(LVSelectorCommands.SelectedRadioButtonBackgroundCommand, false));
                    context.Add(LVSelectorCommands.SelectedRadioButtonBackgroundCommand, ColorBoxFactory.ForConfigurationPane);
                    context.Add(LVSelectorCommands.UnselectedRadioButtonBackgroundCommand, ColorBoxFactory.ForConfigurationPane);
                    context.Add(LVSelectorCommands.ShowBackgroundCommand);
                    using (context.AddGroup(ContentFontSettingCommand.ContentFontSubgroupCommand))
                    {
                        // The text color box is added only when the feature toggle is enabled.
                        if (ControlsDesignFeatureToggles.IsRadioButtonTextColorEnabled)
                        {
                            context.Add(VisualModelCommands.ForegroundCommand, ColorBoxFactory.ForColorOnlyConfigurationPane);
                        }
                        context.Add(LVSelectorCommands.WrapRadioButtonTextCommand);
                    }
                }
                using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
                {
                    context.Add(LVSelectorCommands.SetRadioButtonOrientationCommand);
                }
            }
        }
        /// <summary>
        /// Compares the model's size with the view's actual size as floats and writes both values
        /// in one transaction only when either differs. For example, with a model of 100 by 60 and
        /// a view measured at 120 by 60, Width becomes 120 and Height is written as 60. When the
        /// sizes match, no transaction is started.
        /// </summary>
        private void UpdateModelBoundsIfNecessary()
        {
            RadioButtonGroup radioButtonGroup = ProxiedElement as RadioButtonGroup;
            VisualModel radioButtonModel = Model;
            if (radioButtonModel.Height != (float)radioButtonGroup.ActualHeight || radioButtonModel.Width != (float)radioButtonGroup.ActualWidth)
            {
                TransactionManager.TransactViewControlsSizeBehavior("Update radio button group model height", () =>
                {
                    radioButtonModel.Height = (float)radioButtonGroup.ActualHeight;
                    radioButtonModel.Width = (float)radioButtonGroup.ActualWidth;
                });
            }
        }
    }
}
