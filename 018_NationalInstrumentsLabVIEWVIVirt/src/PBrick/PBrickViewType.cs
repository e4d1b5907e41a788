using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.CompilerVisualizations.PBrick 
{
    /// <summary>
    /// Utility window to open generated .bin files inside LabVIEW
    /// </summary>
    [ExportMetadata("AssociatedDocumentType", "")]
    [ExportMetadata("Weight", 0.5)]
    [ExportMetadata("ForceOpenPinned", false)]
    [ExportMetadata("Name", "PBrick Viewer")]
    [ExportMetadata("SmallImagePath", "")]
    [ExportMetadata("LargeImagePath", "")]
    [ExportMetadata("UniqueID", "{658190E3-007E-47FF-9226-9206294768DE}")]
    [ExportMetadata("DefaultCreationMode", ToolWindowCreationMode.WhenFirstShown)]
    [ExportMetadata("DefaultCreationTime", ToolWindowCreationTime.WhenShellInitialized)]
    [ExportMetadata("DefaultLocation", ToolWindowLocation.BottomDocked)]
    [Export(typeof(IToolWindowType))]
    public class PBrickViewType : ToolWindowType<PBrickView>
    {

    }
}
