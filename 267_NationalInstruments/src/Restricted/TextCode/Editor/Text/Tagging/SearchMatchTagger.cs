/*
 * Highlights search matches in an editor view. The search interaction's SearchHasChanged event
 * replaces the stored match ranges and raises a tags-changed event for the whole current snapshot.
 * After that, GetTags yields one highlight tag for each pair of a non-empty requested range and a
 * match range whose intersection is not flagged deleted. Closing the tagger, directly or through
 * Dispose, unsubscribes it from that event.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.TextCode.Design;
using NationalInstruments.TextCode.Text;
using NationalInstruments.TextCode.Editor.Text.Tagging;
using NationalInstruments.Restricted.TextCode.Editor.Text.Tagging;
using NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.TextCode.Editor.Text.Tagging
{
    /// <summary>
    /// Highlights matches with the provided  <see cref="ISearchInfoProvider" />.
    /// </summary>
    internal class SearchMatchTagger : MatchTaggerBase, IDisposable
    {
        private readonly ITextCodeNISearchInteraction _textCodeNISearchInteraction;
        private bool _disposed;

        public SearchMatchTagger(IEditorView view, ISearchInfoProvider searchInfoProvider,
            ITextCodeNISearchInteraction textCodeNISearchInteraction)
            : base("Search match tagger", new[] { new Ordering("Token", OrderPlacement.After) }, view,
                searchInfoProvider)
        {
            _textCodeNISearchInteraction = textCodeNISearchInteraction;
            _textCodeNISearchInteraction.SearchHasChanged += OnSearchHasChanged;
        }

        /// <inheritdoc cref="MatchTaggerBase.TagKey"/>
        public override string TagKey
        {
            get
            {
                return LocalizationHelpers.NotLocalized("Search Match Tag");
            }
        }

        /// <summary>
        /// The ranges being highlighted
        /// </summary>
        internal IEnumerable<TextSnapshotRange> HighlightRanges { get; set; }

        /// <inheritdoc cref="ITagger{T}.GetTags"/>
        public override IEnumerable<TagSnapshotRange<HighlightTag>> GetTags(
            NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter)
        {
            // Null until a search change or the internal setter supplies ranges, so nothing is
            // tagged before then.
            if (HighlightRanges == null)
                yield break;

            foreach (var snapshotRange in snapshotRanges)
            {
                //Zero-length requested ranges are skipped; no tags are produced for them.
                if (snapshotRange.IsZeroLength)
                    continue;

                foreach (var matchPositionRange in HighlightRanges)
                {
                    var tagRange = matchPositionRange.Intersect(snapshotRange);

                    if (tagRange.IsDeleted)
                        continue;

                    // The base overload gives rounded ends at both edges and colours the tag with
                    // the provider's highlight-all brush.
                    yield return MakeHighlightTag(tagRange);
                }
            }
        }

        protected override void OnClosed()
        {
            base.OnClosed();
            // Removes the ordinary event subscription so the search interaction no longer holds a
            // reference to this tagger.
            _textCodeNISearchInteraction.SearchHasChanged -= OnSearchHasChanged;
        }

        private void OnSearchHasChanged(object sender, SearchHasChangedEventArgs e)
        {
            // Select is deferred, so the ranges are converted to snapshot ranges each time GetTags
            // enumerates them, not here.
            HighlightRanges = e.HighlightRanges.Select(r => r.ToSnapshotRange());
            // The whole snapshot is invalidated because the old and new matches may lie anywhere
            // in the document.
            OnTagsChanged(new TagsChangedEventArgs(Document.CurrentSnapshot.SnapshotRange));
        }

        public void Dispose()
        {
            // Repeated Dispose calls close the tagger only once.
            if (_disposed)
                return;

            Close();
            _disposed = true;
        }
    }
}
