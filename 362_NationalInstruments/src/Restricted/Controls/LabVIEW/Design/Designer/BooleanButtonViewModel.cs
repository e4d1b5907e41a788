using System.Windows;
using System.Windows.Documents;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.FeatureToggles;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.SourceModel;
using ArgumentException = System.ArgumentException;
using Binding = System.Windows.Data.Binding;
using Button = System.Windows.Controls.Button;
using TextBlock = System.Windows.Controls.TextBlock;
using Math = System.Math;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon;
using System.Linq;
using System.Windows.Threading;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// Design-time view model for boolean button controls.
    /// This view model handles the square, round and arrow shape buttons; it does not handle Image buttons.
    /// </summary>
    public class BooleanButtonViewModel : BooleanControlViewModel, ITextEditable, IChainedService, IWeightedService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BooleanButtonViewModel"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public BooleanButtonViewModel(BooleanButtonModel model) : base(model)
        {
        }

        private BooleanButtonModel ButtonModel => (BooleanButtonModel)Model;

        private BooleanButton ButtonElement => ProxiedElement as BooleanButton;

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // The neutral foreground resource depends on whether this view model serves an
                // image button.
                if (IsImageButtonModel(this))
                {
                    return new ResourceUri(typeof(BooleanButtonViewModel), "Resources/FrontPanel/NeutralImageButton");
                }

                return new ResourceUri(typeof(BooleanButtonViewModel), "Resources/FrontPanel/NeutralTextButton");
            }
        }

        /// <inheritdoc />
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            switch (identifier.Name)
            {
                case nameof(BooleanButtonModel.Shape):
                    // A change of shape needs a different platform control (square, round or
                    // arrow), so the view is recreated rather than updated.
                    OnViewTypeChanged();
                    break;
                // When a button is an arrow, changing the direction should update the arrow
                case "Direction":
                    var direction = (ArrowDirection)value;
                    (ButtonElement as ArrowButton).IfNotNull(ab => ab.Direction = direction);
                    break;
                // Propagate text alignment changes inside the button
                case "TextAlignment":
                    Block.SetTextAlignment(ButtonElement, SMTextAlignmentConverter.ToTextAlignment((SMTextAlignment)value));
                    break;
                // This button supports TrueForeground and FalseForeground
                case "TrueForeground":
                    // The model stores foregrounds as colours, so each is wrapped in a solid brush
                    // before it reaches the view.
                    ButtonElement.TrueForeground = ((SMBrush)new SMSolidColorBrush((SMColor)value)).AsBrush;
                    break;
                case "FalseForeground":
                    ButtonElement.FalseForeground = ((SMBrush)new SMSolidColorBrush((SMColor)value)).AsBrush;
                    break;
                case "TrueBackground":
                    // Background overrides replace theme colour keys, so the brushes derived from
                    // those keys follow as well.
                    NationalInstruments.Controls.Primitives.ThemeColorOverrideHelper.UpdateLocalThemeColorAndAssociatedBrushes(ButtonElement, "true_dynamic", ((SMBrush)value)?.AsBrush);
                    break;
                case "FalseBackground":
                    NationalInstruments.Controls.Primitives.ThemeColorOverrideHelper.UpdateLocalThemeColorAndAssociatedBrushes(ButtonElement, "brush08", ((SMBrush)value)?.AsBrush);
                    break;
                case nameof(BooleanButtonModel.BorderBrush):
                    // The base handles the ordinary border brush; the theme key is overridden as
                    // well so themed parts of the button pick up the colour.
                    base.SetProperty(identifier, value);
                    NationalInstruments.Controls.Primitives.ThemeColorOverrideHelper.UpdateLocalThemeColor(ButtonElement, "border_dynamic", ((SMBrush)value)?.AsBrush);
                    break;
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <inheritdoc />
        protected override BooleanButton CreatePlatformView(BooleanControlModel booleanControlModel)
        {
            switch (((BooleanButtonModel)booleanControlModel).Shape)
            {
                case ButtonShape.Square:
                    return new BooleanButton();
                case ButtonShape.Round:
                    return new RoundButton();
                case ButtonShape.Arrow:
                    return new ArrowButton();
                default:
                    // Unknown shapes fall back to the square button.
                    return new BooleanButton();
            }
        }

        /// <inheritdoc />
        public override void BindToView(PlatformVisual view)
        {
            base.BindToView(view);
            var button = view.AsFrameworkElement as BooleanButton;
            if (button != null)
            {
                // Foregrounds are pushed at bind time because SetProperty only runs when a
                // property changes.
                button.TrueForeground = ((SMBrush)new SMSolidColorBrush(ButtonModel.TrueForeground)).AsBrush;
                button.FalseForeground = ((SMBrush)new SMSolidColorBrush(ButtonModel.FalseForeground)).AsBrush;
            }
        }

        /// <summary>
        /// Gets the start position used when editing begins. This determines where highlighting will start
        /// within the text. Shell default highlights all text.
        /// </summary>
        public virtual TextEntryStartPosition HighlightStartPosition => TextEntryStartPosition.SelectAllText;

        /// <inheritdoc />
        public override object CreateView()
        {
            var button = CreatePlatformView(ButtonModel);
            this.RegisterValueChangeFromView(button); // Add handler for value change initiated by view
            // Design-time buttons stay clickable, so their value can be changed on the panel.
            button.IsReadOnly = false;
            return button;
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Font and content visibility both change how much room the content needs, so the
            // button is resized to fit.
            if (propertyName == "Font" || (propertyName == nameof(BooleanButtonModel.ContentVisibility)))
            {
                // Only committed changes, undo, redo and insertion trigger a resize; any other
                // transaction state leaves the button untouched.
                if (transactionItem.State != TransactionState.Committed && transactionItem.State != TransactionState.Undone &&
                    transactionItem.State != TransactionState.Redone && transactionItem.State != TransactionState.Committed)
                {
                    return;
                }

                if (ProxiedElement is BooleanButton)
                {
                    var buttonElement = (BooleanButton)ProxiedElement;

                    // Content is either an inner UI model or plain text; each needs a different
                    // object handed to the resize helper.
                    if (ButtonModel.Content is UIModel content)
                    {
                        // inner control model was updated
                        var contentViewModel = this.FindOrCreateChildViewModel(content) as IUIViewModel;

                        // The child view must exist before its platform view can be passed to the
                        // resize helper.
                        contentViewModel.EnsureViewCreated();

                        buttonElement.Dispatcher.BeginInvoke(new System.Action(()
                            => BooleanResizeHelper.UpdateContent(Model, buttonElement, contentViewModel.View.AsPlatformSpecificView)), new object[] { });
                    }
                    else
                    {
                        // text model was updated
                        buttonElement.Dispatcher.BeginInvoke(new System.Action(()
                            => BooleanResizeHelper.UpdateContent(Model, buttonElement, ButtonModel.Content)), new object[] { });
                    }
                }
            }
        }

        /// <summary>
        /// Tells the parent whether the source can start editing at the time of the call.
        /// If text is in the process of being entered or edited, this method should return false.
        /// </summary>
        /// <param name="source">The source of text editing.</param>
        /// <returns>True if text can be edited now, false otherwise.</returns>
        public virtual bool CanEditText(PlatformVisual source)
        {
            TextBlock label = source.AsPlatformSpecificView as TextBlock;
            // Editing is allowed only from a TextBlock that shows the model's text; a different
            // text means an edit is already under way.
            return label != null && label.Text == GetText(source);
        }

        /// <summary>
        /// Parent has asked to start editing text.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns>The actual text editing element that can be used to edit text, possibly
        /// different than the source</returns>
        /// <exception cref="InvalidOperationException">The requested object failed to start text editing.</exception>
        public virtual PlatformVisual EditText(PlatformVisual source)
        {
            var element = ProxiedElement as BooleanButton;
            // The fast template is turned off while editing so the button keeps the template that
            // hosts the text editor.
            element.CanSwitchToFastTemplateNow = false;
            return source;
        }

        /// <summary>
        /// Allows a "source" to customize the control that will be used for text entry.
        /// This is called after the edit text control is Loaded and before
        /// EditText is called. TextBox has a specific type (<see cref="Type"/>) that can be used
        /// to reference the control in this method.
        /// </summary>
        /// <param name="box">Text entry control</param>
        public virtual void CustomizeTextBox(PlatformVisual box)
        {
            var tb = box.AsType<ThinTextBox>();
            if (tb != null)
            {
                // Return is accepted so that button text can span several lines.
                tb.AcceptsReturn = true;
            }
        }

        /// <summary>
        /// Called when editing text is complete and a different view will need to update its
        /// text for display.
        /// </summary>
        /// <param name="source">The source that was editing text.</param>
        /// <returns>
        /// Text to update the view with
        /// </returns>
        /// <exception cref="System.NotSupportedException">The source is not supported.</exception>
        public virtual string GetText(PlatformVisual source)
        {
            // Returns null when the content is not a string, for example an inner UI model.
            return (Model as BooleanButtonModel).Content as string;
        }

        /// <summary>
        /// Called to initialize text before editing begins.
        /// </summary>
        /// <param name="source">The source that is going to start editing text.</param>
        /// <param name="value">The current text for the primary textual element of this view model.</param>
        /// <exception cref="ArgumentException">The editor argument.</exception>
        public virtual void SetText(PlatformVisual source, string value)
        {
            FrameworkElement button = View.AsFrameworkElement;
            if (button != null && ButtonElement != null)
            {
                // Resizing only happens when the button has an explicit size; a NaN size means
                // automatic layout, so only the content is set.
                if (!PlatformSupport.IsNaN(button.Width)
                     && !PlatformSupport.IsNaN(button.Height))
                {
                    SizeWithMinimums boundsForHidden = CalculateSizeForUpdatedTextContent(value);
                    ButtonElement.MinWidth = boundsForHidden.MinWidth;
                    ButtonElement.MinHeight = boundsForHidden.MinHeight;
                    button.Width = boundsForHidden.Width;
                    button.Height = boundsForHidden.Height;
                }

                // The content is set after the size, so the button already has its new bounds when
                // the text appears.
                ButtonElement.Content = value;
            }
        }

        /// <summary>
        /// Allows the view model to be the starting point of editing if the parent is
        /// navigating to this element after editing a previous element.
        /// </summary>
        /// <param name="source">The source currently containing the text to edit.</param>
        /// <param name="navigate">The way in which the source navigated to this view model</param>
        /// <returns>The actual field that will be used to begin text editing. May be the source.</returns>
        public virtual PlatformVisual EditText(PlatformVisual source, TextEditorNavigation navigate)
        {
            // Only forward navigation (Tab) to the element starts an edit; other directions
            // return the null visual so this element is skipped.
            if (navigate == TextEditorNavigation.NextVisual)
            {
                return EditText(source);
            }

            return PlatformVisual.NullVisual;
        }

        /// <summary>
        /// Called when a cell is finished editing. Allows the current editing cell
        /// to choose to exit edit mode or continue editing (tab, enter for a multi-line textbox).
        /// </summary>
        /// <param name="source">The source that currently owns editing of this view model.</param>
        /// <param name="result">True if the parent editor always exits on any commit event, false if the parent is okay with a series of text edits</param>
        /// <returns>If 'inner current cell' then return false, if source text view model then return true, if null, then stay in inner-edit mode</returns>
        public virtual bool FinishEdit(PlatformVisual source, TextEntryEditResult result)
        {
            var buttonModel = (BooleanButtonModel)Model;
            var text = ((TextBlock)source).Text;
            var theOldText = buttonModel.Content as string;

            // Cancelling or committing empty text puts the view back to the model's text. If the
            // model has no string content, the view is left as it is.
            if (result == TextEntryEditResult.Cancel || string.IsNullOrEmpty(text))
            {
                // The editor wants to bail out. Make the view go back to its model value; if single text creation, just bail out.
                if (theOldText != null)
                { 
                    SetText(source, theOldText); // Go back to the model's value
                }
            }
            else if (theOldText != text && !string.IsNullOrEmpty(text))
            {
                // The editor completed and did something, so actually do something here.
                // Perform the change - Need to synchronize model and view unless the button is a normal text button.
                buttonModel.Content = text;
                var button = View.AsFrameworkElement;

                // The view's size was already adjusted by SetText during editing, so that size is
                // copied into the model to keep the two in step.
                if (button != null && ButtonElement != null && !PlatformSupport.IsNaN(button.Width)
                     && !PlatformSupport.IsNaN(button.Height))
                {
                    buttonModel.Width = (float)button.Width;
                    buttonModel.Height = (float)button.Height;
                    buttonModel.MinWidth = (float)ButtonElement.MinWidth;
                    buttonModel.MinHeight = (float)ButtonElement.MinHeight;
                }
            }

            // The fast template is turned off in EditText and back on here, so this call must run
            // on every exit path, including cancel.
            ButtonElement.CanSwitchToFastTemplateNow = true;

            // A cancel result reports false; any other result reports true.
            return result != TextEntryEditResult.Cancel;
        }

        /// <summary>
        /// Calculates the size needed for updated text content
        /// </summary>
        /// <param name="content">The string to be displayed on the button.</param>
        /// <returns>The size including minimum width and length.</returns>
        protected override SizeWithMinimums CalculateSizeForUpdatedTextContent(string content)
        {
            FrameworkElement button = View.AsFrameworkElement;
            double width = button.Width;
            double height = button.Height;
            double minWidth = ButtonElement.MinWidth;
            double minHeight = ButtonElement.MinHeight;

            // Sizes are worked out from the difference between the old and new text, so any extra
            // room the user gave the button is kept. For example, text growing from 40 to 55 wide
            // raises a model MinWidth of 60 to 75.
            var currentSize = FontSettingHelpers.CalculateMinSize(ButtonModel.Content as string, Model.Font);
            var incomingSize = FontSettingHelpers.CalculateMinSize(content, Model.Font);

            float deltaWidth = (float)(incomingSize.Width - currentSize.Width);
            float deltaHeight = (float)(incomingSize.Height - currentSize.Height);

            // The minimum never drops below the model's default minimum, even when the new text is
            // shorter than the old.
            float modelMinWidth = Math.Max(Model.MinWidth + deltaWidth, (float)Model.DefaultValue(VisualModel.MinWidthSymbol));
            float modelMinHeight = Math.Max(Model.MinHeight + deltaHeight, (float)Model.DefaultValue(VisualModel.MinHeightSymbol));

            // Round up so that no clipping occours
            minWidth = Math.Ceiling(Math.Max(modelMinWidth, 0));
            minHeight = Math.Ceiling(Math.Max(modelMinHeight, 0));
            // The button only grows to fit a larger minimum; it never shrinks below its current
            // size here.
            width = Math.Ceiling(Math.Max(width, minWidth));
            height = Math.Ceiling(Math.Max(height, minHeight));

            return new SizeWithMinimums(width, height, minWidth, minHeight);
        }

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                if (ControlsDesignFeatureToggles.AreUserConfigurableThemeColorsEnabled)
                {
                    using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                    {
                        // add commands for Color Roles that can be overriden for button
                        BooleanControlCommands.AddOverrideableColorCommands(context,
                            context.Selection.All(x => !IsImageButtonModel(x)),
                            BooleanControlCommands.FalseBackgroundCommand,
                            BooleanControlCommands.BorderCommand);
                    }
                }
                using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
                {
                    using (context.AddGroup(BooleanControlCommands.ButtonShapeCommand, ComboBoxLayoutFactory.ForConfigurationPane))
                    {
                        context.Add(BooleanControlCommands.ButtonShapeSquareCommand);
                        context.Add(BooleanControlCommands.ButtonShapeRoundCommand);
                        context.Add(BooleanControlCommands.ButtonShapeArrowCommand);
                    }
                    using (context.AddGroup(BooleanControlCommands.ArrowDirectionCommand, ComboBoxLayoutFactory.ForConfigurationPane))
                    {
                        context.Add(BooleanControlCommands.ArrowDirectionUpCommand);
                        context.Add(BooleanControlCommands.ArrowDirectionRightCommand);
                        context.Add(BooleanControlCommands.ArrowDirectionDownCommand);
                        context.Add(BooleanControlCommands.ArrowDirectionLeftCommand);
                    }
                    // Stretch modes only make sense for images, so they are shown only when every
                    // selected item is an image button.
                    if (context.Selection.All(IsImageButtonModel))
                    {
                        using (context.AddGroup(BooleanControlCommands.StretchModeCommand, ComboBoxLayoutFactory.ForConfigurationPane))
                        {
                            context.Add(BooleanControlCommands.StretchModeNoneCommand);
                            context.Add(BooleanControlCommands.StretchModeUniformCommand);
                            context.Add(BooleanControlCommands.StretchModeUniformToFillCommand);
                            context.Add(BooleanControlCommands.StretchModeFillCommand);
                        }
                    }
                }
            }
        }
    }
}
