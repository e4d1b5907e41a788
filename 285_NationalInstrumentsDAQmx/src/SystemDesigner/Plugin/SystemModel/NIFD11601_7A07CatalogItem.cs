/*
 * Exports a public catalog item that assembles a complete FieldDAQDeviceKind device from two
 * NIFD11601_7A06 banks. Build first creates the chassis root and its discovery capabilities, then
 * adds an upstream network interface with configuration turned off. It then repeats one pattern
 * per slot: add a named slot with a CompactDAQDefinition connector, instantiate the bank by its
 * XName, find the slot among the chassis subprocesses by name, attach the bank, and pin it with an
 * alias and the Immovable flag. Each slot must be added before its lookup, or First finds no match
 * and throws.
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
    /// Describes how to create a NIFD11601_7A07 device catalog item
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NIFD11601_7A07CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [NationalInstruments.SystemModel.WithHardwareIdentifierMetadata(6, 14627, 31239)]
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [NationalInstruments.SystemManagement.WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]    
    public class NIFD11601_7A07CatalogItem : ICatalogItemExport<FieldDAQDeviceKind>
    {
        /// <summary>
        /// Gets the name of this element.
        /// </summary>
        public static readonly XName Name = XName.Get("NIFD11601_7A07", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);

        #region ICatalogItemExport<FieldDAQDevice> Members

        /// <summary>
        /// Builds the process.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            IChassisHighLevelHelper helper = builder.GetHighLevelHelper<IChassisHighLevelHelper>();

            IProcess chassis = helper.CreateRoot(FieldDAQDeviceKind.Name, LocalizedStrings.FieldDAQVoltageInputDevice, "NIFD11601_7A07");
            builder.SetValue(chassis, DiscoverySymbols.SupportedResetModes, (int)(SupportedResetMode.Normal));
            builder.SetValue(chassis, DiscoverySymbols.SupportedSelfTestModes, (int)(SupportedSelfTestMode.SimpleIdentity));
            builder.SetValue(chassis, DiscoverySymbols.SupportsSelfCalibration, false);

            // The helper is fetched through the generic call but held as the base helper
            // interface, so it is cast back to INetworkInterfaceHighLevelHelper to reach
            // AddNetworkInterface.
            IHighLevelCatalogBuilderHelper networkInterfaceHelper = builder.GetHighLevelHelper<INetworkInterfaceHighLevelHelper>();
            var networkInterface = ((INetworkInterfaceHighLevelHelper)networkInterfaceHelper).AddNetworkInterface(chassis, null, ConnectorDirection.Upstream);                        
            builder.SetValue(networkInterface, NetworkConfigurationSymbols.SupportsConfiguration, false);            
            var connectorInfos = new List<SlotConnectorInfo>();
            connectorInfos.Add(new SlotConnectorInfo("Slot1Connector", (XName.Get("CompactDAQDefinition", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName))));
            // Slot numbering starts at 1. The slot name Slot1 is the same string the lookup below
            // searches for, so the two must change together.
            helper.AddSlot(chassis, "Slot1", 1, connectorInfos);

            // The returned catalog object is cast to IProcess; if the named item does not build a
            // process, the cast throws InvalidCastException.
            IProcess module1 = (IProcess)builder.InstantiateCatalogItem(XName.Get("NIFD11601_7A06", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName), null);
            IProcess slot1 = chassis.Subprocesses.First(p => (p.Name == "Slot1"));
            builder.AddSubprocess(slot1, module1);
            // Both banks take the device's own alias string, and the Immovable flag keeps them
            // fixed in the slots assigned here.
            builder.SetValue(module1, Symbols.AliasName, LocalizedStrings.FieldDAQVoltageInputDevice);
            builder.SetValue(module1, Symbols.Immovable, true);

            var connectorInfos2 = new List<SlotConnectorInfo>();
            connectorInfos2.Add(new SlotConnectorInfo("Slot2Connector", (XName.Get("CompactDAQDefinition", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName))));
            helper.AddSlot(chassis, "Slot2", 2, connectorInfos2);

            IProcess module2 = (IProcess)builder.InstantiateCatalogItem(XName.Get("NIFD11601_7A06", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName), null);
            IProcess slot2 = chassis.Subprocesses.First(p => (p.Name == "Slot2"));
            builder.AddSubprocess(slot2, module2);
            builder.SetValue(module2, Symbols.AliasName, LocalizedStrings.FieldDAQVoltageInputDevice);
            builder.SetValue(module2, Symbols.Immovable, true);            
        }
        #endregion
    }
}
