// Stand-in for the syntax editor's text core (a third party's library that no registry serves): tags over text ranges,
// taggers and tag aggregation, tagger providers, a token tagger, and classification types and tags.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Lexing.Implementation;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text {

	/// <summary>
	/// A kind of text (keyword, comment, find match, ...) that highlighting styles are chosen by.
	/// </summary>
	public interface IClassificationType : IKeyedObject {
		string Description { get; }
	}

	/// <summary>
	/// The classification types of code text and its parse errors.
	/// </summary>
	public static class ClassificationTypes {
		public static readonly IClassificationType Identifier = new ClassificationType("Identifier");
		public static readonly IClassificationType OtherError = new ClassificationType("OtherError", "Other Error");
		public static readonly IClassificationType SyntaxError = new ClassificationType("SyntaxError", "Syntax Error");
		public static readonly IClassificationType Warning = new ClassificationType("Warning");
	}

	/// <summary>
	/// The classification types of the editor's own display items.
	/// </summary>
	public static class DisplayItemClassificationTypes {
		public static readonly IClassificationType BreakpointDisabled = new ClassificationType("BreakpointDisabled", "Breakpoint (Disabled)");
		public static readonly IClassificationType BreakpointEnabled = new ClassificationType("BreakpointEnabled", "Breakpoint (Enabled)");
		public static readonly IClassificationType CodeSnippetDependentField = new ClassificationType("CodeSnippetDependentField", "Code Snippet Dependent Field");
		public static readonly IClassificationType CodeSnippetField = new ClassificationType("CodeSnippetField", "Code Snippet Field");
		public static readonly IClassificationType CollapsedText = new ClassificationType("CollapsedText", "Collapsed Text");
		public static readonly IClassificationType CollapsibleRegion = new ClassificationType("CollapsibleRegion", "Collapsible Region");
		public static readonly IClassificationType CurrentLine = new ClassificationType("CurrentLine", "Current Line");
		public static readonly IClassificationType CurrentStatement = new ClassificationType("CurrentStatement", "Current Statement");
		public static readonly IClassificationType DelimiterMatching = new ClassificationType("DelimiterMatching", "Delimiter Matching");
		public static readonly IClassificationType FindMatchHighlight = new ClassificationType("FindMatchHighlight", "Find Match Highlight");
		public static readonly IClassificationType IndentationGuides = new ClassificationType("IndentationGuides", "Indentation Guides");
		public static readonly IClassificationType IndicatorMargin = new ClassificationType("IndicatorMargin", "Indicator Margin");
		public static readonly IClassificationType LineNumbers = new ClassificationType("LineNumbers", "Line Numbers");
		public static readonly IClassificationType OutliningMarginSquare = new ClassificationType("OutliningMarginSquare", "Outlining Margin Square");
		public static readonly IClassificationType OutliningMarginVerticalRule = new ClassificationType("OutliningMarginVerticalRule", "Outlining Margin Vertical Rule");
		public static readonly IClassificationType PlainText = new ClassificationType("PlainText", "Plain Text");
		public static readonly IClassificationType SavedChangesMark = new ClassificationType("SavedChangesMark", "Saved Changes Mark");
		public static readonly IClassificationType UnsavedChangesMark = new ClassificationType("UnsavedChangesMark", "Unsaved Changes Mark");
		public static readonly IClassificationType VisibleWhitespace = new ClassificationType("VisibleWhitespace", "Visible Whitespace");
	}

}

namespace QuaneniaSoftware.Text.Tagging {

	/// <summary>
	/// Data attached to a range of text.
	/// </summary>
	public interface ITag { }

	/// <summary>
	/// A tag that classifies its text.
	/// </summary>
	public interface IClassificationTag : ITag {
		IClassificationType ClassificationType { get; }
	}

	/// <summary>
	/// A tag of a language's token, which taggers that classify tokens give out.
	/// </summary>
	public interface ITokenTag : ITag { }

	/// <summary>
	/// A tag with the range it covers in one snapshot.
	/// </summary>
	public class TagSnapshotRange<T> where T : ITag {
		public TagSnapshotRange(TextSnapshotRange snapshotRange, T tag) {
			this.SnapshotRange = snapshotRange;
			this.Tag = tag;
		}
		public TextSnapshotRange SnapshotRange { get; }
		public T Tag { get; }
	}

