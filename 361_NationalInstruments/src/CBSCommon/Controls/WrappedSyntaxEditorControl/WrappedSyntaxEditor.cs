/*
 * A SyntaxEditor that also acts as a command source: its text is bound two way to the Text of its
 * own TextCommandParameter, and each update pushed to that parameter executes the bound command.
 * The Command, CommandParameter, CommandTarget and State dependency properties back the
 * ICommandSourceEx members. A hooked command's CanExecuteChanged drives IsEnabled, and IsEnabled
 * in turn swaps the foreground between the theme's enabled and disabled brushes. DocumentLanguage
 * forwards to the document's language, and the static constructor replaces editor UI strings with
 * localized text once per type.
 */
using System.Windows;
using System.Windows.Input;
using QuaneniaSoftware.Products.SyntaxEditor;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Core;
using NationalInstruments.ConfigurationUI.Resources;
using NationalInstruments.Shell;
using QuaneniaSoftware.Windows.Themes;
using System.Windows.Data;
using System.Windows.Media;
using System;

namespace NationalInstruments.CBSCommon.Controls.WrappedSyntaxEditorControl
{
    // Adding a wrapper for SyntaxEditor so it could be used with Binding consistently
    public class WrappedSyntaxEditor : SyntaxEditor, ICommandSourceEx
    {
        /// <summary>
        /// Registered with a change callback, so setting the property, including through a binding,
        /// updates Document.Language.
        /// </summary>
        public static readonly DependencyProperty DocumentLanguageProperty =
            DependencyProperty.Register(nameof(DocumentLanguage), typeof(ISyntaxLanguage), typeof(WrappedSyntaxEditor),
                new FrameworkPropertyMetadata(LanguageChanged));

        /// <summary>
        /// Both brushes are looked up once in the constructor and reused on every enabled-state
        /// change.
        /// </summary>
        private readonly SolidColorBrush _enabledForegroundBrush;
        private readonly SolidColorBrush _disabledForegroundBrush;

        /// <summary>
        /// SR.SetCustomString is a static call, so it runs once when the type initializes rather
        /// than once per instance.
        /// </summary>
        static WrappedSyntaxEditor()
        {
            SetCustomString();
        }

        private static void SetCustomString()
        {
            SR.SetCustomString("UIIntelliPromptCompletionListNoItemsText", LocalizedStrings.WrappedSyntaxEditor_UIIntelliPromptCompletionListNoItemsText);
            SR.SetCustomString("UIMenuItemUndoText", LocalizedStrings.WrappedSyntaxEditor_DefaultContextMenu_UndoMenuItem_Text);
            SR.SetCustomString("UIMenuItemRedoText", LocalizedStrings.WrappedSyntaxEditor_DefaultContextMenu_RedoMenuItem_Text);
            SR.SetCustomString("UIMenuItemCutText", LocalizedStrings.WrappedSyntaxEditor_DefaultContextMenu_CutMenuItem_Text);
            SR.SetCustomString("UIMenuItemCopyText", LocalizedStrings.WrappedSyntaxEditor_DefaultContextMenu_CopyMenuItem_Text);
            SR.SetCustomString("UIMenuItemPasteText", LocalizedStrings.WrappedSyntaxEditor_DefaultContextMenu_PasteMenuItem_Text);
            SR.SetCustomString("UIMenuItemDeleteText", LocalizedStrings.WrappedSyntaxEditor_DefaultContextMenu_DeleteMenuItem_Text);
            SR.SetCustomString("UIMenuItemSelectAllText", LocalizedStrings.WrappedSyntaxEditor_DefaultContextMenu_SelectAllMenuItem_Text);
        }

        /// <summary>
        /// Runs after the dependency property value changes and copies the new value, null
        /// included, onto the document's language.
        /// </summary>
        private static void LanguageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((WrappedSyntaxEditor)d).Document.Language = (ISyntaxLanguage)e.NewValue;
        }

