using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
    // Written new: the edit control the panel view models of part 318 query for their editor's services.
    public partial class ElementViewModel
    {
        /// <summary>Gets the edit control of the document the view model is shown in: its designer's, or null while it is
        /// in no designer.</summary>
        public DocumentEditControl DocumentEditor => EditControl?.DocumentEditor;

        /// <summary>Gets the edit site of the designer the view model is shown in, or null while it is in no designer
        /// (part 318's ClusterViewModel refreshes its commands through it).</summary>
        public DocumentEditSite EditSite => EditControl?.EditSite;
    }
}
