/*
 * Attaches display data to one catalog item purely through attributes: a palette key, five icon
 * slots, a weight, a parent category and a help key. The class has no members of its own; its
 * generic interface argument, NITB2630CatalogItem, names the item that all this data belongs to.
 */
namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Every copy of the model number in this block must agree: the two typeof arguments,
    /// NI_TB_2630, TB-2630, the class name and the generic argument. If a copied block updates only
    /// some of them, the data attaches to the wrong item.
    /// </summary>
    [NationalInstruments.SourceModel.AddMetadataToCatalogAttribute(typeof(global::NationalInstruments.Switch.SystemDesign.SystemDiagram.NITB2630DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadataAttribute(typeof(global::NationalInstruments.Switch.SystemDesign.SystemDiagram.NITB2630DisplayInfo), "NI_TB_2630", SmallIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", PaletteIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", ParentCategory=typeof(NationalInstruments.SystemDiagram.SourceModel.NotInPaletteCategory), Weight=0.0950000F)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadataAttribute(PartsViewIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", SearchIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadataAttribute("TB-2630", "Model")]
    public class NITB2630DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<global::NationalInstruments.Switch.SystemDesign.SystemModel.NITB2630CatalogItem>
    {
        // The constructor is empty and public; base() is object's constructor, because the class
        // only implements an interface.
        public NITB2630DisplayInfo() : 
                base()
        {
        }
    }
}
