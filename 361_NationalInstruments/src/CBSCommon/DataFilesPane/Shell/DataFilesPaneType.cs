using System;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.CBSCommon.DataFilesPane.ViewModel;

namespace NationalInstruments.CBSCommon.DataFilesPane.Shell
{
    /// <summary>
    /// Registered through MEF as a tool window created at startup and pinned at the bottom;
    /// UniqueID must match DataPaneTypeId, which is built from the same string.
    /// </summary>
    [Export(typeof(IToolWindowType))]
    [ExportMetadata("UniqueID", DataPaneTypeIdValue)]
    [Name(typeof(DataFilesPaneControl))]
    [ExportMetadata("SmallImagePath", "DataFilesPane/Images/DataFilesPane_16x16.png")]
    [ExportMetadata("LargeImagePath", "DataFilesPane/Images/DataFilesPane_32x32.png")]
    [ExportMetadata("DefaultCreationTime", ToolWindowCreationTime.OnApplicationStartup)]
    [ExportMetadata("DefaultCreationMode", ToolWindowCreationMode.Pinned)]
    [ExportMetadata("DefaultLocation", ToolWindowLocation.Bottom)]
    [ExportMetadata("AssociatedDocumentType", "")]
    [ExportMetadata("ActivateByDefault", true)]
    [ExportMetadata("Weight", 0.5)]
    [ExportMetadata("ForceOpenPinned", false)] // This tool window should not be forced to open pinned
    public class DataFilesPaneType : ToolWindowType
    {
        /// <summary>
        /// This id defines a Guid of the Data pane for shell registration purposes and command ui searches.
        /// </summary>
        public static readonly Guid DataPaneTypeId = new Guid(DataPaneTypeIdValue);

        /// <summary>
        /// This id defines a Guid of the Data pane for shell registration purposes and command ui searches.
        /// </summary>
        public const string DataPaneTypeIdValue = "{698BCB9B-CFE1-4954-BA4E-2B6A87563FBE}";

        /// <inheritdoc/>
        public override IToolWindowViewModel CreateToolWindow(ToolWindowEditSite editSite)
        {
            // Each created tool window gets its own view model, bound to the given edit site.
            return new DataFilesPaneViewModel(Host, editSite);
        }
    }
}
