/*
 * Highlights find results in an editor. While the find view model belongs to this view, is
 * visible, holds search text, and either highlight-all or search-in-selection is on, GetTags
 * either tags every match inside the view model's search range (All mode) or clips only the
 * current found match (SingleInSelection mode). In All mode, a match that runs past the end of the
 * range being tagged leaves its remainder in _rangesToTag. That remainder is drawn when the
 * following range is tagged, so a match spanning lines gets one continuous highlight. View-model
 * events arrive as weak events and, like changes to search options, trigger a retag of the whole
 * snapshot.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Searching;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Core;
using NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.Restricted.TextCode.Editor.Text.Tagging
{
    internal class FindMatchTagger : MatchTaggerBase, IDisposable
    {
        readonly FindViewModel _viewModel;
        /// <summary>
        /// This list persists between GetTags calls. It holds the tail part of each match that
        /// extended beyond the last range tagged and waits for the next range that overlaps it.
        /// </summary>
        List<TextRange> _rangesToTag = new List<TextRange>();
        IDocumentSearcher _searcher;
        bool _disposed;

        enum HighlightMode
        {
            All,
            SingleInSelection
        }

        public FindMatchTagger(IEditorView view, ISearchInfoProvider searchInfoProvider, FindViewModel findViewModel)
            : base("Find match tagger", new[] { new Ordering("Token", OrderPlacement.Before) }, view, searchInfoProvider)
        {
            _viewModel = findViewModel;
            // The listener is registered through the weak event manager for every property name
            // (the empty string), so the view model does not keep this tagger alive. The events
            // come back through ReceiveWeakEvent.
            PropertyChangedEventManager.AddListener(_viewModel, this, string.Empty);
        }

        public override string TagKey => LocalizationHelpers.NotLocalized("Find Match Tag");

        public FindViewModel ViewModel => _viewModel;

        /// <summary>
        /// Every condition must hold: the shared view model targets this view, the panel is
        /// visible, the search text is non-empty, and highlight-all or search-in-selection is on.
        /// </summary>
        public bool IsEnabled =>
            ViewModel != null
            && ViewModel.EditorView == View
            && ViewModel.Visible
            && SearchInfoProvider != null
            && !string.IsNullOrEmpty(ViewModel.Text)
            && (SearchInfoProvider.IsHighlightAllEnabled || ViewModel.ShouldSearchInSelection);

        /// <summary>
        /// Highlight-all takes precedence, so when both options are set the mode is All. Callers
        /// must check IsEnabled first, as GetTags does through CanGetTags.
        /// </summary>
        HighlightMode Mode
        {
            get
            {
                if(!IsEnabled)
                {
                    throw new InvalidOperationException("The mode is meaningless unless we are enabled");
                }
                return SearchInfoProvider.IsHighlightAllEnabled ? HighlightMode.All : HighlightMode.SingleInSelection;
            }
        }

        /// <summary>
        /// The searcher over this document is created on first use and reused after that.
        /// </summary>
        public virtual IDocumentSearcher Searcher => _searcher ?? (_searcher = new DocumentSearcher(Document));

        /// <summary>
        /// Senders that are not a FindViewModel are not filtered out. Any of the four listed
        /// properties retags the entire current snapshot.
        /// </summary>
        void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // ignore events from another editor's copy of this view model
            var viewModel = sender as FindViewModel;
            if(viewModel != null && viewModel.EditorView != View)
            {
                return;
            }

            switch (e.PropertyName)
            {
                case nameof(FindViewModel.SearchRange):
                case nameof(FindViewModel.FoundMatchRange):
                case nameof(FindViewModel.ShouldSearchInSelection):
                case nameof(FindViewModel.Visible):
                    OnTagsChanged(new TagsChangedEventArgs(Document.CurrentSnapshot.SnapshotRange));
                    break;
            }
        }

        private bool CanGetTags()
        {
            return IsEnabled && !string.IsNullOrEmpty(ViewModel.Text);
        }

        /// <summary>
        /// This builds a forward search confined to the given range and copies the case,
        /// whole-word, wrap and scope options from the search provider and view model. Regex
        /// searches use the TextCode pattern provider; otherwise the normal provider is used.
        /// </summary>
        private IFindInfo GetFindInfo(TextRange searchRange)
        {
            var findInfo = new FindInfo
            {
                FindText = ViewModel.Text,
                SearchUp = false,
                SearchRange = searchRange,
                ReplaceText = ViewModel.ReplaceText,
                CanWrap = SearchInfoProvider.IsWrapSearchEnabled,
                MatchCase = SearchInfoProvider.IsCaseSensitiveSearchEnabled,
                MatchWholeWord = SearchInfoProvider.IsWholeWordSearchEnabled,
                Scope = ViewModel.ShouldSearchInSelection ? EditorSearchScope.Selection : EditorSearchScope.Document,
                PatternProvider = SearchInfoProvider.IsRegexSearchEnabled ? new TextCodeRegexSearchPatternProvider() : SearchPatternProviders.Normal
            };
            return findInfo;
        }

        protected override void OnSearchInfoPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Hightlighting affecting properties have changed; we must generate new tags
                case "IsRegexSearchEnabled":
                case "IsHighlightAllEnabled":
                case "IsCaseSensitiveSearchEnabled":
                case "IsWholeWordSearchEnabled":
                case "IsWrapSearchEnabled":
                case "IsSearchInSelectionEnabled":
                case "HighlightAllBrush":
                    OnTagsChanged(new TagsChangedEventArgs(Document.CurrentSnapshot.SnapshotRange));
                    break;
            }
        }

        /// <summary>
        /// When search-in-selection is off, every match uses the highlight-all colour. When it is
        /// on, the current found match, or a multiline piece overlapping it, takes the editor's
        /// active selection-border colour so it stands out from the rest.
        /// </summary>
        protected override Color GetHighlightColor(TextRange matchRange, bool isMultilineTag = false)
        {
            var highlightAllColor = ((SolidColorBrush)SearchInfoProvider.HighlightAllBrush).Color;
            if (!SearchInfoProvider.IsSearchInSelectionEnabled)
            {
                return highlightAllColor;
            }
            if (matchRange == ViewModel.FoundMatchRange || (matchRange.OverlapsWith(ViewModel.FoundMatchRange) && isMultilineTag))
            {
                return ((SolidColorBrush)View.SyntaxEditor.SelectionBorderActiveBrush).Color;
            }
            return highlightAllColor;
        }

        public override IEnumerable<TagSnapshotRange<HighlightTag>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter)
        {
            if (CanGetTags())
            {
                foreach (var snapshotRange in snapshotRanges)
                {
                    if (!snapshotRange.IsZeroLength && snapshotRange.OverlapsWith(ViewModel.SearchRange))
                    {
                        // The found match is clipped to this range. For example, range 10–30 and
                        // found match 25–40 give a tag over 25–30 that has a left edge (it
                        // contains 25) but no right edge (it does not contain 40).
                        if (Mode == HighlightMode.SingleInSelection)
                        {
                            if (snapshotRange.OverlapsWith(ViewModel.FoundMatchRange))
                            {
                                yield return MakeHighlightTag(
                                    new TextSnapshotRange(
                                        snapshotRange.Snapshot,
                                        Math.Max(snapshotRange.StartOffset, ViewModel.FoundMatchRange.StartOffset),
                                        Math.Min(snapshotRange.EndOffset, ViewModel.FoundMatchRange.EndOffset)),
                                    snapshotRange.Contains(ViewModel.FoundMatchRange.StartOffset),
                                    snapshotRange.Contains(ViewModel.FoundMatchRange.EndOffset));

                            }
                        }
                        else
                        {
                            // Matches are searched within this snapshot range only, and a match is
                            // tagged only if it lies wholly inside the view model's search range.
                            var matches = Searcher.FindAllResultsStartingInSearchRange(GetFindInfo(snapshotRange.TextRange), SearchInfoProvider.CancellationToken, true);
                            foreach (var match in matches)
                            {
                                // Every match overlaps with our search range, but many subranges of our search range might not
                                // overlap with any match. We want to draw highlight for every subrange that is part of our search
                                // range AND part of at least one match. This will prevent us from unintentionally highlighting
                                // subranges that don't include at least a part of a match.
                                if (ViewModel.SearchRange.Contains(match.MatchRange))
                                {
                                    TextRange matchOverlappingMovingWindow = GetMatchBehindSnapshotRange(match.MatchRange, snapshotRange.TextRange);
                                    if (!matchOverlappingMovingWindow.IsDeleted)
                                    {
                                        _rangesToTag.Add(matchOverlappingMovingWindow);
                                    }
                                    yield return MakeHighlightTag(new TextSnapshotRange(snapshotRange.Snapshot, GetMatchOverlappingSnapshotRange(match.MatchRange, snapshotRange.TextRange)), snapshotRange.Contains(match.MatchRange.StartOffset), snapshotRange.Contains(match.MatchRange.EndOffset));
                                }
                            }
                            // Removals and additions are collected and applied after the loop,
                            // because changing _rangesToTag while enumerating it would make the
                            // enumerator throw.
                            var rangesToDelete = new List<TextRange>();
                            var rangesToAdd = new List<TextRange>();
                            foreach (var rangeToTag in _rangesToTag)
                            {
                                // For each range we haven't highlighted yet, check if it intersects with the current line.
                                if (rangeToTag.OverlapsWith(snapshotRange.TextRange))
                                {
                                    TextRange matchOverlappingMovingWindow = GetMatchBehindSnapshotRange(rangeToTag, snapshotRange.TextRange);
                                    TextRange resized = GetMatchOverlappingSnapshotRange(rangeToTag, snapshotRange.TextRange);
                                    if (!matchOverlappingMovingWindow.IsDeleted)
                                    {
                                        rangesToAdd.Add(matchOverlappingMovingWindow);
                                    }
                                    rangesToDelete.Add(rangeToTag);
                                    yield return MakeHighlightTag(new TextSnapshotRange(snapshotRange.Snapshot, resized), false, snapshotRange.Contains(rangeToTag.EndOffset));
                                }
                            }
                            foreach (var rangeToDelete in rangesToDelete)
                            {
                                _rangesToTag.Remove(rangeToDelete);
                            }
                            foreach (var rangeToAdd in rangesToAdd)
                            {
                                _rangesToTag.Add(rangeToAdd);
                            }
                        }
                    }
                }
            }
        }

        protected override void OnClosed()
        {
            base.OnClosed();

            PropertyChangedEventManager.RemoveListener(_viewModel, this, string.Empty);
        }

        /// <summary>
        /// The base class handles the event first. Property-changed events from the find view model
        /// are then routed to the handler and reported as handled, and any other event keeps the
        /// base result.
        /// </summary>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            var result = base.ReceiveWeakEvent(managerType, sender, e);

            if (managerType == typeof(PropertyChangedEventManager))
            {
                OnViewModelPropertyChanged(sender, (PropertyChangedEventArgs)e);

                return true;
            }

            return result;
        }

        /// <summary>
        /// This returns the intersection of the two ranges, or TextRange.Deleted when they do not
        /// overlap.
        /// </summary>
        private TextRange GetMatchOverlappingSnapshotRange(TextRange matchRange, TextRange snapshotRange)
        {
            if (matchRange.OverlapsWith(snapshotRange))
            {
                return new TextRange(Math.Max(snapshotRange.StartOffset, matchRange.StartOffset), Math.Min(snapshotRange.EndOffset, matchRange.EndOffset));
            }
            return TextRange.Deleted;
        }

        /// <summary>
        /// This returns the part of the match that lies after the end of the snapshot range. For
        /// example, match 15–28 and range 0–20 give 20–28. A match that ends within the range gives
        /// TextRange.Deleted, which callers skip.
        /// </summary>
        private TextRange GetMatchBehindSnapshotRange(TextRange matchRange, TextRange snapshotRange)
        {
            if (matchRange.EndOffset > snapshotRange.EndOffset)
            {
                return new TextRange(snapshotRange.EndOffset, Math.Max(snapshotRange.EndOffset, matchRange.EndOffset));
            }
            return TextRange.Deleted;
        }

        /// <summary>
        /// Repeated calls do nothing after the first, which closes the tagger.
        /// </summary>
        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }
            base.Close();
            _disposed = true;
        }
    }
}
