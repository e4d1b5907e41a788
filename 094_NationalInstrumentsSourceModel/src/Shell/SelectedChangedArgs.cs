using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Shell
{
    /// <summary>
    /// EventArgs for any SelectedChanged event (i.e. indicates the current
    /// selection of the table has change).
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "TODO")]
    public class SelectedChangedArgs : EventArgs
    {
        /// <summary>
        /// Construct an instance of this class from a collection of
        /// design items.
        /// </summary>
        public SelectedChangedArgs(IEnumerable<IDesignerItem> items)
        {
            // The sequence is stored as given, without copying, so a lazily evaluated sequence is
            // enumerated each time it is read.
            SelectedItems = items;
        }

        /// <summary>
        /// The list of IDesignerItem that are selected.
        /// </summary>
        public IEnumerable<IDesignerItem> SelectedItems { get; private set; }
    }

    /// <summary>
    /// A class holding all the information about an active document changed event.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "TODO")]
    public class ActiveDocumentChangedArgs : EventArgs
    {
        /// <summary>
        /// Construct an instance of this class from an active document.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "activedocument", Justification = "TODO")]
        public ActiveDocumentChangedArgs(Document activedocument)
        {
            // May differ from the active editor when one document window hosts several editors.
            ActiveDocument = activedocument;
        }

        /// <summary>
        /// The current active document between [docked or grouped] windows.
        /// This is not neccesarily the <see cref="DocumentSite.ActiveEditor"/>.
        /// For example the multi-pane editor hosts multiple document editors within
        /// a single document view window.
        /// </summary>
        public Document ActiveDocument { get; private set; }
    }

    /// <summary>
    /// A class holding all the information about an active editor changed event.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "TODO")]
    public class ActiveEditorChangedArgs : EventArgs
    {
        /// <summary>
        /// Construct an instance of this class from an active editor.
        /// </summary>
        public ActiveEditorChangedArgs(DocumentEditControl activeEditor)
        {
            // May differ from the active document, as the multi-pane editor hosts several editors
            // in one window.
            ActiveEditor = activeEditor;
        }

        /// <summary>
        /// The current active editor between (docked or grouped) document windows.
        /// This may not be the same as the <see cref="DocumentSite.ActiveDocument"/>.
        /// For example, the multi-pane editor hosts multiple document editors within
        /// each document view window.
        /// </summary>
        public DocumentEditControl ActiveEditor { get; private set; }
    }
}
