using System.Linq;

namespace NationalInstruments.Shell
{
    // Written new: whether the active editor is shown split, as 288's time-domain graph asks.
    public partial class Document
    {
        /// <summary>Gets whether the document's active edit control is a split view or shown in one of its editors'
        /// split views.</summary>
        public bool ActiveEditorInSplitView
            => ActiveEditControl is SplitEditControl
               || Editors.OfType<SplitEditControl>().Any(split => split.ContainedEditControls.Contains(ActiveEditControl));
    }
}
