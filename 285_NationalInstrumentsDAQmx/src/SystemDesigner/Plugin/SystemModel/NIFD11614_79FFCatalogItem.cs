/*
 * Exports a public catalog item that builds a FieldDAQDeviceKind device with two slots. Build
 * creates the chassis and its discovery capabilities, then adds an upstream network interface with
 * configuration disabled. For each slot it adds the slot with a CompactDAQDefinition connector,
 * instantiates a bank by XName, and looks the slot up by name. It then attaches the bank as an
 * immovable subprocess that carries the device alias. Slot 1 receives NIFD11614_79FE, while slot 2
 * receives a differently named item, NIFD11614_7A09.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Describes how to create a NIFD11614_79FF device catalog item
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NIFD11614_79FFCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [NationalInstruments.SystemModel.WithHardwareIdentifierMetadata(6, 14627, 31231)]
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [NationalInstruments.SystemManagement.WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]    
    public class NIFD11614_79FFCatalogItem : ICatalogItemExport<FieldDAQDeviceKind>
    {
        /// <summary>
        /// Gets the name of this element.
        /// </summary>
        public static readonly XName Name = XName.Get("NIFD11614_79FF", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);

        #region ICatalogItemExport<FieldDAQDevice> Members

        /// <summary>
        /// Builds the process.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            IChassisHighLevelHelper helper = builder.GetHighLevelHelper<IChassisHighLevelHelper>();

            IProcess chassis = helper.CreateRoot(FieldDAQDeviceKind.Name, LocalizedStrings.FieldDAQTemperatureInputDevice, "NIFD11614_79FF");
            builder.SetValue(chassis, DiscoverySymbols.SupportedResetModes, (int)(SupportedResetMode.Normal));
            builder.SetValue(chassis, DiscoverySymbols.SupportedSelfTestModes, (int)(SupportedSelfTestMode.SimpleIdentity));
            builder.SetValue(chassis, DiscoverySymbols.SupportsSelfCalibration, false);

            // The helper comes back typed as the base helper interface and must be cast to
            // INetworkInterfaceHighLevelHelper before AddNetworkInterface can be called.
            IHighLevelCatalogBuilderHelper networkInterfaceHelper = builder.GetHighLevelHelper<INetworkInterfaceHighLevelHelper>();
            var networkInterface = ((INetworkInterfaceHighLevelHelper)networkInterfaceHelper).AddNetworkInterface(chassis, null, ConnectorDirection.Upstream);                        
            builder.SetValue(networkInterface, NetworkConfigurationSymbols.SupportsConfiguration, false);

            var connectorInfos = new List<SlotConnectorInfo>();
            connectorInfos.Add(new SlotConnectorInfo("Slot1Connector", (XName.Get("CompactDAQDefinition", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName))));
            // AddSlot must run before the First lookup below, since First throws
            // InvalidOperationException when no subprocess is named Slot1. The string passed here
            // and the one searched for must match.
            helper.AddSlot(chassis, "Slot1", 1, connectorInfos);

            // The XName must name an exported catalog item that builds an IProcess; otherwise the
            // cast fails with InvalidCastException.
            IProcess module1 = (IProcess)builder.InstantiateCatalogItem(XName.Get("NIFD11614_79FE", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName), null);
            IProcess slot1 = chassis.Subprocesses.First(p => (p.Name == "Slot1"));
            builder.AddSubprocess(slot1, module1);
            // The bank takes the device's alias and is made immovable, so it stays in the slot
            // chosen here.
            builder.SetValue(module1, Symbols.AliasName, LocalizedStrings.FieldDAQTemperatureInputDevice);
            builder.SetValue(module1, Symbols.Immovable, true);

            var connectorInfos2 = new List<SlotConnectorInfo>();
            connectorInfos2.Add(new SlotConnectorInfo("Slot2Connector", (XName.Get("CompactDAQDefinition", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName))));
            helper.AddSlot(chassis, "Slot2", 2, connectorInfos2);

            // Slot 2 repeats the slot 1 steps with number 2 and its own connector list; only the
            // instantiated item name differs.
            IProcess module2 = (IProcess)builder.InstantiateCatalogItem(XName.Get("NIFD11614_7A09", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName), null);
            IProcess slot2 = chassis.Subprocesses.First(p => (p.Name == "Slot2"));
            builder.AddSubprocess(slot2, module2);
            builder.SetValue(module2, Symbols.AliasName, LocalizedStrings.FieldDAQTemperatureInputDevice);
            builder.SetValue(module2, Symbols.Immovable, true);            
        }
        #endregion
    }
}
