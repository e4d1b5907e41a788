/*
 * Exports four adornment manager providers to composition, and each builds one manager type per
 * editor view through the caching base class. Every provider returns null for views that are not
 * IEditorView, and the base leaves that result uncached. The execution-position provider also
 * creates an aggregator of ExecutionPosition tags for its manager to listen to. The column-rule
 * provider also needs the view's editor view model and the imported composition host.
 */
using System.ComponentModel.Composition;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments;

using NationalInstruments.Composition;
using NationalInstruments.Restricted.TextCode.Text;
using NationalInstruments.TextCode.Design;
using NationalInstruments.TextCode.Editor.Text;

namespace NationalInstruments.Restricted.TextCode.Editor.Text.Tagging
{
    [Export(typeof(IAdornmentManagerProvider))]
    internal class ExecutionPositionAdornmentManagerProvider : AdornmentManagerProviderBase<ExecutionPositionAdornmentManager>
    {
        protected override ExecutionPositionAdornmentManager CreateManager(ITextView view)
        {
            var editorView = view as IEditorView;
            if (editorView == null)
                return null;
            // A new aggregator is created for each view and handed to the manager, which
            // subscribes to its TagsChanged event.
            var highlightTagger = view.CreateTagAggregator<ExecutionPosition>();
            return new ExecutionPositionAdornmentManager(editorView, highlightTagger);
        }
    }

    [Export(typeof(IAdornmentManagerProvider))]
    internal class CodeHighlightAdornmentManagerProvider : AdornmentManagerProviderBase<CodeHighlightAdornmentManager>
    {
        protected override CodeHighlightAdornmentManager CreateManager(ITextView view)
        {
            var editorView = view as IEditorView;
            if (editorView == null)
                return null;
            return new CodeHighlightAdornmentManager(editorView);
        }
    }

    [Export(typeof(IAdornmentManagerProvider))]
    internal class BreakpointHighlightAdornmentManagerProvider : AdornmentManagerProviderBase<BreakpointHighlightAdornmentManager>
    {
        protected override BreakpointHighlightAdornmentManager CreateManager(ITextView view)
        {
            var editorView = view as IEditorView;
            if (editorView == null)
                return null;
            return new BreakpointHighlightAdornmentManager(editorView);
        }
    }

    [Export(typeof(IAdornmentManagerProvider))]
    internal class ColumnRuleAdornmentManagerProvider : AdornmentManagerProviderBase<ColumnRuleAdornmentManager>
    {
        private readonly ICompositionHost _host;

        [ImportingConstructor]
        public ColumnRuleAdornmentManagerProvider(ICompositionHost host)
        {
            _host = host;
        }

        public ICompositionHost Host => _host;

        protected override ColumnRuleAdornmentManager CreateManager(ITextView view)
        {
            var editorView = view as IEditorView;
            if (editorView == null)
                return null;
            ITextEditorViewModel editorViewModel = editorView.GetEditorViewModel();
            // Views without an editor view model get no column-rule manager, and they are tried
            // again on the next request because null is not cached.
            if (editorViewModel == null)
                return null;
            return new ColumnRuleAdornmentManager(editorView, editorViewModel, Host);
        }
    }
}
