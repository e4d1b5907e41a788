// Stand-in for the syntax editor's view (a third party's library that no registry serves), compiled into the editor
// assembly with the tree's part 348: the members that 348 and 361 call. The selection, caret, line/offset/position
// conversions, text replacement and searching work on the document for real; the view has one line per document line
// on a grid of fixed character size and draws nothing (the renderer is not rebuilt): its content is an empty layout grid.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Searching;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {

	/// <summary>
	/// A view of a syntax editor.
	/// </summary>
	public class EditorView : ContentControl, IEditorView, IEditorViewPositionFinder, IEditorViewScroller, IEditorViewSearcher {

		private readonly PropertyDictionary properties = new PropertyDictionary();
		private readonly Dictionary<string, AdornmentLayer> adornmentLayers = new Dictionary<string, AdornmentLayer>();
		private readonly ObservableCollection<IEditorViewLine> visibleLines = new ObservableCollection<IEditorViewLine>();
		private readonly EditorViewLineCollection visibleViewLines;
		private readonly EditorViewSelection selection;
		private ISearchOptions highlightedResultSearchOptions;
		private bool isIncrementalSearchActive;
		private IEditorViewMarginCollection margins = new EditorViewMarginCollection();

		internal EditorView(SyntaxEditor syntaxEditor, EditorViewPlacement placement) {
			this.SyntaxEditor = syntaxEditor;
			this.Placement = placement;
			this.Caret = new Caret(syntaxEditor);
			this.selection = new EditorViewSelection(this);
			this.visibleViewLines = new EditorViewLineCollection(this.visibleLines);
			// The view's layout root, where the editor's scroll bars and their corner block stand (none are drawn here).
			this.Content = new Grid();
			this.InitializeMargins();
		}

		internal ICaret Caret { get; }
		public ICollapsedRegionManager CollapsedRegionManager { get { return null; } }
		public ITextSnapshot CurrentSnapshot { get { return this.SyntaxEditor.Document?.CurrentSnapshot ?? EmptySnapshot.Value; } }
		public ITextViewLine CurrentViewLine { get { return this.GetViewLine(this.selection.EndPosition); } }
		/// <summary>
		/// The width is fixed at 7 in this stub, whatever the editor's font; the library measures
		/// it from the font, so column-to-pixel results here follow a fixed grid.
		/// </summary>
		public double DefaultCharacterWidth { get { return 7; } }
		/// <summary>
		/// The line height is fixed at 16 in this stub; the library takes it from the font and the
		/// line spacing, so `LocationToPosition` here maps each 16 units of Y to one document line.
		/// </summary>
		public double DefaultLineHeight { get { return 16; } }
		public TextPosition FirstVisiblePosition { get; set; }
		public double FirstVisibleX { get; set; }
		public bool HasFocus { get { return this.IsKeyboardFocusWithin; } }
		public IHighlightingStyleRegistry HighlightingStyleRegistry { get { return this.SyntaxEditor.HighlightingStyleRegistry; } }
		public TextSnapshotRange HighlightedResultSearchOptionsRange { get { return this.CurrentSnapshot.SnapshotRange; } }
		public bool IsActive { get; internal set; }
		public EditorViewPlacement Placement { get; }
		public IEditorViewPositionFinder PositionFinder { get { return this; } }
		public PropertyDictionary Properties { get { return this.properties; } }
		public IEditorViewScroller Scroller { get { return this; } }
		public IEditorViewSearcher Searcher { get { return this; } }
		/// <summary>The selected text; setting it replaces the selection with the text.</summary>
		public string SelectedText {
			get { return this.CurrentSnapshot.GetSubstring(this.selection.TextRange); }
			set { this.ReplaceSelectedText(TextChangeTypes.Replace, value); }
		}
		public IEditorViewSelection Selection { get { return this.selection; } }
		public SyntaxEditor SyntaxEditor { get; }
		public Rect TextAreaViewportBounds { get { return new Rect(0, 0, this.ActualWidth, this.ActualHeight); } }
		public IEditorViewLineCollection VisibleViewLines { get { return this.visibleViewLines; } }
		ITextViewLineCollection ITextView.VisibleViewLines { get { return this.visibleViewLines.AsTextViewLines(); } }
		public FrameworkElement VisualElement { get { return this; } }

		public bool IsIncrementalSearchActive {
			get { return this.isIncrementalSearchActive; }
			set {
				if (this.isIncrementalSearchActive != value) {
					this.isIncrementalSearchActive = value;
					this.SyntaxEditor.RaiseViewIsIncrementalSearchActiveChanged(new TextViewEventArgs(this));
				}
			}
		}

		public ISearchOptions HighlightedResultSearchOptions {
			get { return this.highlightedResultSearchOptions; }
			set {
				this.highlightedResultSearchOptions = value;
				this.HighlightedResultSearchOptionsChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public event EventHandler Closed;
		/// <summary>
		/// `HasFocusChanged` is declared but never raised in this stub, unlike the library's view,
		/// which raises it when the keyboard focus enters or leaves the view.
		/// </summary>
		public event EventHandler HasFocusChanged;
		public event EventHandler HighlightedResultSearchOptionsChanged;
		public event EventHandler MarginsDestroyed;
		public event EventHandler<EditorViewSelectionEventArgs> SelectionChanged;
		/// <summary>
		/// `TextAreaLayout` is never raised in this stub, since no layout of the text area happens;
		/// the library raises it after each layout of the visible lines.
		/// </summary>
		public event EventHandler<TextViewTextAreaLayoutEventArgs> TextAreaLayout;

		/// <summary>The view's margins, made by the editor's margin factories.</summary>
		public IEditorViewMarginCollection Margins { get { return this.margins; } }

		/// <summary>
		/// Makes the view's margins anew from the editor's margin factories (a factory may give none); the old margins
		/// are destroyed first.
		/// </summary>
		internal void InitializeMargins() {
			if (this.margins.Count > 0) {
				this.margins = new EditorViewMarginCollection();
				this.MarginsDestroyed?.Invoke(this, EventArgs.Empty);
			}
			// The editor's own margin first (the line numbers; the editor's IsLineNumberMarginVisible shows it), then the
			// factories' margins.
			var made = new EditorViewMarginCollection { new EditorLineNumberMargin(this) };
			foreach (var factory in this.SyntaxEditor.ViewMarginFactories)
				foreach (var margin in factory.CreateMargins(this) ?? new EditorViewMarginCollection())
					made.Add(margin);
			this.margins = made;
		}

		public void Activate() {
			this.Focus();
		}

		public ITagAggregator<T> CreateTagAggregator<T>() where T : ITag {
			return new TagAggregator<T>(this);
		}

		/// <summary>
		/// Deletes the selected text, or nothing where the selection is empty.
		/// </summary>
		public bool DeleteSelectedText(ITextChangeType type) { return this.DeleteSelectedText(type, null); }

		public bool DeleteSelectedText(ITextChangeType type, IEditorViewTextChangeOptions options) {
			if (this.selection.IsZeroLength)
				return false;
			return this.ReplaceSelectedText(type, null, options);
		}

		/// <summary>Runs an edit action in this view where it can run; a macro being recorded keeps it.</summary>
		public void ExecuteEditAction(IEditAction action) {
			if (action == null)
				throw new ArgumentNullException("action");
			if (!action.CanExecute(this))
				return;
			action.Execute(this);
			this.SyntaxEditor.MacroRecording.Add(action);
		}

		/// <summary>A reader of the view's text, at the caret.</summary>
		public ITextSnapshotReader GetReader() {
			TextSnapshotOffset caret = this.Selection.EndSnapshotOffset;
			return caret.Snapshot.GetReader(caret.Offset);
		}

		public int FindNextWordStart() {
			var finder = this.SyntaxEditor.Document?.Language?.GetWordBreakFinder() ?? new DefaultWordBreakFinder();
			return finder.FindNextWordStart(this.selection.EndSnapshotOffset);
		}

		public int FindPreviousWordStart() {
			var finder = this.SyntaxEditor.Document?.Language?.GetWordBreakFinder() ?? new DefaultWordBreakFinder();
			return finder.FindPreviousWordStart(this.selection.EndSnapshotOffset);
		}

		public IAdornmentLayer GetAdornmentLayer(AdornmentLayerDefinition definition) {
			AdornmentLayer layer;
			if (!this.adornmentLayers.TryGetValue(definition.Key, out layer)) {
				layer = new AdornmentLayer(this, definition);
				this.adornmentLayers[definition.Key] = layer;
			}
			return layer;
		}

		public int GetCharacterColumn(int offset) { return this.GetCharacterColumn(this.OffsetToPosition(offset)); }

		public int GetCharacterColumn(TextPosition position) {
			var viewLine = this.GetViewLine(position);
			int lineLength = viewLine.CharacterCount;
			return viewLine.GetCharacterColumn(Math.Min(position.Character, lineLength)) + Math.Max(0, position.Character - lineLength);
		}

		/// <summary>The bounds of the character at an offset, on the view line that holds it.</summary>
		public TextBounds GetCharacterBounds(int offset) { return this.GetViewLine(offset).GetCharacterBounds(offset); }

		public TextBounds GetCharacterBounds(TextPosition position) {
			var viewLine = this.GetViewLine(position);
			return viewLine.GetCharacterBounds(viewLine.CharacterIndexToOffset(position.Character));
		}

		public IEditorViewLine GetViewLine(int offset) {
			var snapshot = this.CurrentSnapshot;
			return new SnapshotEditorViewLine(this, snapshot.Lines[snapshot.Lines.IndexOf(offset)]);
		}

		public IEditorViewLine GetViewLine(TextPosition position) {
			var snapshot = this.CurrentSnapshot;
			int line = Math.Max(0, Math.Min(position.Line, snapshot.Lines.Count - 1));
			return new SnapshotEditorViewLine(this, snapshot.Lines[line]);
		}

		public IEditorViewLine GetViewLine(IEditorViewLine viewLine, int lineDelta) {
			if (viewLine == null)
				return null;
			var snapshot = this.CurrentSnapshot;
			int line = snapshot.Lines.IndexOf(viewLine.StartOffset) + lineDelta;
			return ((line < 0) || (line >= snapshot.Lines.Count)) ? null : new SnapshotEditorViewLine(this, snapshot.Lines[line]);
		}

		/// <summary>
		/// The whitespace that fills from a line's end to a position past it (virtual space).
		/// </summary>
		public string GetVirtualCharacterFillString(TextPosition position, bool allowTabs) {
			var viewLine = this.GetViewLine(position);
			int missing = position.Character - viewLine.CharacterCount;
			// `allowTabs` is ignored in this stub: the fill is always spaces, one per missing
			// character (position 10 on a 6-character line gives 4 spaces), where the library can
			// use tabs when `allowTabs` is true.
			return (missing > 0) ? new string(' ', missing) : string.Empty;
		}

		public bool IsVirtualCharacter(TextPosition position) { return this.IsVirtualCharacter(position, false); }

		public bool IsVirtualCharacter(TextPosition position, bool lineTerminatorsAreVirtual) {
			return this.IsVirtualLine(position.Line) || this.GetViewLine(position).IsVirtualCharacter(position.Character, lineTerminatorsAreVirtual);
		}

		public bool IsVirtualLine(int lineIndex) { return lineIndex >= this.CurrentSnapshot.Lines.Count; }

		public TextPosition LocationToPosition(Point location, LocationToPositionAlgorithm algorithm) {
			var snapshot = this.CurrentSnapshot;
			int line = Math.Max(0, Math.Min(snapshot.Lines.Count - 1, (int)(location.Y / this.DefaultLineHeight)));
			return this.GetViewLine(new TextPosition(line, 0)).LocationToPosition(location.X, algorithm);
		}

		internal void NotifyDocumentChanged() {
			this.selection.Reset();
		}

		internal void NotifyDocumentTextChanged(TextSnapshotChangedEventArgs e) {
			this.selection.NotifyDocumentTextChanged(e);
		}

		private TextPosition lastCaretPosition;

		/// <summary>Gets or sets whether a selection change scrolls the caret into view.</summary>
		public bool ScrollToCaretOnSelectionChange { get; set; } = true;

		internal void NotifySelectionChanged() {
			if (this.SyntaxEditor.AreEditorViewSelectionEventsSuspended)
				return;
			var args = new EditorViewSelectionEventArgs(this) { CaretPosition = this.Selection.EndPosition, LastCaretPosition = this.lastCaretPosition };
			this.lastCaretPosition = args.CaretPosition;
			foreach (var sink in this.SyntaxEditor.GetServices<IEditorViewSelectionChangeEventSink>(false))
				sink.NotifySelectionChanged(this, args);
			this.SelectionChanged?.Invoke(this, args);
			if (this.ScrollToCaretOnSelectionChange)
				this.ScrollToCaret();
		}

		public TextPosition OffsetToPosition(int offset) { return this.CurrentSnapshot.OffsetToPosition(offset); }
		public int PositionToOffset(TextPosition position) { return this.CurrentSnapshot.PositionToOffset(position); }

		/// <summary>
		/// Starts a selection from a press of the mouse in a margin: the caret and the anchor go to the start of the line
		/// under the pointer, and the view takes the focus.
		/// </summary>
		public void StartMouseSelection(System.Windows.Input.MouseButtonEventArgs e) {
			if (e == null)
				throw new ArgumentNullException("e");
			var position = this.LocationToPosition(new Point(0, e.GetPosition(this).Y), LocationToPositionAlgorithm.LeftEdge);
			this.selection.SelectRange(position, position);
			this.Focus();
			e.Handled = true;
		}

		public bool ReplaceSelectedText(ITextChangeType type, string text) { return this.ReplaceSelectedText(type, text, null); }

		/// <summary>
		/// Replaces the selected text (each line's part of a block selection) in one change; the caret goes after the new text.
		/// </summary>
		public bool ReplaceSelectedText(ITextChangeType type, string text, IEditorViewTextChangeOptions options) {
			var document = this.SyntaxEditor.Document;
			if (document == null)
				return false;
			options = options ?? new EditorViewTextChangeOptions(this);
			var range = this.selection.TextRange.NormalizedTextRange;
			string fill = ((options.VirtualCharacterFill) && this.selection.IsZeroLength) ? this.GetVirtualCharacterFillString(this.selection.EndPosition, true) : string.Empty;
			var change = this.CurrentSnapshot.CreateTextChange(type, options);
			change.Source = this;
			change.ReplaceText(range, fill + (text ?? string.Empty));
			int caret = range.StartOffset + fill.Length + (text ?? string.Empty).Length;
			if (!change.Apply())
				return false;
			if (!options.RetainSelection)
				this.selection.SelectRange(new TextRange(caret));
			return true;
		}

		internal void Close() {
			this.Closed?.Invoke(this, EventArgs.Empty);
		}

		public Point TransformFromTextArea(Point point) { return new Point(point.X - this.FirstVisibleX, point.Y); }
		public Rect TransformFromTextArea(Rect rect) { return new Rect(this.TransformFromTextArea(rect.TopLeft), rect.Size); }
		public Point TransformToTextArea(Point point) { return new Point(point.X + this.FirstVisibleX, point.Y); }
		public Rect TransformToTextArea(Rect rect) { return new Rect(this.TransformToTextArea(rect.TopLeft), rect.Size); }

		#region Position finder, scroller, searcher

		/// <summary>
		/// Moves a position by characters, to the other lines' ends and starts where allowed, else staying on its line.
		/// </summary>
		public TextPosition GetPositionForCharacterDelta(TextPosition position, int characterDelta, bool canMoveToOtherLines, bool useVirtualSpace) {
			var snapshot = this.CurrentSnapshot;
			int line = Math.Max(0, Math.Min(position.Line, snapshot.Lines.Count - 1));
			int length = snapshot.Lines[line].Length;
			int character = position.Character + characterDelta;
			if (character < 0) {
				if (canMoveToOtherLines && (line > 0))
					return new TextPosition(line - 1, snapshot.Lines[line - 1].Length);
				return new TextPosition(line, 0);
			}
			if ((character > length) && !useVirtualSpace) {
				if (canMoveToOtherLines && (line + 1 < snapshot.Lines.Count) && (position.Character >= length))
					return new TextPosition(line + 1, 0);
				return new TextPosition(line, Math.Max(length, Math.Min(character, position.Character)));
			}
			return new TextPosition(line, character);
		}

		public TextPosition GetPositionForLineEnd(TextPosition position) {
			var snapshot = this.CurrentSnapshot;
			int line = Math.Max(0, Math.Min(position.Line, snapshot.Lines.Count - 1));
			return new TextPosition(line, snapshot.Lines[line].Length);
		}

		/// <summary>A line delta kept within the document, without virtual space.</summary>
		public TextPosition GetPositionForLineDelta(TextPosition position, int lineDelta) { return this.GetPositionForLineDelta(position, lineDelta, true, false); }

		public TextPosition GetPositionForLineDelta(TextPosition position, int lineDelta, bool keepWithinDocument, bool useVirtualSpace) {
			int lineCount = this.CurrentSnapshot.Lines.Count;
			int line = position.Line + lineDelta;
			if (keepWithinDocument || !useVirtualSpace)
				line = Math.Max(0, Math.Min(line, lineCount - 1));
			int character = position.Character;
			if (!useVirtualSpace && (line < lineCount))
				character = Math.Min(character, this.CurrentSnapshot.Lines[line].Length);
			return new TextPosition(line, character);
		}

		/// <summary>
		/// The body is empty in this stub, so nothing scrolls, including when
		/// `NotifySelectionChanged` calls this; the library scrolls the view until the caret is
		/// visible.
		/// </summary>
		public void ScrollToCaret() { }

		/// <summary>Scrolls one character width to the left, not past the lines' start.</summary>
		public void ScrollLeft() { this.FirstVisibleX = Math.Max(0, this.FirstVisibleX - this.DefaultCharacterWidth); }

		/// <summary>Scrolls the caret's line to the middle of the visible lines (348's edit action of the name).</summary>
		public void ScrollLineToVisibleMiddle() { new EditActions.ScrollLineToVisibleMiddleAction().Execute(this); }

		public void ScrollVerticallyByLine(int lineDelta) {
			this.FirstVisiblePosition = this.GetPositionForLineDelta(this.FirstVisiblePosition, lineDelta, true, false);
		}

		private TextSnapshotRange GetScope(ISearchOptions options) {
			var editorOptions = options as IEditorSearchOptions;
			return this.GetSearchScopeTextRange((editorOptions != null) ? editorOptions.Scope : EditorSearchScope.Document);
		}

		internal TextSnapshotRange GetSearchScopeTextRange(EditorSearchScope scope) {
			if ((scope == EditorSearchScope.Selection) && !this.selection.IsZeroLength)
				return new TextSnapshotRange(this.CurrentSnapshot, this.selection.TextRange.NormalizedTextRange);
			return this.CurrentSnapshot.SnapshotRange;
		}

		public ISearchResultSet FindAll(ISearchOptions options) {
			var resultSet = this.CurrentSnapshot.FindAll(options, this.GetScope(options));
			this.SyntaxEditor.RaiseViewSearch(new EditorViewSearchEventArgs(this, resultSet));
			return resultSet;
		}

		/// <summary>
		/// Selects the next match after the selection (or the previous one when searching up), wrapping around.
		/// </summary>
		public ISearchResultSet FindNext(ISearchOptions options) {
			var found = this.CurrentSnapshot.FindNext(options, options.SearchUp ? this.selection.FirstOffset : this.selection.LastOffset, true, this.GetScope(options));
			ISearchResult next = found.Results.FirstOrDefault();
			if (next != null)
				this.selection.SelectRange(next.FindSnapshotRange.TextRange);
			var resultSet = new SearchResultSetView(options, SearchOperationType.FindNext, found.Results) { Wrapped = found.Wrapped };
			this.SyntaxEditor.RaiseViewSearch(new EditorViewSearchEventArgs(this, resultSet));
			return resultSet;
		}

		public ISearchResultSet FindNextIncremental(bool searchUp) {
			this.IsIncrementalSearchActive = true;
			var options = this.HighlightedResultSearchOptions;
			if (options == null)
				return null;
			options.SearchUp = searchUp;
			return this.FindNext(options);
		}

		/// <summary>
		/// Replaces every match in the scope in one change.
		/// </summary>
		public ISearchResultSet ReplaceAll(ISearchOptions options) {
			var found = this.CurrentSnapshot.FindAll(options, this.GetScope(options)).Results;
			if (found.Count > 0) {
				var regex = TextSnapshotSearchExtensions.CreateRegex(options);
				var change = this.CurrentSnapshot.CreateTextChange(TextChangeTypes.Replace, new EditorViewTextChangeOptions(this) { OffsetDelta = TextChangeOffsetDelta.SequentialOnly });
				change.Source = this;
				foreach (var result in found)
					change.ReplaceText(result.FindSnapshotRange.TextRange, regex.Replace(result.FindSnapshotRange.Text, options.ReplaceText ?? string.Empty));
				change.Apply();
			}
			var resultSet = new SearchResultSetView(options, SearchOperationType.ReplaceAll, found);
			this.SyntaxEditor.RaiseViewSearch(new EditorViewSearchEventArgs(this, resultSet));
			return resultSet;
		}

		/// <summary>
		/// Replaces the selection when it is a match, then finds the next match.
		/// </summary>
		public ISearchResultSet ReplaceNext(ISearchOptions options) {
			var selected = this.CurrentSnapshot.FindAll(options, new TextSnapshotRange(this.CurrentSnapshot, this.selection.TextRange.NormalizedTextRange)).Results
				.FirstOrDefault(r => r.FindSnapshotRange.TextRange == this.selection.TextRange.NormalizedTextRange);
			if (selected != null) {
				var regex = TextSnapshotSearchExtensions.CreateRegex(options);
				this.ReplaceSelectedText(TextChangeTypes.Replace, regex.Replace(selected.FindSnapshotRange.Text, options.ReplaceText ?? string.Empty));
			}
			return this.FindNext(options);
		}

		private sealed class SearchResultSetView : ISearchResultSet {
			public SearchResultSetView(ISearchOptions options, SearchOperationType operationType, IList<ISearchResult> results) {
				this.Options = options;
				this.OperationType = operationType;
				this.Results = results;
			}
			public SearchOperationType OperationType { get; }
			public ISearchOptions Options { get; }
			public IList<ISearchResult> Results { get; }
			public bool Wrapped { get; set; }
		}

		#endregion

		/// <summary>
		/// The snapshot of a view whose editor has no document.
		/// </summary>
		private static class EmptySnapshot {
			public static readonly ITextSnapshot Value = new CodeDocument().CurrentSnapshot;
		}
	}

	/// <summary>
	/// A view line over one document line.
	/// </summary>
	internal sealed class SnapshotEditorViewLine : TextViewLine, IEditorViewLine {

		public SnapshotEditorViewLine(EditorView view, ITextSnapshotLine snapshotLine) : base(view, snapshotLine) { }

		public bool IsVirtualLine { get { return false; } }
		public IEditorViewLine NextLine { get { return this.View.GetViewLine(this, 1); } }
		public IEditorViewLine PreviousLine { get { return this.View.GetViewLine(this, -1); } }
		public IEditorView View { get { return (IEditorView)this.ViewCore; } }
		/// <summary>
		/// Every line reports itself fully visible in this stub, unlike the library, where lines
		/// cut off at the viewport's edge are partly visible.
		/// </summary>
		public override TextViewLineVisibility Visibility { get { return TextViewLineVisibility.FullyVisible; } }

		public int TabStopLevel {
			get { return this.IndentAmount / Math.Max(1, this.View.SyntaxEditor.Document.TabSize); }
			set {
				var document = this.View.SyntaxEditor.Document;
				int level = Math.Max(0, value);
				string indent = document.AutoConvertTabsToSpaces ? new string(' ', document.TabSize * level) : new string('\t', level);
				var change = this.View.CurrentSnapshot.CreateTextChange(TextChangeTypes.AutoIndent, new EditorViewTextChangeOptions(this.View) { RetainSelection = true });
				change.Source = this.View;
				change.ReplaceText(new TextRange(this.StartOffset, this.FirstNonWhitespaceOffset), indent);
				change.Apply();
			}
		}

		public bool IsVirtualCharacter(int characterIndex, bool lineTerminatorsAreVirtual) {
			return characterIndex > this.CharacterCount - (lineTerminatorsAreVirtual ? 1 : 0);
		}

		public int LocationToCharacterIndex(double horizontalLocation, LocationToPositionAlgorithm algorithm) {
			double width = this.View.DefaultCharacterWidth;
			double columns = Math.Max(0, horizontalLocation) / width;
			int column = (algorithm == LocationToPositionAlgorithm.BestFit) ? (int)Math.Round(columns) : (int)Math.Floor(columns);
			for (int index = 0; index < this.CharacterCount; index++)
				if (this.GetCharacterColumn(index + 1) > column)
					return (algorithm == LocationToPositionAlgorithm.BestFit) && (this.GetCharacterColumn(index + 1) - column <= column - this.GetCharacterColumn(index)) ? index + 1 : index;
			return this.CharacterCount;
		}

		public int LocationToOffset(double horizontalLocation, LocationToPositionAlgorithm algorithm) {
			return this.CharacterIndexToOffset(this.LocationToCharacterIndex(horizontalLocation, algorithm));
		}

		public TextPosition LocationToPosition(double horizontalLocation, LocationToPositionAlgorithm algorithm) {
			return this.LocationToPosition(horizontalLocation, algorithm, false);
		}

		public TextPosition LocationToPosition(double horizontalLocation, LocationToPositionAlgorithm algorithm, bool forceVirtualSpace) {
			// `forceVirtualSpace` is ignored in this stub, and the character index never passes
			// the line's length; the library can return a position in the virtual space past the
			// line's end.
			return new TextPosition(this.StartPosition.Line, this.LocationToCharacterIndex(horizontalLocation, algorithm));
		}
	}
}
