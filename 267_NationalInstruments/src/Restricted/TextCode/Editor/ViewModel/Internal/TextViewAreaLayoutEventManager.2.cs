/*
 * Hooks an editor view's TextAreaLayout event to the manager's DeliverEvent while the source is
 * being listened to, and unhooks the same handler when listening stops.
 */
using System.Windows;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;

namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal
{
    /// <summary>
    /// Listens to <see cref="ITextView.TextAreaLayout"/>
    /// </summary>
    internal class TextViewAreaLayoutEventManager : WeakEventManagerBase<IEditorView, TextViewAreaLayoutEventManager>
    {
        protected override void StartListening(object source)
        {
            // Sources that are not an IEditorView are ignored, so nothing is subscribed for them.
            if (source is IEditorView editorView)
                editorView.TextAreaLayout += DeliverEvent;
        }

        protected override void StopListening(object source)
        {
            if (source is IEditorView editorView)
                editorView.TextAreaLayout -= DeliverEvent;
        }
    }
}
