/*
 * Declares display metadata for NIPCI4474_2470CatalogItem through attributes alone, using generic
 * images and DAQmxHiddenPaletteCategory as the parent. It differs from the GALTAVO and Harmonica
 * items in its parts-view image, which is PartsView_GenericImage_24x24.xml instead of the 40x40
 * file; only NIPXI4461_28A0 shares this choice. The help key is "Suppressed", and two
 * LicenseIdentifier values, beginning 9C23D3B6 and CD798038, go into the MEF part metadata. Its
 * weight of 0.398 is the lowest among these classes, just below NIPXI4461_28A0 at 0.399.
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
    ///A class derived from <see cref="ICatalogMetadataAddendum{TCatalogItem}"/> to declare metadata for the NIPCI4474_2470 item.
    ///</summary>
    [NationalInstruments.SourceModel.AddMetadataToCatalogAttribute(typeof(NIPCI4474_2470DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadataAttribute(typeof(NIPCI4474_2470DisplayInfo), "NIPCI4474_2470", Weight=0.398, ParentCategory=typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.DAQmxHiddenPaletteCategory), SmallIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "TableView_GenericImage_16x16.xml", PaletteIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "Palette_GenericImage_40x40.xml")]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadataAttribute(PartsViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "PartsView_GenericImage_24x24.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "IconView_GenericImage_160x160.xml", SearchIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "Palette_GenericImage_40x40.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadataAttribute("Suppressed", "Model")]
    [NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [PartMetadata(@"LicenseIdentifier", new object[] {
            "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NIPCI4474_2470DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<NIPCI4474_2470CatalogItem>
    {
        // The constructor is empty and the class holds no state. If the 24x24 parts-view resource
        // is renamed or removed from the plugin assembly, the pack URI above no longer resolves.
        // The same URI appears in NIPXI4461_28A0, which would need the same edit.
        public NIPCI4474_2470DisplayInfo()
        {
        }
    }
}
