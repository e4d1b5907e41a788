using System;

namespace NationalInstruments.Shell
{
    // Written new: the tool window test by a Guid, beside ShowToolWindow(Guid), as 288's data viewer names the data pane.
    public partial class DocumentEditSite
    {
        /// <summary>Gets whether a tool window type of the id is registered or a tool window of the id is open.</summary>
        public bool ToolWindowExists(Guid id)
        {
            return ToolWindowExists(id.ToString());
        }
    }
}
