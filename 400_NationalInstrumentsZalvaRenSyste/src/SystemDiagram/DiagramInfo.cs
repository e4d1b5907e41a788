using System;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using Foundation;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.ZalvaRen.SystemDesigner.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;

#pragma warning disable 436

namespace NationalInstruments.ZalvaRen.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// A schema for a DiagramInfo. It is important to remember to increment the namespace
    /// schema version if any additional changes are made to the set of available information
    /// which should be serialized.
    /// </summary>
    [Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    public sealed class ZalvaRenSystemDesignerSystemDiagramNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// Unique xml namespace across products
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/ZalvaRen.SystemDesigner/SystemDiagram";
        
        /// <summary>
        /// Layer concept to this product
        /// </summary>
        public const string NamespaceSchemaLayerName = "http://www.ni.com/ZalvaRen.SystemDesigner";

        /// <summary>
        /// Current version of this NamespaceSchema
        /// </summary>
        public const string CurrentVersion = "5.1.0f0";

        /// <summary>
        /// ZalvaRenSystemDesignerSystemDiagramNamespaceSchema Constructor
        /// </summary>
        public ZalvaRenSystemDesignerSystemDiagramNamespaceSchema()
            : base(System.Reflection.Assembly.GetExecutingAssembly())
        {
            // Version and OldestCompatibleVersion are both parsed from CurrentVersion. Files
            // written by any other schema version are therefore outside the declared compatible
            // range.
            Version = VersionExtensions.Parse(CurrentVersion);
            // If older files must keep loading after CurrentVersion is raised, set this to the
            // older version instead of tying it to CurrentVersion.
            OldestCompatibleVersion = VersionExtensions.Parse(CurrentVersion);
        }

        /// <inheritdoc/>
        public override string FeatureSetName
        {
            // The text is localized, so it changes with the UI culture. Use NamespaceName, not
            // this name, to identify the schema.
            get { return LocalizedStrings.ZalvaRenSystemDesignerSystemDiagramFeatureName; }
        }

        /// <inheritdoc/>
        public override string NamespaceName
        {
            // This must equal the namespace in ParsableNamespaceSchema. Changing it orphans saved
            // files that carry the old XML namespace.
            get { return ParsableNamespaceName; } 
        }

        /// <inheritdoc/>
        public string LayerName
        {
            // This is not marked override, so it is reachable only through this type and not
            // through a NamespaceSchema reference.
            get { return NamespaceSchemaLayerName; }
        }
    }

    /// <summary>
    /// Defines a "PowerSupplies" palette category.
    /// </summary>

    [ExportPaletteCategory(typeof(ZalvaRenPowerSuppliesPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(ZalvaRenPowerSuppliesPaletteCategory), "PowerSupplies", Weight = 0,
        PaletteIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml")]

    public class ZalvaRenPowerSuppliesPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// XName for ZalvaRen power supplies palette category.
        /// </summary>
        public static readonly XName Name = XName.Get("PowerSupplies", "http://www.ni.com/ZalvaRen.SystemDesigner/SystemModel");
    }

    #region PXI IDAddendums
    
    //--------------------------------------------------------------------------
    // PXI_IDAddendums
    //--------------------------------------------------------------------------
    
    #region NIPXI4110
    
	/// <summary>
    /// Provides the display information for the PXI-4110 and associates it in the system diagram palette,
    /// the parts view, the icon view (PXI-4110 icon) and in QuickHelp.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI4110DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI4110DisplayInfo),
        "NIPXI4110",
        Weight = 0.00,
            ParentCategory = typeof(ZalvaRenPowerSuppliesPaletteCategory),
        SmallIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml")]
    [WithDiagramIconsMetadata(IconViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        SearchIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml")]
    [WithContextHelpMetadata("PXI-4110", "Model")]
    public class NIPXI4110DisplayInfo : ICatalogMetadataAddendum<NIPXI4110CatalogItem>
    {
    }
    #endregion
	
    
    #region NIPXI4130
    
	/// <summary>
    /// Provides the display information for the PXI-4130 and associates it in the system diagram palette,
    /// the parts view, the icon view (PXI-4130 icon) and in QuickHelp.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI4130DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI4130DisplayInfo),
        "NIPXI4130",
        Weight = 0.01,
            ParentCategory = typeof(ZalvaRenPowerSuppliesPaletteCategory),
        SmallIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml")]
    [WithDiagramIconsMetadata(IconViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        SearchIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml")]
    [WithContextHelpMetadata("PXI-4130", "Model")]
    public class NIPXI4130DisplayInfo : ICatalogMetadataAddendum<NIPXI4130CatalogItem>
    {
    }
    #endregion
	
    
    #region NIPXI4132
    
	/// <summary>
    /// Provides the display information for the PXI-4132 and associates it in the system diagram palette,
    /// the parts view, the icon view (PXI-4132 icon) and in QuickHelp.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI4132DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI4132DisplayInfo),
        "NIPXI4132",
        Weight = 0.02,
            ParentCategory = typeof(ZalvaRenPowerSuppliesPaletteCategory),
        SmallIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml")]
    [WithDiagramIconsMetadata(IconViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        SearchIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml")]
    [WithContextHelpMetadata("PXI-4132", "Model")]
    public class NIPXI4132DisplayInfo : ICatalogMetadataAddendum<NIPXI4132CatalogItem>
    {
    }
    #endregion
	
    
    #region JalmeTec4112
    
	/// <summary>
    /// Provides the display information for the PXIe-4112 and associates it in the system diagram palette,
    /// the parts view, the icon view (PXIe-4112 icon) and in QuickHelp.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4112DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4112DisplayInfo),
        "JalmeTec4112",
        Weight = 0.03,
            ParentCategory = typeof(ZalvaRenPowerSuppliesPaletteCategory),
        SmallIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml")]
    [WithDiagramIconsMetadata(IconViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        SearchIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml")]
    [WithContextHelpMetadata("PXIe-4112", "Model")]
    public class JalmeTec4112DisplayInfo : ICatalogMetadataAddendum<JalmeTec4112CatalogItem>
    {
    }
    #endregion
	
    
    #region JalmeTec4113
    
	/// <summary>
    /// Provides the display information for the PXIe-4113 and associates it in the system diagram palette,
    /// the parts view, the icon view (PXIe-4113 icon) and in QuickHelp.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4113DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4113DisplayInfo),
        "JalmeTec4113",
        Weight = 0.04,
            ParentCategory = typeof(ZalvaRenPowerSuppliesPaletteCategory),
        SmallIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml")]
    [WithDiagramIconsMetadata(IconViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        SearchIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml")]
    [WithContextHelpMetadata("PXIe-4113", "Model")]
    public class JalmeTec4113DisplayInfo : ICatalogMetadataAddendum<JalmeTec4113CatalogItem>
    {
    }
    #endregion
	
    
    #region JalmeTec4135
    
	/// <summary>
    /// Provides the display information for the PXIe-4135 and associates it in the system diagram palette,
    /// the parts view, the icon view (PXIe-4135 icon) and in QuickHelp.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4135DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4135DisplayInfo),
        "JalmeTec4135",
        Weight = 0.05,
            ParentCategory = typeof(ZalvaRenPowerSuppliesPaletteCategory),
        SmallIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml")]
    [WithDiagramIconsMetadata(IconViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        SearchIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml")]
    [WithContextHelpMetadata("PXIe-4135", "Model")]
    public class JalmeTec4135DisplayInfo : ICatalogMetadataAddendum<JalmeTec4135CatalogItem>
    {
    }
    #endregion
	
    
    #region JalmeTec4136
    
	/// <summary>
    /// Provides the display information for the PXIe-4136 and associates it in the system diagram palette,
    /// the parts view, the icon view (PXIe-4136 icon) and in QuickHelp.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4136DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4136DisplayInfo),
        "JalmeTec4136",
        Weight = 0.06,
            ParentCategory = typeof(ZalvaRenPowerSuppliesPaletteCategory),
        SmallIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml")]
    [WithDiagramIconsMetadata(IconViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        SearchIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml")]
    [WithContextHelpMetadata("PXIe-4136", "Model")]
    public class JalmeTec4136DisplayInfo : ICatalogMetadataAddendum<JalmeTec4136CatalogItem>
    {
    }
    #endregion
	
    
    #region JalmeTec4137
    
	/// <summary>
    /// Provides the display information for the PXIe-4137 and associates it in the system diagram palette,
    /// the parts view, the icon view (PXIe-4137 icon) and in QuickHelp.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4137DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4137DisplayInfo),
        "JalmeTec4137",
        Weight = 0.07,
            ParentCategory = typeof(ZalvaRenPowerSuppliesPaletteCategory),
        SmallIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml")]
    [WithDiagramIconsMetadata(IconViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        SearchIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml")]
    [WithContextHelpMetadata("PXIe-4137", "Model")]
    public class JalmeTec4137DisplayInfo : ICatalogMetadataAddendum<JalmeTec4137CatalogItem>
    {
    }
    #endregion
	
    
    #region JalmeTec4138
    
	/// <summary>
    /// Provides the display information for the PXIe-4138 and associates it in the system diagram palette,
    /// the parts view, the icon view (PXIe-4138 icon) and in QuickHelp.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4138DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4138DisplayInfo),
        "JalmeTec4138",
        Weight = 0.08,
            ParentCategory = typeof(ZalvaRenPowerSuppliesPaletteCategory),
        SmallIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml")]
    [WithDiagramIconsMetadata(IconViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        SearchIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml")]
    [WithContextHelpMetadata("PXIe-4138", "Model")]
    public class JalmeTec4138DisplayInfo : ICatalogMetadataAddendum<JalmeTec4138CatalogItem>
    {
    }
    #endregion
    #endregion
}
