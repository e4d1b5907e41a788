using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

// Written new (declared in no part of this generation; 094 holds the older generation's namesakes): whether a document
// is open, its type's name and the changes of its properties, what it says when its editors are to close and whether
// its tab can be duplicated, which 205's, 212's and 267's documents use and override.
namespace NationalInstruments.Shell
{
    /// <summary>What a document says when its editors are to close.</summary>
    public enum DocumentCloseEditorState
    {
        /// <summary>The editors close at once (nothing is modified).</summary>
        CloseImmediately,

        /// <summary>The user is asked whether to save first.</summary>
        PromptUser,

        /// <summary>The document can go back to its saved state instead of saving.</summary>
        CanRevert,

        /// <summary>The editor stays open.</summary>
        DoNotCloseEditor,

        /// <summary>The window that hosts the editors can close.</summary>
        HostWindowCanClose,
    }

    /// <summary>How editors are closed (the shell's close passes it on; no caller names one yet).</summary>
    public enum CloseType
    {
    }

    /// <summary>The state of a document, and the closing and duplicating of its editors.</summary>
    public partial class Document : INotifyPropertyChanged
    {
        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Gets whether the document manager holds the document open.</summary>
        public bool IsOpen => DocumentManager?.OpenDocuments.Contains(this) == true;

        /// <summary>Gets the name of the document's type (its file type's), or empty.</summary>
        public virtual string DocumentTypeName => (Envoy == null ? null : DocumentManager?.FileTypeManager?.GetFileTypeInfo(Envoy)?.Name) ?? string.Empty;

        /// <summary>Raises <see cref="PropertyChanged"/>.</summary>
        /// <param name="propertyName">The property that changed.</param>
        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>Says whether a set of the document's editors can close; by default they close at once.</summary>
        /// <param name="editors">The editors.</param>
        /// <param name="closeType">How they are closed.</param>
        /// <returns>What the document says.</returns>
        public virtual DocumentCloseEditorState CanCloseEditors(IEnumerable<DocumentEditControl> editors, CloseType closeType)
        {
            return DocumentCloseEditorState.CloseImmediately;
        }

        /// <summary>Gets whether the document can be duplicated (undocked) into a new tab; by default it can.</summary>
        /// <returns>Whether it can.</returns>
        public virtual bool CanDuplicateTab()
        {
            return true;
        }
    }
}
