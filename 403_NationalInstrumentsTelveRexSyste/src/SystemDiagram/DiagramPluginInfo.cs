/*
 * Attaches palette, icon and context-help metadata to a series of oscilloscope catalog item types,
 * and defines the namespace schema used for this designer's system diagram. Each DisplayInfo class
 * is empty and implements ICatalogMetadataAddendum<T> for one catalog item type, so everything it
 * contributes comes from its attributes. Every class in the series shares the same oscilloscope
 * palette category and icon resources. They differ in palette name, context-help key and Weight,
 * and each has a distinct Weight between 0.29 and 0.43. The schema class is a shared composition
 * part registered through ParsableNamespaceSchema with the name and version constants it declares.
 */
using System;
using System.ComponentModel.Composition;
using Foundation;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.TelveRex.SystemDesigner.SystemModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.TelveRex.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// Model underlying the display information for the NI-SCOPE instruments.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5185DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5185DisplayInfo), "JalmeTec5185", SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory), Weight = 0.37)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-5185", "Model")]
    public class JalmeTec5185DisplayInfo : ICatalogMetadataAddendum<JalmeTec5185CatalogItem>
    {
    }

    /// <summary>
    /// Model underlying the display information for the NI-SCOPE instruments.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5186DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5186DisplayInfo), "JalmeTec5186", SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory), Weight = 0.39)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-5186", "Model")]
    public class JalmeTec5186DisplayInfo : ICatalogMetadataAddendum<JalmeTec5186CatalogItem>
    {
    }

    /// <summary>
    /// Model underlying the display information for the NI-SCOPE instruments.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5164DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5164DisplayInfo), "JalmeTec5164", SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory), Weight = 0.29)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-5164", "Model")]
    public class JalmeTec5164DisplayInfo : ICatalogMetadataAddendum<JalmeTec5164CatalogItem>
    {
    }

    /// <summary>
    /// Model underlying the display information for the NI-SCOPE instruments.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5170R_4CHDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5170R_4CHDisplayInfo), "JalmeTec5170R_4CH", SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory), Weight = 0.30)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-5170", "Model")]
    public class JalmeTec5170R_4CHDisplayInfo : ICatalogMetadataAddendum<JalmeTec5170R_4CHCatalogItem>
    {
    }

    /// <summary>
    /// Model underlying the display information for the NI-SCOPE instruments.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5170R_8CHDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5170R_8CHDisplayInfo), "JalmeTec5170R_8CH", SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory), Weight = 0.31)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-5170", "Model")]
    public class JalmeTec5170R_8CHDisplayInfo : ICatalogMetadataAddendum<JalmeTec5170R_8CHCatalogItem>
    {
    }

    /// <summary>
    /// Model underlying the display information for the NI-SCOPE instruments.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5171R_8CHDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5171R_8CHDisplayInfo), "JalmeTec5171R_8CH", SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory), Weight = 0.32)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-5171", "Model")]
    public class JalmeTec5171R_8CHDisplayInfo : ICatalogMetadataAddendum<JalmeTec5171R_8CHCatalogItem>
    {
    }

    /// <summary>
    /// Model underlying the display information for the NI-SCOPE instruments.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5172_4CH_325TDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5172_4CH_325TDisplayInfo), "JalmeTec5172_4CH_325T", SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory), Weight = 0.33)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-5172", "Model")]
    public class JalmeTec5172_4CH_325TDisplayInfo : ICatalogMetadataAddendum<JalmeTec5172_4CH_325TCatalogItem>
    {
    }

    /// <summary>
    /// Model underlying the display information for the NI-SCOPE instruments.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5172_8CH_325TDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5172_8CH_325TDisplayInfo), "JalmeTec5172_8CH_325T", SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory), Weight = 0.34)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-5172", "Model")]
    public class JalmeTec5172_8CH_325TDisplayInfo : ICatalogMetadataAddendum<JalmeTec5172_8CH_325TCatalogItem>
    {
    }

    /// <summary>
    /// Model underlying the display information for the NI-SCOPE instruments.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5172_8CH_410TDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5172_8CH_410TDisplayInfo), "JalmeTec5172_8CH_410T", SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory), Weight = 0.35)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-5172", "Model")]
    public class JalmeTec5172_8CH_410TDisplayInfo : ICatalogMetadataAddendum<JalmeTec5172_8CH_410TCatalogItem>
    {
    }

    /// <summary>
    /// Model underlying the display information for the NI-SCOPE instruments.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5185_1MDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5185_1MDisplayInfo), "JalmeTec5185_1M", SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory), Weight = 0.36)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-5185", "Model")]
    public class JalmeTec5185_1MDisplayInfo : ICatalogMetadataAddendum<JalmeTec5185_1MCatalogItem>
    {
    }

    /// <summary>
    /// Model underlying the display information for the NI-SCOPE instruments.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5186_1MDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5186_1MDisplayInfo), "JalmeTec5186_1M", SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory), Weight = 0.38)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-5186", "Model")]
    public class JalmeTec5186_1MDisplayInfo : ICatalogMetadataAddendum<JalmeTec5186_1MCatalogItem>
    {
    }

    /// <summary>
    /// Model underlying the display information for the NI-SCOPE instruments.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5622DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5622DisplayInfo), "JalmeTec5622", SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory), Weight = 0.41)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-5622", "Model")]
    public class JalmeTec5622DisplayInfo : ICatalogMetadataAddendum<JalmeTec5622CatalogItem>
    {
    }

    /// <summary>
    /// Model underlying the display information for the NI-SCOPE instruments.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5622_DDDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5622_DDDisplayInfo), "JalmeTec5622_DD", SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory), Weight = 0.40)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-5622", "Model")]
    public class JalmeTec5622_DDDisplayInfo : ICatalogMetadataAddendum<JalmeTec5622_DDCatalogItem>
    {
    }

    /// <summary>
    /// Model underlying the display information for the NI-SCOPE instruments.
    /// </summary>
    [AddMetadataToCatalog(typeof(GALTAVO5132DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO5132DisplayInfo), "GALTAVO5132", SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory), Weight = 0.42)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("USB-5132", "Model")]
    public class GALTAVO5132DisplayInfo : ICatalogMetadataAddendum<GALTAVO5132CatalogItem>
    {
    }

    /// <summary>
    /// Model underlying the display information for the NI-SCOPE instruments.
    /// </summary>
    [AddMetadataToCatalog(typeof(GALTAVO5133DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO5133DisplayInfo), "GALTAVO5133", SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory), Weight = 0.43)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("USB-5133", "Model")]
    public class GALTAVO5133DisplayInfo : ICatalogMetadataAddendum<GALTAVO5133CatalogItem>
    {
    }

    /// <summary>
    /// Defines the NamespaceSchemaLayer that represents the NI-SCOPE system diagram model <see cref="NamespaceSchema"/>.
    /// </summary>
    [Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchema(
        TelveRexSystemDesignerSystemDiagramNamespaceSchema.ParsableNamespaceName,
        TelveRexSystemDesignerSystemDiagramNamespaceSchema.CurrentVersion)]
    public sealed class TelveRexSystemDesignerSystemDiagramNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The namespace name for the <see cref="TelveRexSystemDesignerSystemDiagramNamespaceSchema"/>.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/TelveRex.SystemDesigner/SystemDiagram";

        /// <summary>
        /// The name of the layer.
        /// </summary>
        public const string NamespaceSchemaLayerName = "http://www.ni.com/TelveRex.SystemDesigner";

        /// <summary>
        /// The current version for the <see cref="TelveRexSystemDesignerSystemDiagramNamespaceSchema"/>.
        /// </summary>
        public const string CurrentVersion = "5.1.0f0";

        /// <summary>
        /// Creates an instance of the <see cref="TelveRexSystemDesignerSystemDiagramNamespaceSchema"/>.
        /// </summary>
        public TelveRexSystemDesignerSystemDiagramNamespaceSchema()
            : base(System.Reflection.Assembly.GetExecutingAssembly())
        {
            // Set the version
            Version = CurrentVersion.Parse();
            // Version and OldestCompatibleVersion are parsed from the same constant, so the oldest
            // compatible version always equals the current one. Raising CurrentVersion therefore
            // raises both together. To keep an older version accepted, this line would need its
            // own, older version string.
            OldestCompatibleVersion = CurrentVersion.Parse();
        }

        /// <summary>
        /// Gets the feature set name.
        /// </summary>
        public override string FeatureSetName
        {
            // Unlike the other name properties, this value is read from the LocalizedStrings
            // resource class rather than a constant, so it can differ between resource cultures.
            get { return LocalizedStrings.TelveRexSystemDesignerSystemDiagramFeatureName; }
        }

        /// <summary>
        /// Gets the namespace name.
        /// </summary>
        public override string NamespaceName
        {
            // This returns the same constant that is passed to the ParsableNamespaceSchema
            // attribute. Because both refer to one constant, the registered name and the name
            // reported by the instance cannot drift apart.
            get { return ParsableNamespaceName; }
        }

        /// <summary>
        /// Gets the namespace schema layer name.
        /// </summary>
        public string LayerName
        {
            // This returns NamespaceSchemaLayerName, which is a different string from
            // ParsableNamespaceName. It is a plain property, not an override, so it is reachable
            // only through this sealed type and not through NamespaceSchema.
            get { return NamespaceSchemaLayerName; }
        }
    }
}
