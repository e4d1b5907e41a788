// Stand-in for the syntax editor's routed editor commands (a third party's library that no registry serves), compiled into
// the editor assembly with the tree's part 348: only the commands the tree names. Each is a routed command of the editor over
// the edit action of its name (its text the resource UICommand<name>Text); an editor runs it through a command binding
// (EditActionBase.CreateCommandBinding).
using QuaneniaSoftware.Products.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	public static class EditorCommands {

		public static readonly EditActionCommand Backspace = Create(new BackspaceAction());
		public static readonly EditActionCommand BackspaceToPreviousWord = Create(new BackspaceToPreviousWordAction());
		public static readonly EditActionCommand CancelMacroRecording = Create(new CancelMacroRecordingAction());
		public static readonly EditActionCommand Capitalize = Create(new CapitalizeAction());
		public static readonly EditActionCommand CodeBlockSelectionContract = Create(new CodeBlockSelectionContractAction());
		public static readonly EditActionCommand CodeBlockSelectionExpand = Create(new CodeBlockSelectionExpandAction());
		public static readonly EditActionCommand CollapseSelection = Create(new CollapseSelectionAction());
		public static readonly EditActionCommand CollapseToDefinitions = Create(new CollapseToDefinitionsAction());
		public static readonly EditActionCommand ConvertSpacesToTabs = Create(new ConvertSpacesToTabsAction());
		public static readonly EditActionCommand ConvertTabsToSpaces = Create(new ConvertTabsToSpacesAction());
		public static readonly EditActionCommand CopyAndAppendToClipboard = Create(new CopyAndAppendToClipboardAction());
		public static readonly EditActionCommand CopyToClipboard = Create(new CopyToClipboardAction());
		public static readonly EditActionCommand CutAndAppendToClipboard = Create(new CutAndAppendToClipboardAction());
		public static readonly EditActionCommand CutLineToClipboard = Create(new CutLineToClipboardAction());
		public static readonly EditActionCommand CutToClipboard = Create(new CutToClipboardAction());
		public static readonly EditActionCommand Delete = Create(new DeleteAction());
		public static readonly EditActionCommand DeleteBlankLines = Create(new DeleteBlankLinesAction());
		public static readonly EditActionCommand DeleteHorizontalWhitespace = Create(new DeleteHorizontalWhitespaceAction());
		public static readonly EditActionCommand DeleteLine = Create(new DeleteLineAction());
		public static readonly EditActionCommand DeleteToLineEnd = Create(new DeleteToLineEndAction());
		public static readonly EditActionCommand DeleteToLineStart = Create(new DeleteToLineStartAction());
		public static readonly EditActionCommand DeleteToNextWord = Create(new DeleteToNextWordAction());
		public static readonly EditActionCommand DuplicateLine = Create(new DuplicateLineAction());
		public static readonly EditActionCommand FormatDocument = Create(new FormatDocumentAction());
		public static readonly EditActionCommand FormatSelection = Create(new FormatSelectionAction());
		public static readonly EditActionCommand IncrementalSearch = Create(new IncrementalSearchAction());
		public static readonly EditActionCommand Indent = Create(new IndentAction());
		public static readonly EditActionCommand InsertLineBreak = Create(new InsertLineBreakAction());
		public static readonly EditActionCommand InsertTabStopOrIndent = Create(new InsertTabStopOrIndentAction());
		public static readonly EditActionCommand MakeLowercase = Create(new MakeLowercaseAction());
		public static readonly EditActionCommand MakeUppercase = Create(new MakeUppercaseAction());
		public static readonly EditActionCommand MoveDown = Create(new MoveDownAction());
		public static readonly EditActionCommand MoveLeft = Create(new MoveLeftAction());
		public static readonly EditActionCommand MovePageDown = Create(new MovePageDownAction());
		public static readonly EditActionCommand MovePageUp = Create(new MovePageUpAction());
		public static readonly EditActionCommand MoveRight = Create(new MoveRightAction());
		public static readonly EditActionCommand MoveToDocumentEnd = Create(new MoveToDocumentEndAction());
		public static readonly EditActionCommand MoveToDocumentStart = Create(new MoveToDocumentStartAction());
		public static readonly EditActionCommand MoveToLineEnd = Create(new MoveToLineEndAction());
		public static readonly EditActionCommand MoveToLineStart = Create(new MoveToLineStartAction());
		public static readonly EditActionCommand MoveToLineStartAfterIndentation = Create(new MoveToLineStartAfterIndentationAction());
		public static readonly EditActionCommand MoveToMatchingBracket = Create(new MoveToMatchingBracketAction());
		public static readonly EditActionCommand MoveToNextLineStartAfterIndentation = Create(new MoveToNextLineStartAfterIndentationAction());
		public static readonly EditActionCommand MoveToNextWord = Create(new MoveToNextWordAction());
		public static readonly EditActionCommand MoveToPreviousLineStartAfterIndentation = Create(new MoveToPreviousLineStartAfterIndentationAction());
		public static readonly EditActionCommand MoveToPreviousWord = Create(new MoveToPreviousWordAction());
		public static readonly EditActionCommand MoveToVisibleBottom = Create(new MoveToVisibleBottomAction());
		public static readonly EditActionCommand MoveToVisibleTop = Create(new MoveToVisibleTopAction());
		public static readonly EditActionCommand MoveUp = Create(new MoveUpAction());
		public static readonly EditActionCommand OpenLineAbove = Create(new OpenLineAboveAction());
		public static readonly EditActionCommand OpenLineBelow = Create(new OpenLineBelowAction());
		public static readonly EditActionCommand Outdent = Create(new OutdentAction());
		public static readonly EditActionCommand PasteFromClipboard = Create(new PasteFromClipboardAction());
		public static readonly EditActionCommand PauseResumeMacroRecording = Create(new PauseResumeMacroRecordingAction());
		public static readonly EditActionCommand RemoveTabStopOrOutdent = Create(new RemoveTabStopOrOutdentAction());
		public static readonly EditActionCommand RequestIntelliPromptAutoComplete = Create(new RequestIntelliPromptAutoCompleteAction());
		public static readonly EditActionCommand RequestIntelliPromptCompletionSession = Create(new RequestIntelliPromptCompletionSessionAction());
		public static readonly EditActionCommand RequestIntelliPromptInsertSnippetSession = Create(new RequestIntelliPromptInsertSnippetSessionAction());
		public static readonly EditActionCommand RequestIntelliPromptParameterInfoSession = Create(new RequestIntelliPromptParameterInfoSessionAction());
		public static readonly EditActionCommand RequestIntelliPromptQuickInfoSession = Create(new RequestIntelliPromptQuickInfoSessionAction());
		public static readonly EditActionCommand RequestIntelliPromptSurroundWithSession = Create(new RequestIntelliPromptSurroundWithSessionAction());
		public static readonly EditActionCommand ReverseIncrementalSearch = Create(new ReverseIncrementalSearchAction());
		public static readonly EditActionCommand RunMacro = Create(new RunMacroAction());
		public static readonly EditActionCommand ScrollDown = Create(new ScrollDownAction());
		public static readonly EditActionCommand ScrollLeft = Create(new ScrollLeftAction());
		public static readonly EditActionCommand ScrollLineToVisibleBottom = Create(new ScrollLineToVisibleBottomAction());
		public static readonly EditActionCommand ScrollLineToVisibleMiddle = Create(new ScrollLineToVisibleMiddleAction());
		public static readonly EditActionCommand ScrollLineToVisibleTop = Create(new ScrollLineToVisibleTopAction());
		public static readonly EditActionCommand ScrollPageDown = Create(new ScrollPageDownAction());
		public static readonly EditActionCommand ScrollPageUp = Create(new ScrollPageUpAction());
		public static readonly EditActionCommand ScrollRight = Create(new ScrollRightAction());
		public static readonly EditActionCommand ScrollToDocumentEnd = Create(new ScrollToDocumentEndAction());
		public static readonly EditActionCommand ScrollToDocumentStart = Create(new ScrollToDocumentStartAction());
		public static readonly EditActionCommand ScrollUp = Create(new ScrollUpAction());
		public static readonly EditActionCommand SelectAll = Create(new SelectAllAction());
		public static readonly EditActionCommand SelectBlockDown = Create(new SelectBlockDownAction());
		public static readonly EditActionCommand SelectBlockLeft = Create(new SelectBlockLeftAction());
		public static readonly EditActionCommand SelectBlockRight = Create(new SelectBlockRightAction());
		public static readonly EditActionCommand SelectBlockToNextWord = Create(new SelectBlockToNextWordAction());
		public static readonly EditActionCommand SelectBlockToPreviousWord = Create(new SelectBlockToPreviousWordAction());
		public static readonly EditActionCommand SelectBlockUp = Create(new SelectBlockUpAction());
		public static readonly EditActionCommand SelectDown = Create(new SelectDownAction());
		public static readonly EditActionCommand SelectLeft = Create(new SelectLeftAction());
		public static readonly EditActionCommand SelectPageDown = Create(new SelectPageDownAction());
		public static readonly EditActionCommand SelectPageUp = Create(new SelectPageUpAction());
		public static readonly EditActionCommand SelectRight = Create(new SelectRightAction());
		public static readonly EditActionCommand SelectToDocumentEnd = Create(new SelectToDocumentEndAction());
		public static readonly EditActionCommand SelectToDocumentStart = Create(new SelectToDocumentStartAction());
		public static readonly EditActionCommand SelectToLineEnd = Create(new SelectToLineEndAction());
		public static readonly EditActionCommand SelectToLineStart = Create(new SelectToLineStartAction());
		public static readonly EditActionCommand SelectToLineStartAfterIndentation = Create(new SelectToLineStartAfterIndentationAction());
		public static readonly EditActionCommand SelectToMatchingBracket = Create(new SelectToMatchingBracketAction());
		public static readonly EditActionCommand SelectToNextWord = Create(new SelectToNextWordAction());
		public static readonly EditActionCommand SelectToPreviousWord = Create(new SelectToPreviousWordAction());
		public static readonly EditActionCommand SelectToVisibleBottom = Create(new SelectToVisibleBottomAction());
		public static readonly EditActionCommand SelectToVisibleTop = Create(new SelectToVisibleTopAction());
		public static readonly EditActionCommand SelectUp = Create(new SelectUpAction());
		public static readonly EditActionCommand SelectWord = Create(new SelectWordAction());
		public static readonly EditActionCommand StartAutomaticOutlining = Create(new StartAutomaticOutliningAction());
		public static readonly EditActionCommand StopOutlining = Create(new StopOutliningAction());
		public static readonly EditActionCommand TabifySelectedLines = Create(new TabifySelectedLinesAction());
		public static readonly EditActionCommand ToggleCharacterCasing = Create(new ToggleCharacterCasingAction());
		public static readonly EditActionCommand ToggleMacroRecording = Create(new ToggleMacroRecordingAction());
		public static readonly EditActionCommand ToggleOverwriteMode = Create(new ToggleOverwriteModeAction());
		public static readonly EditActionCommand TransposeCharacters = Create(new TransposeCharactersAction());
		public static readonly EditActionCommand TransposeLines = Create(new TransposeLinesAction());
		public static readonly EditActionCommand TransposeWords = Create(new TransposeWordsAction());
		public static readonly EditActionCommand TrimTrailingWhitespace = Create(new TrimTrailingWhitespaceAction());
		public static readonly EditActionCommand UntabifySelectedLines = Create(new UntabifySelectedLinesAction());
		public static readonly EditActionCommand Undo = Create(new UndoAction());
		public static readonly EditActionCommand Redo = Create(new RedoAction());

		private static EditActionCommand Create(EditActionBase action) {
			string name = action.Key.EndsWith("Action") ? action.Key.Substring(0, action.Key.Length - "Action".Length) : action.Key;
			return new EditActionCommand(SR.GetString("UICommand" + name + "Text"), action);
		}
	}
}
