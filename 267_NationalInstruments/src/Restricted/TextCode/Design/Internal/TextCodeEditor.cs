/*
 * Adapts a syntax editor control to a design surface that has its own selection tool, and replaces
 * the editor's keyboard and command tables with fixed lists. The mouse preview handlers check the
 * selection tool attached to this element: a right-click selects the editor's view element, and a
 * left-click is swallowed when other items are selected. Shift plus the mouse wheel is turned into
 * horizontal scroll commands. ResetInputBindings maps key chords to routed commands, and
 * ResetCommandBindings maps those commands to edit actions, so a chord has an effect here only if
 * its command also has a command binding. The CanScroll properties find the active view's scroll
 * bars, cache them together with the view they came from, and search again when the active view
 * changes.
 */
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Design;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal;

namespace NationalInstruments.Restricted.TextCode.Design.Internal
{
  /// <summary>
  /// Provides a Text Code syntax editor.
  /// </summary>
  internal class TextCodeEditor : SyntaxEditor
  {
    /// <summary>
    /// Initializes new instance of <see cref="TextCodeEditor"/> class.
    /// </summary>
    public TextCodeEditor()
    {
      // Sets the attached runtime hit-test flag on this control at construction, so it is in place
      // before the editor is first shown or hit-tested.
      DebuggingToolViewModel.SetIsRuntimeHitTestVisible(this, true);
    }

    /// <summary>
    /// Overridden function to handle mouse right down.
    /// </summary>
    /// <param name="e">The event arguments.</param>
    protected override void OnPreviewMouseRightButtonDown(MouseButtonEventArgs e)
    {
      // The base handling runs first, and the selection is adjusted afterwards; the event is never
      // marked handled here, so the right-click still reaches the editor and its context handling.
      base.OnPreviewMouseRightButtonDown(e);
      // The selection tool comes from an attached property on this element. When the editor is not
      // hosted under a selection tool this is null, and the click is left entirely to the base
      // editor.
      var selectionTool = SelectionToolViewModel.GetSelectionTool(this);
      // Acts only when the editor's own view model is not yet selected. Right-clicking an editor
      // that is already selected leaves the current selection as it is, and no refocus is
      // scheduled.
      if (selectionTool != null && !selectionTool.IsItemSelected(ViewElementViewModel.GetViewModel(this)))
      {
        // This prevents a element block and a cfb from both being selected at the same time.
        selectionTool.SelectItem(ViewElementViewModel.GetViewModel(this), true);

        // Need to put the keyboard focus back on the editor, so that we get a caret back.
        Dispatcher.BeginInvoke((Action)(() => { ActiveView.Focus(); }));
      }
    }

    ///<inheritdoc/>
    protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
    {
      // The base handler runs before the decision below, so the editor's own preview handling has
      // already happened even when the event is then marked handled.
      base.OnPreviewMouseLeftButtonDown(e);
      // A null selection tool skips the check, so the click is treated as an ordinary editor
      // click.
      var selectionTool = SelectionToolViewModel.GetSelectionTool(this);
      // Because && binds tighter than ||, the event is handled in two cases. Case one: the editor
      // is not selected and the selection is not empty, for example {block A}. Case two: the
      // editor is selected along with at least one other item, for example {editor, block A},
      // giving a count of 2. A selection of just {editor}, or an empty selection, lets the click
      // through to the editor. Marking the preview event handled keeps the usual left-button
      // handlers from getting the click.
      if (selectionTool != null && (!selectionTool.IsItemSelected(ViewElementViewModel.GetViewModel(this)) && !selectionTool.SelectedItems.IsEmpty() ||
        selectionTool.IsItemSelected(ViewElementViewModel.GetViewModel(this)) && selectionTool.SelectedItems.HasMoreThanOrExactly(2)))
      {
        // This prevents a element block and a cfb from both being selected at the same time.
        e.Handled = true;
      }
    }

