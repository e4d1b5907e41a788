using System.ComponentModel.Composition;
using NationalInstruments.Restricted.Shell;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation; 059 holds the older generation's namesake): the tool window
    // type of the output window, by which the shell opens it (DocumentEditSite.ShowToolWindow with its id).

    /// <summary>
    /// The tool window type of the output window.
    /// </summary>
    [Export(typeof(IToolWindowType))]
    [ExportMetadata("UniqueID", StandardToolWindowIDs.OutputWindowID)]
    public class OutputWindowControlType : ToolWindowType
    {
        /// <summary>Creates the output window's view model, in the tool window type's composition.</summary>
        /// <param name="editSite">The site of the tool window.</param>
        /// <returns>The view model.</returns>
        public override IToolWindowViewModel CreateToolWindow(ToolWindowEditSite editSite)
        {
            return new OutputWindowViewModel() { Host = Host, EditSite = editSite };
        }
    }
}
