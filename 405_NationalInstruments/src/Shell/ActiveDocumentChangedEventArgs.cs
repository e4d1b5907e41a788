using System;

namespace NationalInstruments.Shell
{
    // Written new: 309's debugging context view model, 133's conversion messages and 238's schedule view model read the
    // new active document from the site's ActiveDocumentChanged arguments.

    /// <summary>The arguments of <see cref="DocumentEditSite.ActiveDocumentChanged"/>: the new active document.</summary>
    public class ActiveDocumentChangedEventArgs : EventArgs
    {
        /// <summary>Initializes a new instance of the <see cref="ActiveDocumentChangedEventArgs"/> class.</summary>
        /// <param name="activeDocument">The active document, or null.</param>
        public ActiveDocumentChangedEventArgs(Document activeDocument)
        {
            ActiveDocument = activeDocument;
        }

        /// <summary>Gets the active document, or null when there is none.</summary>
        public Document ActiveDocument { get; }
    }
}
