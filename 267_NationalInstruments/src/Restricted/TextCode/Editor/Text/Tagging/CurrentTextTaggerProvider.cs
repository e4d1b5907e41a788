/*
 * Supplies, through an MEF export, the factory that builds a CurrentTextTagger of highlight tags
 * for a text view. A tagger is built only when the view is an IEditorView with an editor view
 * model, and it receives that view, the model and the view's current-text provider.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.TextCode.Design.Internal;
using NationalInstruments.TextCode.Design;
using System.ComponentModel.Composition;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;

namespace NationalInstruments.Restricted.TextCode.Editor.Text.Tagging
{
    [Export(typeof(ITextViewTaggerProvider))]
    internal class CurrentTextTaggerProvider : TextViewTaggerProviderBase<CurrentTextTagger, HighlightTag>
    {
        [ImportingConstructor]
        public CurrentTextTaggerProvider(ICompositionHost host)
            : base(host)
        {
        }

        /// <inheritdoc cref="TextViewTaggerProviderBase{TTagger,TTag}.CreateTagger"/>
        protected override CurrentTextTagger CreateTagger(ITextView view)
        {
            var editorView = view as IEditorView;
            if (editorView == null)
                return null;

            var viewModel = EditorViewHelpers.GetEditorViewModel(editorView);
            // A missing view model also yields no tagger, just as a non-editor view does.
            return viewModel == null
                ? null
                : new CurrentTextTagger(editorView, viewModel, editorView.GetCurrentTextProvider());
        }
    }
}
