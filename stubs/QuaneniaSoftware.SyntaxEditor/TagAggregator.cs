// Stand-in for the syntax editor's tag aggregation (a third party's library that no registry serves), compiled into the
// editor assembly with the tree's part 348: the tags of a type from the taggers that the document language's and the
// editor's tagger providers give a view.
using System;
using System.Collections.Generic;
using System.Linq;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	internal sealed class TagAggregator<T> : ITagAggregator<T> where T : ITag {

		private readonly ITextView view;
		private readonly ICodeDocument document;
		private List<ITagger<T>> taggers;

		/// <summary>The tags of a document without a view: its language's document tagger providers.</summary>
		public TagAggregator(ICodeDocument document) {
			this.document = document;
			this.taggers = this.CreateTaggers();
			foreach (var tagger in this.taggers)
				tagger.TagsChanged += this.OnTaggerTagsChanged;
		}

		public TagAggregator(ITextView view) {
			this.view = view;
			this.taggers = this.CreateTaggers();
			foreach (var tagger in this.taggers)
				tagger.TagsChanged += this.OnTaggerTagsChanged;
		}

		public event EventHandler<TagsChangedEventArgs> TagsChanged;

		private List<ITagger<T>> CreateTaggers() {
			var result = new List<ITagger<T>>();
			if (this.view == null) {
				var providers = this.document?.Language?.GetServices<ICodeDocumentTaggerProvider>() ?? Enumerable.Empty<ICodeDocumentTaggerProvider>();
				foreach (var provider in providers.Where(p => p.TagTypes.Any(t => typeof(T).IsAssignableFrom(t)))) {
					var tagger = provider.GetTagger<T>(this.document);
					if ((tagger != null) && !result.Contains(tagger))
						result.Add(tagger);
				}
				return result;
			}
			var editor = this.view.SyntaxEditor;
			var document = editor?.Document;
			if (document == null)
				return result;
			foreach (var provider in editor.GetServices<ICodeDocumentTaggerProvider>(false))
				if (provider.TagTypes.Any(t => typeof(T).IsAssignableFrom(t))) {
					var tagger = provider.GetTagger<T>(document);
					if ((tagger != null) && !result.Contains(tagger))
						result.Add(tagger);
				}
			foreach (var provider in editor.GetServices<ITextViewTaggerProvider>(false))
				if (provider.TagTypes.Any(t => typeof(T).IsAssignableFrom(t))) {
					var tagger = provider.GetTagger<T>(this.view);
					if ((tagger != null) && !result.Contains(tagger))
						result.Add(tagger);
				}
			return result;
		}

		public void Dispose() {
			foreach (var tagger in this.taggers)
				tagger.TagsChanged -= this.OnTaggerTagsChanged;
			this.taggers.Clear();
		}

		public IEnumerable<TagSnapshotRange<T>> GetTags(IEnumerable<TextSnapshotRange> snapshotRanges) {
			return this.GetTags(new NormalizedTextSnapshotRangeCollection(snapshotRanges), null);
		}

		public IEnumerable<TagSnapshotRange<T>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter) {
			return this.taggers.SelectMany(t => t.GetTags(snapshotRanges, parameter)).ToList();
		}

		private void OnTaggerTagsChanged(object sender, TagsChangedEventArgs e) {
			this.TagsChanged?.Invoke(this, e);
		}
	}
}