        public ISyntaxLanguage DocumentLanguage
        {
            get
            {
                return (ISyntaxLanguage)GetValue(DocumentLanguageProperty);
            }
            set
            {
                SetValue(DocumentLanguageProperty, value);
            }
        }

        public WrappedSyntaxEditor()
            : base()
        {
            // colors of the disabled control and the enabled control are different.
            _enabledForegroundBrush = FindResource(AssetResourceKeys.ControlForegroundNormalBrushKey) as SolidColorBrush;
            // FindResource throws when a key is missing. The as cast leaves a brush field null if
            // the resource found is not a SolidColorBrush.
            _disabledForegroundBrush = FindResource(AssetResourceKeys.ControlForegroundDisabledBrushKey) as SolidColorBrush;

            // Set in the constructor, before InitializeCommandParameter binds TextProperty two
            // way.
            base.IsTextDataBindingEnabled = true;
            // Handle the color change when the control is enabled/disabled.
            IsEnabledChanged += OnIsEnabledChanged;
            //KeyBindings table fix up
            InputBindings.Add(new KeyBinding(DocumentCommands.Undo, Key.Z, ModifierKeys.Control));
            // Ctrl+Z is bound to Undo above, while Ctrl+Y and Ctrl+Shift+Z both map to Redo.
            InputBindings.Add(new KeyBinding(DocumentCommands.Redo, Key.Y, ModifierKeys.Control));
            InputBindings.Add(new KeyBinding(DocumentCommands.Redo, Key.Z, ModifierKeys.Control | ModifierKeys.Shift));
        }

