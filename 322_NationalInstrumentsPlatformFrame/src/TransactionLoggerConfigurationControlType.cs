/*
 * Registers TransactionLoggerConfigurationControl as a tool window type through a MEF export of
 * IToolWindowType, with its layout and creation settings given as export metadata.
 */
namespace NationalInstruments.PlatformFramework.Diagnostics
{
    using System.ComponentModel.Composition;
    using System.Windows;
    using NationalInstruments.Composition.Localization.Restricted;
    using NationalInstruments.ShellControls.Ribbon;
    using NationalInstruments.SourceModel.Shell;

    /// <summary>
    /// The metadata docks the window at the bottom left, creates it before the application layout
    /// loads and ties it to the SourceFile document type.
    /// </summary>
    [Export(typeof(IToolWindowType)),
    Name(typeof(TransactionLoggerConfigurationControl)),
    ExportMetadata("DefaultLocation", ToolWindowLocation.BottomLeft),
    ExportMetadata("ForceOpenPinned", false),
    ExportMetadata("LargeImagePath", ""),
    ExportMetadata("SmallImagePath", ""),
    ExportMetadata("UniqueID", "{3057B5AF-5BC4-412f-9B7C-9338BD7A37BF}"),
    ExportMetadata("DefaultCreationTime", ToolWindowCreationTime.BeforeApplicationLayoutLoads),
    ExportMetadata("DefaultCreationMode", ToolWindowCreationMode.VisibleOrDocked),
    ExportMetadata("AssociatedDocumentType", "SourceFile"),
    ExportMetadata("Weight", 0.5)]
    public class TransactionLoggerConfigurationControlType : ToolWindowType<TransactionLoggerConfigurationControl>
    {
    }
}
