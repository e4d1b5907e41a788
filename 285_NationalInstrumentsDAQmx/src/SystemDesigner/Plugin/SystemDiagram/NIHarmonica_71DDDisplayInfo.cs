/*
 * Declares display metadata for NIHarmonica_71DDCatalogItem through attributes alone, using the
 * generic image set and DAQmxHiddenPaletteCategory like the GALTAVO items. Its parts view uses the
 * 40x40 generic file, its icon view uses the 160x160 one, and its help key is "Suppressed". It
 * attaches only one LicenseIdentifier value, the CD798038 identifier that appears in every license
 * list among these classes. Its weight of 0.410 is the highest of them all, one step above
 * GALTAVO6009OEM2_71D8 at 0.409.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    using System.ComponentModel.Composition;
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
    using NationalInstruments.MetaDiagram.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.SystemDiagram.SourceModel;
    
    
    ///<summary>
    ///A class derived from <see cref="ICatalogMetadataAddendum{TCatalogItem}"/> to declare metadata for the NIHarmonica_71DD item.
    ///</summary>
    [NationalInstruments.SourceModel.AddMetadataToCatalogAttribute(typeof(NIHarmonica_71DDDisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadataAttribute(typeof(NIHarmonica_71DDDisplayInfo), "NIHarmonica_71DD", Weight=0.410, ParentCategory=typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.DAQmxHiddenPaletteCategory), SmallIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "TableView_GenericImage_16x16.xml", PaletteIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "Palette_GenericImage_40x40.xml")]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadataAttribute(PartsViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "PartsView_GenericImage_40x40.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "IconView_GenericImage_160x160.xml", SearchIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "Palette_GenericImage_40x40.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadataAttribute("Suppressed", "Model")]
    [NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [PartMetadata(@"LicenseIdentifier", new object[] {
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NIHarmonica_71DDDisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<NIHarmonica_71DDCatalogItem>
    {
        // Nothing is constructed here. The weight is written as 0.410, which as a double equals
        // 0.41, so the trailing zero has no effect on the value or on how it compares with the
        // other weights.
        public NIHarmonica_71DDDisplayInfo()
        {
        }
    }
}
