// Stand-in for the syntax editor's control (a third party's library that no registry serves), compiled into the editor
// assembly with the tree's part 348: the members that 348 and 361 call. It holds an editor document and one view,
// forwards the document's text changes to its event sinks and events, tells its document language's services when
// its view is attached or detached and when the view's selection changes, and keeps the licence in force: the control
// asks the product licence for itself, which the tree's licence (349) never grants.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Products.SyntaxEditor;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// A code editor control over an editor document.
	/// </summary>
	public class SyntaxEditor : Control {

		public static readonly DependencyProperty DocumentProperty = DependencyProperty.Register("Document", typeof(IEditorDocument), typeof(SyntaxEditor),
			new FrameworkPropertyMetadata(null, OnDocumentPropertyChanged));

		public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(SyntaxEditor),
			new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnTextPropertyChanged));

		// The colours, fonts and margin switches that the views' rendering cache and margins read; a change invalidates the
		// cached assets.
		public static readonly DependencyProperty IsLineNumberMarginVisibleProperty = DependencyProperty.Register("IsLineNumberMarginVisible", typeof(bool), typeof(SyntaxEditor), new FrameworkPropertyMetadata(false));
		public static readonly DependencyProperty CaretBrushProperty = RegisterAsset("CaretBrush", typeof(System.Windows.Media.Brush), null);
		public static readonly DependencyProperty IndicatorMarginBackgroundProperty = RegisterAsset("IndicatorMarginBackground", typeof(System.Windows.Media.Brush), null);
		public static readonly DependencyProperty LineNumberMarginBackgroundProperty = RegisterAsset("LineNumberMarginBackground", typeof(System.Windows.Media.Brush), null);
		public static readonly DependencyProperty LineNumberMarginFontFamilyProperty = RegisterAsset("LineNumberMarginFontFamily", typeof(System.Windows.Media.FontFamily), null);
		public static readonly DependencyProperty LineNumberMarginFontSizeProperty = RegisterAsset("LineNumberMarginFontSize", typeof(double), 0.0);
		public static readonly DependencyProperty LineNumberMarginForegroundProperty = RegisterAsset("LineNumberMarginForeground", typeof(System.Windows.Media.Brush), null);
		public static readonly DependencyProperty OutliningMarginBackgroundProperty = RegisterAsset("OutliningMarginBackground", typeof(System.Windows.Media.Brush), null);
		public static readonly DependencyProperty RulerMarginBackgroundProperty = RegisterAsset("RulerMarginBackground", typeof(System.Windows.Media.Brush), null);
		public static readonly DependencyProperty RulerMarginForegroundProperty = RegisterAsset("RulerMarginForeground", typeof(System.Windows.Media.Brush), null);
		public static readonly DependencyProperty SelectionBackgroundActiveProperty = RegisterAsset("SelectionBackgroundActive", typeof(System.Windows.Media.Brush), null);
		public static readonly DependencyProperty SelectionBackgroundInactiveProperty = RegisterAsset("SelectionBackgroundInactive", typeof(System.Windows.Media.Brush), null);
		public static readonly DependencyProperty SelectionBorderActiveBrushProperty = RegisterAsset("SelectionBorderActiveBrush", typeof(System.Windows.Media.Brush), SystemColors.HighlightBrush);
		public static readonly DependencyProperty SelectionBorderInactiveBrushProperty = RegisterAsset("SelectionBorderInactiveBrush", typeof(System.Windows.Media.Brush), null);
		public static readonly DependencyProperty SelectionMarginBackgroundProperty = RegisterAsset("SelectionMarginBackground", typeof(System.Windows.Media.Brush), null);
		public static readonly DependencyProperty VisibleWhitespaceForegroundProperty = RegisterAsset("VisibleWhitespaceForeground", typeof(System.Windows.Media.Brush), null);
		public static readonly DependencyProperty WordWrapGlyphMarginBackgroundProperty = RegisterAsset("WordWrapGlyphMarginBackground", typeof(System.Windows.Media.Brush), null);
		public static readonly DependencyProperty WordWrapGlyphMarginForegroundProperty = RegisterAsset("WordWrapGlyphMarginForeground", typeof(System.Windows.Media.Brush), null);

		public static readonly RoutedEvent ViewOpenedEvent = EventManager.RegisterRoutedEvent("ViewOpened", RoutingStrategy.Bubble, typeof(EventHandler<TextViewEventArgs>), typeof(SyntaxEditor));
		public static readonly RoutedEvent ViewSplitAddedEvent = EventManager.RegisterRoutedEvent("ViewSplitAdded", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SyntaxEditor));
		public static readonly RoutedEvent ViewSplitMovedEvent = EventManager.RegisterRoutedEvent("ViewSplitMoved", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SyntaxEditor));
		public static readonly RoutedEvent ViewSplitRemovedEvent = EventManager.RegisterRoutedEvent("ViewSplitRemoved", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SyntaxEditor));

		public static readonly RoutedEvent CutCopyDragEvent = EventManager.RegisterRoutedEvent("CutCopyDrag", RoutingStrategy.Bubble, typeof(EventHandler<CutCopyDragEventArgs>), typeof(SyntaxEditor));
		public static readonly RoutedEvent PasteDragDropEvent = EventManager.RegisterRoutedEvent("PasteDragDrop", RoutingStrategy.Bubble, typeof(EventHandler<PasteDragDropEventArgs>), typeof(SyntaxEditor));

		private readonly List<object> services = new List<object>();
		private readonly SyntaxEditorLicenseToken licenseToken;
		private bool isOverwriteModeActive;
		private bool isUpdatingText;
		private int selectionEventSuspendCount;

		private static DependencyProperty RegisterAsset(string name, Type type, object defaultValue) {
			return DependencyProperty.Register(name, type, typeof(SyntaxEditor), new FrameworkPropertyMetadata(defaultValue, (obj, e) => ((SyntaxEditor)obj).RenderingCache.InvalidateAssets()));
		}

		/// <summary>
		/// The name of the font family the editor's text takes when none is set: the first fixed-width family of the
		/// system's fonts among Consolas and Courier New, else Courier New.
		/// </summary>
		public static string GetDefaultFontFamilyName() {
			foreach (var name in new[] { "Consolas", "Courier New" })
				if (System.Windows.Media.Fonts.SystemFontFamilies.Any(f => f.Source == name))
					return name;
			return "Courier New";
		}

		/// <summary>The width of a space in the views: the active view's character width (its lines are on a fixed grid).</summary>
		internal double SpaceWidth { get { return this.ActiveView.DefaultCharacterWidth; } }

		/// <summary>The views' cached colours, fonts and text run properties.</summary>
		internal RenderingCache RenderingCache { get; } = new RenderingCache();

		public SyntaxEditor() {
			// The licence check stays in force: the token asks the product licence, which no key passes.
			this.licenseToken = new SyntaxEditorLicenseToken(this);
			this.UniversalTimer = new UniversalTimer();
			this.IntelliPrompt = new SyntaxEditorIntelliPrompt(this);
			this.ActiveView = new EditorView(this, EditorViewPlacement.Default);
			this.Document = new EditorDocument();
			this.ViewMarginFactories.CollectionChanged += (sender, e) => this.ActiveView.InitializeMargins();
		}

		/// <summary>The factories of the views' margins; a change makes the margins anew.</summary>
		public System.Collections.ObjectModel.ObservableCollection<IEditorViewMarginFactory> ViewMarginFactories { get; } = new System.Collections.ObjectModel.ObservableCollection<IEditorViewMarginFactory>();

		public bool AcceptsTab { get; set; } = true;
		public EditorView ActiveView { get; private set; }

		/// <summary>The editor's macro recorder (<see cref="EditorView.ExecuteEditAction"/> hands it each action run).</summary>
		public MacroRecording MacroRecording { get; } = new MacroRecording();
		public bool CanCutCopyBlankLineWhenNoSelection { get; set; } = true;
		public bool CanCutCopyDragWithHtml { get; set; } = true;
		public bool CanCutCopyDragWithRtf { get; set; } = true;
		public bool SelectionCollapsesOnCopy { get; set; }
		/// <summary>False for a single-line editor (pasted text keeps its first line).</summary>
		public bool IsMultiLine { get; set; } = true;
		/// <summary>The editor's highlighting styles: the application-wide registry unless one is set.</summary>
		public IHighlightingStyleRegistry HighlightingStyleRegistry {
			get { return this.highlightingStyleRegistry ?? AmbientHighlightingStyleRegistry.Instance; }
			set { this.highlightingStyleRegistry = value; }
		}
		private IHighlightingStyleRegistry highlightingStyleRegistry;
		public IPrintSettings PrintSettings { get; set; }

		public void RaiseCutCopyDragEvent(CutCopyDragEventArgs e) {
			e.RoutedEvent = CutCopyDragEvent;
			this.RaiseEvent(e);
		}

		public void RaisePasteDragDropEvent(PasteDragDropEventArgs e) {
			e.RoutedEvent = PasteDragDropEvent;
			this.RaiseEvent(e);
		}

		public bool CanMoveCaretToNextLineAtLineEnd { get; set; } = true;
		public bool CanMoveCaretToPreviousLineAtLineStart { get; set; } = true;
		public ICaret Caret { get { return this.ActiveView.Caret; } }
		public double CharacterWidth { get { return this.ActiveView.DefaultCharacterWidth; } }

		public IEditorDocument Document {
			get { return (IEditorDocument)this.GetValue(DocumentProperty); }
			set { this.SetValue(DocumentProperty, value); }
		}

		public SyntaxEditorIntelliPrompt IntelliPrompt { get; }

		/// <summary>
		/// Puts the editor's key bindings back to its defaults. The stand-in binds no keys of its own, so its defaults are
		/// none: the bindings are cleared, and an editor that derives from it adds its own (267's text-code editor).
		/// </summary>
		public virtual void ResetInputBindings() { this.InputBindings.Clear(); }

		/// <summary>Puts the editor's command bindings back to its defaults: none on the stand-in, as for the key bindings.</summary>
		public virtual void ResetCommandBindings() { this.CommandBindings.Clear(); }

		/// <summary>
		/// Finds what lies under a point given in the editor's coordinates. The active view fills the editor and lays its
		/// lines out on a grid of fixed line height and character width: a point over a line's text is over that character,
		/// one past the text is over the line, one below the last line is in the text area (at the end of the text), and
		/// one above or left of the view is outside it.
		/// </summary>
		public IHitTestResult HitTest(Point location) {
			var view = this.ActiveView;
			if ((location.X < 0) || (location.Y < 0))
				return new HitTestResult(HitTestResultType.Other, view, null, TextPosition.Empty, -1);
			var snapshot = view.CurrentSnapshot;
			int lineIndex = (int)(location.Y / view.DefaultLineHeight);
			if (lineIndex >= snapshot.Lines.Count)
				return new HitTestResult(HitTestResultType.ViewTextArea, view, null, snapshot.OffsetToPosition(snapshot.Length), snapshot.Length);
			var viewLine = view.GetViewLine(new TextPosition(lineIndex, 0));
			var position = viewLine.LocationToPosition(location.X, LocationToPositionAlgorithm.Block);
			var type = (position.Character < viewLine.CharacterCount) ? HitTestResultType.ViewTextAreaOverCharacter : HitTestResultType.ViewTextAreaOverLine;
			return new HitTestResult(type, view, viewLine, position, viewLine.CharacterIndexToOffset(position.Character));
		}
		/// <summary>The margins and splits shown, and how the line numbers and caret look (held: the stand-in draws nothing).</summary>
		public bool IsOutliningMarginVisible { get; set; }
		public bool IsCollapsibleRegionHighlightingEnabled { get; set; }
		/// <summary>Whether the view's line number margin shows (the margin's visibility is bound to it).</summary>
		public bool IsLineNumberMarginVisible {
			get { return (bool)this.GetValue(IsLineNumberMarginVisibleProperty); }
			set { this.SetValue(IsLineNumberMarginVisibleProperty, value); }
		}
		public bool IsIndicatorMarginVisible { get; set; }
		public bool IsRulerMarginVisible { get; set; }
		public bool IsSelectionMarginVisible { get; set; }
		public bool CanSplitHorizontally { get; set; }
		public bool CanSplitVertically { get; set; }
		public System.Windows.Media.Brush LineNumberMarginBackground {
			get { return (System.Windows.Media.Brush)this.GetValue(LineNumberMarginBackgroundProperty); }
			set { this.SetValue(LineNumberMarginBackgroundProperty, value); }
		}
		public System.Windows.Media.Brush LineNumberMarginForeground {
			get { return (System.Windows.Media.Brush)this.GetValue(LineNumberMarginForegroundProperty); }
			set { this.SetValue(LineNumberMarginForegroundProperty, value); }
		}
		public System.Windows.Media.FontFamily LineNumberMarginFontFamily {
			get { return (System.Windows.Media.FontFamily)this.GetValue(LineNumberMarginFontFamilyProperty); }
			set { this.SetValue(LineNumberMarginFontFamilyProperty, value); }
		}
		public double LineNumberMarginFontSize {
			get { return (double)this.GetValue(LineNumberMarginFontSizeProperty); }
			set { this.SetValue(LineNumberMarginFontSizeProperty, value); }
		}
		public System.Windows.Media.Brush CaretBrush {
			get { return (System.Windows.Media.Brush)this.GetValue(CaretBrushProperty); }
			set { this.SetValue(CaretBrushProperty, value); }
		}

		/// <summary>Raised when another view becomes the active one (never here: the stand-in has its one view only).</summary>
		public event EventHandler<EditorViewChangedEventArgs> ActiveViewChanged { add { } remove { } }

		/// <summary>Whether the caret's line is highlighted (held: the stand-in draws nothing).</summary>
		public bool IsCurrentLineHighlightingEnabled { get; set; }
		/// <summary>The border brush of the selection in the active view (the system's selection colour by default).</summary>
		public System.Windows.Media.Brush SelectionBorderActiveBrush {
			get { return (System.Windows.Media.Brush)this.GetValue(SelectionBorderActiveBrushProperty); }
			set { this.SetValue(SelectionBorderActiveBrushProperty, value); }
		}
		/// <summary>Whether long lines wrap (held: the stand-in's view lines never wrap).</summary>
		public bool IsWordWrapEnabled { get; set; }
		/// <summary>How long lines wrap (held: the stand-in's view lines never wrap).</summary>
		public WordWrapMode WordWrapMode { get; set; }
		/// <summary>Whether typed text is corrected as it is typed (held: the stand-in corrects nothing).</summary>
		public bool IsAutoCorrectEnabled { get; set; }
		/// <summary>Whether changed lines are marked beside the text (held: the stand-in draws nothing).</summary>
		public bool AreLineModificationMarksVisible { get; set; }
		/// <summary>Whether the editor offers its own context menu (held: the stand-in has none).</summary>
		public bool IsDefaultContextMenuEnabled { get; set; } = true;
		/// <summary>Whether indentation guides are drawn (held: the stand-in draws nothing).</summary>
		public bool AreIndentationGuidesVisible { get; set; }
		/// <summary>Whether the views measure their lines' widths (held: the stand-in's lines are on a fixed grid).</summary>
		public bool IsViewLineMeasureEnabled { get; set; }
		/// <summary>When the vertical scroll bar shows (held: the stand-in draws none).</summary>
		public ScrollBarVisibility VerticalScrollBarVisibility { get; set; } = ScrollBarVisibility.Auto;
		public bool IsDelimiterHighlightingEnabled { get; set; }
		public bool IsIncrementalSearchResultHighlightingEnabled { get; set; }
		public bool IsLicensed { get { return this.licenseToken.IsValid; } }

		/// <summary>
		/// Whether typing replaces the characters after the caret (the status bar's overwrite mode); a change raises
		/// <see cref="IsOverwriteModeActiveChanged"/> with the old and new value.
		/// </summary>
		public bool IsOverwriteModeActive {
			get { return this.isOverwriteModeActive; }
			set {
				if (this.isOverwriteModeActive == value)
					return;
				this.isOverwriteModeActive = value;
				this.IsOverwriteModeActiveChanged?.Invoke(this, new BooleanPropertyChangedRoutedEventArgs(!value, value));
			}
		}
		public bool IsTextDataBindingEnabled { get; set; }
		public bool IsVirtualSpaceAtLineEndEnabled { get; set; }
		public bool SelectionCollapsesToAnchor { get; set; }
		public SelectionModes AllowedSelectionModes { get; set; } = SelectionModes.All;

		public bool IsSelectionModeAllowed(SelectionModes mode) { return (this.AllowedSelectionModes & mode) == mode; }

		public string Text {
			get { return (string)this.GetValue(TextProperty); }
			set { this.SetValue(TextProperty, value); }
		}

		internal UniversalTimer UniversalTimer { get; }

		public event EventHandler<EditorDocumentChangedEventArgs> DocumentChanged;
		public event EventHandler<BooleanPropertyChangedRoutedEventArgs> IsOverwriteModeActiveChanged;
		public event EventHandler<EditorSnapshotChangedEventArgs> DocumentTextChanged;
		public event EventHandler<EditorSnapshotChangingEventArgs> DocumentTextChanging;
		public event EventHandler<EditorViewSearchEventArgs> ViewSearch;
		public event EventHandler<TextViewEventArgs> ViewIsIncrementalSearchActiveChanged;

		/// <summary>
		/// The registered services of a type, the document language's first unless only the editor's are asked for.
		/// </summary>
		public IList<T> GetServices<T>(bool editorOnly) where T : class {
			var result = new List<T>();
			if (!editorOnly) {
				var language = this.Document?.Language;
				if (language != null)
					result.AddRange(language.GetServices<T>());
			}
			result.AddRange(this.services.OfType<T>());
			return result;
		}

		public void RegisterService(object service) {
			if (service == null)
				throw new ArgumentNullException("service");
			this.services.Add(service);
		}

		public void SuspendEditorViewSelectionEvents() { this.selectionEventSuspendCount++; }
		public void ResumeEditorViewSelectionEvents() { this.selectionEventSuspendCount = Math.Max(0, this.selectionEventSuspendCount - 1); }
		internal bool AreEditorViewSelectionEventsSuspended { get { return this.selectionEventSuspendCount > 0; } }

		internal void RaiseViewSearch(EditorViewSearchEventArgs e) { this.ViewSearch?.Invoke(this, e); }
		internal void RaiseViewIsIncrementalSearchActiveChanged(TextViewEventArgs e) { this.ViewIsIncrementalSearchActiveChanged?.Invoke(this, e); }

		private static void OnDocumentPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
			var editor = (SyntaxEditor)obj;
			var oldDocument = e.OldValue as IEditorDocument;
			var newDocument = e.NewValue as IEditorDocument;
			if (oldDocument != null) {
				// The old document's language services let go of the view; the new one's take it up below.
				foreach (var sink in oldDocument.Language?.GetServices<ITextViewLifecycleEventSink>() ?? Enumerable.Empty<ITextViewLifecycleEventSink>())
					sink.NotifyViewDetached(editor.ActiveView);
				oldDocument.TextChanging -= editor.OnDocumentTextChanging;
				oldDocument.TextChanged -= editor.OnDocumentTextChanged;
			}
			if (newDocument != null) {
				newDocument.TextChanging += editor.OnDocumentTextChanging;
				newDocument.TextChanged += editor.OnDocumentTextChanged;
				foreach (var sink in newDocument.Language?.GetServices<ITextViewLifecycleEventSink>() ?? Enumerable.Empty<ITextViewLifecycleEventSink>())
					sink.NotifyViewAttached(editor.ActiveView);
			}
			editor.ActiveView.NotifyDocumentChanged();
			editor.DocumentChanged?.Invoke(editor, new EditorDocumentChangedEventArgs(oldDocument, newDocument));
			editor.UpdateTextProperty();
		}

		private static void OnTextPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
			var editor = (SyntaxEditor)obj;
			if (!editor.isUpdatingText && (editor.Document != null))
				editor.Document.SetText(TextChangeTypes.Replace, (string)e.NewValue ?? string.Empty);
		}

		private void OnDocumentTextChanging(object sender, TextSnapshotChangingEventArgs e) {
			var args = new EditorSnapshotChangingEventArgs(e);
			foreach (var sink in this.GetServices<IEditorDocumentTextChangeEventSink>(false))
				sink.NotifyDocumentTextChanging(this, args);
			this.DocumentTextChanging?.Invoke(this, args);
			e.Cancel = args.Cancel;
		}

		private void OnDocumentTextChanged(object sender, TextSnapshotChangedEventArgs e) {
			this.ActiveView.NotifyDocumentTextChanged(e);
			var args = new EditorSnapshotChangedEventArgs(e) { Source = this };
			foreach (var sink in this.GetServices<IEditorDocumentTextChangeEventSink>(false))
				sink.NotifyDocumentTextChanged(this, args);
			this.DocumentTextChanged?.Invoke(this, args);
			this.UpdateTextProperty();
		}

		private void UpdateTextProperty() {
			if (!this.IsTextDataBindingEnabled)
				return;
			this.isUpdatingText = true;
			try {
				this.SetCurrentValue(TextProperty, this.Document?.CurrentSnapshot.Text ?? string.Empty);
			}
			finally {
				this.isUpdatingText = false;
			}
		}
	}

	/// <summary>How a view wraps lines longer than its width.</summary>
	public enum WordWrapMode {
		None,
		Word,
	}

	/// <summary>
	/// The editor's IntelliPrompt sessions.
	/// </summary>
	public class SyntaxEditorIntelliPrompt {
		private readonly IntelliPromptSessionCollection sessions = new IntelliPromptSessionCollection();

		internal SyntaxEditorIntelliPrompt(SyntaxEditor syntaxEditor) {
			this.SyntaxEditor = syntaxEditor;
		}

		public IIntelliPromptSessionCollection Sessions { get { return this.sessions; } }
		public SyntaxEditor SyntaxEditor { get; }

		public void CloseAllSessions() { this.sessions.CloseAllSessions(); }

		/// <summary>Closes the open sessions of one type (the quick-info providers close their own kind).</summary>
		public void CloseSessions(IIntelliPromptSessionType sessionType) { this.sessions.CloseSessionsExcept(sessionType, null); }
	}

	/// <summary>What <see cref="SyntaxEditor.HitTest"/> found under a point.</summary>
	internal sealed class HitTestResult : IHitTestResult {
		public HitTestResult(HitTestResultType type, IEditorView view, ITextViewLine viewLine, TextPosition position, int offset) {
			this.Type = type;
			this.View = view;
			this.ViewLine = viewLine;
			this.Position = position;
			this.Offset = offset;
		}

		public int Offset { get; }
		public TextPosition Position { get; }
		public HitTestResultType Type { get; }
		/// <summary>None: the stand-in's view lays out no intra-text spacers.</summary>
		public TagSnapshotRange<IIntraTextSpacerTag> IntraTextSpacerTag { get { return null; } }
		public IEditorView View { get; }
		public ITextViewLine ViewLine { get; }
		public object VisualElement { get { return this.View; } }

		/// <summary>A reader of the view's text at the offset hit (at the start when nothing was hit).</summary>
		public ITextSnapshotReader GetReader() { return this.View.CurrentSnapshot.GetReader(Math.Max(0, this.Offset)); }
	}
}
