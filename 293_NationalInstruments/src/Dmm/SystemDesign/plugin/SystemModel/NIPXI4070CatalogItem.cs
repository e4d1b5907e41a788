/*
 * Describes the NIPXI4070 PXI module for the system catalog. The attributes export it with package
 * access, record its hardware identity, switch hardware detection off and declare a PXI hybrid
 * connector in its module metadata. Build creates a DMMPxiModuleDAQmxKind root process labelled as
 * a digital multimeter. It then stores the reset and self-test modes, marks the module as
 * supporting self-calibration and adds the slot connector.
 */
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Composition;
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
    [ExportItemToCatalog(typeof(NIPXI4070CatalogItem), AccessModifier = CatalogAccessModifier.Package)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-4070", 1, 4243, 11728)]
    [WithHardwareDetectionMetadata(HardwareDetection.Disabled)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI4070CatalogItem : ICatalogItemExport<DMMPxiModuleDAQmxKind>
    {
        /// <summary>
        /// The same local name is passed to CreateRoot as the identifier in Build.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI4070", "http://www.ni.com/DMM.SystemDesign.plugin/SystemModel");
        /// <summary>
        /// Build model for SELBEDOR drivers Target and Plugin
        /// </summary>
        /// <param name="builder">Model builder</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // All later calls take this process, so creating it must come first.
            IProcess process = moduleHelper.CreateRoot(DMMPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Digital_Multimeter, "NIPXI4070", null, 1);
            // The mode enums are cast to int, so they are stored as integers.
            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
            // Unlike the two mode values above, this flag is stored as a boolean.
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);
            moduleHelper.AddModuleConnector(process, new SlotConnectorInfo("PxiHybridConnector",
                XName.Get("{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector")));
        }
    }
}
