/*
 * Describes one PXIe module of the SC Express kind as a private catalog entry built only from
 * constant data. Build first gets the module helper and asks it for the root process. Every later
 * property and connector call targets that root, so CreateRoot must run before any SetValue. The
 * module offers eight analog input channels and one analog input soft front panel. It supports
 * reset and self-test modes but not self-calibration, and it has one PXIe slot connector and one
 * accessory slot.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The hardware identifier numbers and license GUIDs are opaque constants. Detection happens
    /// only on explicit request, and the module metadata ties this item to the PXIe peripheral
    /// connector catalog item.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec4339_771EC4C4CatalogItem), AccessModifier = CatalogAccessModifier.Private)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    [WithHardwareDetectionMetadata(HardwareDetection.OnlyWithExplicitRequest)]
    [WithHardwareIdentifierMetadata(1, 4243, 1998505156)]
    [PartMetadata("LicenseIdentifier", new[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class JalmeTec4339_771EC4C4CatalogItem : ICatalogItemExport<SCExpressPXIeModuleKind>
    {
        public static readonly XName Name = XName.Get("JalmeTec4339_771EC4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The identifier string repeats the local part of Name. The kind name matches the
            // generic argument of ICatalogItemExport.
            IProcess root = moduleHelper.CreateRoot(
                SCExpressPXIeModuleKind.Name,
                LocalizedStrings.PXIStrainBridgeInputModule,
                "JalmeTec4339_771EC4C4",
                null,
                1);
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {"NationalInstruments.InstrumentFramework.AnalogInput"});
            builder.SetValue(root, DAQmxSymbols.AIChannels, new[] {"ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7"});
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
            moduleHelper.AddModuleConnector(root, new SlotConnectorInfo("PXIe", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
            // This is a direct cast, so it throws InvalidCastException if the helper from the
            // builder does not also implement the accessory interface.
            IAccessoryConnectorHighLevelHelper accessoryHighLevelHelper = (IAccessoryConnectorHighLevelHelper) moduleHelper;
            // Connector0 sits at index 0 and lists three accepted accessory names, two of which
            // are catch-all SC Express entries.
            accessoryHighLevelHelper.AddAccessorySlot(root, "Connector0", 0, new[] {"PXIe SC 8-chan universal bridge", "Unknown SC Express", "Unsupported SC Express"}, LocalizedStrings.Connector0);
        }
    }
}
