/*
 * Registers a PXI analog input module in the catalog and, when the catalog calls Build, describes
 * it as a root process. Build creates the root through a module helper, attaches the analog input
 * panel kind, four input channels and discovery capabilities, and then adds one slot connector so
 * the module can be placed in a PXI slot. The same helper is used for both the root and the
 * connector.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using NationalInstruments.Pxi.SystemModel;
    using NationalInstruments.SoftFrontPanel.SystemModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Xml.Linq;

    /// <summary>
    /// Besides the identifier, detection and license metadata, WithModuleMetadata names the PXI
    /// hybrid connector item as the module's connector kind.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI4465_763CCatalogItem), AccessModifier=CatalogAccessModifier.Standard), WithHardwareIdentifierMetadata(1, 0x1093, 0x763c), WithHardwareDetectionMetadata(HardwareDetection.LocalSupported), WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0), PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NIPXI4465_763CCatalogItem : ICatalogItemExport<DSAPXIModuleKind>
    {
        public static readonly XName Name = XName.Get("NIPXI4465_763C", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is kept in a local because it is needed again at the end to add the
            // module connector.
            IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            IProcess root = highLevelHelper.CreateRoot(DSAPXIModuleKind.Name, LocalizedStrings.PXISoundAndVibrationModule, "NIPXI4465_763C", null, 1);
            builder.SetValue<IEnumerable<string>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
            // Four analog input channels, ai0 to ai3, and no other channel kinds.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3" });
            builder.SetValue<int>(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Reset and self-test modes are set to 1 and self-calibration is reported as
            // supported.
            builder.SetValue<bool>(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // The connector is labelled PXI and refers to the PxiHybridConnector kind in the PXI
            // extensions namespace, the same connector family the class attribute names.
            SlotConnectorInfo slotConnectorInfo = new SlotConnectorInfo("PXI", XName.Get("PxiHybridConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel"));
            highLevelHelper.AddModuleConnector(root, slotConnectorInfo);
        }
    }
}