    /// <inheritdoc/>
    protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
    {
      // The base wheel handling runs first; the Shift branch below only adds horizontal scrolling
      // and marks the event handled.
      base.OnPreviewMouseWheel(e);
      // Without Shift, nothing is changed and the wheel keeps its default vertical behaviour.
      if (KeyboardHelpers.IsShiftKeyDown())
      {
        // A negative Delta (wheel turned toward the user) scrolls right, and a positive Delta
        // scrolls left. For example, Delta -120 runs ScrollRight once per notch. A Delta of 0 runs
        // neither command but is still marked handled.
        if (e.Delta < 0)
        {
          // Executes the routed command with this editor as the target, so it reaches the
          // ScrollRight command binding registered in ResetCommandBindings.
          EditorCommands.ScrollRight.Execute(null, this);
        }
        else if (e.Delta > 0)
        {
          EditorCommands.ScrollLeft.Execute(null, this);
        }
        // Marking the preview event handled keeps the ordinary wheel handlers from also scrolling
        // vertically while Shift is held.
        e.Handled = true;
      }
    }

    /// <inheritdoc/>
    public override void ResetInputBindings()
    {
      // Clearing first drops every earlier binding, including any the base control installed. Only
      // the chords listed below then trigger editor commands, and calling this twice does not
      // duplicate bindings.
      base.InputBindings.Clear();
      // Copy has two chords, Ctrl+C and Ctrl+Insert. Both go to the same command, which
      // ResetCommandBindings binds to a copy action.
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.CopyToClipboard, Key.C, ModifierKeys.Control));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.CopyToClipboard, Key.Insert, ModifierKeys.Control));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.CutToClipboard, Key.X, ModifierKeys.Control));
      // Shift+Delete is an alternative cut chord. A KeyBinding matches its modifiers exactly, so
      // this does not clash with plain Delete or with Ctrl+Delete further down.
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.CutToClipboard, Key.Delete, ModifierKeys.Shift));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.PasteFromClipboard, Key.V, ModifierKeys.Control));
      // Shift+Insert pastes, Ctrl+Insert copies and plain Insert toggles overwrite mode. The three
      // Insert chords differ only in their modifiers.
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.PasteFromClipboard, Key.Insert, ModifierKeys.Shift));
      // Backspace is bound both with and without Shift, so typing corrections while Shift is held
      // still delete characters.
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.Backspace, Key.Back, ModifierKeys.None));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.Backspace, Key.Back, ModifierKeys.Shift));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.BackspaceToPreviousWord, Key.Back, ModifierKeys.Control));
      // Plain Delete uses the standard ApplicationCommands.Delete rather than the editor's own
      // Delete command. ResetCommandBindings binds both of them to a delete action, so either one
      // deletes.
      base.InputBindings.Add(new KeyBinding((ICommand)System.Windows.Input.ApplicationCommands.Delete, Key.Delete, ModifierKeys.None));
      // Ctrl+Shift+L deletes the line, while Ctrl+L alone makes the text lowercase further down.
      // Only the Shift modifier tells them apart.
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.DeleteLine, Key.L, ModifierKeys.Shift | ModifierKeys.Control));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.DeleteToNextWord, Key.Delete, ModifierKeys.Control));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.InsertLineBreak, Key.Return, ModifierKeys.None));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.InsertLineBreak, Key.Return, ModifierKeys.Shift));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.OpenLineAbove, Key.Return, ModifierKeys.Control));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.OpenLineBelow, Key.Return, ModifierKeys.Control | ModifierKeys.Shift));
      // Ctrl+Space requests auto-complete, and Ctrl+Shift+Space requests parameter info.
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.RequestIntelliPromptAutoComplete, Key.Space, ModifierKeys.Control));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.RequestIntelliPromptParameterInfoSession, Key.Space, ModifierKeys.Control | ModifierKeys.Shift));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.IncrementalSearch, Key.I, ModifierKeys.Control));
      // Tab and Shift+Tab are paired: the first inserts a tab stop or indents, the second removes
      // one or outdents.
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.InsertTabStopOrIndent, Key.Tab, ModifierKeys.None));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.MakeLowercase, Key.L, ModifierKeys.Control));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.MakeUppercase, Key.U, ModifierKeys.Control));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.RemoveTabStopOrOutdent, Key.Tab, ModifierKeys.Shift));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.ReverseIncrementalSearch, Key.I, ModifierKeys.Control | ModifierKeys.Shift));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.ToggleOverwriteMode, Key.Insert, ModifierKeys.None));
      // The T key carries three chords: Ctrl transposes characters, Ctrl+Shift transposes words,
      // and Ctrl+Alt+Shift transposes lines.
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.TransposeCharacters, Key.T, ModifierKeys.Control));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.TransposeLines, Key.T, ModifierKeys.Alt | ModifierKeys.Control | ModifierKeys.Shift));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.TransposeWords, Key.T, ModifierKeys.Control | ModifierKeys.Shift));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.MoveDown, Key.Down, ModifierKeys.None));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.MoveLeft, Key.Left, ModifierKeys.None));
      // Key.Next and Key.Prior are the Page Down and Page Up keys. The same two keys are reused
      // below with Ctrl to go to the visible bottom or top, and with Shift to extend the
      // selection.
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.MovePageDown, Key.Next, ModifierKeys.None));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.MovePageUp, Key.Prior, ModifierKeys.None));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.MoveRight, Key.Right, ModifierKeys.None));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.MoveToDocumentEnd, Key.End, ModifierKeys.Control));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.MoveToDocumentStart, Key.Home, ModifierKeys.Control));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.MoveToLineEnd, Key.End, ModifierKeys.None));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.MoveToLineStart, Key.Home, ModifierKeys.None));
      // Key.Oem6 is a layout-dependent key, the close-bracket key on a US layout. With Ctrl it
      // moves to the matching bracket, and with Ctrl+Shift it selects to it.
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.MoveToMatchingBracket, Key.Oem6, ModifierKeys.Control));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.MoveToNextWord, Key.Right, ModifierKeys.Control));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.MoveToPreviousWord, Key.Left, ModifierKeys.Control));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.MoveToVisibleBottom, Key.Next, ModifierKeys.Control));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.MoveToVisibleTop, Key.Prior, ModifierKeys.Control));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.MoveUp, Key.Up, ModifierKeys.None));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.ScrollDown, Key.Down, ModifierKeys.Control));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.ScrollUp, Key.Up, ModifierKeys.Control));
      // Key.Subtract and Key.Add are the numeric keypad minus and plus keys. The main-row minus
      // and plus keys do not trigger code block contract or expand.
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.CodeBlockSelectionContract, Key.Subtract, ModifierKeys.Control));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.CodeBlockSelectionExpand, Key.Add, ModifierKeys.Control));
      // Escape goes to the CollapseSelection command. ResetCommandBindings binds that command to
      // the local CollapseOrHideAction rather than to a library action.
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.CollapseSelection, Key.Escape, ModifierKeys.None));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.SelectAll, Key.A, ModifierKeys.Control));
      // Alt+Shift with the arrow keys extends a block selection. Adding Ctrl to left and right
      // moves that selection by words.
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.SelectBlockDown, Key.Down, ModifierKeys.Alt | ModifierKeys.Shift));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.SelectBlockLeft, Key.Left, ModifierKeys.Alt | ModifierKeys.Shift));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.SelectBlockRight, Key.Right, ModifierKeys.Alt | ModifierKeys.Shift));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.SelectBlockToNextWord, Key.Right, ModifierKeys.Alt | ModifierKeys.Control | ModifierKeys.Shift));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.SelectBlockToPreviousWord, Key.Left, ModifierKeys.Alt | ModifierKeys.Control | ModifierKeys.Shift));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.SelectBlockUp, Key.Up, ModifierKeys.Alt | ModifierKeys.Shift));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.SelectDown, Key.Down, ModifierKeys.Shift));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.SelectLeft, Key.Left, ModifierKeys.Shift));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.SelectPageDown, Key.Next, ModifierKeys.Shift));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.SelectPageUp, Key.Prior, ModifierKeys.Shift));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.SelectRight, Key.Right, ModifierKeys.Shift));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.SelectToDocumentEnd, Key.End, ModifierKeys.Control | ModifierKeys.Shift));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.SelectToDocumentStart, Key.Home, ModifierKeys.Control | ModifierKeys.Shift));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.SelectToLineEnd, Key.End, ModifierKeys.Shift));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.SelectToLineStart, Key.Home, ModifierKeys.Shift));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.SelectToMatchingBracket, Key.Oem6, ModifierKeys.Control | ModifierKeys.Shift));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.SelectToNextWord, Key.Right, ModifierKeys.Control | ModifierKeys.Shift));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.SelectToPreviousWord, Key.Left, ModifierKeys.Control | ModifierKeys.Shift));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.SelectToVisibleBottom, Key.Next, ModifierKeys.Control | ModifierKeys.Shift));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.SelectToVisibleTop, Key.Prior, ModifierKeys.Control | ModifierKeys.Shift));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.SelectUp, Key.Up, ModifierKeys.Shift));
      // Ctrl+M formats the whole document, and Ctrl+Shift+M formats only the selection.
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.FormatDocument, Key.M, ModifierKeys.Control));
      base.InputBindings.Add(new KeyBinding((ICommand)EditorCommands.FormatSelection, Key.M, ModifierKeys.Control | ModifierKeys.Shift));
    }

    /// <inheritdoc/>
    public override void ResetCommandBindings()
    {
      // Clearing first leaves only the bindings below. A routed command that reaches this editor
      // does nothing here unless it appears in this list. Each binding gets a new action instance
      // from CreateCommandBinding.
      base.CommandBindings.Clear();
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.CopyAndAppendToClipboardAction().CreateCommandBinding((ICommand)EditorCommands.CopyAndAppendToClipboard));
      // Copy, cut, paste and delete are each bound twice, once for the standard
      // ApplicationCommands command and once for the editor's command. Both bindings use the same
      // action type, so a standard command sent by a menu and the editor's key chord do the same
      // thing.
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.CopyToClipboardAction().CreateCommandBinding((ICommand)System.Windows.Input.ApplicationCommands.Copy));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.CopyToClipboardAction().CreateCommandBinding((ICommand)EditorCommands.CopyToClipboard));
      // Several commands bound in this method, such as append-to-clipboard, cut line and delete
      // blank lines, have no chord in ResetInputBindings. They run only when the command is
      // executed directly.
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.CutAndAppendToClipboardAction().CreateCommandBinding((ICommand)EditorCommands.CutAndAppendToClipboard));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.CutLineToClipboardAction().CreateCommandBinding((ICommand)EditorCommands.CutLineToClipboard));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.CutToClipboardAction().CreateCommandBinding((ICommand)System.Windows.Input.ApplicationCommands.Cut));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.CutToClipboardAction().CreateCommandBinding((ICommand)EditorCommands.CutToClipboard));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.PasteFromClipboardAction().CreateCommandBinding((ICommand)System.Windows.Input.ApplicationCommands.Paste));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.PasteFromClipboardAction().CreateCommandBinding((ICommand)EditorCommands.PasteFromClipboard));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.BackspaceAction().CreateCommandBinding((ICommand)EditorCommands.Backspace));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.BackspaceToPreviousWordAction().CreateCommandBinding((ICommand)EditorCommands.BackspaceToPreviousWord));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.DeleteAction().CreateCommandBinding((ICommand)System.Windows.Input.ApplicationCommands.Delete));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.DeleteAction().CreateCommandBinding((ICommand)EditorCommands.Delete));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.DeleteBlankLinesAction().CreateCommandBinding((ICommand)EditorCommands.DeleteBlankLines));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.DeleteHorizontalWhitespaceAction().CreateCommandBinding((ICommand)EditorCommands.DeleteHorizontalWhitespace));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.DeleteLineAction().CreateCommandBinding((ICommand)EditorCommands.DeleteLine));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.DeleteToLineEndAction().CreateCommandBinding((ICommand)EditorCommands.DeleteToLineEnd));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.DeleteToLineStartAction().CreateCommandBinding((ICommand)EditorCommands.DeleteToLineStart));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.DeleteToNextWordAction().CreateCommandBinding((ICommand)EditorCommands.DeleteToNextWord));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.InsertLineBreakAction().CreateCommandBinding((ICommand)EditorCommands.InsertLineBreak));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.OpenLineAboveAction().CreateCommandBinding((ICommand)EditorCommands.OpenLineAbove));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.OpenLineBelowAction().CreateCommandBinding((ICommand)EditorCommands.OpenLineBelow));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.RequestIntelliPromptAutoCompleteAction().CreateCommandBinding((ICommand)EditorCommands.RequestIntelliPromptAutoComplete));
      // Of the IntelliPrompt sessions, only auto-complete and parameter info have chords.
      // Completion, quick info, insert snippet and surround-with run only when their commands are
      // executed directly.
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.RequestIntelliPromptCompletionSessionAction().CreateCommandBinding((ICommand)EditorCommands.RequestIntelliPromptCompletionSession));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.RequestIntelliPromptParameterInfoSessionAction().CreateCommandBinding((ICommand)EditorCommands.RequestIntelliPromptParameterInfoSession));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.RequestIntelliPromptQuickInfoSessionAction().CreateCommandBinding((ICommand)EditorCommands.RequestIntelliPromptQuickInfoSession));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.RequestIntelliPromptInsertSnippetSessionAction().CreateCommandBinding((ICommand)EditorCommands.RequestIntelliPromptInsertSnippetSession));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.RequestIntelliPromptSurroundWithSessionAction().CreateCommandBinding((ICommand)EditorCommands.RequestIntelliPromptSurroundWithSession));
      // The macro recording and playback commands are bound to actions but have no chords in
      // ResetInputBindings.
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.CancelMacroRecordingAction().CreateCommandBinding((ICommand)EditorCommands.CancelMacroRecording));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.PauseResumeMacroRecordingAction().CreateCommandBinding((ICommand)EditorCommands.PauseResumeMacroRecording));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.RunMacroAction().CreateCommandBinding((ICommand)EditorCommands.RunMacro));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.ToggleMacroRecordingAction().CreateCommandBinding((ICommand)EditorCommands.ToggleMacroRecording));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.CapitalizeAction().CreateCommandBinding((ICommand)EditorCommands.Capitalize));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.ConvertSpacesToTabsAction().CreateCommandBinding((ICommand)EditorCommands.ConvertSpacesToTabs));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.ConvertTabsToSpacesAction().CreateCommandBinding((ICommand)EditorCommands.ConvertTabsToSpaces));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.DuplicateLineAction().CreateCommandBinding((ICommand)EditorCommands.DuplicateLine));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.FormatDocumentAction().CreateCommandBinding((ICommand)EditorCommands.FormatDocument));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.FormatSelectionAction().CreateCommandBinding((ICommand)EditorCommands.FormatSelection));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.IncrementalSearchAction().CreateCommandBinding((ICommand)EditorCommands.IncrementalSearch));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.IndentAction().CreateCommandBinding((ICommand)EditorCommands.Indent));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.InsertTabStopOrIndentAction().CreateCommandBinding((ICommand)EditorCommands.InsertTabStopOrIndent));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.MakeLowercaseAction().CreateCommandBinding((ICommand)EditorCommands.MakeLowercase));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.MakeUppercaseAction().CreateCommandBinding((ICommand)EditorCommands.MakeUppercase));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.OutdentAction().CreateCommandBinding((ICommand)EditorCommands.Outdent));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.RemoveTabStopOrOutdentAction().CreateCommandBinding((ICommand)EditorCommands.RemoveTabStopOrOutdent));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.ReverseIncrementalSearchAction().CreateCommandBinding((ICommand)EditorCommands.ReverseIncrementalSearch));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.TabifySelectedLinesAction().CreateCommandBinding((ICommand)EditorCommands.TabifySelectedLines));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.ToggleCharacterCasingAction().CreateCommandBinding((ICommand)EditorCommands.ToggleCharacterCasing));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.ToggleOverwriteModeAction().CreateCommandBinding((ICommand)EditorCommands.ToggleOverwriteMode));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.TransposeCharactersAction().CreateCommandBinding((ICommand)EditorCommands.TransposeCharacters));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.TransposeLinesAction().CreateCommandBinding((ICommand)EditorCommands.TransposeLines));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.TransposeWordsAction().CreateCommandBinding((ICommand)EditorCommands.TransposeWords));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.TrimTrailingWhitespaceAction().CreateCommandBinding((ICommand)EditorCommands.TrimTrailingWhitespace));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.UntabifySelectedLinesAction().CreateCommandBinding((ICommand)EditorCommands.UntabifySelectedLines));

      // Navigation
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.MoveDownAction().CreateCommandBinding((ICommand)EditorCommands.MoveDown));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.MoveLeftAction().CreateCommandBinding((ICommand)EditorCommands.MoveLeft));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.MovePageDownAction().CreateCommandBinding((ICommand)EditorCommands.MovePageDown));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.MovePageUpAction().CreateCommandBinding((ICommand)EditorCommands.MovePageUp));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.MoveRightAction().CreateCommandBinding((ICommand)EditorCommands.MoveRight));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.MoveToDocumentEndAction().CreateCommandBinding((ICommand)EditorCommands.MoveToDocumentEnd));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.MoveToDocumentStartAction().CreateCommandBinding((ICommand)EditorCommands.MoveToDocumentStart));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.MoveToLineEndAction().CreateCommandBinding((ICommand)EditorCommands.MoveToLineEnd));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.MoveToLineStartAction().CreateCommandBinding((ICommand)EditorCommands.MoveToLineStart));
      // The "line start after indentation" movements are bound here, but the Home key is mapped to
      // plain MoveToLineStart in ResetInputBindings.
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.MoveToLineStartAfterIndentationAction().CreateCommandBinding((ICommand)EditorCommands.MoveToLineStartAfterIndentation));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.MoveToMatchingBracketAction().CreateCommandBinding((ICommand)EditorCommands.MoveToMatchingBracket));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.MoveToNextLineStartAfterIndentationAction().CreateCommandBinding((ICommand)EditorCommands.MoveToNextLineStartAfterIndentation));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.MoveToNextWordAction().CreateCommandBinding((ICommand)EditorCommands.MoveToNextWord));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.MoveToPreviousLineStartAfterIndentationAction().CreateCommandBinding((ICommand)EditorCommands.MoveToPreviousLineStartAfterIndentation));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.MoveToPreviousWordAction().CreateCommandBinding((ICommand)EditorCommands.MoveToPreviousWord));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.MoveToVisibleBottomAction().CreateCommandBinding((ICommand)EditorCommands.MoveToVisibleBottom));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.MoveToVisibleTopAction().CreateCommandBinding((ICommand)EditorCommands.MoveToVisibleTop));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.MoveUpAction().CreateCommandBinding((ICommand)EditorCommands.MoveUp));

      // Outlining
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.CollapseToDefinitionsAction().CreateCommandBinding((ICommand)EditorCommands.CollapseToDefinitions));
      // The outlining commands have command bindings but no chords.
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.StartAutomaticOutliningAction().CreateCommandBinding((ICommand)EditorCommands.StartAutomaticOutlining));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.StopOutliningAction().CreateCommandBinding((ICommand)EditorCommands.StopOutlining));

      // Scrolling
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.ScrollDownAction().CreateCommandBinding((ICommand)EditorCommands.ScrollDown));
      // ScrollLeft and ScrollRight have no chords. OnPreviewMouseWheel executes them with Shift
      // held, and it depends on these two bindings being present.
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.ScrollLeftAction().CreateCommandBinding((ICommand)EditorCommands.ScrollLeft));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.ScrollLineToVisibleBottomAction().CreateCommandBinding((ICommand)EditorCommands.ScrollLineToVisibleBottom));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.ScrollLineToVisibleMiddleAction().CreateCommandBinding((ICommand)EditorCommands.ScrollLineToVisibleMiddle));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.ScrollLineToVisibleTopAction().CreateCommandBinding((ICommand)EditorCommands.ScrollLineToVisibleTop));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.ScrollPageDownAction().CreateCommandBinding((ICommand)EditorCommands.ScrollPageDown));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.ScrollPageUpAction().CreateCommandBinding((ICommand)EditorCommands.ScrollPageUp));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.ScrollRightAction().CreateCommandBinding((ICommand)EditorCommands.ScrollRight));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.ScrollToDocumentEndAction().CreateCommandBinding((ICommand)EditorCommands.ScrollToDocumentEnd));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.ScrollToDocumentStartAction().CreateCommandBinding((ICommand)EditorCommands.ScrollToDocumentStart));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.ScrollUpAction().CreateCommandBinding((ICommand)EditorCommands.ScrollUp));

      // Selection
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.CodeBlockSelectionContractAction().CreateCommandBinding((ICommand)EditorCommands.CodeBlockSelectionContract));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.CodeBlockSelectionExpandAction().CreateCommandBinding((ICommand)EditorCommands.CodeBlockSelectionExpand));
      // The only entry that does not use a library action: CollapseSelection, the command Escape
      // triggers, is handled by CollapseOrHideAction.
      base.CommandBindings.Add(new CollapseOrHideAction().CreateCommandBinding((ICommand)EditorCommands.CollapseSelection));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.SelectAllAction().CreateCommandBinding((ICommand)EditorCommands.SelectAll));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.SelectBlockDownAction().CreateCommandBinding((ICommand)EditorCommands.SelectBlockDown));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.SelectBlockLeftAction().CreateCommandBinding((ICommand)EditorCommands.SelectBlockLeft));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.SelectBlockRightAction().CreateCommandBinding((ICommand)EditorCommands.SelectBlockRight));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.SelectBlockToNextWordAction().CreateCommandBinding((ICommand)EditorCommands.SelectBlockToNextWord));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.SelectBlockToPreviousWordAction().CreateCommandBinding((ICommand)EditorCommands.SelectBlockToPreviousWord));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.SelectBlockUpAction().CreateCommandBinding((ICommand)EditorCommands.SelectBlockUp));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.SelectDownAction().CreateCommandBinding((ICommand)EditorCommands.SelectDown));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.SelectLeftAction().CreateCommandBinding((ICommand)EditorCommands.SelectLeft));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.SelectPageDownAction().CreateCommandBinding((ICommand)EditorCommands.SelectPageDown));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.SelectPageUpAction().CreateCommandBinding((ICommand)EditorCommands.SelectPageUp));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.SelectRightAction().CreateCommandBinding((ICommand)EditorCommands.SelectRight));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.SelectToDocumentEndAction().CreateCommandBinding((ICommand)EditorCommands.SelectToDocumentEnd));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.SelectToDocumentStartAction().CreateCommandBinding((ICommand)EditorCommands.SelectToDocumentStart));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.SelectToLineEndAction().CreateCommandBinding((ICommand)EditorCommands.SelectToLineEnd));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.SelectToLineStartAction().CreateCommandBinding((ICommand)EditorCommands.SelectToLineStart));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.SelectToLineStartAfterIndentationAction().CreateCommandBinding((ICommand)EditorCommands.SelectToLineStartAfterIndentation));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.SelectToMatchingBracketAction().CreateCommandBinding((ICommand)EditorCommands.SelectToMatchingBracket));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.SelectToNextWordAction().CreateCommandBinding((ICommand)EditorCommands.SelectToNextWord));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.SelectToPreviousWordAction().CreateCommandBinding((ICommand)EditorCommands.SelectToPreviousWord));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.SelectToVisibleBottomAction().CreateCommandBinding((ICommand)EditorCommands.SelectToVisibleBottom));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.SelectToVisibleTopAction().CreateCommandBinding((ICommand)EditorCommands.SelectToVisibleTop));
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.SelectUpAction().CreateCommandBinding((ICommand)EditorCommands.SelectUp));
      // SelectWord is bound to an action, but no chord in ResetInputBindings targets it.
      base.CommandBindings.Add(new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.SelectWordAction().CreateCommandBinding((ICommand)EditorCommands.SelectWord));
    }

    /// <summary>
    /// Caches the active view and the first horizontal and first vertical ScrollBar found among its
    /// visual descendants. The CanScroll getters call it when the cache is empty or when a
    /// different view has become active.
    /// </summary>
    private void UpdateScrollBars()
    {
      // The `as` cast stores null when ActiveView is not an EditorView. In that case the reference
      // comparison in each getter never matches a non-null ActiveView, so every getter call runs
      // this method again.
      _lastActiveView = ActiveView as QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorView;
      if (_lastActiveView != null)
      {
        // Scroll bars appear in the visual tree only once the view's template has been applied.
        // Before that, no bar may be found, the fields stay null, and the next getter call
        // searches again.
        var allChildren = _lastActiveView.FindVisualChildren<ScrollBar>();
        // FirstOrDefault keeps the first bar of each orientation in search order; if the view
        // contains several, the others are ignored.
        _horizontalScrollBar = allChildren?.FirstOrDefault(x => x.Orientation == Orientation.Horizontal);
        _verticalScrollBar = allChildren?.FirstOrDefault(x => x.Orientation == Orientation.Vertical);
      }
    }

    /// <summary>
    /// True only when the horizontal track is past its minimum. For example, Value 0 gives false
    /// and Value 12.5 gives true.
    /// </summary>
    internal bool CanScrollLeft
    {
      get
      {
        // Searches again when no bar is cached yet or when ActiveView is no longer the view the
        // bars came from, so the values below are read from the current view.
        if (_horizontalScrollBar == null || _lastActiveView != ActiveView)
        {
          UpdateScrollBars();
        }
        // When no horizontal bar exists, the lifted comparison null > 0 evaluates to false, so the
        // property reports false rather than throwing.
        return _horizontalScrollBar?.Track.Value > 0;
      }
    }

    /// <summary>
    /// True while the horizontal track value is below its maximum. For example, Value 10 with
    /// Maximum 40 gives true, and Value 40 with Maximum 40 gives false.
    /// </summary>
    internal bool CanScrollRight
    {
      get
      {
        if (_horizontalScrollBar == null || _lastActiveView != ActiveView)
        {
          UpdateScrollBars();
        }
        // Both values are nullable so that a missing scroll bar passes through to the comparison
        // instead of throwing.
        double? currentValue = _horizontalScrollBar?.Track.Value;
        double? maximumValue = _horizontalScrollBar?.Track.Maximum;
        // A lifted < gives false when either side is null, so a missing bar means the view cannot
        // scroll right.
        return currentValue < maximumValue;
      }
    }

    /// <summary>
    /// The vertical counterpart of CanScrollLeft: true when the vertical track value is above 0,
    /// and false when no vertical bar is found.
    /// </summary>
    internal bool CanScrollUp
    {
      get
      {
        // The same refresh rule as the horizontal getters, but it checks the vertical bar. A view
        // with only a horizontal bar therefore searches again on each call.
        if (_verticalScrollBar == null || _lastActiveView != ActiveView)
        {
          UpdateScrollBars();
        }
        return _verticalScrollBar?.Track.Value > 0;
      }
    }

    /// <summary>
    /// The vertical counterpart of CanScrollRight: true while the vertical value is below its
    /// maximum. For example, Value 0 with Maximum 300 gives true.
    /// </summary>
    internal bool CanScrollDown
    {
      get
      {
        if (_verticalScrollBar == null || _lastActiveView != ActiveView)
        {
          UpdateScrollBars();
        }
        double? currentValue = _verticalScrollBar?.Track.Value;
        double? maximumValue = _verticalScrollBar?.Track.Maximum;
        // Returns false when the vertical bar is missing, since the lifted comparison with null is
        // false.
        return currentValue < maximumValue;
      }
    }

    #region Fields
    /// <summary>
    /// Cached by UpdateScrollBars. It is null until a horizontal bar has been found in the active
    /// view.
    /// </summary>
    private ScrollBar _horizontalScrollBar;
    /// <summary>
    /// Cached by UpdateScrollBars. It is null until a vertical bar has been found in the active
    /// view.
    /// </summary>
    private ScrollBar _verticalScrollBar;
    /// <summary>
    /// The view the cached bars were taken from. It is compared by reference with ActiveView to
    /// decide whether the cache is still current.
    /// </summary>
    private QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorView _lastActiveView;
    #endregion
  }
}
