namespace NationalInstruments.Scope.SystemDesign.plugin.SystemDiagram
{
	using System.ComponentModel.Composition;
	using System.Windows;
	
	using NationalInstruments;
	using NationalInstruments.Core;
	using NationalInstruments.Collections;
	using NationalInstruments.Design;
	using NationalInstruments.Composition;
	using NationalInstruments.Configuration;
	using NationalInstruments.ExecutionFramework.SourceModel;
	using NationalInstruments.Linking;
	using NationalInstruments.Logging;
	using NationalInstruments.Messaging;
	using NationalInstruments.ObjectModel;
	using NationalInstruments.Properties;
    using NationalInstruments.MetaDiagram.Properties;
	using NationalInstruments.PropertyPages;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Composition;
	using NationalInstruments.SourceModel.Envoys;
	using NationalInstruments.Shell;
	using NationalInstruments.SourceEditing;
	using NationalInstruments.SourceModel.IO;
	using NationalInstruments.SourceModel.PropertyPages;
	using NationalInstruments.SourceModel.Services;
	using NationalInstruments.SystemDiagram;
	using NationalInstruments.SystemDiagram.DisplayData;
	using NationalInstruments.SystemDiagram.SourceModel;
	using NationalInstruments.SystemDiagram.SourceModel.Services;
	using NationalInstruments.SystemManagement;
	using NationalInstruments.SystemModel;
	using NationalInstruments.Targets;
	using NationalInstruments.Verification;

    using NationalInstruments.Core.Resources;

    
    // This attribute configures metadata that describes the palette display info and this where you can move your item to a different category
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI5922DisplayInfo), "NI_PCI_5922", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_16x16.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml", 
        Weight = 0.52, 
		ParentCategory = typeof(global::NationalInstruments.SystemDiagram.Design.DesktopOscilloscopesPaletteCategory))]
    [WithDiagramIconsMetadata(
      	SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml")]
	[NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("PCI-5922", "Model")]
	[WithExampleIdentifierMetadata("{AA4CF9AB-1D4D-4CBF-BFF6-0209CFB58F02}")]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NIPCI5922DisplayInfo))]
    public class NIPCI5922DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<global::NationalInstruments.Scope.SystemDesign.plugin.SystemModel.NIPCI5922CatalogItem>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NIPCI5922DisplayInfo"/> class.
        /// </summary>
        public NIPCI5922DisplayInfo()
        {
        }
    }
}
