/*
 * Creates one ExecutionPositionTagger per text view for ExecutionPosition tags and exports itself
 * through MEF as a text view tagger provider. The base class handles tag-type matching and
 * per-view caching. This class builds the tagger from the view's IEditorView interface and its
 * execution monitor, and returns null for views that are not IEditorView.
 */
using System.ComponentModel.Composition;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.TextCode.Design;
using NationalInstruments.Restricted.TextCode.Text;

namespace NationalInstruments.Restricted.TextCode.Editor.Text.Tagging
{
    [Export(typeof(ITextViewTaggerProvider))]
    internal class ExecutionPositionTaggerProvider : TextViewTaggerProviderBase<ExecutionPositionTagger, ExecutionPosition>
    {
        [ImportingConstructor]
        public ExecutionPositionTaggerProvider(ICompositionHost host)
            : base(host)
        {
        }

        protected override ExecutionPositionTagger CreateTagger(ITextView view)
        {
            var provider = view as IEditorView;
            if (provider == null)
                return null;

            var monitor = provider.GetExecutionMonitor();

            return new ExecutionPositionTagger(
                            provider,
                            monitor);
        }
    }
}
