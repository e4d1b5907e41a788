/*
 * Holds tagging pieces for the text editor: an exported provider of current-text taggers, a
 * per-document tagger cache base, and a tagger that highlights search matches. MatchTaggerBase
 * listens weakly to a search info provider and turns text ranges into highlight tags coloured from
 * that provider's brush. SearchMatchTagger stores the ranges announced by the search interaction's
 * SearchHasChanged event. When asked for tags, it intersects those ranges with the requested ones.
 * It signals a whole-document TagsChanged on each search change, and closing or disposing it
 * detaches both subscriptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments.Implementation;

using System.Windows.Controls;
using System.Windows.Media;

using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Text.Tagging;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.TextCode.Design.Internal;
using QuaneniaSoftware.Text.Utility;
using NationalInstruments.Core;
using NationalInstruments.Restricted.TextCode.Editor.Text.CodeAssist;
using NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;
using NationalInstruments.Restricted.TextCode.Text;
using NationalInstruments.TextCode.Design;
using NationalInstruments.TextCode.Editor.Text;
using NationalInstruments.TextCode.Editor.Text.Tagging;
using NationalInstruments.TextCode.Text;

using QuaneniaSoftware.Text.Searching;
using D = NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.TextCode.Editor.Text.Tagging
{
    [Export(typeof(ITextViewTaggerProvider))]
    internal class CurrentTextTaggerProvider : TextViewTaggerProviderBase<CurrentTextTagger, HighlightTag>
    {
        [ImportingConstructor]
        public CurrentTextTaggerProvider(ICompositionHost host) : base(host)
        {
        }

        /// <summary>
        /// Only editor views with an editor view model get a tagger; any other view yields null.
        /// </summary>
        protected override CurrentTextTagger CreateTagger(ITextView view)
        {
            if (!(view is IEditorView editor))
                return null;
            ITextEditorViewModel editorViewModel = editor.GetEditorViewModel();
            if (editorViewModel != null)
            {
                return new CurrentTextTagger(editor, editorViewModel, editor.GetCurrentTextProvider());
            }
            return null;
        }
    }

    internal abstract class DocumentTaggerProviderBase<TTagger, TTag> : ICodeDocumentTaggerProvider where TTag : ITag where TTagger : class, ITagger<TTag>
    {
        /// <summary>
        /// Returns null for any tag type other than TTag. A created tagger is cached in the
        /// document's properties under its type and removed when it closes. So each document has at
        /// most one live instance, and a closed one is rebuilt on the next request.
        /// </summary>
        public ITagger<T> GetTagger<T>(ICodeDocument document) where T : ITag
        {
            if (typeof(T) != typeof(TTag))
                return null;
            if (document.Properties.TryGetValue(typeof(TTagger), out TTagger tagger))
            {
                return tagger as ITagger<T>;
            }
            tagger = CreateTagger(document);
            if (tagger == null)
                return null;
            document.Properties[typeof(TTagger)] = tagger;
            tagger.Closed += (s, e) => document.Properties.Remove(typeof(TTagger));
            return tagger as ITagger<T>;
        }

        public IEnumerable<Type> TagTypes => new[] { typeof(TTag) };

        protected abstract TTagger CreateTagger(ICodeDocument document);
    }

    internal abstract class MatchTaggerBase : TaggerBase<HighlightTag>, IWeakEventListener
    {
        private readonly ISearchInfoProvider _searchInfoProvider;
        private readonly IEditorView _view;

        public abstract String TagKey { get; }

        protected MatchTaggerBase(String key, IEnumerable<Ordering> orderings, IEditorView view, ISearchInfoProvider searchInfoProvider)
            : base(key, orderings, (ICodeDocument)view.CurrentSnapshot.Document, true)
        {
            _view = view;
            _searchInfoProvider = searchInfoProvider;
            // An empty property name subscribes to every property change of the provider, and the
            // weak listener keeps the provider from holding the tagger alive.
            PropertyChangedEventManager.AddListener(_searchInfoProvider, this, String.Empty);
        }

        public virtual ISearchInfoProvider SearchInfoProvider => _searchInfoProvider;

        protected IEditorView View => _view;

        public virtual Boolean ReceiveWeakEvent(Type managerType, Object sender, EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager))
            {
                OnSearchInfoPropertyChanged(sender, (PropertyChangedEventArgs)e);
            }
            return true;
        }

        /// <summary>
        /// Does nothing by default; subclasses override it to react to search info changes.
        /// </summary>
        protected virtual void OnSearchInfoPropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
        }

        protected virtual TagSnapshotRange<HighlightTag> MakeHighlightTag(TextSnapshotRange highlightRange)
        {
            return MakeHighlightTag(highlightRange, true, true);
        }

        protected virtual TagSnapshotRange<HighlightTag> MakeHighlightTag(TextSnapshotRange highlightRange, Boolean containsRangeBegin, Boolean containsRangeEnd)
        {
            // A piece that lacks its range's start or end belongs to a highlight split across
            // lines, and the colour lookup is told so.
            var isMultilineTag = (!containsRangeBegin || !containsRangeEnd);
            var searchMatchTag = new CodeHighlightTag()
            {
                ContainsRangeBegin = containsRangeBegin,
                ContainsRangeEnd = containsRangeEnd,
                Highlight = GetHighlightColor(highlightRange, isMultilineTag),
                TagBeginOffset = highlightRange.StartOffset,
                TagEndOffset = highlightRange.EndOffset,
                Key = TagKey
            };

            // The range is paired with the wrapper's InternalTag, not with the CodeHighlightTag
            // object itself.
            return new TagSnapshotRange<HighlightTag>(highlightRange, searchMatchTag.InternalTag);
        }

        protected virtual Color GetHighlightColor(TextRange matchRange, Boolean isMultilineTag = false)
        {
            // The cast requires the provider's highlight brush to be a SolidColorBrush; any other
            // brush type throws here.
            return ((SolidColorBrush)SearchInfoProvider.HighlightAllBrush).Color;
        }

        protected override void OnClosed()
        {
            base.OnClosed();
            PropertyChangedEventManager.RemoveListener(SearchInfoProvider, this, String.Empty);
        }
    }

    internal class SearchMatchTagger : MatchTaggerBase, IDisposable
    {
        public SearchMatchTagger(IEditorView view, ISearchInfoProvider searchInfoProvider, ITextCodeNISearchInteraction textCodeNISearchInteraction)
            : base("Search match tagger", new[] { new Ordering("Token", OrderPlacement.After) }, view, searchInfoProvider)
        {
            _textCodeNISearchInteraction = textCodeNISearchInteraction;
            _textCodeNISearchInteraction.SearchHasChanged += OnSearchHasChanged;
        }

        public override string TagKey => NationalInstruments.Core.LocalizationHelpers.NotLocalized("Search Match Tag");

        internal IEnumerable<TextSnapshotRange> HighlightRanges { get; set; }

        public override IEnumerable<TagSnapshotRange<HighlightTag>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, Object parameter)
        {
            // Before the first search there are no ranges and therefore no tags. Every non-empty
            // requested range is intersected with every highlight range, so a match spanning two
            // requested ranges yields one tag per overlapping piece. Intersections that report
            // IsDeleted are skipped.
            if (HighlightRanges != null)
            {
                foreach (var snapshotRange in snapshotRanges)
                {
                    if (snapshotRange.IsZeroLength)
                        continue;
                    foreach (var highlightRange in HighlightRanges)
                    {
                        var innerRange = highlightRange.Intersect(snapshotRange);
                        if (innerRange.IsDeleted)
                            continue;
                        yield return MakeHighlightTag(innerRange);
                    }
                }
            }
        }
        

        protected override void OnClosed()
        {
            base.OnClosed();
            _textCodeNISearchInteraction.SearchHasChanged -= OnSearchHasChanged;
        }

        private void OnSearchHasChanged(object sender, SearchHasChangedEventArgs e)
        {
            // Select is deferred, so ToSnapshotRange runs again each time GetTags enumerates the
            // ranges rather than once here.
            HighlightRanges = e.HighlightRanges.Select(r => r.ToSnapshotRange());
            // The whole current snapshot is invalidated because the old and new match ranges can
            // lie anywhere in the document.
            OnTagsChanged(new TagsChangedEventArgs(Document.CurrentSnapshot.SnapshotRange));
        }

        private ITextCodeNISearchInteraction _textCodeNISearchInteraction;
        private bool _disposed;

        public void Dispose()
        {
            // Repeated calls do nothing. Close runs OnClosed, which unsubscribes from both the
            // search interaction and the search info provider.
            if (_disposed)
                return;
            Close(); //The 'Close' call then decays into calling OnClosed, which however also removes the listeners
            _disposed = true;
        }
    }
}
