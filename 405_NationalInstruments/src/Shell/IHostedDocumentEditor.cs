using System;

namespace NationalInstruments.Shell
{
    // Written new: the editor of a document hosted in another editor (part 318's ISupportControlEditing shows one, a
    // control's editor inside a control definition's), with the members its callers use.

    /// <summary>
    /// An editor of a document that is shown inside another editor rather than in a document window of its own.
    /// </summary>
    public interface IHostedDocumentEditor : IDisposable
    {
        /// <summary>Gets the control that edits the document.</summary>
        System.Windows.FrameworkElement Editor { get; }

        /// <summary>Gets the document edited.</summary>
        Document Document { get; }

        /// <summary>Closes the editor.</summary>
        void Close();
    }
}
