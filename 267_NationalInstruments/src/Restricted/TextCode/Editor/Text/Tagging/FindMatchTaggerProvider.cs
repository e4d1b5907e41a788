/*
 * Builds a FindMatchTagger for HighlightTag per text view and exports itself through MEF. Views
 * that are not IEditorView get no tagger. Otherwise the tagger receives the view together with the
 * host's shared ISearchInfoProvider and FindViewModel exports, while the base class keeps one
 * tagger cached on each view.
 */
using System.ComponentModel.Composition;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal;

namespace NationalInstruments.Restricted.TextCode.Editor.Text.Tagging
{
    [Export(typeof(ITextViewTaggerProvider))]
    internal class FindMatchTaggerProvider : TextViewTaggerProviderBase<FindMatchTagger, HighlightTag>
    {   
        [ImportingConstructor]
        public FindMatchTaggerProvider(ICompositionHost host)
            : base(host)
        {
        }

        protected override FindMatchTagger CreateTagger(ITextView view)
        {
            var provider = view as IEditorView;
            if (provider == null)
                return null;

            var searchInfoProvider = Host.GetSharedExportedValue<ISearchInfoProvider>();
            var findViewModel = Host.GetSharedExportedValue<FindViewModel>();
            return new FindMatchTagger(provider, searchInfoProvider, findViewModel);
        }
    }
}
