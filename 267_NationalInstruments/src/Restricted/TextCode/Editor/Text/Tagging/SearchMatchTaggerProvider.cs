/*
 * Builds a SearchMatchTagger for HighlightTag per text view and exports itself through MEF. A
 * tagger is created only when the view is an IEditorView and also provides a search interaction;
 * if either is missing, null is returned. The tagger receives the view, the host's shared
 * ISearchInfoProvider and that view's search interaction, and the base class caches it on the view
 * until the view is detached.
 */
using System.ComponentModel.Composition;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal;

namespace NationalInstruments.Restricted.TextCode.Editor.Text.Tagging
{
    /// <summary>
    /// Tagger provider for the search match highlight tags ("search indicators").
    /// </summary>
    [Export(typeof(ITextViewTaggerProvider))]
    internal class SearchMatchTaggerProvider : TextViewTaggerProviderBase<SearchMatchTagger, HighlightTag>
    {
        [ImportingConstructor]
        public SearchMatchTaggerProvider(ICompositionHost host)
            : base(host)
        {
        }

        protected override SearchMatchTagger CreateTagger(ITextView view)
        {
            var provider = view as IEditorView;
            if (provider == null)
                return null;

            var searchInfoProvider = Host.GetSharedExportedValue<ISearchInfoProvider>();
            var searchInteraction = provider.GetITextCodeNISearchInteraction();

            if (searchInteraction == null)
                return null; // require a search interaction to use this tagger

            return new SearchMatchTagger(provider, searchInfoProvider, searchInteraction);
        }
    }
}
