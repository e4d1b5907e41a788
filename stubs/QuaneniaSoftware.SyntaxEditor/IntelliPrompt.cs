// Stand-in for the syntax editor's IntelliPrompt contracts and sessions (a third party's library that no registry
// serves), compiled into the editor assembly with the tree's part 348: the members that 348 and 361 call. A completion
// session keeps its items and options and, when opened, joins the editor's open sessions; no popup is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Windows.Media;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.RegularExpressions;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Text.Tagging;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt {

	/// <summary>What an IntelliPrompt provider or tag shows: text, an element, or HTML.</summary>
	public interface IContentProvider {
		object GetContent();
	}

	public interface IImageSourceProvider {
		ImageSource GetImageSource();
	}

	/// <summary>A kind of IntelliPrompt session.</summary>
	public interface IIntelliPromptSessionType {
		bool AreMultipleSessionsAllowed { get; }
	}

	/// <summary>An open IntelliPrompt popup session.</summary>
	public interface IIntelliPromptSession {
		bool IsOpen { get; }
		IIntelliPromptSessionType SessionType { get; }
		IEditorView View { get; }
		void Close(bool cancelled);
		void Reposition();
	}

	/// <summary>The editor's own session types.</summary>
	public static class IntelliPromptSessionTypes {
		public static readonly IIntelliPromptSessionType Completion = new Implementation.IntelliPromptSessionType("Completion");
		public static readonly IIntelliPromptSessionType QuickInfo = new Implementation.IntelliPromptSessionType("QuickInfo", true);
		public static readonly IIntelliPromptSessionType ParameterInfo = new Implementation.IntelliPromptSessionType("ParameterInfo");
		public static readonly IIntelliPromptSessionType CodeSnippetSelection = new Implementation.IntelliPromptSessionType("CodeSnippetSelection");
	}

	public interface IIntelliPromptSessionCollection : IList<IIntelliPromptSession> {
		bool Contains(IIntelliPromptSessionType sessionType);
		int IndexOf(IIntelliPromptSessionType sessionType);
		IIntelliPromptSession this[IIntelliPromptSessionType sessionType] { get; }
	}

	public enum CompletionSelectionState {
		Partial,
		Full,
	}

	[Flags]
	public enum CompletionMatchOptions {
		None = 0,
		IsCaseInsensitive = 1,
		TargetsDisplayText = 2,
		UseAcronyms = 4,
		UseShorthand = 8,
		RequiresExact = 16,
	}

	/// <summary>An item of a completion list.</summary>
	public interface ICompletionItem {
		string AutoCompletePreText { get; }
		string Text { get; }
	}

	/// <summary>Finds the completion item that matches typed text.</summary>
	public interface ICompletionItemMatcher : IKeyedObject {
		IEnumerable<TextRange> GetHighlightedTextRanges(ICompletionSession session, ICompletionItem item, string text);
		CompletionSelection Match(ICompletionSession session, IEnumerable items, string text, bool uniqueFullMatchOnly);
	}

	public interface ICompletionItemMatcherCollection : IList<ICompletionItemMatcher> {
	}

	public interface ICompletionFilter : IKeyedObject {
		bool Filter(ICompletionSession session, ICompletionItem item);
	}

	public delegate bool CompletionFilterPredicate(ICompletionSession session, ICompletionItem item);

	/// <summary>A completion list session.</summary>
	public interface ICompletionSession : IIntelliPromptSession {
		bool CanHighlightMatchedText { get; set; }
		object Context { get; set; }
		IList<ICompletionItem> Items { get; }
		ICompletionItemMatcherCollection ItemMatchers { get; }
		CompletionMatchOptions MatchOptions { get; set; }
		string TypedText { get; }
		void Open(IEditorView view, TextRange textRange);
	}

	/// <summary>Opens completion sessions for a view.</summary>
	public interface ICompletionProvider : IOrderable {
		bool RequestSession(IEditorView view, bool canCommitWithoutPopup);
	}

	public interface IQuickInfoSession : IIntelliPromptSession {
		object Content { get; set; }
		object Context { get; set; }
	}

	public interface IQuickInfoProvider : IOrderable {
		object GetContext(IEditorView view, int offset);
		bool RequestSession(IEditorView view, object context, bool canTrackMouse);
	}

	/// <summary>Opens parameter info sessions for a view.</summary>
	public interface IParameterInfoProvider {
		bool RequestSession(IEditorView view);
	}

	/// <summary>Opens code snippet selection sessions (insert or surround-with) for a view.</summary>
	public interface ICodeSnippetProvider {
		bool RequestSelectionSession(IEditorView view, CodeSnippetTypes types);
	}

	public interface IParameterInfoSession : IIntelliPromptSession {
		IList<ISignatureItem> Items { get; }
		ISignatureItem Selection { get; set; }
		TextSnapshotRange SnapshotRange { get; }
		void Refresh();
		void SelectNext();
		void SelectPrevious();
	}

	/// <summary>One signature a parameter info session shows.</summary>
	public interface ISignatureItem {
		IContentProvider ContentProvider { get; }
	}

	public interface INavigableRequestContext {
	}

	public interface ICodeSnippetAssemblyReference {
		string Assembly { get; set; }
		string Url { get; set; }
	}

	public interface ICodeSnippetDeclaration {
		string DefaultText { get; set; }
		string FunctionInvocation { get; set; }
		string Id { get; set; }
		bool IsEditable { get; set; }
		string ToolTip { get; set; }
	}

	public interface ICodeSnippetLiteralDeclaration : ICodeSnippetDeclaration {
	}

	/// <summary>A code snippet: text with fields to fill in; a loaded snippet is its own metadata (a folder lists it as an item).</summary>
	public interface ICodeSnippet : ICodeSnippetMetadata {
		string Author { get; set; }
		string CodeDelimiter { get; set; }
		new CodeSnippetKind CodeKind { get; set; }
		new string CodeLanguage { get; set; }
		string CodeText { get; set; }
		IList<ICodeSnippetDeclaration> Declarations { get; }
		new string Description { get; set; }
		string HelpUrl { get; set; }
		IList<string> ImportedNamespaces { get; }
		IList<string> Keywords { get; }
		IList<ICodeSnippetAssemblyReference> References { get; }
		new string Shortcut { get; set; }
		new CodeSnippetTypes SnippetTypes { get; set; }
		new string Title { get; set; }
	}

	/// <summary>The kind of code a snippet's text is (the serializer's "Kind" attribute); Any when it names no other.</summary>
	public enum CodeSnippetKind {
		Any,
		MemberBody,
		MemberDeclaration,
		TypeDeclaration,
		File,
	}

	/// <summary>What is known of a snippet before it is loaded.</summary>
	public interface ICodeSnippetMetadata {
		CodeSnippetKind CodeKind { get; }
		string CodeLanguage { get; }
		string Description { get; }
		string Shortcut { get; }
		CodeSnippetTypes SnippetTypes { get; }
		string Title { get; }
		ICodeSnippet GetCodeSnippet();
	}

	/// <summary>The kinds a snippet is offered as (flags): inserted at the caret, wrapped around a selection, or a refactoring.</summary>
	[Flags]
	public enum CodeSnippetTypes {
		None = 0,
		Expansion = 1,
		SurroundsWith = 2,
		Refactoring = 4,
	}

	public interface ICodeSnippetFolder {
		IList<ICodeSnippetFolder> Folders { get; }
		IList<ICodeSnippetMetadata> Items { get; }
		string Name { get; set; }
		ICodeSnippetMetadata FindItemByShortcut(string shortcut, bool isCaseSensitive);
	}

	public interface ICodeSnippetSelectionSession : IIntelliPromptSession {
		string Label { get; set; }
		ICodeSnippetFolder RootFolder { get; set; }
		void Open(IEditorView view);
		void PopFolder();
	}
}

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {

	public enum CompletionFilterDisplayMode {
		ToggleButton,
		TabItem,
	}

	/// <summary>The base of a snippet's metadata.</summary>
	public abstract class CodeSnippetMetadataBase : ICodeSnippetMetadata {
		public CodeSnippetKind CodeKind { get; set; }
		public string CodeLanguage { get; set; }
		public string Description { get; set; }
		public string Shortcut { get; set; }
		public CodeSnippetTypes SnippetTypes { get; set; }
		public string Title { get; set; }
		public abstract ICodeSnippet GetCodeSnippet();
	}

	/// <summary>A loaded code snippet (what the serializer reads); as metadata it gives itself.</summary>
	public class CodeSnippet : CodeSnippetMetadataBase, ICodeSnippet {
		private readonly List<ICodeSnippetDeclaration> declarations = new List<ICodeSnippetDeclaration>();
		private readonly List<string> importedNamespaces = new List<string>();
		private readonly List<string> keywords = new List<string>();
		private readonly List<ICodeSnippetAssemblyReference> references = new List<ICodeSnippetAssemblyReference>();
		public string Author { get; set; }
		public string CodeDelimiter { get; set; }
		public string CodeText { get; set; }
		public IList<ICodeSnippetDeclaration> Declarations { get { return this.declarations; } }
		public string HelpUrl { get; set; }
		public IList<string> ImportedNamespaces { get { return this.importedNamespaces; } }
		public IList<string> Keywords { get { return this.keywords; } }
		public IList<ICodeSnippetAssemblyReference> References { get { return this.references; } }
		public override ICodeSnippet GetCodeSnippet() { return this; }
	}

	/// <summary>
	/// Offers a language's code snippets: a selection session over its root folder (insert or surround-with), and the
	/// range of a shortcut typed before an offset.
	/// </summary>
	public class CodeSnippetProvider : ICodeSnippetProvider {
		public ICodeSnippetFolder RootFolder { get; set; }

		/// <summary>Opens a selection session over the root folder in the view; false when there are no snippets.</summary>
		public bool RequestSelectionSession(IEditorView view, CodeSnippetTypes types) {
			if (view == null)
				throw new ArgumentNullException("view");
			if (this.RootFolder == null)
				return false;
			ICodeSnippetSelectionSession session = this.CreateSelectionSession(this.RootFolder, types);
			if (session == null)
				return false;
			session.Open(view);
			return true;
		}

		protected virtual ICodeSnippetSelectionSession CreateSelectionSession(ICodeSnippetFolder rootFolder, CodeSnippetTypes snippetType) {
			return new CodeSnippetSelectionSession { RootFolder = rootFolder };
		}

		/// <summary>The word (letters, digits, underscores) that ends at the offset: where a typed shortcut stands.</summary>
		protected virtual TextSnapshotRange GetPossibleShortcutSnapshotRange(TextSnapshotOffset snapshotOffset) {
			ITextSnapshot snapshot = snapshotOffset.Snapshot;
			int start = snapshotOffset.Offset;
			while ((start > 0) && (char.IsLetterOrDigit(snapshot[start - 1]) || (snapshot[start - 1] == '_')))
				start--;
			return new TextSnapshotRange(snapshot, start, snapshotOffset.Offset);
		}
	}

	/// <summary>
	/// A code snippet selection session: the selector over the root folder (its popup content, made when the session
	/// opens; no popup is drawn) and the folder levels the user has stepped into.
	/// </summary>
	public class CodeSnippetSelectionSession : ICodeSnippetSelectionSession {
		public bool IsOpen { get; private set; }
		public string Label { get; set; }
		public Primitives.IntelliPromptCodeSnippetSelector PopupContent { get; private set; }
		public ICodeSnippetFolder RootFolder { get; set; }
		public IIntelliPromptSessionType SessionType { get { return IntelliPromptSessionTypes.CodeSnippetSelection; } }
		public IEditorView View { get; private set; }

		public void Close(bool cancelled) {
			if (!this.IsOpen)
				return;
			this.IsOpen = false;
			this.View.SyntaxEditor.IntelliPrompt.Sessions.Remove(this);
		}

		protected virtual Primitives.IntelliPromptCodeSnippetSelector CreatePopupContent() {
			return new Primitives.IntelliPromptCodeSnippetSelector(this);
		}

		/// <summary>Opens the session in the view, replacing the selection session open there.</summary>
		public void Open(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException("view");
			view.SyntaxEditor.IntelliPrompt.CloseSessions(this.SessionType);
			this.View = view;
			this.PopupContent = this.CreatePopupContent();
			this.IsOpen = true;
			view.SyntaxEditor.IntelliPrompt.Sessions.Add(this);
		}

		/// <summary>Steps back out of the folder last stepped into.</summary>
		public void PopFolder() {
			if (this.PopupContent != null)
				this.PopupContent.PopLevel();
		}

		public void Reposition() { }
	}

	/// <summary>An object declaration of a snippet: a field whose value is of a type.</summary>
	public class CodeSnippetObjectDeclaration : CodeSnippetDeclarationBase {
		public string Type { get; set; }
	}

	/// <summary>An item of a completion list.</summary>
	public class CompletionItem : ICompletionItem {
		public CompletionItem() { }
		public CompletionItem(string text) { this.Text = text; }
		/// <summary>An item with its icon and its description.</summary>
		public CompletionItem(string text, IImageSourceProvider imageSourceProvider, IContentProvider descriptionProvider) {
			this.Text = text;
			this.ImageSourceProvider = imageSourceProvider;
			this.Description = descriptionProvider;
		}
		public string AutoCompletePreText { get; set; }
		/// <summary>The text a committed item puts after the caret.</summary>
		public string AutoCompletePostText { get; set; }
		public object Description { get; set; }
		/// <summary>The description as a content provider (the same value as <see cref="Description"/>).</summary>
		public IContentProvider DescriptionProvider { get { return this.Description as IContentProvider; } set { this.Description = value; } }
		public IImageSourceProvider ImageSourceProvider { get; set; }
		public string Text { get; set; }
		public object Tag { get; set; }
	}

	/// <summary>
	/// A completion list session: its items and options, and the range that a committed item replaces.
	/// </summary>
	public class CompletionSession : ICompletionSession {

		private readonly CompletionItemMatcherCollection itemMatchers = new CompletionItemMatcherCollection();

		public CompletionSession() {
			this.Items = new List<ICompletionItem>();
			this.CommitCharacters = new CharClass(string.Empty);
			this.AllowedCharacters = CharClass.Word;
		}

		public CharClass AllowedCharacters { get; set; }
		public bool CanCommitWithoutPopup { get; set; }
		public bool CanFilterUnmatchedItems { get; set; }
		public bool CanHighlightMatchedText { get; set; }
		public CharClass CommitCharacters { get; set; }
		public object Context { get; set; }
		public bool IsEnterKeyHandledOnCommit { get; set; }
		public bool IsOpen { get; private set; }
		public IList<ICompletionItem> Items { get; }
		public ICompletionItemMatcherCollection ItemMatchers { get { return this.itemMatchers; } }
		public CompletionMatchOptions MatchOptions { get; set; }
		public IIntelliPromptSessionType SessionType { get { return IntelliPromptSessionTypes.Completion; } }
		public TextRange SnapshotTextRange { get; private set; }
		public string TypedText { get { return (this.View != null) && this.IsOpen ? this.View.CurrentSnapshot.GetSubstring(this.SnapshotTextRange) : null; } }
		public IEditorView View { get; private set; }

		public void Close(bool cancelled) {
			if (!this.IsOpen)
				return;
			this.IsOpen = false;
			this.View.SyntaxEditor.IntelliPrompt.Sessions.Remove(this);
		}

		/// <summary>Closes the session without committing an item.</summary>
		public void Cancel() { this.Close(true); }

		public void Open(IEditorView view, TextRange textRange) {
			if (view == null)
				throw new ArgumentNullException("view");
			this.View = view;
			this.SnapshotTextRange = textRange;
			this.IsOpen = true;
			view.SyntaxEditor.IntelliPrompt.Sessions.Add(this);
		}

		/// <summary>Opens the session over the allowed characters typed before the caret.</summary>
		public void Open(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException("view");
			TextSnapshotOffset caret = view.Selection.EndSnapshotOffset;
			int start = caret.Offset;
			while ((start > 0) && this.AllowedCharacters.Contains(caret.Snapshot[start - 1]))
				start--;
			this.Open(view, new TextRange(start, caret.Offset));
		}

		public void Reposition() { }

		/// <summary>Puts the items in the comparer's order.</summary>
		public void SortItems(IComparer<ICompletionItem> comparer) {
			var items = new List<ICompletionItem>(this.Items);
			items.Sort(comparer);
			this.Items.Clear();
			foreach (ICompletionItem item in items)
				this.Items.Add(item);
		}
	}

	/// <summary>A signature shown by its content provider.</summary>
	public class SignatureItem : ISignatureItem {
		public SignatureItem(IContentProvider contentProvider) { this.ContentProvider = contentProvider; }
		public IContentProvider ContentProvider { get; }
	}

	/// <summary>The base of a language's parameter info provider: it opens sessions for a view when asked.</summary>
	public abstract class ParameterInfoProviderBase : IParameterInfoProvider {
		public abstract bool RequestSession(IEditorView view);
	}

	/// <summary>
	/// A parameter info session: the signatures shown, the one selected (moved through in a ring), anchored to a range of the
	/// view's text (no popup is drawn).
	/// </summary>
	public class ParameterInfoSession : IParameterInfoSession {
		public IList<ISignatureItem> Items { get; } = new List<ISignatureItem>();
		public ISignatureItem Selection { get; set; }
		public double MaxWidth { get; set; }
		public bool IsOpen { get; private set; }
		public IIntelliPromptSessionType SessionType { get { return IntelliPromptSessionTypes.ParameterInfo; } }
		public TextSnapshotRange SnapshotRange { get; private set; }
		public TextRange SnapshotTextRange { get; private set; }
		public IEditorView View { get; private set; }

		public void Close(bool cancelled) {
			if (!this.IsOpen)
				return;
			this.IsOpen = false;
			this.View.SyntaxEditor.IntelliPrompt.Sessions.Remove(this);
		}

		/// <summary>Opens the session in the view, replacing the parameter info session open there.</summary>
		public void Open(IEditorView view, TextRange textRange) {
			if (view == null)
				throw new ArgumentNullException("view");
			view.SyntaxEditor.IntelliPrompt.CloseSessions(this.SessionType);
			this.View = view;
			this.SnapshotTextRange = textRange;
			this.SnapshotRange = new TextSnapshotRange(view.CurrentSnapshot, textRange);
			this.IsOpen = true;
			view.SyntaxEditor.IntelliPrompt.Sessions.Add(this);
		}

		/// <summary>Redraws the signatures after their text changed (no popup is drawn).</summary>
		public void Refresh() { }

		public void Reposition() { }

		public void SelectNext() { this.Select(1); }

		public void SelectPrevious() { this.Select(-1); }

		private void Select(int step) {
			if (this.Items.Count == 0)
				return;
			int index = this.Items.IndexOf(this.Selection);
			this.Selection = this.Items[((index < 0 ? 0 : index + step) + this.Items.Count) % this.Items.Count];
		}
	}

	/// <summary>
	/// A quick-info session: the content shown for a context, anchored to a range of the view's text (no popup is drawn).
	/// </summary>
	public class QuickInfoSession : IQuickInfoSession {
		public object Content { get; set; }
		public object Context { get; set; }
		public bool IsOpen { get; private set; }
		public IIntelliPromptSessionType SessionType { get { return IntelliPromptSessionTypes.QuickInfo; } }
		public TextRange SnapshotTextRange { get; private set; }
		public IEditorView View { get; private set; }

		public void Close(bool cancelled) {
			if (!this.IsOpen)
				return;
			this.IsOpen = false;
			this.View.SyntaxEditor.IntelliPrompt.Sessions.Remove(this);
		}

		/// <summary>Opens the session in the view, replacing the quick-info session open there.</summary>
		public void Open(IEditorView view, TextRange textRange) {
			if (view == null)
				throw new ArgumentNullException("view");
			view.SyntaxEditor.IntelliPrompt.CloseSessions(this.SessionType);
			this.View = view;
			this.SnapshotTextRange = textRange;
			this.IsOpen = true;
			view.SyntaxEditor.IntelliPrompt.Sessions.Add(this);
		}

		public void Reposition() { }
	}

	/// <summary>
	/// Quick info for squiggle tags (parse errors and the like): over a squiggled range whose tag has a content provider,
	/// a session shows that content, anchored to the range.
	/// </summary>
	public class SquiggleTagQuickInfoProvider : QuickInfoProviderBase {

		/// <summary>The squiggled range hovered; equal for the same range and tag, so an open tip is not opened again.</summary>
		private sealed class SquiggleTagContext {
			public TagSnapshotRange<ISquiggleTag> TagRange;

			public override bool Equals(object obj) {
				var other = obj as SquiggleTagContext;
				return (other != null) && (other.TagRange.SnapshotRange == this.TagRange.SnapshotRange) && Equals(other.TagRange.Tag, this.TagRange.Tag);
			}

			public override int GetHashCode() { return this.TagRange.SnapshotRange.GetHashCode(); }
		}

		public SquiggleTagQuickInfoProvider() : base("SquiggleTag") { }

		protected override IEnumerable<Type> ContextTypes { get { return new[] { typeof(SquiggleTagContext) }; } }

		public override object GetContext(IEditorView view, int offset) {
			if (view == null)
				throw new ArgumentNullException("view");
			var snapshot = view.CurrentSnapshot;
			using (var aggregator = view.CreateTagAggregator<ISquiggleTag>()) {
				foreach (var tagRange in aggregator.GetTags(new[] { new TextSnapshotRange(snapshot, 0, snapshot.Length) })) {
					var range = tagRange.SnapshotRange;
					if ((tagRange.Tag.ContentProvider != null) && (range.StartOffset <= offset) && (offset < range.EndOffset))
						return new SquiggleTagContext { TagRange = tagRange };
				}
			}
			return null;
		}

		protected override bool RequestSession(IEditorView view, object context) {
			var squiggleContext = context as SquiggleTagContext;
			if ((view == null) || (squiggleContext == null))
				return false;
			var session = new QuickInfoSession { Context = context, Content = squiggleContext.TagRange.Tag.ContentProvider.GetContent() };
			session.Open(view, squiggleContext.TagRange.SnapshotRange.TextRange);
			return true;
		}
	}

	/// <summary>A keyed context of a navigation request.</summary>
	public class NavigableRequestContext : INavigableRequestContext, IKeyedObject {
		public NavigableRequestContext(string key) { this.Key = key; }
		public string Key { get; }
	}

	/// <summary>The editor's common images (the ones 267's image source provider names); the tree holds none of their pictures.</summary>
	public enum CommonImage {
		Assembly,
		ClassPrivate,
		ClassInternal,
		ClassProtected,
		ClassPublic,
		CodeSnippet,
		ConstantPrivate,
		ConstantInternal,
		ConstantProtected,
		ConstantPublic,
		DelegatePrivate,
		DelegateInternal,
		DelegateProtected,
		DelegatePublic,
		EnumerationItem,
		EnumerationPrivate,
		EnumerationInternal,
		EnumerationProtected,
		EnumerationPublic,
		EventPrivate,
		EventInternal,
		EventProtected,
		EventPublic,
		ExtensionMethodPrivate,
		ExtensionMethodInternal,
		ExtensionMethodProtected,
		ExtensionMethodPublic,
		FieldPrivate,
		FieldInternal,
		FieldProtected,
		FieldPublic,
		FolderClosed,
		GenericArgument,
		InterfacePrivate,
		InterfaceInternal,
		InterfaceProtected,
		InterfacePublic,
		Keyword,
		MethodPrivate,
		MethodInternal,
		MethodProtected,
		MethodPublic,
		Namespace,
		Operator,
		PropertyPrivate,
		PropertyInternal,
		PropertyProtected,
		PropertyPublic,
		StandardModuleInternal,
		StandardModulePublic,
		StructurePrivate,
		StructureInternal,
		StructureProtected,
		StructurePublic,
		XmlAttribute,
		XmlCDataSection,
		XmlComment,
		XmlDeclaration,
		XmlProcessingInstruction,
		XmlTag,
		Warning,
	}

	/// <summary>Gives a common image; as the tree lacks the pictures, a blank placeholder.</summary>
	public class CommonImageSourceProvider : IImageSourceProvider {
		public CommonImageSourceProvider(CommonImage image) { this.Image = image; }
		public CommonImage Image { get; }
		public ImageSource GetImageSource() {
			var image = new DrawingImage(new GeometryDrawing(Brushes.Transparent, null, new RectangleGeometry(new System.Windows.Rect(0, 0, 16, 16))));
			image.Freeze();
			return image;
		}
	}

}
