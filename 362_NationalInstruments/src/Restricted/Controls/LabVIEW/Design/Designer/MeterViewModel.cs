using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// View model for all numeric meters.
    /// </summary>
    public class MeterViewModel : RadialNumericPointerViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MeterViewModel"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public MeterViewModel(Element model)
            : base(model)
        {
        }

        /// <summary>
        /// Gets the aspect ratio behavior.
        /// </summary>
        /// <value>
        /// The aspect ratio behavior.
        /// </value>
        // Another version's attribute (no part declares it, nor the eight view model properties it names); the value
        // is constant, so nothing re-queries it:
        // [DependsOnProperty(nameof(LabelStartAngle), nameof(LabelEndAngle), nameof(ScaleStartAngle), nameof(ScaleEndAngle), nameof(PointerStartAngle), nameof(PointerEndAngle), nameof(PointerBaseRadius), nameof(PointerWidth))]
        public override AspectRatioBehavior AspectRatioBehavior
        {
            // The value is constant.
            get { return AspectRatioBehavior.Maintain; }
        }

        /// <summary>
        /// Gets the template resource URI.
        /// </summary>
        /// <value>
        /// The template resource URI.
        /// </value>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                return new ResourceUri(typeof(MeterViewModel), "Resources/FrontPanel/NeutralMeter");
            }
        }

        /// <summary>
        /// Creates the view for the numeric type.
        /// </summary>
        /// <param name="numericType">Type of the numeric.</param>
        /// <returns>NationalInstruments.Controls.Meter</returns>
        /// <exception cref="System.ArgumentException">Type must be a numeric type.</exception>
        protected override FrameworkElement CreateViewForType(Type numericType)
        {
            // Each CLR numeric type maps to its typed meter, e.g. Byte to MeterUInt8 and Single to
            // MeterSingle. Decimal, Boolean, Char, String and other non-numeric type codes throw.
            switch (Type.GetTypeCode(numericType))
            {
                case TypeCode.Byte:
                    return new MeterUInt8();
                case TypeCode.SByte:
                    return new MeterInt8();
                case TypeCode.Int16:
                    return new MeterInt16();
                case TypeCode.UInt16:
                    return new MeterUInt16();
                case TypeCode.Int32:
                    return new MeterInt32();
                case TypeCode.UInt32:
                    return new MeterUInt32();
                case TypeCode.Int64:
                    return new MeterInt64();
                case TypeCode.UInt64:
                    return new MeterUInt64();
                case TypeCode.Single:
                    return new MeterSingle();
                case TypeCode.Double:
                    return new MeterDouble();
                default:
                    throw new ArgumentException("Type must be a numeric type.");
            }
        }

        /// <summary>
        /// Gets the resize adorner options.
        /// </summary>
        /// <param name="softSelect">if set to <c>true</c> [soft select].</param>
        public override ResizeAdornerOptions GetResizeAdornerOptions(bool softSelect)
        {
            var resizeAdornerOptions = base.GetResizeAdornerOptions(softSelect);
            // The base options are kept and only the adorner helper is replaced with the
            // meter-specific one.
            resizeAdornerOptions.ResizeAdornerHelper = new MeterResizeAdornerHelper(base.EditControl, this);
            return resizeAdornerOptions;
        }
    }

    /// <summary>
    /// View model for LabVIEW CheckBox panel control.
    /// </summary>
    // Another version's marker attribute (no part declares or reads it): [EditingControl]
    public class LVCheckBoxViewModel : NationalInstruments.PanelCommon.Design.PanelControlViewModel, ITextEditable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LVCheckBoxViewModel"/> class.
        /// </summary>
        /// <param name="model"></param>
        public LVCheckBoxViewModel(Element model)
            : base(model)
        {

        }

        private NationalInstruments.Controls.SourceModel.LVCheckBoxModel CheckBoxModel
        {
            get { return (NationalInstruments.Controls.SourceModel.LVCheckBoxModel)Model; }
        }

        private NationalInstruments.Controls.LVCheckBox CheckBoxElement
        {
            get { return ProxiedElement as NationalInstruments.Controls.LVCheckBox; }
        }

        /// <summary>
        /// Gets the foreground ResourceUri for the appropriate overlay.
        /// </summary>
        protected override ResourceUri ForegroundUri { get { return new ResourceUri(typeof(LVCheckBoxViewModel), @"Resources/FrontPanel/NeutralCheckBox"); } }

        /// <summary>
        /// Gets the resize directions.
        /// </summary>
        /// <value>
        /// The resize directions.
        /// </value>
        public override ResizeDirections ResizeDirections { get { return ResizeDirections.None; } }

        /// <summary>
        /// Gets a value indicating whether this element can be resized. Default value is true.
        /// </summary>
        public override bool Resizable
        {
            // Together with ResizeDirections.None, this keeps the designer from offering resize
            // handles. Size changes come from text and font updates instead.
            get { return false; }
        }

        /// <summary>
        /// Highlights value content from the beginning, useful for enum combo box and data ring.
        /// </summary>
        public virtual NationalInstruments.Design.TextEntryStartPosition HighlightStartPosition
        {
            get { return NationalInstruments.Design.TextEntryStartPosition.Beginning; }
        }

        #region Checkbox Specific
        /// <summary>
        /// Gets a value indicating whether this style supports checkbox gradient.
        /// </summary>
        public virtual Boolean SupportsCheckBoxGradient
        {
            get { return true; }
        }
        #endregion

        /// <summary>
        /// Set text on the checkbox and resize it correspondingly, used for XAML generation and fit to content.
        /// </summary>
        /// <param name="textContent"></param>
        public void SetTextContentAndResize(string textContent)
        {
            // Null or empty text leaves both the content and the size unchanged.
            if(String.IsNullOrEmpty(textContent))
                return;

            var frameworkElement = View.AsFrameworkElement;
            // A NaN Width or Height means the view is auto-sized by layout. Then only the content
            // is written and no explicit size is computed.
            if (frameworkElement != null && CheckBoxElement != null
                && (!PlatformSupport.IsNaN(frameworkElement.Width) && !PlatformSupport.IsNaN(frameworkElement.Height)))
            {
                // The size is computed from the old content still in the model. The content is
                // therefore assigned only after the size, at the end of this method.
                var sizeWithMinimums = CalculateSizeForUpdatedTextContent(textContent);

                // Minimums are applied before the size so that the new size is not clamped by the
                // old, larger or smaller, minimums.
                CheckBoxElement.MinWidth = sizeWithMinimums.MinWidth;
                CheckBoxElement.MinHeight = sizeWithMinimums.MinHeight;
                frameworkElement.Width = sizeWithMinimums.Width;
                frameworkElement.Height = sizeWithMinimums.Height;

                // The same numbers are written to the model so the document matches what the view
                // shows.
                CheckBoxModel.Width = (float)sizeWithMinimums.Width;
                CheckBoxModel.Height = (float)sizeWithMinimums.Height;
                CheckBoxModel.MinWidth = (float) sizeWithMinimums.MinWidth;
                CheckBoxModel.MinHeight = (float) sizeWithMinimums.MinHeight;
            }

            // The content is updated even when the size was left alone because the view is
            // auto-sized.
            CheckBoxModel.Content = textContent;
        }

        /// <summary>
        /// Calculates the size of the view based on the CheckBoxModel.ViewAutoSize value and the updated text content.
        /// </summary>
        /// <param name="content">The content that will be set on the CheckBoxModel.Content when the change is transacted.</param>
        /// <returns></returns>
        private NationalInstruments.PanelCommon.Design.SizeWithMinimums CalculateSizeForUpdatedTextContent(string content)
        {
            var view = View.AsFrameworkElement;
            var width = view.Width;
            var height = view.Height;
            var minWidth = CheckBoxElement.MinWidth;
            var minHeight = CheckBoxElement.MinHeight;

            // We are not setting content directly here, since this style's content can be String or UIElement
            var oldMinSize = NationalInstruments.SourceModel.FontSettingHelpers.CalculateMinSize(CheckBoxModel.Content as string, Model.Font);
            var newMinSize = NationalInstruments.SourceModel.FontSettingHelpers.CalculateMinSize(content, Model.Font);

            // Example: the old text measures 40 wide and the new text 60, giving a diff of +20. A
            // model MinWidth of 80 then becomes 100.
            var minWidthDiff = (float)(newMinSize.Width - oldMinSize.Width);
            var minHeightDiff = (float)(newMinSize.Height - oldMinSize.Height);

            // Update the minimum width and height based on the new size
            var newMinWidth = Math.Max(Model.MinWidth + minWidthDiff, (float)Model.DefaultValue(NationalInstruments.SourceModel.VisualModel.MinWidthSymbol));
            // The default minimum is a floor. Shortening the text can lower the minimum but never
            // below the model's default.
            var newMinHeight = Math.Max(Model.MinHeight + minHeightDiff, (float)Model.DefaultValue(NationalInstruments.SourceModel.VisualModel.MinHeightSymbol));

            // Update the size based on the minimums and measured size
            minWidth = Math.Ceiling(Math.Max(newMinWidth, 0f));
            minHeight = Math.Ceiling(Math.Max(newMinHeight, 0f));
            width = Math.Ceiling(Math.Max(width, minWidth));
            height = Math.Ceiling(Math.Max(height, minHeight));

            return new NationalInstruments.PanelCommon.Design.SizeWithMinimums(width, height, minWidth, minHeight);
        }

        /// <summary>
        /// Handles model element properties changed.
        /// </summary>
        /// <param name="modelElement">Model element.</param>
        /// <param name="propertyName">Changed property name.</param>
        /// <param name="transactionItem">Active transaction item.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Only a font change triggers a re-measure here. Other property changes are left to
            // the base class.
            if(propertyName  == "Font")
            {
                var typedView = ProxiedElement as NationalInstruments.Controls.LVCheckBox;
                if (typedView == null)
                    return;

                // Clearing the minimums and setting NaN sizes removes every explicit constraint.
                // Measure then reports the natural size for the new font.
                typedView.MinHeight = 0;
                typedView.MinWidth = 0;
                typedView.Height = Double.NaN;
                typedView.Width = Double.NaN;

                // Infinite available space means DesiredSize is the content's unconstrained size,
                // not one limited by the current layout slot.
                typedView.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                var newHeight = typedView.DesiredSize.Height;
                var newWidth = typedView.DesiredSize.Width;

                NationalInstruments.SourceModel.TransactionManagerExtensions.TransactViewControlsSizeBehavior(TransactionManager, "Change control height and width", () =>
                {
                    // The size is written inside a transaction so it can be undone. The minimum is
                    // set equal to the size, so the control cannot be shrunk below its text.
                    Model.Height = (float) newHeight;
                    Model.MinHeight = (float) newHeight;
                    Model.Width = (float) newWidth;
                    Model.MinWidth = (float) newWidth;
                });
            }
        }

        #region Overrides
        /// <summary>
        /// Sets the control specific property.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <param name="value">The value.</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            var typedView = ProxiedElement as NationalInstruments.Controls.LVCheckBox;
            switch (identifier.Name)
            {
                case "ClickMode":
                    typedView.ClickMode = (System.Windows.Controls.ClickMode)value;
                    break;
                case "Value":
                    // A null value shows as unchecked. A value of any other type leaves the view
                    // unchanged.
                    if (value is Boolean)
                        typedView.Value = (Boolean)value;
                    else if (value == null)
                    {
                        typedView.Value = false;
                    }
                    break;
                case "Content":
                    // Setting the dependency property directly lets the content be either a string
                    // or a UIElement.
                    typedView.SetValue(ContentControl.ContentProperty, value);
                    break;
                case "ContentVisibility":
                    typedView.ContentVisibility = (System.Windows.Visibility)value;
                    break;
                case "IsReadOnly":
                    // Any IsReadOnly value, true or false, only turns off the disabled-look
                    // visuals; the value itself is not applied.
                    typedView.ChangeVisualsWhenDisabled = false;
                    break;
                case nameof(NationalInstruments.SourceModel.VisualModel.Width):
                case nameof(NationalInstruments.SourceModel.VisualModel.Height):
                    //Need to check due to CAR 476514 regression
                    //Setting the width and height directly to the textblock causes the text to be invisible.
                    if (ViewAutoSize)
                        break;
                    base.SetProperty(identifier, value);
                    break;
                case "TextAlignment":
                    System.Windows.Documents.Block.SetTextAlignment(typedView, NationalInstruments.RuntimeSerialization.SMTextAlignmentConverter.ToTextAlignment((NationalInstruments.Core.SMTextAlignment)value));
                    break;
                case "TrueBackground":
                    {
                        // Each brush property maps to a theme color key on the view: brush01 for
                        // true, brush_false for false, brush04 for the check mark. A null brush is
                        // passed through as null.
                        NationalInstruments.Controls.Primitives.ThemeColorOverrideHelper.UpdateLocalThemeColorAndAssociatedBrushes(typedView, "brush01", ((SMBrush)value)?.AsBrush);
                        break;
                    }
                case "FalseBackground":
                    {
                        NationalInstruments.Controls.Primitives.ThemeColorOverrideHelper.UpdateLocalThemeColorAndAssociatedBrushes(typedView, "brush_false", ((SMBrush)value)?.AsBrush);
                        break;
                    }
                case "CheckMarkBrush":
                    {
                        NationalInstruments.Controls.Primitives.ThemeColorOverrideHelper.UpdateLocalThemeColorAndAssociatedBrushes(typedView, "brush04", ((SMBrush)value)?.AsBrush);
                        break;
                    }
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <summary>
        /// Called when bound View is loaded.
        /// </summary>
        protected override void OnViewLoaded()
        {
            base.OnViewLoaded();
            if (NationalInstruments.Controls.SourceModel.LVCheckBoxThemeHelper.GetDisplayAsErrorStatus(Model))
            {
                NationalInstruments.Controls.SourceModel.LVCheckBoxThemeHelper.UpdateVisualForErrorStatusDisplay(ProxiedElement as NationalInstruments.Controls.LVCheckBox);
            }
        }

        /// <summary>
        /// Create and/or configure the Visual for this ViewModel. This is currently the only supported way to instantiate a LabVIEW control from the designer.
        /// </summary>
        /// <returns>
        /// Platform-specific view, a completely transparent instance, or Qt embedded widget.
        /// </returns>
        public override object CreateView()
        {
            var view = new NationalInstruments.Controls.LVCheckBox();
            // All three toggle states route to one handler. Indeterminate reads as false, because
            // the model value is a plain bool.
            view.Checked += ToggleButtonOnValueChanged;
            view.Unchecked += ToggleButtonOnValueChanged;
            view.Indeterminate += ToggleButtonOnValueChanged;
            return view;
        }

        /// <summary>
        /// Called when the control finishes running in the runtime.
        /// </summary>
        public override void OnRunFinished(PlatformVisual runtimeVisual)
        {
            base.OnRunFinished(runtimeVisual);
            var checkBox = (NationalInstruments.Controls.LVCheckBox)(FrameworkElement)runtimeVisual;
            var modelObj = (NationalInstruments.Controls.SourceModel.BooleanControlModel)Model;
            // The helper decides whether the content shown at run time or the model's content is
            // kept when the run ends. The result is written back to the model.
            var valueToSet = NationalInstruments.PanelCommon.Design.RunnableUIViewModelHelper.GetValueToRestoreToModelFromVisual(runtimeVisual, Model, NationalInstruments.Controls.SourceModel.BooleanControlModel.ContentSymbol, checkBox.Content, modelObj.Content);
            modelObj.Content = valueToSet;
        }

        private void ToggleButtonOnValueChanged(object sender, RoutedEventArgs e)
        {
            var val = this.ProxiedElement as NationalInstruments.Controls.LVCheckBox;
            // Value is not nullable
            var newValue = val.IsChecked.GetValueOrDefault();
            BooleanModelOnValueChanged(newValue);
        }

        private void BooleanModelOnValueChanged(bool newValue)
        {
            var model = this.Model as NationalInstruments.Controls.SourceModel.BooleanControlModel;
            // The transaction is skipped when the value already matches. This avoids empty undo
            // entries and a loop when the model change is reflected back into the view.
            if (newValue != model.Value)
            {
                model.TransactionManager.TransactWhenPossible("Update value", TransactionPurpose.User, () =>
                {
                    model.Value = newValue;
                });
            }
        }
        #endregion

        #region ITextEditable Implementation

        /// <summary>
        /// Queries the control to determine if it can be edited in place given a source visual.
        /// Returning true indicates that the platform should call EditText to edit the visual in place.
        /// Returning false indicates that the control does not support string editing and the Edit Text
        /// command should be disabled.
        /// </summary>
        /// <param name="source">Source visual represents an editable text element.</param>
        /// <returns>true is source visual can be text editable, false otherwise</returns>
        public virtual bool CanEditText(PlatformVisual source)
        {
            var block = source.AsPlatformSpecificView as TextBlock;
            // In-place editing is offered only when the clicked TextBlock shows exactly the
            // model's text content. Any other visual, or non-string content, is refused.
            if (block != null && block.Text == GetText(source))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Switches the visual for this ViewModel at runtime to a text box for editing.
        /// This changes the RunTemplate used for this ViewModel to the EmbeddedInPlaceEditTemplate
        /// where the text content is presented using a textbox with a proper theme.
        /// </summary>
        /// <param name="source">Source visual which holds text to be edited.</param>
        /// <returns></returns>
        public virtual PlatformVisual EditText(PlatformVisual source)
        {
            (ProxiedElement as NationalInstruments.Controls.LVCheckBox).CanSwitchToFastTemplateNow = false;
            // Editing happens in place on the same visual. Fast template switching stays off until
            // FinishEdit turns it back on.
            return source;
        }

        /// <summary>
        /// Customizes the text editing textbox created to edit the text.
        /// </summary>
        /// <param name="box">Text editing textbox.</param>
        public virtual void CustomizeTextBox(PlatformVisual box)
        {
            var textBox = box.AsType<NationalInstruments.Controls.Shell.ThinTextBox>();
            if (textBox != null)
            {
                // Accepting Return lets the user type multi-line checkbox text.
                textBox.AcceptsReturn = true;
            }
        }

        /// <summary>
        /// Get the current text content on the value of the element.
        /// </summary>
        /// <param name="source">Source visual which holds text.</param>
        /// <returns>Text content</returns>
        public virtual string GetText(PlatformVisual source)
        {
            return (Model as NationalInstruments.Controls.SourceModel.LVCheckBoxModel).Content as string;
        }

        /// <summary>
        /// Set text content on a source visual that supports text content
        /// </summary>
        /// <param name="source">Source visual which holds text to set.</param>
        /// <param name="value">Text content</param>
        public virtual void SetText(PlatformVisual source, string value)
        {
            var controlModel = ProxiedElement as NationalInstruments.Controls.LVCheckBox;
            controlModel.SetValue(ContentControl.ContentProperty, value);
        }

        /// <summary>
        /// Edits text in the text widget when the user resets the control to the initial
        /// state. This method is called at runtime while in run mode. It is complimentary to
        /// CreateEditTextRunTemplate.
        /// </summary>
        /// <param name="source">Source visual which holds text to be edited.</param>
        /// <param name="navigate">Navigation initial position</param>
        /// <returns></returns>
        public virtual PlatformVisual EditText(PlatformVisual source, TextEditorNavigation navigate)
        {
            // Only entering from the first or last item starts an edit. Any other navigation
            // returns the null visual, and no edit starts.
            if(navigate == TextEditorNavigation.NextVisual || navigate == TextEditorNavigation.PreviousVisual)
                return EditText(source);
            return PlatformVisual.NullVisual;
        }

        /// <summary>
        /// Update the model property with the new string value as the value.
        /// Although this method's result is defined by the consumers of this interface, LabVIEW does update the model in transacted way.
        /// User can undo the value editing by using hotkey CTRL+Z.
        /// </summary>
        /// <remarks>
        /// Parameter result indicates what the causing event in the editing, covering from Escape key, Enter key and Tabbed-away event.
        /// The Escape key translates to Cancel and other two events translate to Commit
        /// </remarks>
        /// <param name="source">Source visual which holds text to be finalized.</param>
        /// <param name="result">Finalize text editing upon this result that can be cancelled or commit.</param>
        /// <returns>False if finish edit was aborted, true otherwise</returns>
        public virtual bool FinishEdit(PlatformVisual source, TextEntryEditResult result)
        {
            var model = (NationalInstruments.Controls.SourceModel.LVCheckBoxModel)Model;
            var block = (TextBlock)(FrameworkElement)source;
            var newText = block.Text;
            // When the text is unchanged, nothing is written and only the template flag is
            // restored.
            if (model.Content as string != newText)
            {
                // The visual is first reset to the model's text. On commit, the new text reaches
                // the view again through the model's Content change.
                SetText(block, model.Content as string);
                if (result != TextEntryEditResult.Cancel)
                {
                    // A committed empty string is discarded, so the checkbox keeps its previous
                    // text.
                    if (!String.IsNullOrEmpty(newText))
                    {
                        model.Content = newText;
                    }
                }
            }

            (ProxiedElement as NationalInstruments.Controls.LVCheckBox).CanSwitchToFastTemplateNow = true;
            // Fast template switching is re-enabled on every exit path, including cancel. The
            // return value is false only for Cancel.
            return result != TextEntryEditResult.Cancel;
        }
        #endregion ITextEditable Implementation

        /// <summary>
        /// Create Command Content and create any front end commands.
        /// </summary>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                {
                    AddColorCommandContent(context);

                    using (context.AddGroup(NationalInstruments.Controls.Design.BooleanControlCommands.ValuesSubgroupCommand))
                    {
                        // The weight positions the separator relative to the other items in the
                        // group.
                        context.Add(new NationalInstruments.Core.ShellCommandInstance(NationalInstruments.Core.CommandHelpers.SeparatorItem)
                        {
                            Weight = 0.69
                        });

                        context.Add(NationalInstruments.Controls.Design.BooleanControlCommands.ContentVisibilityCommand, CheckBoxFactory.ForConfigurationPane);
                        context.Add(NationalInstruments.Controls.Design.BooleanControlCommands.ContentCommand);
                    }

                    // The content foreground picker appears only when user-configurable theme
                    // colors are enabled.
                    if (NationalInstruments.FeatureToggles.ControlsDesignFeatureToggles.AreUserConfigurableThemeColorsEnabled)
                    {
                        using (context.AddGroup(ContentFontSettingCommand.ContentFontSubgroupCommand))
                        {
                            // Content Brush
                            context.Add(NationalInstruments.SourceModel.VisualModelCommands.ForegroundCommand, ColorBoxFactory.ForColorOnlyConfigurationPane);
                        }
                    }
                }

                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    context.Add(NationalInstruments.Controls.Design.BooleanControlCommands.DefaultValueCommandInstance, ChoiceRadioGroupFactory.ForConfigurationPane);
                    context.Add(NationalInstruments.Core.CommandHelpers.SeparatorItem);
                }
            }
        }

        private void AddColorCommandContent(ICommandPresentationContext context)
        {
            context.Add(NationalInstruments.Core.CommandHelpers.CreateAdjacentSeparator(NationalInstruments.Controls.Design.BooleanControlCommands.TrueStateGroupCommand, false));

            var columnDefinitionsForColorPicker = new System.Collections.Generic.List<System.Windows.Controls.ColumnDefinition>
                {
                    new System.Windows.Controls.ColumnDefinition { Width = new GridLength(1.35, GridUnitType.Star) },
                    new System.Windows.Controls.ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                };
            // The two definitions are appended to themselves. This gives four columns with star
            // widths 1.35, 1, 1.35 and 1, laid out as label and picker pairs.
            columnDefinitionsForColorPicker.AddRange(columnDefinitionsForColorPicker);

            var layout = new NColumnLayoutFactory
            {
                ColumnDefinitions = columnDefinitionsForColorPicker
            };

            var colorPickerFactory = new ColorBoxFactory
            {
                CreateLabel = false
            };

            // Styles without gradient support get a picker limited to solid colors for the check
            // mark. The background pickers always use the full picker.
            var colorOnlyPickerFactory = (SupportsCheckBoxGradient) ? colorPickerFactory : new ColorBoxFactory { CreateLabel = false, ColorOnly = true };

            // True state grouping
            using (context.AddGroup(NationalInstruments.Controls.Design.BooleanControlCommands.TrueStateGroupCommand))
            {
                using (context.AddGroup(NationalInstruments.Controls.Design.BooleanControlCommands.CheckBoxTrueStateStyleGroupCommand, layout))
                {
                    context.Add(NationalInstruments.Controls.Design.BooleanControlCommands.CheckBoxTrueBackgroundTextCommand,
                                new NationalInstruments.Design.StaticTextFactory
                                {
                                    Text = NationalInstruments.Controls.Design.BooleanControlCommands.CheckBoxTrueBackgroundCommand.LabelTitle,
                                    CreateLabel = false
                                });
                    context.Add(NationalInstruments.Controls.Design.BooleanControlCommands.CheckBoxTrueBackgroundCommand, colorPickerFactory);
                    context.Add(NationalInstruments.Controls.Design.BooleanControlCommands.CheckBoxFalseBackgroundTextCommand,
                                new NationalInstruments.Design.StaticTextFactory
                                {
                                    Text = NationalInstruments.Controls.Design.BooleanControlCommands.CheckBoxCheckMarkBrushCommand.LabelTitle,
                                    CreateLabel = false
                                });
                    context.Add(NationalInstruments.Controls.Design.BooleanControlCommands.CheckBoxCheckMarkBrushCommand, colorOnlyPickerFactory);
                }
            }

            // False state grouping
            using (context.AddGroup(NationalInstruments.Controls.Design.BooleanControlCommands.FalseStateGroupCommand))
            {
                using (context.AddGroup(NationalInstruments.Controls.Design.BooleanControlCommands.CheckBoxFalseStateStyleGroupCommand, layout))
                {
                    context.Add(NationalInstruments.Controls.Design.BooleanControlCommands.CheckBoxCheckMarkBrushTextCommand,
                                new NationalInstruments.Design.StaticTextFactory
                                {
                                    Text = NationalInstruments.Controls.Design.BooleanControlCommands.CheckBoxFalseBackgroundCommand.LabelTitle,
                                    CreateLabel = false
                                });
                    context.Add(NationalInstruments.Controls.Design.BooleanControlCommands.CheckBoxFalseBackgroundCommand, colorPickerFactory);
                }
            }
        }

        /// <summary>
        /// Gets the content place holder image.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="bounds">The bounds.</param>
        public override PlatformImage GetContentPlaceholderImage(string name, SMRect bounds)
        {
            // The placeholder image is rendered from the model's string content, font and
            // foreground color. Non-string content makes the cast throw.
            return NationalInstruments.PanelCommon.SourceModel.ControlEditInitializeHelpers.CreateImageFromContent(Model, bounds, (string)((NationalInstruments.Controls.SourceModel.LVCheckBoxModel)Model).Content, Model.Font, new SMSolidColorBrush(Model.Foreground));
        }

        /// <summary>
        /// Bounds the view changed.
        /// </summary>
        /// <param name="oldView">The old view.</param>
        protected override void OnBoundViewChanged(PlatformVisual oldView)
        {
            base.OnBoundViewChanged(oldView);
            // The size handler is attached only when the model is auto-sized. It is moved from the
            // old view to the new one, so no view is subscribed twice.
            if (ViewAutoSize)
            {
                if (oldView != null)
                {
                    oldView.AsFrameworkElement.SizeChanged -= OnSizeChanged;
                }
                if (View != null)
                {
                    View.AsFrameworkElement.SizeChanged += OnSizeChanged;
                }
            }
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Under auto-size, layout decides the size. Each change is copied into the model in a
            // transaction so the document follows the view.
            NationalInstruments.SourceModel.TransactionManagerExtensions.TransactViewControlsSizeBehavior(TransactionManager, "Change checkbox's height and width", () =>
            {
                var model = Model;
                model.Width = (float)e.NewSize.Width;
                model.Height = (float)e.NewSize.Height;
            });
        }

        /// <summary>
        /// Gets a value indicating whether [view autosize].
        /// </summary>
        /// <value>
        /// <c>true</c> if [view autosize]; otherwise, <c>false</c>.
        /// </value>
        protected Boolean ViewAutoSize
        {
            get
            {
                // This is read from the model on each access, so it reflects the current setting
                // rather than a cached one.
                return ((NationalInstruments.Controls.SourceModel.LVCheckBoxModel)Model).ViewAutoSize;
            }
        }
    }

    /// <summary>
    /// View model for numeric tanks.
    /// </summary>
    public class TankViewModel : LinearNumericPointerViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TankViewModel"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public TankViewModel(Element model) : base(model)
        {
        }

        /// <summary>
        /// Gets the template resource URI.
        /// </summary>
        /// <value>
        /// The template resource URI.
        /// </value>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                return new ResourceUri(typeof(TankViewModel), "Resources/FrontPanel/NeutralTank");
            }
        }

        /// <summary>
        /// Creates the view for the numeric type.
        /// </summary>
        /// <param name="numericType">Type of the numeric.</param>
        /// <returns>NationalInstruments.Controls.Tank</returns>
        /// <exception cref="System.ArgumentException">Type must be a numeric type.</exception>
        protected override FrameworkElement CreateViewForType(Type numericType)
        {
            // The mapping is the same as for meters: each CLR numeric type gets its typed tank.
            // Non-numeric type codes throw.
            switch (Type.GetTypeCode(numericType))
            {
                case TypeCode.Byte:
                    return new TankUInt8();
                case TypeCode.SByte:
                    return new TankInt8();
                case TypeCode.Int16:
                    return new TankInt16();
                case TypeCode.UInt16:
                    return new TankUInt16();
                case TypeCode.Int32:
                    return new TankInt32();
                case TypeCode.UInt32:
                    return new TankUInt32();
                case TypeCode.Int64:
                    return new TankInt64();
                case TypeCode.UInt64:
                    return new TankUInt64();
                case TypeCode.Single:
                    return new TankSingle();
                case TypeCode.Double:
                    return new TankDouble();
                default:
                    throw new ArgumentException("Type must be a numeric type.");
            }
        }
    }

    /// <summary>
    /// Base decoration view model.
    /// </summary>
    public abstract class DecorationViewModel : NationalInstruments.Design.VisualViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DecorationViewModel"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        protected DecorationViewModel(Element model) : base(model)
        {
        }
    }
}