	/// <summary>
	/// A tag with a range that follows the document's changes.
	/// </summary>
	public class TagVersionRange<T> where T : ITag {
		public TagVersionRange(ITextVersionRange versionRange, T tag) {
			if (versionRange == null)
				throw new ArgumentNullException("versionRange");
			this.VersionRange = versionRange;
			this.Tag = tag;
		}
		public T Tag { get; }
		public ITextVersionRange VersionRange { get; }
		public TagSnapshotRange<T> Translate(ITextSnapshot snapshot) {
			return new TagSnapshotRange<T>(this.VersionRange.Translate(snapshot), this.Tag);
		}
	}

	/// <summary>
	/// Tells that the tags over a range changed.
	/// </summary>
	public class TagsChangedEventArgs : EventArgs {
		public TagsChangedEventArgs(TextSnapshotRange snapshotRange) {
			this.SnapshotRange = snapshotRange;
		}
		public TextSnapshotRange SnapshotRange { get; }
	}

	/// <summary>
	/// Gives the tags of one type over ranges of text.
	/// </summary>
	public interface ITagger<T> where T : ITag {
		event EventHandler<TagsChangedEventArgs> TagsChanged;
		/// <summary>Raised once, when the tagger closes (267's tagger providers drop their cached tagger then).</summary>
		event EventHandler Closed;
		IEnumerable<TagSnapshotRange<T>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter);
	}

	/// <summary>
	/// Which tags a tag search finds.
	/// </summary>
	public interface ITagSearchOptions<T> where T : ITag {
		bool CanWrap { get; }
		bool Filter(TagVersionRange<T> tagRange);
	}

	/// <summary>
	/// A tagger that holds a collection of tags.
	/// </summary>
	public interface ICollectionTagger<T> : ITagger<T>, IEnumerable<TagVersionRange<T>> where T : ITag {
		int Count { get; }
		TagVersionRange<T> this[T tag] { get; }
		TagVersionRange<T> Add(TagVersionRange<T> tagRange);
		TagVersionRange<T> Add(ITextSnapshotLine snapshotLine, T tag);
		TagVersionRange<T> Add(TextSnapshotRange snapshotRange, T tag);
		void Clear();
		IDisposable CreateBatch();
		TagVersionRange<T> FindNext(ITextSnapshotLine snapshotLine, ITagSearchOptions<T> options);
		TagVersionRange<T> FindNext(TextSnapshotOffset snapshotOffset, ITagSearchOptions<T> options);
		bool Remove(T tag);
		bool Remove(TagVersionRange<T> tagRange);
		int RemoveAll(Predicate<TagVersionRange<T>> match);
		TagVersionRange<T> Toggle(ITextSnapshotLine snapshotLine, T tag);
		TagVersionRange<T> Toggle(TextSnapshotRange snapshotRange, T tag);
	}

	/// <summary>
	/// The tags of one type from all taggers that serve a document or view.
	/// </summary>
	public interface ITagAggregator<T> : IDisposable where T : ITag {
		event EventHandler<TagsChangedEventArgs> TagsChanged;
		IEnumerable<TagSnapshotRange<T>> GetTags(IEnumerable<TextSnapshotRange> snapshotRanges);
		IEnumerable<TagSnapshotRange<T>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter);
	}

	/// <summary>
	/// Gives a document's tagger of a tag type, registered as a language service.
	/// </summary>
	public interface ICodeDocumentTaggerProvider {
		IEnumerable<Type> TagTypes { get; }
		ITagger<T> GetTagger<T>(ICodeDocument document) where T : ITag;
	}
}

namespace QuaneniaSoftware.Text.Tagging.Implementation {

	/// <summary>
	/// A classification tag.
	/// </summary>
	public class ClassificationTag : IClassificationTag {
		public ClassificationTag() { }
		public ClassificationTag(IClassificationType classificationType) {
			this.ClassificationType = classificationType;
		}
		public IClassificationType ClassificationType { get; set; }
	}

	/// <summary>
	/// The base of taggers: a key, orderings, a document and the TagsChanged event.
	/// </summary>
	public abstract class TaggerBase<T> : ITagger<T>, IOrderable, IDisposable where T : ITag {

