// Stand-in for the syntax editor's view layer (a third party's library that no registry serves), compiled into the
// editor assembly with the tree's part 348: the view contracts, view lines and event data that 348 and 361 call.
// Lines are one per document line (no word wrap) and their geometry is a plain grid of the editor's character size:
// the line layout engine (the renderer) is not rebuilt.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Searching;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>A language service told when a view of a document in its language is attached to it or detached from it.</summary>
	public interface ITextViewLifecycleEventSink {
		void NotifyViewAttached(ITextView view);
		void NotifyViewDetached(ITextView view);
	}

	/// <summary>A language service told when the selection of a view of a document in its language changes.</summary>
	public interface IEditorViewSelectionChangeEventSink {
		void NotifySelectionChanged(IEditorView view, EditorViewSelectionEventArgs e);
	}

	/// <summary>How a location between characters is turned into a position.</summary>
	public enum LocationToPositionAlgorithm {
		Block,
		BestFit,
		LeftEdge,
	}

	public enum TextViewLineVisibility {
		Hidden,
		PartiallyVisible,
		FullyVisible,
	}

	/// <summary>Whether the selection is a stream of text or a block of columns.</summary>
	public enum SelectionModes {
		None = 0,
		ContinuousStream = 1,
		Block = 2,
		All = ContinuousStream | Block,
	}

	/// <summary>The horizontal extent and vertical bounds of a character or range.</summary>
	public struct TextBounds {
		public TextBounds(double left, double top, double width, double height) : this(left, top, width, height, true) { }
		public TextBounds(double left, double top, double width, double height, bool isLeftToRight) {
			this.Left = left;
			this.Top = top;
			this.Width = Math.Max(0, width);
			this.Height = Math.Max(0, height);
			this.IsLeftToRight = isLeftToRight;
		}
		public double Bottom { get { return this.Top + this.Height; } }
		public double Height { get; }
		public bool IsEmpty { get { return (this.Width == 0) && (this.Height == 0); } }
		public bool IsLeftToRight { get; }
		public double Left { get; }
		public double Right { get { return this.Left + this.Width; } }
		public double Top { get; }
		public double Width { get; }
		public Rect Rect { get { return new Rect(this.Left, this.Top, this.Width, this.Height); } }
	}

	/// <summary>A laid-out line of a text view.</summary>
	public interface ITextViewLine : ITextRangeProvider {
		double Baseline { get; }
		Rect Bounds { get; }
		int CharacterCount { get; }
		int EndOffset { get; }
		int EndOffsetIncludingLineTerminator { get; }
		TextPosition EndPosition { get; }
		int FirstNonWhitespaceCharacterIndex { get; }
		int FirstNonWhitespaceOffset { get; }
		bool HasHardLineBreak { get; }
		int IndentAmount { get; }
		bool IsFirstLine { get; }
		bool IsLastLine { get; }
		TextPositionRange PositionRange { get; }
		TextSnapshotRange SnapshotRange { get; }
		TextSnapshotRange SnapshotRangeIncludingLineTerminator { get; }
		int StartOffset { get; }
		TextPosition StartPosition { get; }
		string Text { get; }
		double TextHeight { get; }
		TextRange TextRangeIncludingLineTerminator { get; }
		double TranslationY { get; }
		TextViewLineVisibility Visibility { get; }
		double WidthIncludingTrailingWhitespace { get; }
		int WordWrapIndex { get; }
		int CharacterIndexToOffset(int characterIndex);
		int GetCharacterColumn(int characterIndex);
		TextBounds GetCharacterBounds(int offset);
		TextBounds GetCharacterBounds(TextPosition position);
		TextBounds GetIntraTextSpacerBounds(object tagKey);
		IEnumerable<TagSnapshotRange<TTag>> GetIntraTextSpacerTags<TTag>() where TTag : IIntraTextSpacerTag;
		IList<TextBounds> GetTextBounds(TextRange textRange);
		int OffsetToCharacterIndex(int offset);
	}

	/// <summary>The lines of a text view.</summary>
	public interface ITextViewLineCollection : IEnumerable<ITextViewLine> {
		int Count { get; }
		TextSnapshotRange SnapshotRange { get; }
		ITextViewLine this[int index] { get; }
		bool Contains(ITextViewLine viewLine);
		int IndexOf(ITextViewLine viewLine);
	}

	/// <summary>
	/// A view line over one line of a snapshot.
	/// </summary>
	public abstract class TextViewLine : ITextViewLine {

		private readonly ITextSnapshotLine snapshotLine;

		internal TextViewLine(ITextView view, ITextSnapshotLine snapshotLine) {
			this.ViewCore = view;
			this.snapshotLine = snapshotLine;
		}

		internal ITextView ViewCore { get; }
		private double LineHeight { get { return this.ViewCore.DefaultLineHeight; } }
		private double CharacterWidth { get { return this.ViewCore.DefaultCharacterWidth; } }

		public double Baseline { get { return this.LineHeight * 0.8; } }
		public Rect Bounds { get { return new Rect(0, this.snapshotLine.Index * this.LineHeight, this.WidthIncludingTrailingWhitespace, this.LineHeight); } }
		public int CharacterCount { get { return this.EndOffset - this.StartOffset; } }
		public int EndOffset { get { return this.snapshotLine.EndOffset; } }
		public int EndOffsetIncludingLineTerminator { get { return this.snapshotLine.EndOffsetIncludingLineTerminator; } }
		public TextPosition EndPosition { get { return this.ViewCore.CurrentSnapshot.OffsetToPosition(this.EndOffset); } }
		public int FirstNonWhitespaceCharacterIndex { get { return this.FirstNonWhitespaceOffset - this.StartOffset; } }
		public int FirstNonWhitespaceOffset { get { return Math.Min(Math.Max(this.snapshotLine.FirstNonWhitespaceOffset, this.StartOffset), this.EndOffset); } }
		public bool HasHardLineBreak { get { return !this.snapshotLine.IsLastLine; } }
		public int IndentAmount { get { return this.snapshotLine.IndentAmount; } }
		public bool IsFirstLine { get { return this.StartOffset == 0; } }
		public bool IsLastLine { get { return this.EndOffsetIncludingLineTerminator >= this.ViewCore.CurrentSnapshot.Length && !this.HasHardLineBreak; } }
		public TextPositionRange PositionRange { get { return new TextPositionRange(this.StartPosition, this.EndPosition); } }
		public TextSnapshotRange SnapshotRange { get { return new TextSnapshotRange(this.ViewCore.CurrentSnapshot, this.TextRange); } }
		public TextSnapshotRange SnapshotRangeIncludingLineTerminator { get { return new TextSnapshotRange(this.ViewCore.CurrentSnapshot, this.TextRangeIncludingLineTerminator); } }
		public int StartOffset { get { return this.snapshotLine.StartOffset; } }
		public TextPosition StartPosition { get { return this.ViewCore.CurrentSnapshot.OffsetToPosition(this.StartOffset); } }
		public string Text { get { return this.ViewCore.CurrentSnapshot.GetSubstring(this.TextRange); } }
		public double TextHeight { get { return this.LineHeight; } }
		public TextRange TextRange { get { return new TextRange(this.StartOffset, this.EndOffset); } }
		public TextRange TextRangeIncludingLineTerminator { get { return new TextRange(this.StartOffset, this.EndOffsetIncludingLineTerminator); } }
		public double TranslationY { get { return this.Bounds.Top; } }
		public abstract TextViewLineVisibility Visibility { get; }
		public double WidthIncludingTrailingWhitespace { get { return this.GetCharacterColumn(this.CharacterCount) * this.CharacterWidth; } }
		public int WordWrapIndex { get { return 0; } }

		public int CharacterIndexToOffset(int characterIndex) { return Math.Min(this.StartOffset + Math.Max(0, characterIndex), this.EndOffsetIncludingLineTerminator); }
		public int OffsetToCharacterIndex(int offset) { return Math.Max(0, offset - this.StartOffset); }

		/// <summary>The display column of a character, tabs counted to the document's tab size.</summary>
		public int GetCharacterColumn(int characterIndex) {
			var document = this.ViewCore.CurrentSnapshot.Document as ICodeDocument;
			int tabSize = (document != null) ? document.TabSize : 4;
			string text = this.Text;
			int column = 0;
			for (int i = 0; i < characterIndex; i++)
				column = ((i < text.Length) && (text[i] == '\t')) ? column + tabSize - column % tabSize : column + 1;
			return column;
		}

		/// <summary>The bounds of the character at a position's character index on this line.</summary>
		public TextBounds GetCharacterBounds(TextPosition position) { return this.GetCharacterBounds(this.CharacterIndexToOffset(position.Character)); }

		public TextBounds GetCharacterBounds(int offset) {
			int index = this.OffsetToCharacterIndex(offset);
			double left = this.GetCharacterColumn(index) * this.CharacterWidth;
			double right = this.GetCharacterColumn(index + 1) * this.CharacterWidth;
			return new TextBounds(left, this.Bounds.Top, right - left, this.LineHeight);
		}

		public TextBounds GetIntraTextSpacerBounds(object tagKey) { return new TextBounds(0, this.Bounds.Top, 0, this.LineHeight); }

		public IEnumerable<TagSnapshotRange<TTag>> GetIntraTextSpacerTags<TTag>() where TTag : IIntraTextSpacerTag { yield break; }

		public IList<TextBounds> GetTextBounds(TextRange textRange) {
			var range = textRange.NormalizedTextRange;
			double left = this.GetCharacterColumn(this.OffsetToCharacterIndex(Math.Max(range.StartOffset, this.StartOffset))) * this.CharacterWidth;
			double right = this.GetCharacterColumn(this.OffsetToCharacterIndex(Math.Min(range.EndOffset, this.EndOffsetIncludingLineTerminator))) * this.CharacterWidth;
			return new[] { new TextBounds(left, this.Bounds.Top, right - left, this.LineHeight) };
		}
	}

	/// <summary>A text view: a document's snapshot shown in a scrollable area.</summary>
	public interface ITextView {
		IEditorViewSelection Selection { get; }
		ICollapsedRegionManager CollapsedRegionManager { get; }
		ITextSnapshot CurrentSnapshot { get; }
		double DefaultCharacterWidth { get; }
		double DefaultLineHeight { get; }
		double FirstVisibleX { get; set; }
		bool HasFocus { get; }
		IHighlightingStyleRegistry HighlightingStyleRegistry { get; }
		PropertyDictionary Properties { get; }
		SyntaxEditor SyntaxEditor { get; }
		Rect TextAreaViewportBounds { get; }
		ITextViewLineCollection VisibleViewLines { get; }
		FrameworkElement VisualElement { get; }
		event EventHandler Closed;
		event EventHandler HasFocusChanged;
		event EventHandler<TextViewTextAreaLayoutEventArgs> TextAreaLayout;
		event EventHandler MarginsDestroyed;
		ITagAggregator<T> CreateTagAggregator<T>() where T : ITag;
		TextPosition OffsetToPosition(int offset);
		IAdornmentLayer GetAdornmentLayer(AdornmentLayerDefinition definition);
		Point TransformFromTextArea(Point point);
		Rect TransformFromTextArea(Rect rect);
		Point TransformToTextArea(Point point);
		Rect TransformToTextArea(Rect rect);
	}

	/// <summary>A view of an editor, with a caret and selection that edit actions work on.</summary>
	public interface IEditorView : ITextView {
		bool ScrollToCaretOnSelectionChange { get; set; }
		ITextViewLine CurrentViewLine { get; }
		TextPosition FirstVisiblePosition { get; set; }
		TextSnapshotRange HighlightedResultSearchOptionsRange { get; }
		ISearchOptions HighlightedResultSearchOptions { get; set; }
		bool IsIncrementalSearchActive { get; set; }
		IEditorViewPositionFinder PositionFinder { get; }
		IEditorViewScroller Scroller { get; }
		IEditorViewSearcher Searcher { get; }
		bool IsActive { get; }
		string SelectedText { get; set; }
		new IEditorViewLineCollection VisibleViewLines { get; }
		event EventHandler HighlightedResultSearchOptionsChanged;
		Margins.IEditorViewMarginCollection Margins { get; }
		event EventHandler<EditorViewSelectionEventArgs> SelectionChanged;
		void Activate();
		bool DeleteSelectedText(ITextChangeType type);
		bool DeleteSelectedText(ITextChangeType type, IEditorViewTextChangeOptions options);
		void ExecuteEditAction(IEditAction action);
		int FindNextWordStart();
		bool Focus();
		int FindPreviousWordStart();
		ITextSnapshotReader GetReader();
		int GetCharacterColumn(int offset);
		int GetCharacterColumn(TextPosition position);
		TextBounds GetCharacterBounds(int offset);
		TextBounds GetCharacterBounds(TextPosition position);
		IEditorViewLine GetViewLine(int offset);
		IEditorViewLine GetViewLine(TextPosition position);
		IEditorViewLine GetViewLine(IEditorViewLine viewLine, int lineDelta);
		string GetVirtualCharacterFillString(TextPosition position, bool allowTabs);
		bool IsVirtualCharacter(TextPosition position);
		bool IsVirtualCharacter(TextPosition position, bool lineTerminatorsAreVirtual);
		bool IsVirtualLine(int lineIndex);
		TextPosition LocationToPosition(Point location, LocationToPositionAlgorithm algorithm);
		int PositionToOffset(TextPosition position);
		void StartMouseSelection(System.Windows.Input.MouseButtonEventArgs e);
		bool ReplaceSelectedText(ITextChangeType type, string text);
		bool ReplaceSelectedText(ITextChangeType type, string text, IEditorViewTextChangeOptions options);
	}

	/// <summary>Moves positions by lines as the view shows them.</summary>
	public interface IEditorViewPositionFinder {
		TextPosition GetPositionForCharacterDelta(TextPosition position, int characterDelta, bool canMoveToOtherLines, bool useVirtualSpace);
		TextPosition GetPositionForLineDelta(TextPosition position, int lineDelta);
		TextPosition GetPositionForLineDelta(TextPosition position, int lineDelta, bool keepWithinDocument, bool useVirtualSpace);
		TextPosition GetPositionForLineEnd(TextPosition position);
	}

	/// <summary>Scrolls a view.</summary>
	public interface IEditorViewScroller {
		void ScrollLeft();
		void ScrollLineToVisibleMiddle();
		void ScrollToCaret();
		void ScrollVerticallyByLine(int lineDelta);
	}

	/// <summary>Runs searches in a view.</summary>
	public interface IEditorViewSearcher {
		ISearchResultSet FindAll(ISearchOptions options);
		ISearchResultSet FindNext(ISearchOptions options);
		ISearchResultSet FindNextIncremental(bool searchUp);
		ISearchResultSet ReplaceAll(ISearchOptions options);
		ISearchResultSet ReplaceNext(ISearchOptions options);
	}

	/// <summary>The selection of a view: an anchor (start) and the caret (end).</summary>
	public interface IEditorViewSelection {
		int EndOffset { get; set; }
		TextPosition EndPosition { get; set; }
		TextSnapshotOffset EndSnapshotOffset { get; }
		int FirstOffset { get; }
		TextPosition FirstPosition { get; }
		bool IsNormalized { get; }
		bool IsReadOnly { get; }
		bool IsZeroLength { get; }
		int LastOffset { get; }
		TextPosition LastPosition { get; }
		int Length { get; }
		SelectionModes Mode { get; set; }
		TextPositionRange PositionRange { get; }
		double PreferredHorizontalLocation { get; set; }
		TextSnapshotRange SnapshotRange { get; }
		int StartOffset { get; set; }
		TextPosition StartPosition { get; set; }
		TextRange TextRange { get; set; }
		IEditorViewSelectionState CaptureState();
		IEditorViewSelectionState CaptureState(TextRangeTrackingModes trackingModes);
		bool CodeBlockContract();
		bool CodeBlockExpand();
		void Collapse();
		void CollapseLeft();
		void CollapseRight();
		IList<Range> GetCharacterIndexRanges(bool allowVirtualCharacters, int lineDelta);
		TextRange[] GetTextRanges();
		void SelectRange(TextRange textRange);
		void SelectRange(int startOffset, int length);
		void SelectRange(TextPositionRange positionRange);
		void SelectRange(TextPosition startPosition, TextPosition endPosition);
		void SelectRange(TextPosition startPosition, TextPosition endPosition, SelectionModes selectionMode);
		void SelectRange(TextPositionRange positionRange, SelectionModes selectionMode);
		void SelectRange(TextPositionRange positionRange, SelectionModes selectionMode, bool retainPreferredHorizontalLocation);
	}

	/// <summary>A saved selection.</summary>
	public interface IEditorViewSelectionState {
		void Restore();
		void Restore(bool collapseColumns);
	}

	/// <summary>The change options of an edit made in a view.</summary>
	public interface IEditorViewTextChangeOptions : ITextChangeOptions {
		Func<IEditorViewLine, Range, Range> BlockEditRangeAdjustFunc { get; set; }
		bool CanApplyToBlockEdit { get; set; }
		bool SelectInsertedText { get; set; }
		bool VirtualCharacterFill { get; set; }
	}

	/// <summary>A layer of a text view's text area.</summary>
	public interface ITextViewLayer : IOrderable {
	}

	/// <summary>What is under a point of the editor.</summary>
	public interface IHitTestResult {
		int Offset { get; }
		ITextSnapshotReader GetReader();
		TextPosition Position { get; }
		HitTestResultType Type { get; }
		/// <summary>The intra-text spacer under the point, if any.</summary>
		TagSnapshotRange<IIntraTextSpacerTag> IntraTextSpacerTag { get; }
		IEditorView View { get; }
		ITextViewLine ViewLine { get; }
		object VisualElement { get; }
	}

	/// <summary>The tag of the spacer that stands for a collapsed region's text.</summary>
	public interface ICollapsedRegionTag : IIntraTextSpacerTag {
	}

	/// <summary>A view used to print a document.</summary>
	public interface IPrinterView : ITextView {
	}

	/// <summary>Is told of mouse input in a view.</summary>
	public interface IEditorViewMouseInputEventSink {
		void NotifyMouseDown(IEditorView view, MouseButtonEventArgs e);
		void NotifyMouseEnter(IEditorView view, MouseEventArgs e);
		void NotifyMouseHover(IEditorView view, MouseEventArgs e);
		void NotifyMouseLeave(IEditorView view, MouseEventArgs e);
		void NotifyMouseMove(IEditorView view, MouseEventArgs e);
		void NotifyMouseUp(IEditorView view, MouseButtonEventArgs e);
		void NotifyMouseWheel(IEditorView view, MouseWheelEventArgs e);
	}

	public class TextViewEventArgs : RoutedEventArgs {
		public TextViewEventArgs(ITextView view) { this.View = view; }
		public ITextView View { get; }
	}

	public class TextViewTextAreaLayoutEventArgs : EventArgs {
		public TextViewTextAreaLayoutEventArgs(IList<ITextViewLine> addedOrUpdatedViewLines, IList<ITextViewLine> removedViewLines, IList<ITextViewLine> translatedViewLines) {
			this.AddedOrUpdatedViewLines = addedOrUpdatedViewLines ?? new ITextViewLine[0];
			this.RemovedViewLines = removedViewLines ?? new ITextViewLine[0];
			this.TranslatedViewLines = translatedViewLines ?? new ITextViewLine[0];
		}
		public IList<ITextViewLine> AddedOrUpdatedViewLines { get; }
		public IList<ITextViewLine> RemovedViewLines { get; }
		public IList<ITextViewLine> TranslatedViewLines { get; }
		/// <summary>The view whose text area was laid out (the view that raises the event sets it).</summary>
		public ITextView View { get; set; }
	}

	public class TextSnapshotRangeEventArgs : EventArgs {
		public TextSnapshotRangeEventArgs(TextSnapshotRange snapshotRange) { this.SnapshotRange = snapshotRange; }
		public TextSnapshotRange SnapshotRange { get; }
	}

	/// <summary>A document's text change as an editor raises it.</summary>
	public class EditorSnapshotChangedEventArgs : TextSnapshotChangedEventArgs {
		public EditorSnapshotChangedEventArgs(TextSnapshotChangedEventArgs e) : base(e.OldSnapshot, e.NewSnapshot, e.TextChange) { }

		/// <summary>Gets the editor that raised the change (set by the editor as it raises it).</summary>
		public object Source { get; set; }

		/// <summary>Gets or sets whether a sink has handled the change (the sinks after it, handed the same arguments, skip it).</summary>
		public bool Handled { get; set; }
	}

	public class EditorSnapshotChangingEventArgs : TextSnapshotChangingEventArgs {
		public EditorSnapshotChangingEventArgs(TextSnapshotChangingEventArgs e) : base(e.TextChange) { }
	}

	public class EditorDocumentChangedEventArgs : EventArgs {
		public EditorDocumentChangedEventArgs(IEditorDocument oldValue, IEditorDocument newValue) {
			this.OldValue = oldValue;
			this.NewValue = newValue;
		}
		public IEditorDocument NewValue { get; }
		public IEditorDocument OldValue { get; }
	}

	public class EditorViewChangedEventArgs : EventArgs {
		public EditorViewChangedEventArgs(IEditorView oldValue, IEditorView newValue) {
			this.OldValue = oldValue;
			this.NewValue = newValue;
		}
		public IEditorView NewValue { get; }
		public IEditorView OldValue { get; }
	}

	public class EditorViewSelectionEventArgs : EventArgs {
		public EditorViewSelectionEventArgs(IEditorView view) { this.View = view; }
		public IEditorView View { get; }
		/// <summary>The view whose selection changed (as <see cref="View"/>).</summary>
		public object Source { get { return this.View; } }
		/// <summary>The caret's position after the change, and before it.</summary>
		public TextPosition CaretPosition { get; set; }
		public TextPosition LastCaretPosition { get; set; }
	}

	public class EditorViewSearchEventArgs : EventArgs {
		public EditorViewSearchEventArgs(IEditorView view, ISearchResultSet resultSet) {
			this.View = view;
			this.ResultSet = resultSet;
		}
		public ISearchResultSet ResultSet { get; }
		public IEditorView View { get; }
	}

	public enum EditorSearchMode {
		Find,
		Replace,
	}
}

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>The search options of an editor's find and replace, with their scope (among the editor's implementation types, where its callers import it).</summary>
	public class EditorSearchOptions : SearchOptions, IEditorSearchOptions {
		public EditorSearchScope Scope { get; set; }
	}
}
