/*
 * Registers a hidden catalog entry for a CompactDAQ analog input module that takes one slot and
 * has two analog input channels and two accessory connectors. Build asks the catalog builder for a
 * module helper and creates the root process with it. It then stores values, a cSeries slot
 * connector and two accessory slots on that root. Every later call takes the module returned by
 * CreateRoot, so CreateRoot has to run first. The static Name joins the part name passed to
 * CreateRoot with the plugin's system model namespace.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// NI 9218 777A catalog item export
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(
        typeof(NI9218_777ACatalogItem),
        AccessModifier = CatalogAccessModifier.Hidden)]
    [WithHardwareIdentifierMetadata(9, 4243, 30586)]
    [WithHardwareDetectionMetadata(HardwareDetection.ReadOnly)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NI9218_777ACatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper comes from the same builder that later takes the SetValue calls, so the
            // helper calls and the SetValue calls describe one catalog item.
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // No identifier is given, and numberOfSlotsTaken of 1 makes the module fill a single
            // chassis slot.
            IProcess module = moduleHelper.CreateRoot(CompactDAQModuleKind.Name,
                LocalizedStrings.CSeriesUniversalAnalogInputModule, "NI9218_777A",
                identifier: null, numberOfSlotsTaken: 1);

            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new []
            {
               "NationalInstruments.InstrumentFramework.AnalogInput"
            });
            // The channel names are stored as plain strings, so ai0 and ai1 give the module two
            // analog input channels.
            builder.SetValue(module, DAQmxSymbols.AIChannels, new [] { "ai0","ai1" });
            // The reset and self-test modes are stored as the integer values of their enums, not
            // as enum values.
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);

            // The target string uses the "{namespace}localname" form of an XName and names the
            // CompactDAQDefinition part in the same namespace as Name.
            moduleHelper.AddModuleConnector(module, new SlotConnectorInfo("cSeries",
                "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));

            // Slot index 0 accepts six accessory kinds. "10-Pin Screw Terminal" and "10-Pin 20mA
            // Current" are the same strings that the NI9982L_7796 and NI9983L_7798 exports declare
            // in their accessory metadata.
            moduleHelper.AddAccessorySlot(module, "Connector0", 0, new List<string> { "10-Pin Screw Terminal", 
            "10-Pin 20mA Current", 
            "10-Pin 120 Ohm Quarter Bridge Completion", 
            "10-Pin 350 Ohm Quarter Bridge Completion", 
            "10-Pin Half Bridge", 
            "10-Pin 60V Attenuator"}, LocalizedStrings.Connector0);
            // Index 1 repeats the Connector0 list, so either connector accepts the same six
            // accessories.
            moduleHelper.AddAccessorySlot(module, "Connector1", 1, new List<string> { "10-Pin Screw Terminal", 
            "10-Pin 20mA Current", 
            "10-Pin 120 Ohm Quarter Bridge Completion", 
            "10-Pin 350 Ohm Quarter Bridge Completion", 
            "10-Pin Half Bridge", 
            "10-Pin 60V Attenuator"}, LocalizedStrings.Connector1);
        }

        /// <summary>
        /// System Model name/namespace for this part
        /// </summary>
        public static readonly XName Name = XName.Get("NI9218_777A",
                                                      "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
