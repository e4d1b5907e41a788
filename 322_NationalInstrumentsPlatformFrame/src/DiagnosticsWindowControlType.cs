using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
    /// <summary>
    /// Represents a tool window that hosts the diagnostics user control.
    /// </summary>
    [Export(typeof(IToolWindowType))]
    [ExportMetadata("UniqueID", UniqueID)]
    [Name("Diagnostics")]
    [ExportMetadata("SmallImagePath", "")]
    [ExportMetadata("LargeImagePath", "")]
    [ExportMetadata("DefaultCreationTime", ToolWindowCreationTime.AfterStartupIntegration)]
    [ExportMetadata("DefaultCreationMode", ToolWindowCreationMode.AtStartupInSavedLocation)]
    [ExportMetadata("DefaultLocation", ToolWindowLocation.FloatingMiddleRight)]
    [ExportMetadata("AssociatedDocumentType", "")]
    [ExportMetadata("Weight", 0.7)]
    [ExportMetadata("ForceOpenPinned", false)]
    [ExportMetadata("VisibleInApplicationMenu", VisibilityOption.Visible)]
    public class DiagnosticsWindowControlType : ToolWindowType
    {
        /// <summary>
        /// The known ID of the DiagnosticsWindowControlType tool.
        /// </summary>
        public const string UniqueID = "{95D29A0E-0F6B-4F46-9A0D-586CC0DD8697}";
        /// <summary>
        /// Create a new tool window environment
        /// </summary>
        /// <param name="editSite"></param>
        /// <returns>Tool window environment</returns>
        public override IToolWindowViewModel CreateToolWindow(ToolWindowEditSite editSite)
        {
            // The control needs its imported Host, and OnImportsSatisfied to build the command
            // prompt helper, so the view is created through Host rather than with new. Each call
            // of CreateViewHandler makes a new control.
            return new ToolWindowViewModelBase
            {
                EditSite = editSite,
                CreateViewHandler = () => (PlatformVisual)Host.CreateInstance<DiagnosticsWindowControl>()
            };
        }
    }
}
