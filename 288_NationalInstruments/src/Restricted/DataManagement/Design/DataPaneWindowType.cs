using System.ComponentModel.Composition;

using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.DataManagement.Design
{
    /// <summary>
    /// Definition of the DataPane window.
    /// </summary>
    [Export(typeof(IToolWindowType))]
    [ExportMetadata("UniqueID", StandardToolWindowIDs.DataPaneWindowID)]
    [PartMetadata("ExportIdentifier", "{5FF24AA0-3F64-4FDB-862B-D12100FB1E3D}")]
    public class DataPaneWindowType : ToolWindowType
    {
        /// <summary>
        /// Creates a ToolWindow given a ToolWindowEditSite.
        /// </summary>
        /// <param name="editSite">The editsite on which to create the toolwindow.</param>
        /// <returns>Instance of a ToolWindow.</returns>
        public override IToolWindowViewModel CreateToolWindow(ToolWindowEditSite editSite)
        {
            // Each call creates a new view model that shares this window type's host.
            return new DataPaneViewModel() { Host = Host, EditSite = editSite };
        }
    }
}
