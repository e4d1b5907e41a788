using System.Collections.Generic;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.Shell;
using NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Restricted.TextCode.Editor.ViewModel;

namespace NationalInstruments.TextCode.Editor.ViewModel.Internal
{
    /// <summary>
    /// When the view presenter is being constructed this adds command bindings and input bindings
    /// for the text code editor.  These bindings are added to the command bindings and input bindings
    /// that are passed in.  The command bindings are leveraged by the menu item commands and the input bindings
    /// are what enables edit site bindings for keyboard shortcuts
    /// </summary>
    internal class TextCodeCommandInputBindingHelper
    {
        /// <summary>
        /// Adds the editing and debugging command bindings and their keyboard shortcuts.
        /// </summary>
        /// <param name="commandBindings">The command bindings collection to add to.</param>
        /// <param name="inputBindings">The input bindings collection to add to.</param>
        internal void AddBindingsForNodeOrDocuments(
            CommandBindingCollection commandBindings,
            InputBindingCollection inputBindings)
        {
            // This binding is created with no Executed or CanExecute handlers attached. The key
            // binding below only supplies the gesture that raises the command.
            commandBindings.Add(new CommandBinding(TextCodeEditorCommands.CommentSelectionCommand));
            inputBindings.Add(
                new KeyBinding(
                    TextCodeEditorCommands.CommentSelectionCommand,
                    Key.C,
                    ModifierKeys.Control | ModifierKeys.Shift));

            commandBindings.Add(new CommandBinding(TextCodeEditorCommands.UncommentSelectionCommand));
            inputBindings.Add(
                new KeyBinding(
                    TextCodeEditorCommands.UncommentSelectionCommand,
                    Key.U,
                    ModifierKeys.Control | ModifierKeys.Shift));
            // These snippet commands get command bindings but no key gesture, so they are reached
            // only through menus or direct command invocation.
            commandBindings.Add(new CommandBinding(TextCodeEditorCommands.InsertCodeSnippetCommand));
            commandBindings.Add(new CommandBinding(TextCodeEditorCommands.SurroundWithCodeSnippetCommand));

            commandBindings.Add(new CommandBinding(TextCodeEditorCommands.CreateCollapsibleRegionCommand));
            inputBindings.Add(
                new KeyBinding(
                    TextCodeEditorCommands.CreateCollapsibleRegionCommand,
                    Key.H,
                    ModifierKeys.Control | ModifierKeys.Shift));

            commandBindings.Add(new CommandBinding(TextCodeEditorCommands.RemoveCollapsibleRegionCommand));
            inputBindings.Add(
                new KeyBinding(
                    TextCodeEditorCommands.RemoveCollapsibleRegionCommand,
                    Key.R,
                    ModifierKeys.Control | ModifierKeys.Shift));

            commandBindings.Add(new CommandBinding(TextCodeEditorCommands.ToggleCollapsedRegionCommand));
            inputBindings.Add(
                new KeyBinding(
                    TextCodeEditorCommands.ToggleCollapsedRegionCommand,
                    Key.E,
                    ModifierKeys.Control | ModifierKeys.Shift));

            // Debugging: Command Bindings are not needed, only InputBindings

            inputBindings.Add(new KeyBinding(DebuggingCommands.Abort, new KeyGesture(Key.OemPeriod, ModifierKeys.Control)));
            // Both the fixed function key and the command's own Shortcut gesture are bound, so F11
            // steps in even when that Shortcut is a different gesture. If the two match, the
            // collection simply holds two equal bindings.
            inputBindings.Add(new KeyBinding(DebuggingCommands.StepIn, Key.F11, ModifierKeys.None));
            inputBindings.Add(new KeyBinding(DebuggingCommands.StepIn, DebuggingCommands.StepIn.Shortcut.Key, DebuggingCommands.StepIn.Shortcut.Modifiers));
            inputBindings.Add(new KeyBinding(DebuggingCommands.StepOver, Key.F10, ModifierKeys.None));
            inputBindings.Add(new KeyBinding(DebuggingCommands.StepOver, DebuggingCommands.StepOver.Shortcut.Key, DebuggingCommands.StepOver.Shortcut.Modifiers));
            // Shift+F11 steps out and plain F11 steps in. The Shift modifier keeps the two
            // separate.
            inputBindings.Add(new KeyBinding(DebuggingCommands.StepOut, Key.F11, ModifierKeys.Shift));
            inputBindings.Add(new KeyBinding(DebuggingCommands.StepOut, DebuggingCommands.StepOut.Shortcut.Key, DebuggingCommands.StepOut.Shortcut.Modifiers));
            // Plain F9 toggles a breakpoint and Ctrl+F9 enables one. Only the Control modifier
            // tells the two apart.
            inputBindings.Add(new KeyBinding(DebuggingCommands.ToggleBreakpoint, Key.F9, ModifierKeys.None));
            inputBindings.Add(new KeyBinding(DebuggingCommands.EnableBreakpoint, Key.F9, ModifierKeys.Control));
        }