		protected TaggerBase(string key, IEnumerable<Ordering> orderings, ICodeDocument document, bool isForLanguage) {
			this.Key = key;
			this.Orderings = orderings;
			this.Document = document;
			this.IsForLanguage = isForLanguage;
		}

		public ICodeDocument Document { get; private set; }
		public bool IsClosed { get; private set; }
		public bool IsForLanguage { get; }
		public string Key { get; }
		public IEnumerable<Ordering> Orderings { get; }

		public event EventHandler<TagsChangedEventArgs> TagsChanged;

		/// <summary>Raised once, when the tagger closes.</summary>
		public event EventHandler Closed;

		/// <summary>
		/// Moves the tagger to another document (an editor's document changed).
		/// </summary>
		protected virtual void ChangeDocument(ICodeDocument document) {
			this.Document = document;
		}

		public void Dispose() {
			this.Close();
		}

		/// <summary>Closes the tagger once (a tagger that keeps its own disposal, such as 267's current-text tagger, calls it).</summary>
		public void Close() {
			if (!this.IsClosed) {
				this.IsClosed = true;
				this.OnClosed();
				this.Closed?.Invoke(this, EventArgs.Empty);
			}
		}

		public abstract IEnumerable<TagSnapshotRange<T>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter);

		protected virtual void OnClosed() { }

