/*
 * Defines the designer view model for string controls, which keeps a StringControl view and its
 * StringControlModel in sync in both directions. Model-to-view updates go through SetProperty,
 * which maps each property name onto the control or its attached behaviors. View-to-model updates
 * go through a private TextBoxListener whose dependency property is two-way bound to the control's
 * unformatted string. Each change there calls UpdateTextFromView, which writes the model text
 * inside a user transaction. Font edits on the model grow or shrink the minimum height, and
 * sometimes the height, by the change in text line height.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.RuntimeSerialization;
using CommandHelpers = NationalInstruments.Core.CommandHelpers;
using VisualModel = NationalInstruments.SourceModel.VisualModel;
using NationalInstruments.Shell;
using System.Windows.Data;
using NationalInstruments.Controls.LabVIEW.Design;
using NationalInstruments.Controls.SourceModel;
using FontSettingHelpers = NationalInstruments.SourceModel.FontSettingHelpers;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// View model for the string control.
    /// </summary>
    public class StringControlViewModel : PanelControlViewModel
    {
        /// <summary>
        /// Created in CreateView and kept here so the listener and its binding stay alive as long
        /// as the view model.
        /// </summary>
        private TextBoxListener _listener;

        /// <summary>
        /// Construct a new instance
        /// </summary>
        /// <param name="model">The source model element to use</param>
        public StringControlViewModel(Element model)
            : base(model)
        {
        }

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri =>
            new ResourceUri(typeof(StringControlViewModel), string.Format(CultureInfo.InvariantCulture, "Resources/FrontPanel/NeutralString{0}", (Model as IDirectionalControl).GetValueOrDefault(c => c.Directionality)));

        /// <summary>
        /// Builds the adorner used to resize the control.
        /// </summary>
        /// <param name="softSelect">True if the control is being selected only due to its parents being selected. False if it was hit directly or selected directly.</param>
        /// <returns>The new resize adorner for the control.</returns>
        public override ResizeAdorner CreateResizeAdorner(bool softSelect)
        {
            // The drag handlers force the interactive template on while a resize drag runs and
            // turn it off when the drag completes.
            var resizeAdornerOptions = GetResizeAdornerOptions(softSelect);
            var resizeControl = new ResizeControl(resizeAdornerOptions);
            resizeControl.DragStarted += ResizeControlDragStarted;
            resizeControl.DragCompleted += ResizeControlDragCompleted;
            return new ResizeAdorner(View, EditControl, resizeAdornerOptions, resizeControl);
        }

        private void ResizeControlDragCompleted(object sender, DragCompletedEventArgs e)
        {
            if (ProxiedElement is StringControl stringControl)
            {
                InteractiveTemplateBehavior.SetForceInteractiveTemplate(stringControl, false);
            }
        }

        private void ResizeControlDragStarted(object sender, DragStartedEventArgs e)
        {
            if (ProxiedElement is StringControl stringControl)
            {
                InteractiveTemplateBehavior.SetForceInteractiveTemplate(stringControl, true);
            }
        }

        /// <inheritdoc />
        public override object CreateView()
        {
            var stringControl = new StringControl();
            // These behaviors set up unformatted-string support, the default (unescaped) display
            // and newline line endings. The model text is pushed in later through SetProperty.
            StringControlBehavior.SetUseStringControlExtensions(stringControl, true);
            StringControlBehavior.SetTextDisplayMode(stringControl, TextDisplayMode.Default);
            StringControlBehavior.SetUseNewLineForLineEndings(stringControl, true);
            // The listener is constructed before ViewModel is assigned. As a result, the initial
            // Text copy and the binding set up in its constructor cannot call UpdateTextFromView,
            // because OnTextChanged skips a null ViewModel.
            _listener = new TextBoxListener(stringControl);
            _listener.ViewModel = this;
            PlatformVisual boundsVisual = null;
            // Focus behavior is bounded by the edit panel when an EditControl exists. Otherwise it
            // gets null.
            if (EditControl != null)
            {
                boundsVisual = EditControl.EditPanel;
            }

            ControlFocusBehavior.SetIsAttachedControlFocusBehavior(stringControl, boundsVisual);
            var font = Model.Font;
            stringControl.TextDecorations = font.AsWpfTextDecorations;
            return stringControl;
        }

        /// <summary>
        /// Called for every text change coming from the view. Unchanged text is skipped so that no
        /// empty transaction is opened.
        /// </summary>
        private void UpdateTextFromView(string newText)
        {
            var stringControlModel = (StringControlModel)Model;
            var stringControl = (StringControl)ProxiedElement;

            if (newText != stringControlModel.Text)
            {
                // BeginTransactionIfNecessary can return null, hence the null-conditional Commit.
                // In that case the assignment is left to whatever transaction is already open.
                using (var transaction = stringControlModel.TransactionManager.BeginTransactionIfNecessary("Update value", TransactionPurpose.User))
                {
                    stringControlModel.Text = newText;
                    transaction?.Commit();
                }
            }
        }

        /// <summary>
        /// Decides whether a new minimum height can be applied without changing the height. A
        /// multi-line control keeps its height whenever the height is still above the new minimum.
        /// A single-line control sitting exactly at its minimum returns false, so its height
        /// follows the font. For example, with Height 40, MinHeight 16 and a new minimum of 18, the
        /// result is true. With Height 16 and MinHeight 16, the result is false, and both values
        /// become 18.
        /// </summary>
        private bool ShouldChangeMinHeightOnly(float newMinHeight)
        {
            if (CanContainMultipleLines())
            {
                return newMinHeight < Model.Height;
            }

            //If the current height is the default height, do not resize.
            if (Model.Height == Model.MinHeight)
            {
                return false;
            }

            return Model.Height > newMinHeight;
        }

        private bool CanContainMultipleLines()
        {
            var stringControlModel = (StringControlModel)Model;
            // The control counts as multi-line when wrapping is on or the text already holds a
            // newline.
            return stringControlModel.WordWrap || stringControlModel.Text.Contains("\n");
        }

        /// <summary>
        /// Handle property changed
        /// </summary>
        /// <param name="modelElement"></param>
        /// <param name="propertyName"></param>
        /// <param name="transactionItem"></param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName,
            TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            if (propertyName == nameof(Model.Font) || propertyName == "FontFamily" ||
                propertyName == "FontSize" || propertyName == "FontStyle")
            {
                // Undo and redo, and transactions that are not property edits, are ignored. Only a
                // fresh edit adjusts the height.
                if (transactionItem.State == TransactionState.RolledBack ||
                    transactionItem.State == TransactionState.RolledForward ||
                    !(transactionItem is PropertyTransactionItem))
                {
                    return;
                }

                var oldFont = GetOldFontWhenFontChanged(transactionItem);
                if (oldFont == Model.Font)
                {
                    return;
                }

                var oldMinHeight = FontSettingHelpers.CalculateMinHeight(oldFont);
                // The change is measured from the old line height rounded up. Take an old height
                // of 15.3 and a new height of 18.0. The raw difference is 18.0 - 15.3 = 2.7, and
                // the round-up gap is 16 - 15.3 = 0.7, so the change is 2.7 - 0.7 = 2.0.
                var changeInTextHeight = FontSettingHelpers.CalculateMinHeight(Model.Font) - oldMinHeight
                    - (float)(Math.Ceiling(oldMinHeight) - oldMinHeight);

                // The new minimum is the current MinHeight plus the change, but never below the
                // model's default MinHeight. For example, 16 + 2.0 = 18.
                var newMinimumHeight = Math.Max(Model.MinHeight + changeInTextHeight,
                    (float)Model.DefaultValue(VisualModel.MinHeightSymbol));

                if (ShouldChangeMinHeightOnly(newMinimumHeight))
                {
                    // Both branches run through TransactViewControlsSizeBehavior, so the size
                    // change is recorded as one transaction. The else branch may also shrink
                    // Height when the font gets smaller.
                    TransactionManager.TransactViewControlsSizeBehavior("Change control minimum height", () =>
                        Model.MinHeight = newMinimumHeight);
                }
                else
                {
                    TransactionManager.TransactViewControlsSizeBehavior("Change control height and minimum height",
                        () =>
                        {
                            Model.Height = newMinimumHeight;
                            Model.MinHeight = newMinimumHeight;
                        });
                }

                // Only a whole Font or FontStyle change can alter the decorations, so FontFamily
                // and FontSize skip this step.
                if (propertyName == nameof(Model.Font) || propertyName == "FontStyle")
                {
                    if (ProxiedElement is StringControl stringControl)
                    {
                        stringControl.TextDecorations = Model.Font.AsWpfTextDecorations;
                    }
                }
            }
        }

        /// <summary>
        /// Sets a runtime property value
        /// </summary>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            var stringControl = ProxiedElement as StringControl;
            switch (identifier.Name)
            {
                case "VerticalScrollBarVisibility":
                    stringControl.VerticalScrollBarVisibility = ScrollBarVisibilityHelper.GetScrollBarVisibility((SMScrollBarVisibility)value);
                    break;
                case "HorizontalScrollBarVisibility":
                    stringControl.HorizontalScrollBarVisibility = ScrollBarVisibilityHelper.GetScrollBarVisibility((SMScrollBarVisibility)value);
                    break;
                case "Text":
                    StringControlBehavior.SetUnformattedString(stringControl, (string)value);
                    break;
                case "IsReadOnly":
                    // The designer view is always left editable. The model's read-only flag is
                    // shown only through the render indicator.
                    stringControl.IsReadOnly = false;
                    ViewAppearance.SetRenderIndicator(stringControl, (bool)value);
                    break;
                case "AcceptsReturn":
                    stringControl.AcceptsReturn = (bool)value;
                    // With AcceptsReturn on, the focus behavior requires a modifier key. With it
                    // off, the requirement is cleared.
                    if (stringControl.AcceptsReturn)
                    {
                        ControlFocusBehavior.SetModifierRequirement(stringControl, true);
                    }
                    else
                    {
                        ControlFocusBehavior.SetModifierRequirement(stringControl, false);
                    }

                    break;
                case "SelectionBrush":
                    // A value that is not an SMBrush sets SelectionBrush to null.
                    stringControl.SelectionBrush = (value as SMBrush)?.AsBrush;
                    break;
                case "TypeToReplace":
                    stringControl.SelectOnFocus = (bool)value;
                    break;
                case "WordWrap":
                    // InvalidateVisual makes the control redraw after the wrap mode changes.
                    stringControl.TextWrapping = (bool)value ? TextWrapping.Wrap : TextWrapping.NoWrap;
                    stringControl.InvalidateVisual();
                    break;
                case "TextDisplayMode":
                    // Only SMTextDisplayMode.Escaped turns on escaped display. Any other value
                    // falls back to default display.
                    StringControlBehavior.SetTextDisplayMode(stringControl,
                        SMTextDisplayMode.Escaped.Equals(value)
                            ? TextDisplayMode.Escaped
                            : TextDisplayMode.Default);
                    break;
                case "TextAlignment":
                    stringControl.TextAlignment = SMTextAlignmentConverter.ToTextAlignment((SMTextAlignment)value);
                    break;
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <summary>
        /// Create menu and toolbar commands for this view model.
        /// </summary>
        /// <param name="context">CommandPresentationContext object with which to register commands</param>
        public override void CreateCommandContent(NationalInstruments.Core.ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    // The default-value text box is 53 units tall, with its label placed above it.
                    context.Add(StringCommands.BindStringDefaultValueCommand, new TextBoxFactory
                    {
                        Height = 53,
                        LabelOrientation = Orientation.Vertical
                    });
                    context.Add(StringCommands.EnterKeyBehaviorCommandInstance, ChoiceRadioGroupFactory.ForConfigurationPane);
                    context.Add(StringCommands.TypeToReplaceCommand, CheckBoxFactory.ForConfigurationPane);
                    context.Add(CommandHelpers.SeparatorItem);
                }

                using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                using (context.AddGroup(ContentFontSettingCommand.ContentFontSubgroupCommand))
                {
                    context.Add(StringCommands.WrappingCommand, CheckBoxFactory.ForConfigurationPane);
                }

                using (context.AddGroup(ConfigurationPaneCommands.FormatGroupCommand))
                {
                    context.Add(StringCommands.EscapeTextCommand, CheckBoxFactory.ForConfigurationPane);
                }

                using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
                {
                    context.Add(StringCommands.HorizontalScrollBarVisibilityCommand, ChoiceRadioGroupFactory.ForConfigurationPane);
                    context.Add(StringCommands.VerticalScrollBarVisibilityCommand, ChoiceRadioGroupFactory.ForConfigurationPane);
                }
            }
        }

        /// <inheritdoc />
        public override PlatformImage GetContentPlaceholderImage(string name, SMRect bounds)
        {
            // The placeholder renders the model's current text with its font and foreground color,
            // always left-aligned whatever TextAlignment the model has.
            return ControlEditInitializeHelpers.CreateImageFromContent(Model, bounds,
                ((StringControlModel) Model).Text, Model.Font, new SMSolidColorBrush(Model.Foreground), System.Windows.TextAlignment.Left);
        }

        /// <summary>
        /// Bridges the control's text back to the view model. Its Text dependency property is
        /// two-way bound to StringControlBehavior.UnformattedStringProperty on the text box, so any
        /// change there raises OnTextChanged.
        /// </summary>
        private class TextBoxListener : DependencyObject
        {
            public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
                "Text",
                typeof(string),
                typeof(TextBoxListener),
                new PropertyMetadata(OnTextChanged));

            public StringControlViewModel ViewModel { get; set; }

            public TextBoxListener(TextBox textBox)
            {
                // Text is seeded from the control's current unformatted string before the binding
                // is attached.
                Text = StringControlBehavior.GetUnformattedString(textBox);

                var textBinding = new Binding("Text");
                textBinding.Source = this;
                textBinding.Mode = BindingMode.TwoWay;

                textBox.SetBinding(StringControlBehavior.UnformattedStringProperty, textBinding);
                textBox.LostKeyboardFocus += OnTextBoxLostFocus;
            }

            public string Text
            {
                get { return (string)GetValue(TextProperty); }
                set { SetValue(TextProperty, value); }
            }

            private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
            {
                var listener = d as TextBoxListener;
                if (listener != null)
                {
                    if (listener.ViewModel != null)
                    {
                        // The new value is passed on only after a ViewModel has been assigned.
                        // UpdateTextFromView then skips any text that matches the model.
                        listener.ViewModel.UpdateTextFromView((string)e.NewValue);
                    }
                }
            }

            /// <summary>
            /// On focus loss the binding on TextBox.TextProperty is pushed to its source. This runs
            /// only when a ViewModel is set and the sender is a TextBox with such a binding.
            /// </summary>
            private void OnTextBoxLostFocus(object sender, RoutedEventArgs e)
            {
                // The keyboard lost focus, which means the string has been updated with the current text value. 
                if (ViewModel != null)
                {
                    TextBox textBox = sender as TextBox;
                    if (textBox != null)
                    {
                        System.Windows.Data.BindingExpression bindingExpression = textBox.GetBindingExpression(TextBox.TextProperty);
                        if (bindingExpression != null)
                        {
                            bindingExpression.UpdateSource();
                        }
                    }
                }
            }
        }
    }
}
