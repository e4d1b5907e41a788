using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// Abstract base class for button and checkbox view models.
    /// </summary>
    public abstract class BooleanControlViewModel : PanelControlViewModel
    {
        #region Constructors

        /// <summary>
        /// Constructor. Creates a new BooleanControlViewModel.
        /// </summary>
        /// <param name="model">The designer model for the button</param>
        protected BooleanControlViewModel(BooleanControlModel model) : base(model)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// The instance for the model of this view model
        /// </summary>
        private BooleanControlModel BooleanModel => (BooleanControlModel)Model;

        /// <summary>
        /// LabVIEW.Panel.BooleanButton for the view
        /// </summary>
        private BooleanButton BooleanElement => ProxiedElement as BooleanButton;

        #endregion

        #region Utility Methods

        #region ViewType

        /// <summary>
        /// Creates the platform button for the given boolean control model.
        /// </summary>
        /// <param name="booleanControlModel">The model to create the button for.</param>
        /// <returns>The created button.</returns>
        protected abstract BooleanButton CreatePlatformView(BooleanControlModel booleanControlModel);

        /// <summary>
        /// Instantiates a LabVIEW.Panel.BooleanButton or a CheckBox and replaces the view with
        /// the new object. Then reregisters any event handlers we have on the view's interaction
        /// events to the new button that was created.
        /// </summary>
        protected void OnViewTypeChanged()
        {
            // CreateView is expected to return a BooleanButton; a view of any other type makes
            // newView null and the type comparison below throws.
            BooleanButton newView = CreateView() as BooleanButton;

            // Returning early when the type is unchanged keeps the current view, its handlers and
            // its selection state instead of rebuilding an identical element.
            if (ProxiedElement.GetType() == newView.GetType())
            {
                return;
            }

            // The selection tool is captured before ReplaceView so the new view can be selected
            // again after the old one is swapped out.
            SelectionToolViewModel selectionTool = SelectionToolViewModel.GetSelectionTool(this);

            // The cursor handler is detached while BooleanElement still returns the old view, so
            // the discarded element no longer updates the cursor.
            UnregisterQueryCursor(BooleanElement);

            ReplaceView(newView);

            // After ReplaceView, BooleanElement resolves to the new view, so this attaches the
            // cursor handler to the replacement.
            RegisterQueryCursor(BooleanElement);

            if (selectionTool != null)
            {
                // Reselects the new view without extending the selection, so an element that was
                // selected stays selected after the swap.
                selectionTool.SelectItem(this, false);
            }
        }

        /// <summary>
        /// Can be used to determine if a view model is a buttonviewmodel for an image button.
        /// </summary>
        /// <param name="viewModel">Potential image button viewmodel</param>
        /// <returns>True if it is an image button viewmodel.</returns>
        protected static bool IsImageButtonModel(IViewModel viewModel)
        {
            // A view model whose model is not a BooleanControlModel gives false rather than
            // throwing, which lets this serve as a filter over a mixed selection.
            BooleanControlModel booleanControlModel = viewModel.Model as BooleanControlModel;
            return booleanControlModel != null && booleanControlModel.Content is ImageModel;
        }

        /// <summary>
        /// Can be used to determine if a view model is a BooleanContentControlViewModel for an regular text button.
        /// </summary>
        /// <param name="viewModel">Potential text button viewmodel</param>
        /// <returns>True if it is an text button viewmodel.</returns>
        protected static bool IsTextButtonModel(IViewModel viewModel)
        {
            BooleanControlModel booleanControlModel = viewModel.Model as BooleanControlModel;
            // Only string content counts as a text button; null content, image content and other
            // content types all give false.
            return booleanControlModel != null && booleanControlModel.Content is string;
        }

        #endregion

        #region Set Text Content (for inplace end in text or in property initialization)

        /// <summary>
        /// Sets the boolean text in Content and resizes the model and visual accordingly.
        /// </summary>
        /// <param name="textContent"> New content string. </param>
        public void SetTextContentAndResize(string textContent)
        {
            SetTextContentAndResize(textContent, content => BooleanModel.Content = content);
        }

        /// <summary>
        /// Sets the boolean text in Content and resizes the model and visual accordingly.
        /// </summary>
        protected void SetTextContentAndResize(string textContent, Action<string> modelContentSetter)
        {
            // Null or empty text returns before anything changes, so neither the size nor the
            // model content is updated.
            if (string.IsNullOrEmpty(textContent))
            {
                return;
            }

            var frameworkElement = View.AsFrameworkElement;
            // Resizing only happens when the view has an explicit width and height; an auto-sized
            // (NaN) element keeps its size and only the content is set.
            if (frameworkElement != null && 
                BooleanElement != null &&
                !PlatformSupport.IsNaN(frameworkElement.Width) &&
                !PlatformSupport.IsNaN(frameworkElement.Height))
            {
                // The new minimums are applied before Width and Height, so the new size is never
                // checked against older and possibly larger minimums.
                var updateSize = CalculateSizeForUpdatedTextContent(textContent);

                BooleanElement.MinWidth = updateSize.MinWidth;
                BooleanElement.MinHeight = updateSize.MinHeight;

                frameworkElement.Width = updateSize.Width;
                frameworkElement.Height = updateSize.Height;

                // The model receives the same size as the view so the stored settings match what
                // is shown; the values are narrowed from double to float.
                BooleanModel.Width = (float)updateSize.Width;
                BooleanModel.Height = (float)updateSize.Height;
                BooleanModel.MinWidth = (float)updateSize.MinWidth;
                BooleanModel.MinHeight = (float)updateSize.MinHeight;
            }
                
            // The content is set last, so the content change happens once the size and minimums
            // are already in place.
            modelContentSetter.Invoke(textContent);
        }

        /// <summary>
        /// Calculates the size and minimums for content text update.
        /// </summary>
        protected abstract SizeWithMinimums CalculateSizeForUpdatedTextContent(string content);

        #endregion

        #endregion

        #region Designer Overrides

        /// <summary>
        /// Applies change to the property symbol to the visual element.
        /// </summary>
        /// <param name="identifier">The symbol to change.</param>
        /// <param name="value">The new value.</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            switch (identifier.Name)
            {
                // Each case casts value to the type its property expects; a value of another type
                // throws InvalidCastException.
                case "ClickMode":
                    BooleanElement.ClickMode = (ClickMode)value;
                    break;
                case "IsMomentary":
                    BooleanElement.IsMomentary = (bool)value;
                    break;
                case "Value":
                    // A null or non-bool value is shown as false.
                    BooleanElement.Value = (value as bool?) ?? false;
                    break;
                case "Content":
                    var uiModel = value as UIModel;
                    if (uiModel != null)
                    {
                        // UI model content is given its own child view model, and the child's
                        // platform view is placed in the button rather than the model object.
                        var childViewModel = (IUIViewModel)FindOrCreateChildViewModel(uiModel);
                        UIViewModelHelpers.EnsureViewCreated(childViewModel);
                        BooleanElement.SetValue(ContentControl.ContentProperty,
                            childViewModel.View.AsPlatformSpecificView);
                    }
                    else
                    {
                        // Content that is not a UIModel, such as a string, is passed through
                        // unchanged.
                        BooleanElement.SetValue(ContentControl.ContentProperty, value);
                    }
                    break;
                case "ContentVisibility":
                    BooleanElement.ContentVisibility = (Visibility)value;
                    break;
                // IsReadOnly is deliberately not applied to the view and is not passed to the base
                // class.
                case "IsReadOnly":
                    break;
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }
        
        /// <summary>
        /// Adds the boolean control's child visuals as a component.
        /// </summary>
        /// <param name="componentViewModel">The new component view model.</param>
        public override void AddComponent(IUIViewModel componentViewModel)
        {
            ImageViewModel imageViewModel = componentViewModel as ImageViewModel;
            // Only image children are handled: they are made non-selectable so a click selects the
            // button rather than its image. Other component types are ignored and are not passed
            // to the base class.
            imageViewModel?.SetSelectable(false);
        }

        /// <summary>
        /// Called when the a run created from the test item has finished running.  Can be used to
        /// transfer information from the runtime object created back to the model.
        /// </summary>
        /// <param name="runtimeVisual">The runtime element.</param>
        public override void OnRunFinished(PlatformVisual runtimeVisual)
        {
            base.OnRunFinished(runtimeVisual);

            // The runtime visual is assumed to be a BooleanButton; any other type throws on this
            // cast.
            BooleanButton runtimeButton = (BooleanButton)(FrameworkElement)runtimeVisual;

            // The content of an image button is not copied back after a run, so its image model
            // stays as it was.
            if (!BooleanControlViewModel.IsImageButtonModel(this))
            {
                // Set the current value of the boolean button back into the model on Run complete.
                BooleanModel.Content = RunnableUIViewModelHelper.GetValueToRestoreToModelFromVisual(
                    runtimeVisual,
                    (UIModel)Model,
                    BooleanControlModel.ContentSymbol,
                    runtimeButton.Content,
                    ((BooleanControlModel)Model).Content);
            }
        }

        #endregion
        
        #region Event Registration

        /// <summary>
        /// Registers for view's value changed events.
        /// </summary>
        protected void RegisterValueChangeFromView(BooleanButton view)
        {
            // There is no matching unsubscribe here, so calling this twice on the same view
            // updates the model twice for each change.
            view.ValueChanged += BooleanButtonOnValueChanged;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Handler for button only.
        /// </summary>
        private void OnQueryCursor(object sender, QueryCursorEventArgs e)
        {
            // When the model depends on a control definition, the I-beam over text is skipped and
            // the arrow is always shown.
            if (!TypeDefinitionSupport.HasControlDefinitionDependency(Model))
            {
                // Since this control is an interactive control the cursor should be default (arrow) unless hovering over text.
                if (e.OriginalSource.GetType() == typeof(TextBlock) ||
                    e.OriginalSource.GetType() == typeof(TextBox))
                {
                    e.Cursor = Cursors.IBeam;
                    // Marking the event handled keeps parent elements from overriding the cursor
                    // chosen here.
                    e.Handled = true;
                    return;
                }
            }

            // Default (Arrow) cursor.
            e.Cursor = Cursors.Arrow;
            e.Handled = true;
        }
        #endregion

        #region Overridden View Event Handlers

        /// <summary>
        /// When the bound view changes, the cursor handler moves from the old view to the new one
        /// so only the current view reacts.
        /// </summary>
        protected override void OnBoundViewChanged(PlatformVisual oldView)
        {
            base.OnBoundViewChanged(oldView);
            
            UnregisterQueryCursor(oldView);
            RegisterQueryCursor(BooleanElement);
        }

        #endregion
        #region Query Cursor Event Helpers
        private void UnregisterQueryCursor(PlatformVisual view)
        {
            // A null view is ignored, so the first binding, when there is no old view yet, needs
            // no special case.
            if (view != null)
            {
                view.AsFrameworkElement.QueryCursor -= OnQueryCursor;
            }
        }

        private void RegisterQueryCursor(PlatformVisual view)
        {
            if (view != null)
            {
                view.AsFrameworkElement.QueryCursor += OnQueryCursor;
            }
        }
        #endregion

        #region Model Event Handlers

        /// <summary>
        /// Called when the value is changed in the visual, changes the designers model value to reflect the visual.
        /// </summary>
        /// <param name="sender">Button whose value is changing</param>
        /// <param name="args">event arguments</param>
        protected virtual void BooleanButtonOnValueChanged(object sender, RoutedPropertyChangedEventArgs<bool> args)
        {
            BooleanModelOnValueChanged(args.NewValue);
        }

        /// <summary>
        /// Called by <see cref="BooleanButtonOnValueChanged"/> to change the value in the model and commit a transaction.
        /// </summary>
        /// <param name="newValue"></param>
        private void BooleanModelOnValueChanged(bool newValue)
        {
            // Only update the model's value if it is different from the view.
            // That way, we preserve the value's dynamic nature if it hasn't been changed.
            if (newValue != BooleanModel.Value)
            {
                // The model change is wrapped in a user transaction so that toggling the view can
                // be undone as one step.
                using (IActiveTransaction transaction = Model.TransactionManager.BeginTransaction("Update value", TransactionPurpose.User))
                {
                    BooleanModel.Value = newValue;
                    // Without Commit, disposing the transaction would discard the change.
                    transaction.Commit();
                }
            }
        }

        #endregion

        #region CreateCommandContent

        /// <summary>
        /// Adds the correct commands for the context menu.
        /// </summary>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            //
            // Configuration Pane commands (Dock Mode)
            //
            using (context.AddConfigurationPaneContent())
            {
                //
                // Behavior group
                //
                using (var behaviorGroup = context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    // Lists the five mechanical-action choices in this order as entries of one
                    // combo box.
                    using (var mechanicalActionGroup = context.AddGroup(BooleanControlCommands.MechanicalActionCommand, ComboBoxLayoutFactory.ForConfigurationPane))
                    {
                        context.Add(BooleanControlCommands.MechanicalActionSwitchWhenPressedCommand);
                        context.Add(BooleanControlCommands.MechanicalActionSwitchWhenReleasedCommand);
                        context.Add(BooleanControlCommands.MechanicalActionSwitchUntilReleasedCommand);
                        context.Add(BooleanControlCommands.MechanicalActionLatchWhenPressedCommand);
                        context.Add(BooleanControlCommands.MechanicalActionLatchWhenReleasedCommand);
                    }

                    // The default value is shown as a set of radio choices.
                    context.Add(BooleanControlCommands.DefaultValueCommandInstance, ChoiceRadioGroupFactory.ForConfigurationPane);

                    // Closes the behavior group with a separator.
                    context.Add(CommandHelpers.SeparatorItem);
                }

                // Continuously load boolean and Continuously load image are not compatible
                if (!(Model is BooleanContentButtonModel))
                {
                    //
                    // Visual Style Group
                    //
                    using (var visualStyleGroup = context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                    {
                        // Add a separator so we break the shell UI up a bit
                        context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem) { Weight = .69 });

                        //
                        // Values subgroup
                        //
                        using (var valuesSubgroup = context.AddGroup(BooleanControlCommands.ValuesSubgroupCommand))
                        {
                            // Image button
                            if (context.Selection.All(IsImageButtonModel))
                            {
                                // Because this button is so super wide we have to make sure it is a large
                                // non-button factory button with a uniform image so the user can actually
                                // notice that it isn't... oh... magical... fairy land button
                                context.Add(BooleanControlCommands.ImageVisibilityCommand, CheckBoxFactory.ForConfigurationPane);
                                // Holds a large 32 by 32 uniformly stretched image, not drawn as a
                                // mask, so the chosen glyph is shown in its own colors.
                                context.Add(BooleanControlCommands.ContentGlyphCommand,
                                    new ButtonFactory
                                    {
                                        Large = true,
                                        ImageSize = new Size(32, 32),
                                        ImageStretch = Stretch.Uniform,
                                        RenderImageAsMask = false,
                                    });
                            }
                            else if (context.Selection.All(IsTextButtonModel))
                            {
                                // Text options are offered only when every selected item is a text
                                // button, and image options only when all are image buttons; a
                                // mixed selection gets neither.
                                context.Add(BooleanControlCommands.ContentVisibilityCommand, CheckBoxFactory.ForConfigurationPane);
                                context.Add(BooleanControlCommands.ContentCommand);
                            }
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Builds a preview image from the content: text is drawn with the model's font and
        /// foreground, an image model uses its stored image data, and anything else gives an image
        /// with empty text.
        /// </summary>
        public override PlatformImage GetContentPlaceholderImage(string name, SMRect bounds)
        {
            PlatformImage image = null;

            var model = (BooleanControlModel)Model;
            if (model.Content is string)
            {
                image = ControlEditInitializeHelpers.CreateImageFromContent(Model,
                    bounds, (string)((BooleanControlModel)Model).Content, Model.Font, new SMSolidColorBrush(Model.Foreground));
            }
            else if (model.Content is ImageModel)
            {
                var imageModel = (ImageModel)model.Content;
                if (imageModel.ImageSource != null)
                {
                    // The stored image data is used as it is, without applying bounds.
                    image = PlatformImage.CreateFromXml(imageModel.ImageSource.ImageData);
                }
                else
                {
                    // An image model with no source falls back to an empty text image so a preview
                    // is still returned.
                    image = ControlEditInitializeHelpers.CreateImageFromContent(Model, 
                        bounds, string.Empty, Model.Font, new SMSolidColorBrush(Model.Foreground));
                }
            }
            else
            {
                image = ControlEditInitializeHelpers.CreateImageFromContent(Model,
                    bounds, string.Empty, Model.Font, new SMSolidColorBrush(Model.Foreground));
            }

            return image;
        }
    }
}
