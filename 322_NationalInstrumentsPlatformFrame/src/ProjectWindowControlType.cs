namespace NationalInstruments.PlatformFramework.Diagnostics
{
    using System.ComponentModel.Composition;
    using System.Windows;
    using NationalInstruments.Composition.Localization.Restricted;
    using NationalInstruments.ShellControls.Ribbon;
    using NationalInstruments.SourceModel.Shell;

    /// <summary>
    /// Project window.
    /// </summary>
    [Export(typeof(IToolWindowType)), 
    Name(typeof(ProjectWindowControl)),
    ExportMetadata("DefaultLocation", ToolWindowLocation.Default),
    ExportMetadata("ForceOpenPinned", false),
    ExportMetadata("LargeImagePath", ""),
    ExportMetadata("SmallImagePath", ""),
    ExportMetadata("UniqueID", "{F825E5B5-76A7-492f-B06A-8C833DC83DB8}"),
    ExportMetadata("DefaultCreationTime", ToolWindowCreationTime.AfterApplicationLayoutLoads),
    ExportMetadata("DefaultCreationMode", ToolWindowCreationMode.VisibleOrDocked),
    ExportMetadata("AssociatedDocumentType", ""),
    ExportMetadata("Weight", 0.5)]
    public class ProjectWindowControlType : ToolWindowType<ProjectWindowControl>
    {
    }
}
