// Stand-in for the syntax editor's document (a third party's library that no registry serves), compiled into the editor
// assembly with the tree's part 348: a code document with the tree's indicator manager, an outlining manager and the
// whitespace trim modes, trimming trailing whitespace from replaced text where the modes ask for it; replacing matches of
// a search and aggregating the tags of its language's document taggers without a view.
using System;
using System.Collections.Generic;
using System.Linq;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Searching;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Indicators;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Indicators.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// The document of a syntax editor.
	/// </summary>
	public class EditorDocument : CodeDocument, IEditorDocument {

		private IIndicatorManager indicatorManager;
		private IOutliningManager outliningManager;

		public EditorDocument() : this(null) { }

		public EditorDocument(string text) : base(text) { }

		public IIndicatorManager IndicatorManager { get { return this.indicatorManager ?? (this.indicatorManager = new IndicatorManager(this)); } }
		public IOutliningManager OutliningManager { get { return this.outliningManager ?? (this.outliningManager = new OutliningManager(this)); } }
		public OutliningMode OutliningMode { get; set; }
		public WhitespaceTrimModes WhitespaceTrimModes { get; set; }

		/// <summary>The tags of a type that the document language's tagger providers give.</summary>
		public ITagAggregator<T> CreateTagAggregator<T>() where T : ITag {
			return new TagAggregator<T>(this);
		}

		/// <summary>The document language's registered services of a type.</summary>
		public IList<TService> GetServices<TService>() where TService : class {
			return (this.Language == null) ? new List<TService>() : this.Language.GetServices<TService>().ToList();
		}

		public ISearchResultSet ReplaceAll(ISearchOptions options) { return this.ReplaceAll(options, this.CurrentSnapshot.TextRange); }

		/// <summary>
		/// Replaces every match within the ranges (the whole text when none is given) in one change.
		/// </summary>
		public ISearchResultSet ReplaceAll(ISearchOptions options, params TextRange[] searchTextRanges) {
			var snapshot = this.CurrentSnapshot;
			var ranges = ((searchTextRanges == null) || (searchTextRanges.Length == 0)) ? new[] { snapshot.TextRange } : searchTextRanges;
			var found = ranges.SelectMany(r => snapshot.FindAll(options, new TextSnapshotRange(snapshot, r.NormalizedTextRange)).Results)
				.OrderBy(r => r.FindSnapshotRange.StartOffset).ToList();
			if (found.Count > 0) {
				var regex = TextSnapshotSearchExtensions.CreateRegex(options);
				var change = snapshot.CreateTextChange(TextChangeTypes.Replace, new Text.Implementation.TextChangeOptions { OffsetDelta = TextChangeOffsetDelta.SequentialOnly });
				foreach (var result in found)
					change.ReplaceText(result.FindSnapshotRange.TextRange, regex.Replace(result.FindSnapshotRange.Text, options.ReplaceText ?? string.Empty));
				change.Apply();
			}
			return new ReplaceResultSet(options, SearchOperationType.ReplaceAll, found);
		}

		public ISearchResultSet ReplaceNext(ISearchOptions options, int startOffset, bool canWrap) {
			return this.ReplaceNext(options, startOffset, canWrap, this.CurrentSnapshot.TextRange);
		}

		/// <summary>
		/// Replaces the first match at or after the offset (before it when searching up) within the range, wrapping to the
		/// range's other end when allowed.
		/// </summary>
		public ISearchResultSet ReplaceNext(ISearchOptions options, int startOffset, bool canWrap, TextRange searchTextRange) {
			var snapshot = this.CurrentSnapshot;
			var all = snapshot.FindAll(options, new TextSnapshotRange(snapshot, searchTextRange.NormalizedTextRange)).Results;
			ISearchResult next = options.SearchUp
				? all.LastOrDefault(r => r.FindSnapshotRange.EndOffset <= startOffset)
				: all.FirstOrDefault(r => r.FindSnapshotRange.StartOffset >= startOffset);
			if ((next == null) && canWrap)
				next = options.SearchUp ? all.LastOrDefault() : all.FirstOrDefault();
			if (next != null) {
				var regex = TextSnapshotSearchExtensions.CreateRegex(options);
				this.ReplaceText(TextChangeTypes.Replace, next.FindSnapshotRange.TextRange, regex.Replace(next.FindSnapshotRange.Text, options.ReplaceText ?? string.Empty));
			}
			return new ReplaceResultSet(options, SearchOperationType.ReplaceNext, (next != null) ? new[] { next } : new ISearchResult[0]);
		}

		private sealed class ReplaceResultSet : ISearchResultSet {
			public ReplaceResultSet(ISearchOptions options, SearchOperationType operationType, IList<ISearchResult> results) {
				this.Options = options;
				this.OperationType = operationType;
				this.Results = results;
			}
			public SearchOperationType OperationType { get; }
			public ISearchOptions Options { get; }
			public IList<ISearchResult> Results { get; }
		}

		/// <summary>
		/// Applies a parse result to the document.
		/// </summary>
		public void NotifyParseComplete(IParseRequest request, IParseData result) {
			this.ParseData = result;
		}

		/// <summary>
		/// After a text replacement (a change that replaces text), trims the trailing whitespace of the changed lines when
		/// the document's modes ask for it.
		/// </summary>
		protected override void OnTextChanged(TextSnapshotChangedEventArgs e) {
			base.OnTextChanged(e);
			if (((this.WhitespaceTrimModes & WhitespaceTrimModes.TrailingOnTextReplacement) == WhitespaceTrimModes.TrailingOnTextReplacement)
				&& (e.TextChange.Type == TextChangeTypes.Replace)) {
				var ranges = e.TextChange.Operations.Select(o => o.InsertedTextRange).ToArray();
				TrimTrailingWhitespaceAction.TrimTrailingWhitespace(e.NewSnapshot, ranges, new Text.Implementation.TextChangeOptions());
			}
		}
	}
}
