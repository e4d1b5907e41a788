using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Restricted.TextCode.Design.Internal;
using NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal;
using NationalInstruments.TextCode.Design;
using NationalInstruments.TextCode.Editor.Text.Tagging;

namespace NationalInstruments.Restricted.TextCode.Editor.Text.Tagging
{
    /// <summary>
    /// Base class that highlights based off of the provided <see cref="ISearchInfoProvider"/>
    /// </summary>
    internal abstract class MatchTaggerBase : TaggerBase<HighlightTag>, IWeakEventListener
    {
        /// <summary>
        /// Subscribed through the weak event manager, so the provider does not keep this tagger
        /// alive; the listener is removed again in OnClosed.
        /// </summary>
        private readonly ISearchInfoProvider _searchInfoProvider;
        private readonly IEditorView _view;

        /// <summary>
        /// The tag key
        /// </summary>
        public abstract string TagKey { get; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="key">Key for the tagger</param>
        /// <param name="orderings">Ordering used to compare against other taggers</param>
        /// <param name="view">The view</param>
        /// <param name="searchInfoProvider">The search information provider for the matches being tagged</param>
        protected MatchTaggerBase(string key, IEnumerable<Ordering> orderings, IEditorView view, ISearchInfoProvider searchInfoProvider)
            : base(key, orderings, (ICodeDocument)view.CurrentSnapshot.Document, true)
        {
            _view = view;

            _searchInfoProvider = searchInfoProvider;
            // An empty property name means every property change on the provider is delivered
            // here.
            PropertyChangedEventManager.AddListener(_searchInfoProvider, this, string.Empty);
        }

        /// <summary>
        /// The provider of the information from the <see cref="ITextCodeNISearchInteraction"/>
        /// </summary>
        public virtual ISearchInfoProvider SearchInfoProvider
        {
            get { return _searchInfoProvider; }
        }

        /// <summary>
        /// The view this tagger is on
        /// </summary>
        protected IEditorView View
        {
            get { return _view; }
        }

        /// <inheritdoc cref="IWeakEventListener.ReceiveWeakEvent"/>
        public virtual bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Events from other managers are ignored, but true is still returned so the manager
            // counts them as handled.
            if(managerType == typeof(PropertyChangedEventManager))
                OnSearchInfoPropertyChanged(sender, (PropertyChangedEventArgs)e);
            return true;
        }

        /// <summary>
        /// Called on search information property changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        protected virtual void OnSearchInfoPropertyChanged(object sender, PropertyChangedEventArgs e)
        { }

        /// <summary>
        /// Makes a highlight tag from a text range.
        /// </summary>
        /// <param name="highlightRange">The range to base the highlight on.</param>
        /// <returns>The highlight tag.</returns>
        protected virtual TagSnapshotRange<HighlightTag> MakeHighlightTag(TextSnapshotRange highlightRange)
        {
            return MakeHighlightTag(highlightRange, true, true);
        }

        /// <summary>
        /// Makes a highlight tag from a text range.
        /// </summary>
        /// <param name="highlightRange">The range to base the highlight on.</param>
        /// <param name="containsRangeBegin">Set this to false when you want the start edge of your tag to be square instead of round</param>
        /// <param name="containsRangeEnd">Set this to false when you want the end edge of your tag to be square instead of round</param>
        /// <returns>The highlight tag.</returns>
        protected virtual TagSnapshotRange<HighlightTag> MakeHighlightTag(TextSnapshotRange highlightRange, bool containsRangeBegin, bool containsRangeEnd)
        {
            // Either edge being open means the range continues on another line, and the colour
            // lookup is told so.
            var isMultilineTag = !containsRangeBegin || !containsRangeEnd;
            var tag = new CodeHighlightTag()
            {
                ContainsRangeBegin = containsRangeBegin,
                ContainsRangeEnd = containsRangeEnd,

                Highlight = GetHighlightColor(highlightRange, isMultilineTag),
                TagBeginOffset = highlightRange.StartOffset,
                TagEndOffset = highlightRange.EndOffset,
                Key = TagKey
            };
            // Only the internal tag is kept; the wrapper object exists just to fill in its fields.
            return new TagSnapshotRange<HighlightTag>(highlightRange, tag.InternalTag);
        }

        /// <summary>
        /// Gets the color to use when highlighting the range.
        /// </summary>
        /// <param name="matchRange">The range that will be highlighted.</param>
        /// <param name="isMultilineTag">If true the match range offsets are in different lines</param>
        /// <returns>The color to use when highlighting.</returns>
        protected virtual Color GetHighlightColor(TextRange matchRange, bool isMultilineTag = false)
        {
            // The cast assumes the provider always supplies a solid brush; any other brush type
            // throws here.
            return ((SolidColorBrush)SearchInfoProvider.HighlightAllBrush).Color;
        }

        /// <summary>
        /// Called when after the tagger has closed.
        /// </summary>
        protected override void OnClosed()
        {
            // The base class closes first, then the listener is removed so no more property
            // changes arrive after closing.
            base.OnClosed();
            PropertyChangedEventManager.RemoveListener(SearchInfoProvider, this, string.Empty);
        }
    }
}
