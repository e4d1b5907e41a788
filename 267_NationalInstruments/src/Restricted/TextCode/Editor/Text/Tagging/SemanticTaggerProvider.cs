/*
 * Builds a SemanticTagger that supplies classification tags for a text view and exports itself
 * through MEF. The tagger is created only from the view's text code content document provider.
 * Views without one get null, and the base class caches the created tagger on the view.
 */
using System.ComponentModel.Composition;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.TextCode.Design.Internal;

namespace NationalInstruments.Restricted.TextCode.Editor.Text.Tagging
{
    [Export(typeof(ITextViewTaggerProvider))]
    internal sealed class SemanticTaggerProvider : TextViewTaggerProviderBase<SemanticTagger, IClassificationTag>
    {
        [ImportingConstructor]
        public SemanticTaggerProvider(ICompositionHost host)
            : base(host)
        {
        }

        protected override SemanticTagger CreateTagger(ITextView view)
        {
            var provider = view.GetTextCodeContentDocumentProvider();
            if (provider != null)
                return new SemanticTagger(provider);
            return null;
        }
    }
}
