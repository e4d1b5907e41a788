/*
 * Describes the NIPXI4022 PXI module for the system catalog. The attributes export it with package
 * access, give its hardware identity, turn hardware detection off and declare module metadata for
 * a PXI hybrid connector. Build turns this into a model: it creates a root process of kind
 * DMMPxiModuleDAQmxKind labelled as an amplifier module, stores the supported reset and self-test
 * modes, and then adds the slot connector.
 */
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;

namespace NationalInstruments.DMM.SystemDesign.plugin.SystemModel
{
    [ExportItemToCatalog(typeof(NIPXI4022CatalogItem), AccessModifier = CatalogAccessModifier.Package)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-4022", 1, 4243, 29180)]
    [WithHardwareDetectionMetadata(HardwareDetection.Disabled)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI4022CatalogItem : ICatalogItemExport<DMMPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Its local name matches the identifier string passed to CreateRoot in Build, so change
        /// both together.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI4022", "http://www.ni.com/DMM.SystemDesign.plugin/SystemModel");
        /// <summary>
        /// Build model for SELBEDOR drivers Target and Plugin
        /// </summary>
        /// <param name="builder">Model builder</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Every call that follows works on the process returned here, so this call must come
            // first.
            IProcess process = moduleHelper.CreateRoot(DMMPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Amplifier_Module, "NIPXI4022", null, 1);
            // The enum is cast to int before storing, so the reset and self-test modes are saved
            // as plain integers.
            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
            // The connector's name string matches the local name of the XName it is paired with.
            moduleHelper.AddModuleConnector(process, new SlotConnectorInfo("PxiHybridConnector",
                XName.Get("{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector")));
        }
    }
}
