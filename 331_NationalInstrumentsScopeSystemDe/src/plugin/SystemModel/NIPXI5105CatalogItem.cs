/*
 * Defines the catalog entry for a PXI scope module that the attributes identify by hardware
 * identifier values and mark for detection. The entry is exported publicly and is tied to the PXI
 * hybrid connector catalog item. Build must create the root process first, because every later
 * call takes that root. It then sets discovery capability values on the root and adds a slot
 * connector.
 */
namespace NationalInstruments.Scope.SystemDesign.plugin.SystemModel
{
	using System.ComponentModel.Composition;
	using System.Windows;
	using System.Xml.Linq;
	
	using NationalInstruments;
	using NationalInstruments.Core;
	using NationalInstruments.Collections;
	using NationalInstruments.Composition;
	using NationalInstruments.Configuration;
	using NationalInstruments.Linking;
	using NationalInstruments.Logging;	
	using NationalInstruments.Messaging;
	using NationalInstruments.ObjectModel;
	using NationalInstruments.PropertyPages;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Envoys;
	using NationalInstruments.SourceModel.IO;
	using NationalInstruments.SourceModel.PropertyPages;
	using NationalInstruments.SourceModel.Services;
	using NationalInstruments.SystemDiagram;
	using NationalInstruments.SystemDiagram.DisplayData;
	using NationalInstruments.SystemDiagram.SourceModel;
	using NationalInstruments.SystemManagement;
	using NationalInstruments.SystemModel;
	using NationalInstruments.Targets;
	using NationalInstruments.Verification;

    using NationalInstruments.Core.Resources;

    
    /// <summary>
    /// A catalog item definition for NIPXI5105CatalogItem.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI5105CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-5105", 0x1, 0x1093, 0x72AA)]
    [WithHardwareDetectionMetadata()]
	[WithModuleMetadata(typeof(global::NationalInstruments.Pxi.SystemModel.PxiHybridConnectorCatalogItem))]
	
    public class NIPXI5105CatalogItem : global::NationalInstruments.SourceModel.ICatalogItemExport<ScopePxiModuleDAQmxKind>
    {
        /// <summary>
        /// The fully qualified name of the NIPXI5105CatalogItem.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI5105", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Builds the NIPXI5105CatalogItem catalog item and associated kind properties.
        /// </summary>
        /// <param name="builder">The catalog builder helper.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The module helper supplies the calls that create the root and add the connector. The
            // builder itself sets the values.
            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root uses ScopePxiModuleDAQmxKind, the kind named in ICatalogItemExport. Its
            // last argument repeats the local part of Name.
            var process = helper.CreateRoot(ScopePxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Oscilloscope, "NIPXI5105");
            // The values 1, 1 and true are stored as discovery symbols on the root for the reset,
            // self-test and self-calibration capabilities.
            builder.SetValue(process, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(process, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(process, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, true);
			// The connector id uses the expanded XName text form, "{namespace}local". This matches
			// the PXI hybrid connector named in WithModuleMetadata.
			helper.AddModuleConnector(process, new SlotConnectorInfo("PxiHybridConnector", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
       }
    }
}
