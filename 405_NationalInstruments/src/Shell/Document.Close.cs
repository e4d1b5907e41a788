using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation): a document closed by its owner rather than its edit site
    // (212's compare document closes the sides it shows after taking their editors out of its own panels).
    public partial class Document
    {
        /// <summary>Tells the document that editors of it were closed outside an edit site: each is cleaned up and is no
        /// longer one of its editors.</summary>
        /// <param name="editors">The editors closed.</param>
        public void EditorsClosed(IEnumerable<DocumentEditControl> editors)
        {
            foreach (var editor in (editors ?? Enumerable.Empty<DocumentEditControl>()).ToList())
            {
                editor.Cleanup();
                if (Editors.Remove(editor))
                {
                    (this as SourceFileDocument)?.EditorRemoved(editor);
                }
            }
        }

        /// <summary>Closes the document: through its document manager when it has one (which neither asks to save nor
        /// refuses, so the two flags close it the same way), else it ends its close itself.</summary>
        /// <param name="checkToSave">Whether to ask to save first (not offered here).</param>
        /// <param name="force">Whether to close even where the close could be refused.</param>
        public void Close(bool checkToSave, bool force)
        {
            if (DocumentManager != null)
            {
                DocumentManager.CloseDocument(this, checkToSave);
            }
            else
            {
                FinalizeClose();
            }
        }
    }
}
