/*
 * Wires an IEditorView's TextAreaLayout event into the weak event manager base. StartListening
 * attaches the inherited DeliverEvent handler to the source, and StopListening removes it. Sources
 * that aren't IEditorView are skipped.
 */
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal
{
    internal class TextViewAreaLayoutEventManager : WeakEventManagerBase<IEditorView, TextViewAreaLayoutEventManager>
    {
        protected override void StartListening(object source)
        {
            if (source is IEditorView editor)
            {
                editor.TextAreaLayout += DeliverEvent;
            }
        }

        protected override void StopListening(object source)
        {
            if (source is IEditorView editor)
            {
                editor.TextAreaLayout -= DeliverEvent;
            }
        }
    }
}
