/*
 * Registers DebuggingMessageControl with the shell as a tool window type. The type is described
 * entirely through export metadata: its id, display name, default creation and show/hide behavior,
 * bottom-left placement and weight.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
[Export(typeof(IToolWindowType))]
[ExportMetadata("UniqueID", UniqueID)]
[ExportMetadata("Name", "Debugging Message")]
[ExportMetadata("SmallImagePath", "")]
[ExportMetadata("LargeImagePath", "")]
[ExportMetadata("DefaultCreationTime", ToolWindowCreationTime.AddAndActivated)]
[ExportMetadata("DefaultCreationMode", ToolWindowCreationMode.ShowIfHiddenElseHide)]
[ExportMetadata("DefaultLocation", ToolWindowLocation.BottomLeft)]
[ExportMetadata("AssociatedDocumentType", "")]
[ExportMetadata("Weight", (double)0.5)]
[ExportMetadata("ForceOpenPinned", false)]
public class DefaultDebuggingMessageControlType : ToolWindowType<DebuggingMessageControl>
{
    /// <summary>
    /// DebuggingMessageRibbonGroup passes this string to the Guid constructor to open the window,
    /// so it must stay a valid GUID; the UniqueID metadata above uses the same constant.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
    public const string UniqueID = "{95D29A0E-0F6B-4F46-9A0D-586CC0DD8696}";
}
}
