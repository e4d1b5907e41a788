using System;
using System.Collections.Generic;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Data of <see cref="DocumentEditSite.ActiveEditorChanged"/>: the edit control that is now active.
    /// </summary>
    public class ActiveEditorChangedEventArgs : EventArgs
    {
        /// <summary>Initializes a new instance of the <see cref="ActiveEditorChangedEventArgs"/> class.</summary>
        public ActiveEditorChangedEventArgs(DocumentEditControl activeEditor)
        {
            ActiveEditor = activeEditor;
        }

        /// <summary>Gets the active edit control, or null when no editor is active.</summary>
        public DocumentEditControl ActiveEditor { get; }

        /// <summary>Gets whether the command content is built anew for the change: always, as the active editor's
        /// content is dropped with each change of editor or document.</summary>
        public bool RefreshCommandContent => true;
    }

    /// <summary>The site's active editor change notice.</summary>
    public partial class DocumentEditSite
    {
        private readonly Dictionary<EventHandler<ActiveEditorChangedEventArgs>, EventHandler<ActiveDocumentChangedEventArgs>> _activeEditorHandlers =
            new Dictionary<EventHandler<ActiveEditorChangedEventArgs>, EventHandler<ActiveDocumentChangedEventArgs>>();

        /// <summary>
        /// Raised when the site's active editor changes: with each change of its document editor or of the document shown.
        /// </summary>
        public event EventHandler<ActiveEditorChangedEventArgs> ActiveEditorChanged
        {
            add
            {
                if (value != null && !_activeEditorHandlers.ContainsKey(value))
                {
                    EventHandler<ActiveDocumentChangedEventArgs> handler = (sender, e) => value(sender, new ActiveEditorChangedEventArgs(ActiveDocumentEditor));
                    _activeEditorHandlers.Add(value, handler);
                    ActiveDocumentChanged += handler;
                }
            }
            remove
            {
                EventHandler<ActiveDocumentChangedEventArgs> handler;
                if (value != null && _activeEditorHandlers.TryGetValue(value, out handler))
                {
                    _activeEditorHandlers.Remove(value);
                    ActiveDocumentChanged -= handler;
                }
            }
        }
    }
}
