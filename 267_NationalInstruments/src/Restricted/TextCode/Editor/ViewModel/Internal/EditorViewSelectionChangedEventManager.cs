/*
 * Wires an IEditorView's SelectionChanged event into the weak event manager base. When listening
 * starts for a source, the inherited DeliverEvent handler is attached, and when it stops the same
 * handler is detached. Sources that aren't IEditorView are ignored.
 */
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal
{
    internal class EditorViewSelectionChangedEventManager : WeakEventManagerBase<IEditorView, EditorViewSelectionChangedEventManager>
    {
        protected override void StartListening(object source)
        {
            if (source is IEditorView editor)
            {
                editor.SelectionChanged += DeliverEvent;
            }
        }

        protected override void StopListening(object source)
        {
            if (source is IEditorView editor)
            {
                editor.SelectionChanged -= DeliverEvent;
            }
        }
    }
}