		protected virtual void OnTagsChanged(TagsChangedEventArgs e) {
			this.TagsChanged?.Invoke(this, e);
		}
	}

	/// <summary>
	/// A tagger holding a collection of tags whose ranges follow the document's changes.
	/// </summary>
	public class CollectionTagger<T> : TaggerBase<T>, ICollectionTagger<T> where T : ITag {

		private readonly List<TagVersionRange<T>> tagRanges = new List<TagVersionRange<T>>();
		private int batchDepth;
		private bool batchChanged;

		public CollectionTagger(string key, IEnumerable<Ordering> orderings, ICodeDocument document, bool isForLanguage)
			: base(key, orderings, document, isForLanguage) { }

		public int Count { get { return this.tagRanges.Count; } }

		public TagVersionRange<T> this[T tag] {
			get { return this.tagRanges.FirstOrDefault(r => Equals(r.Tag, tag)); }
		}

		public TagVersionRange<T> Add(TagVersionRange<T> tagRange) {
			if (tagRange == null)
				throw new ArgumentNullException("tagRange");
			this.tagRanges.Add(tagRange);
			this.NotifyChanged(tagRange);
			return tagRange;
		}

		public TagVersionRange<T> Add(ITextSnapshotLine snapshotLine, T tag) {
			if (snapshotLine == null)
				throw new ArgumentNullException("snapshotLine");
			return this.Add(new TagVersionRange<T>(new TextSnapshotRange(snapshotLine.Snapshot, snapshotLine.StartOffset).ToVersionRange(TextRangeTrackingModes.Default), tag));
		}

		public TagVersionRange<T> Add(TextSnapshotRange snapshotRange, T tag) {
			return this.Add(new TagVersionRange<T>(snapshotRange.ToVersionRange(TextRangeTrackingModes.Default), tag));
		}

		protected override void ChangeDocument(ICodeDocument document) {
			this.tagRanges.Clear();
			base.ChangeDocument(document);
		}

		public void Clear() {
			if (this.tagRanges.Count == 0)
				return;
			this.tagRanges.Clear();
			this.NotifyChanged(null);
		}

		/// <summary>
		/// Holds back TagsChanged until the returned object is disposed, then raises it once for the whole document.
		/// </summary>
		public IDisposable CreateBatch() {
			this.batchDepth++;
			return new Batch(this);
		}

		private void EndBatch() {
			if ((--this.batchDepth == 0) && this.batchChanged) {
				this.batchChanged = false;
				this.RaiseForDocument();
			}
		}

		public TagVersionRange<T> FindNext(ITextSnapshotLine snapshotLine, ITagSearchOptions<T> options) {
			if (snapshotLine == null)
				throw new ArgumentNullException("snapshotLine");
			// From the next line's start: a tag on the line itself is not "next".
			var snapshot = snapshotLine.Snapshot;
			return this.FindNextFrom(snapshot, snapshotLine.EndOffsetIncludingLineTerminator, snapshotLine.IsLastLine, options);
		}

		public TagVersionRange<T> FindNext(TextSnapshotOffset snapshotOffset, ITagSearchOptions<T> options) {
			return this.FindNextFrom(snapshotOffset.Snapshot, snapshotOffset.Offset + 1, false, options);
		}

		/// <summary>
		/// The first tag starting at or after the offset; with wrapping, else the first tag in the document.
		/// </summary>
		private TagVersionRange<T> FindNextFrom(ITextSnapshot snapshot, int offset, bool pastEnd, ITagSearchOptions<T> options) {
			var candidates = this.tagRanges.Where(r => (options == null) || options.Filter(r))
				.Select(r => new { Tag = r, Start = r.VersionRange.Translate(snapshot).TextRange.FirstOffset })
				.OrderBy(c => c.Start).ToList();
			var next = pastEnd ? null : candidates.FirstOrDefault(c => c.Start >= offset);
			if ((next == null) && ((options == null) || options.CanWrap))
				next = candidates.FirstOrDefault();
			return next?.Tag;
		}

		public IEnumerator<TagVersionRange<T>> GetEnumerator() { return this.tagRanges.ToList().GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

		/// <summary>
		/// The tags whose ranges, in the requested snapshot, meet the requested ranges.
		/// </summary>
		public override IEnumerable<TagSnapshotRange<T>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter) {
			if ((snapshotRanges == null) || (snapshotRanges.Count == 0))
				yield break;
			var snapshot = snapshotRanges.Snapshot;
			foreach (var tagRange in this.tagRanges.ToList()) {
				var range = tagRange.VersionRange.Translate(snapshot);
				if (range.IsDeleted)
					continue;
				foreach (var requested in snapshotRanges) {
					if (range.OverlapsWith(requested) || (range.IsZeroLength && requested.TextRange.IntersectsWith(range.StartOffset))
						|| (requested.IsZeroLength && range.TextRange.IntersectsWith(requested.StartOffset))) {
						yield return new TagSnapshotRange<T>(range, tagRange.Tag);
						break;
					}
				}
			}
		}

		private void NotifyChanged(TagVersionRange<T> tagRange) {
			if (this.batchDepth > 0) {
				this.batchChanged = true;
				return;
			}
			if ((tagRange != null) && (this.Document != null))
				this.OnTagsChanged(new TagsChangedEventArgs(tagRange.VersionRange.Translate(this.Document.CurrentSnapshot)));
			else
				this.RaiseForDocument();
		}

		private void RaiseForDocument() {
			if (this.Document != null)
				this.OnTagsChanged(new TagsChangedEventArgs(this.Document.CurrentSnapshot.SnapshotRange));
		}

		public bool Remove(T tag) {
			var tagRange = this[tag];
			return (tagRange != null) && this.Remove(tagRange);
		}

		public bool Remove(TagVersionRange<T> tagRange) {
			if (!this.tagRanges.Remove(tagRange))
				return false;
			this.NotifyChanged(tagRange);
			return true;
		}

		public int RemoveAll(Predicate<TagVersionRange<T>> match) {
			int count = this.tagRanges.RemoveAll(match);
			if (count > 0)
				this.NotifyChanged(null);
			return count;
		}

		public TagVersionRange<T> Toggle(ITextSnapshotLine snapshotLine, T tag) {
			if (snapshotLine == null)
				throw new ArgumentNullException("snapshotLine");
			var existing = this.tagRanges.FirstOrDefault(r => r.VersionRange.Translate(snapshotLine.Snapshot).Snapshot.Lines.IndexOf(r.VersionRange.Translate(snapshotLine.Snapshot).StartOffset) == snapshotLine.Index);
			if (existing != null) {
				this.Remove(existing);
				return null;
			}
			return this.Add(snapshotLine, tag);
		}

		public TagVersionRange<T> Toggle(TextSnapshotRange snapshotRange, T tag) {
			var existing = this.tagRanges.FirstOrDefault(r => r.VersionRange.Translate(snapshotRange.Snapshot).TextRange == snapshotRange.TextRange);
			if (existing != null) {
				this.Remove(existing);
				return null;
			}
			return this.Add(snapshotRange, tag);
		}

		private sealed class Batch : IDisposable {
			private CollectionTagger<T> owner;
			public Batch(CollectionTagger<T> owner) { this.owner = owner; }
			public void Dispose() {
				this.owner?.EndBatch();
				this.owner = null;
			}
		}
	}

	/// <summary>
	/// A token's tag: the token and the classification its tagger gave it.
	/// </summary>
	public class TokenTag : ITokenTag, IClassificationTag {
		public TokenTag(IToken token, IClassificationType classificationType) {
			this.Token = token;
			this.ClassificationType = classificationType;
		}
		public IClassificationType ClassificationType { get; }
		public IToken Token { get; }
	}

	/// <summary>
	/// Tags the tokens of its document's snapshot (as the document's language lexes them) that meet the asked ranges,
	/// each with the classification ClassifyToken gives it; a token classified null gets no tag.
	/// </summary>
	public abstract class TokenTagger : TaggerBase<ITokenTag> {

		protected TokenTagger(ICodeDocument document) : base("Token", null, document, true) { }

		public abstract IClassificationType ClassifyToken(IToken token);

		public override IEnumerable<TagSnapshotRange<ITokenTag>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter) {
			foreach (var range in snapshotRanges) {
				foreach (var token in SnapshotTokens.Get(range.Snapshot)) {
					bool meets = (token.StartOffset < range.EndOffset) && (token.EndOffset > range.StartOffset)
						|| ((token.StartOffset == range.StartOffset) && (range.IsZeroLength || (token.Length == 0)));
					if (!meets)
						continue;
					var classificationType = this.ClassifyToken(token);
					if (classificationType != null)
						yield return new TagSnapshotRange<ITokenTag>(new TextSnapshotRange(range.Snapshot, token.TextRange), new TokenTag(token, classificationType));
				}
			}
		}
	}

	/// <summary>
	/// Gives a document its token tagger, one per document.
	/// </summary>
	public class TokenTaggerProvider<TTagger> : CodeDocumentTaggerProvider<TTagger> where TTagger : TokenTagger {
		public TokenTaggerProvider() : base(typeof(TTagger)) { }
	}

	/// <summary>
	/// The base of tagger providers: the tag types its tagger type gives.
	/// </summary>
	public abstract class TaggerProviderBase<TTagger> where TTagger : class {
		public IEnumerable<Type> TagTypes {
			get {
				return typeof(TTagger).GetInterfaces()
					.Where(i => i.IsGenericType && (i.GetGenericTypeDefinition() == typeof(ITagger<>)))
					.Select(i => i.GetGenericArguments()[0]).ToList();
			}
		}
	}

	/// <summary>
	/// Gives a document its tagger, made through the tagger type's constructor that takes the document; with a singleton
	/// key, the tagger is kept in the document's properties under that key and made once.
	/// </summary>
	public class CodeDocumentTaggerProvider<TTagger> : TaggerProviderBase<TTagger>, ICodeDocumentTaggerProvider where TTagger : class {

		private readonly object singletonKey;

		public CodeDocumentTaggerProvider() : this(null) { }

		public CodeDocumentTaggerProvider(object singletonKey) {
			this.singletonKey = singletonKey;
		}

		public ITagger<T> GetTagger<T>(ICodeDocument document) where T : ITag {
			if (document == null)
				return null;
			var constructor = typeof(TTagger).GetConstructors().FirstOrDefault(c => {
				var parameters = c.GetParameters();
				return (parameters.Length == 1) && parameters[0].ParameterType.IsAssignableFrom(document.GetType());
			});
			if (constructor == null)
				return null;
			if (this.singletonKey != null)
				return document.Properties.GetOrCreateSingleton(this.singletonKey, () => constructor.Invoke(new object[] { document }) as TTagger) as ITagger<T>;
			return constructor.Invoke(new object[] { document }) as ITagger<T>;
		}
	}
}

namespace QuaneniaSoftware.Text.Implementation {

	/// <summary>
	/// A classification type.
	/// </summary>
	public class ClassificationType : IClassificationType {
		public ClassificationType(string key) : this(key, key) { }
		public ClassificationType(string key, string description) {
			if (string.IsNullOrEmpty(key))
				throw new ArgumentNullException("key");
			this.Key = key;
			this.Description = description;
		}
		public string Description { get; }
		public string Key { get; }
		public override string ToString() { return this.Key; }
	}
}
