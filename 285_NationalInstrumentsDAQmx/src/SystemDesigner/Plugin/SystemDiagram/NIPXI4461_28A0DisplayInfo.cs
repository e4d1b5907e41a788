/*
 * Declares display metadata for NIPXI4461_28A0CatalogItem through attributes only. These give the
 * generic images, including the 24x24 parts-view file, DAQmxHiddenPaletteCategory as the parent,
 * the help key "Suppressed" and the shared example identifier. Its license pair is D040593E and
 * CD798038, which makes it the only class here whose list holds D040593E without 9C23D3B6. Its
 * weight of 0.399 places it after NIPCI4474_2470 at 0.398 and before NITB2715_7140 at 0.4.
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
    ///A class derived from <see cref="ICatalogMetadataAddendum{TCatalogItem}"/> to declare metadata for the NIPXI4461_28A0 item.
    ///</summary>
    [NationalInstruments.SourceModel.AddMetadataToCatalogAttribute(typeof(NIPXI4461_28A0DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadataAttribute(typeof(NIPXI4461_28A0DisplayInfo), "NIPXI4461_28A0", Weight=0.399, ParentCategory=typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.DAQmxHiddenPaletteCategory), SmallIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "TableView_GenericImage_16x16.xml", PaletteIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "Palette_GenericImage_40x40.xml")]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadataAttribute(PartsViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "PartsView_GenericImage_24x24.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "IconView_GenericImage_160x160.xml", SearchIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "Palette_GenericImage_40x40.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadataAttribute("Suppressed", "Model")]
    [NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [PartMetadata(@"LicenseIdentifier", new object[] {
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NIPXI4461_28A0DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<NIPXI4461_28A0CatalogItem>
    {
        // The constructor is empty and the class keeps no fields, so everything a maintainer can
        // change lives in the attributes. Apart from the license list, the weight and the names,
        // those attributes match NIPCI4474_2470 argument for argument.
        public NIPXI4461_28A0DisplayInfo()
        {
        }
    }
}
