using System.Windows.Controls;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// The base of the editors' controls: the content of a document editor that edits a document in one view (a
    /// diagram, a panel, ...). Written by the design group with the member its commands use; the shell group's edit
    /// controls build on it.
    /// </summary>
    public class DocumentEditControl : UserControl
    {
        /// <summary>Gets or sets whether the edit control only shows its document (the editing commands are off).</summary>
        public bool IsReadOnly { get; set; }
    }
}