        /// <summary>
        /// Adds the bindings.
        /// </summary>
        /// <param name="commandBindings">The command bindings.</param>
        /// <param name="inputBindings">The input bindings.</param>
        internal void AddBindings(CommandBindingCollection commandBindings, InputBindingCollection inputBindings)
        {
            // This overload adds only the shared editing and debugging bindings. Calling both
            // overloads on the same collections would add those shared bindings twice.
            AddBindingsForNodeOrDocuments(commandBindings, inputBindings);           
        }

        /// <summary>
        /// Adds the editing and debugging bindings, plus the find, go to line and save all bindings.
        /// </summary>
        /// <param name="selectedViewModels">The selected view models.</param>
        /// <param name="host">The host object.</param>
        /// <param name="documentEditSite">The document edit site.</param>
        /// <param name="commandBindings">The command bindings collection to add to.</param>
        /// <param name="inputBindings">The input bindings collection to add to.</param>
        internal void AddBindings(
            IEnumerable<IViewModel> selectedViewModels,
            ICompositionHost host,
            DocumentEditSite documentEditSite,
            CommandBindingCollection commandBindings,
            InputBindingCollection inputBindings)
        {            
            // The shared bindings come first. Find, go to line and save all are added only for
            // this document-level overload.
            AddBindingsForNodeOrDocuments(commandBindings, inputBindings);
            commandBindings.Add(new CommandBinding(TextCodeEditorCommands.DisplayFindBoxCommand));
            inputBindings.Add(
                new KeyBinding(
                    TextCodeEditorCommands.DisplayFindBoxCommand,
                    Key.F,
                    ModifierKeys.Control));

            // Ctrl+G activates the status bar line text box used for go to line.
            commandBindings.Add(new CommandBinding(TextCodeEditorCommands.ActivateStatusBarLineTextBoxCommand));
            inputBindings.Add(
                new KeyBinding(
                    TextCodeEditorCommands.ActivateStatusBarLineTextBoxCommand,
                    Key.G,
                    ModifierKeys.Control));
           
            // Only an input binding is added for save all, and no command binding for it is added
            // to these collections.
            inputBindings.Add(new InputBinding(ShellCommands.SaveAll, new KeyGesture(Key.S, ModifierKeys.Control | ModifierKeys.Shift)));
            // The F3 family is distinguished purely by modifiers: none, Shift, Control and
            // Control+Shift. Changing one modifier can collide with a sibling binding.
            inputBindings.Add(new KeyBinding(FindCommands.FindNextCommand, Key.F3, ModifierKeys.None));
            inputBindings.Add(new KeyBinding(FindCommands.FindPreviousCommand, Key.F3, ModifierKeys.Shift));
            inputBindings.Add(new KeyBinding(FindCommands.FindCurrentForwardCommand, Key.F3, ModifierKeys.Control));
            inputBindings.Add(new KeyBinding(FindCommands.FindCurrentBackwardCommand, Key.F3, ModifierKeys.Control | ModifierKeys.Shift));
        }
    }
}
