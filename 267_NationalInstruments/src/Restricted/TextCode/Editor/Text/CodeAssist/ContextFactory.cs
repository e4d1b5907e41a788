using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Restricted.TextCode.Text;
using NationalInstruments.TextCode.Editor.Text;
using NationalInstruments.TextCode.Editor.Text.CodeAssist;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.TextCode.Editor.Text.CodeAssist
{
    /// <summary>
    /// Factory class to create a context
    /// for a given debugger editor state.
    /// </summary>
    internal static class ContextFactory
    {
        /// <summary>
        /// Gets a QuickInfo context for the given state of debugger.
        /// </summary>
        /// <returns><see cref="IQuickInfoContext"/></returns>
        internal static IQuickInfoContext GetContext(IEditorView view, int offset)
        {
            TextCodeDebugger debugger = view.GetDebugger();
            // Debug quick info exists only while the debugger is stopped at a break.
            if ((debugger != null) && debugger.IsBroken)
            {
                IDebugInfoContextProvider contextProvider = view.GetEditorViewModel().LanguageServiceProvider.GetLanguageService<IDebugInfoContextProvider>();

                if (contextProvider != null)
                {
                    // The token reader starts at the hovered offset, so the provider reads the
                    // token under the pointer.
                    var tokenReader = new TextCodeTokenReader(view.CurrentSnapshot.GetReader(offset));
                    DocumentRange selectionSnapshotRange = view.Selection.SnapshotRange.ToDocumentRange();
                    return contextProvider.GetDebugInfoContext(debugger, offset, selectionSnapshotRange, tokenReader);
                }
            }

            // Returned when there is no debugger, it is not at a break, or the language has no
            // IDebugInfoContextProvider.
            return null;
        }
    }
}