        private void OnIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            // Reacts only when the sender is this editor type; NewValue is the enabled state after
            // the change.
            if (sender is WrappedSyntaxEditor)
            {
                if ((bool)dependencyPropertyChangedEventArgs.NewValue) // if the control is enabled
                {
                    Foreground = _enabledForegroundBrush;
                }
                else
                {
                    Foreground = _disabledForegroundBrush; // if the control is disabled
                }
            }
        }

        /// <summary>
        /// WrappedSyntaxEditorFactory calls this right after creating the editor. It creates a
        /// fresh TextCommandParameter and binds the editor's Text two way to that parameter's Text.
        /// The given trigger decides when edits reach the parameter: PropertyChanged on every text
        /// change, or LostFocus when focus leaves.
        /// </summary>
        public void InitializeCommandParameter(UpdateSourceTrigger updateSourceTrigger)
        {
            CommandParameter = new TextCommandParameter();
            var binding = new Binding("CommandParameter.Text")
            {
                RelativeSource = RelativeSource.Self,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = updateSourceTrigger,
                NotifyOnSourceUpdated = true,
                NotifyOnTargetUpdated = true
            };
            // NotifyOnSourceUpdated makes the binding raise SourceUpdated each time edited text is
            // written to the parameter, and this handler turns that event into a command
            // execution.
            Binding.AddSourceUpdatedHandler(this, OnBindingUpdated);
            SetBinding(SyntaxEditor.TextProperty, binding);
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);

            // A third quick click gives ClickCount 3. The base handler has already run, so the
            // whole current view line is then selected and the event is marked handled to stop
            // later handlers.
            if (e.ClickCount == 3)
            {
                // select full line
                var singleLineRange = new QuaneniaSoftware.Text.TextRange(ActiveView.CurrentViewLine.StartOffset, ActiveView.CurrentViewLine.EndOffset);
                ActiveView.Selection.SelectRange(singleLineRange);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Collapses the selection when the control loses keyboard focus.
        /// </summary>
        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);
            ActiveView.Selection.Collapse();
        }

        private void OnBindingUpdated(object sender, DataTransferEventArgs e)
        {
            // SourceUpdated can come from any binding on this element, so only transfers for the
            // Text target property execute the command.
            if (e.Property.Name == "Text")
            {
                CommandHelpers.ExecuteCommandSource(this);
            }
        }
    #region "ICommandSourceEx" Implementation

        /// <summary>
        /// The change callback moves CanExecuteChanged handling from the old command to the new
        /// one.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
                    DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(WrappedSyntaxEditor),
                        new FrameworkPropertyMetadata((ICommand)null, OnCommandChanged));

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register(nameof(CommandParameter), typeof(object), typeof(WrappedSyntaxEditor),
                new PropertyMetadata(null, OnCommandParameterChanged));

        public static readonly DependencyProperty CommandTargetProperty =
            DependencyProperty.Register(nameof(CommandTarget), typeof(IInputElement), typeof(WrappedSyntaxEditor),
                new PropertyMetadata(null));

        public static readonly DependencyProperty StateProperty =
                DependencyProperty.Register(nameof(State), typeof(string), typeof(WrappedSyntaxEditor),
                    new PropertyMetadata(null));

        public ICommand Command
        {
            get
            {
                return (ICommand)GetValue(CommandProperty);
            }
            set
            {
                SetValue(CommandProperty, value);
            }
        }

        public object CommandParameter
        {
            get
            {
                return GetValue(CommandParameterProperty);
            }
            set
            {
                SetValue(CommandParameterProperty, value);
            }
        }

        public IInputElement CommandTarget
        {
            get
            {
                return (IInputElement)GetValue(CommandTargetProperty);
            }
            set
            {
                SetValue(CommandTargetProperty, value);
            }
        }

        public string State
        {
            get
            {
                return (string)GetValue(StateProperty);
            }
            set
            {
                SetValue(StateProperty, value);
            }
        }

        /// <summary>
        /// First detaches from the old command, then lets BaseCommandParameter handle the change,
        /// then attaches to the new command. Attaching calls UpdateCanExecute, so IsEnabled
        /// reflects the new command at once.
        /// </summary>
        private static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var commandSource = (WrappedSyntaxEditor)d;
            var oldCommand = (ICommand)e.OldValue;
            var newCommand = (ICommand)e.NewValue;

            if (oldCommand != null)
            {
                commandSource.UnhookCommand(oldCommand);
            }

            // Only do this after we've removed the handler above so that we don't have to do the
            // work of updating the behaviors twice.
            BaseCommandParameter.HandleCommandChanged(d, e);

            if (newCommand != null)
            {
                commandSource.HookCommand(newCommand);
            }
        }

        /// <summary>
        /// Holds the delegate given to the current command so that the same instance can be removed
        /// later. A single field means at most one command is hooked at a time.
        /// </summary>
        private EventHandler _canExecuteChangedHandler;

        private void HookCommand(ICommand command)
        {
            _canExecuteChangedHandler = (o, args) =>
            {
                UpdateCanExecute();
            };

            command.CanExecuteChanged += _canExecuteChangedHandler;
            // Called right away so that IsEnabled matches the new command without waiting for its
            // first CanExecuteChanged.
            UpdateCanExecute();
        }

        private void UnhookCommand(ICommand command)
        {
            if (_canExecuteChangedHandler != null)
            {
                command.CanExecuteChanged -= _canExecuteChangedHandler;
                _canExecuteChangedHandler = null;
            }

            // Recomputed even when nothing was unhooked, so IsEnabled follows the command source's
            // current state.
            UpdateCanExecute();
        }

        private static void OnCommandParameterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var commandSource = (WrappedSyntaxEditor)d;
            var oldCommandParameter = e.OldValue;
            var newCommandParameter = e.NewValue;

            // Forwards the parameter change to BaseCommandParameter, the same helper that handles
            // command changes.
            BaseCommandParameter.HandleCommandParameterChanged(d, e);
        }

        private void UpdateCanExecute()
        {
            // Setting IsEnabled raises IsEnabledChanged when the value actually changes, and
            // OnIsEnabledChanged then swaps the foreground brush.
            IsEnabled = NationalInstruments.Core.CommandHelpers.CanExecuteCommandSource(this);
        }
#endregion
    }
}
