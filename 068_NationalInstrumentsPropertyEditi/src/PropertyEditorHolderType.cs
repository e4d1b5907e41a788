using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.Composition.Localization.Restricted;
namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// The definition for the property editor tool window.
    /// </summary>
    [Export(typeof(IToolWindowType))]
	[ExportMetadata("ForceOpenPinned", true)]
    [ExportMetadata("AssociatedDocumentType", "")]
    [ExportMetadata("DefaultCreationMode", ToolWindowCreationMode.Pinned)]
    [ExportMetadata("DefaultLocation", ToolWindowLocation.TopRightDock)]
    [ExportMetadata("DefaultCreationTime", ToolWindowCreationTime.Startup)]
    [ExportMetadata("Weight", .5)]
    [ExportMetadata("UniqueID", "{08397118-F8B9-433e-A6F4-2F7A97BDB957}")]
    [ExportMetadata("SmallImagePath", "")]
    [ExportMetadata("LargeImagePath", "")]
    [Name(typeof(PropertyEditorHolder))]
    public class PropertyEditorHolderType : ToolWindowType<PropertyEditorHolder>
    {
    }
}
