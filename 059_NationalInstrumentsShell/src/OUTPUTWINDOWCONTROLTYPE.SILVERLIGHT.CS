using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Markup = System.Windows.Markup;
using NationalInstruments.Composition;
using NationalInstruments.Composition.Localization.Restricted;
using NationalInstruments.SourceModel.Envoys;
using NameAttribute = NationalInstruments.Composition.Localization.Restricted.NameAttribute;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// The tool window type that shows the output window.
    /// </summary>
    [ExportMetadata("SmallImagePath", "")]
    [ExportMetadata("Weight", 0.5)]
    [ExportMetadata("ForceOpenPinned", false)]
    [ExportMetadata("DefaultCreationMode", ToolWindowCreationMode.Pinned)]
    [ExportMetadata("DefaultLocation", ToolWindowLocation.Bottom)]
    [Export(typeof(IToolWindowType))]
    [ExportMetadata("UniqueID", "{F847A3C9-11C3-48da-8524-AF86770691C5}")]
    [ExportMetadata("DefaultCreationTime", ToolWindowCreationTime.Startup)]
    [ExportMetadata("AssociatedDocumentType", "")]
    [ExportMetadata("LargeImagePath", "")]
    [NameAttribute(typeof(OutputWindowControl))]
    public class OutputWindowControlType : ToolWindowType<OutputWindowControl>
    {
    }
}
