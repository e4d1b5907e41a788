/*
 * Describes a CompactDAQ network chassis for the system model catalog. Build creates the chassis
 * root and sets its discovery capabilities. It then adds a network controller subprocess and an
 * outgoing network interface that supports configuration. Last, it adds one slot holding a single
 * connector for CompactDAQ definitions. Each step after CreateRoot works on the chassis object it
 * returns, so the root must be created first.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    #region Using Directives
    
    using System.ComponentModel.Composition;
    
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    
    using System.Xml.Linq;
    #endregion
    
    /// <summary>
    /// compactdaq 9181 755F
    /// </summary>
    [ExportItemToCatalog(typeof(NIcDAQ9181_755FCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata(6, 14627, 30047)]
    
    [WithHardwareDetectionMetadata(HardwareDetection.Auto)]
    [PartMetadata("LicenseIdentifier", new [] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NIcDAQ9181_755FCatalogItem : ICatalogItemExport<CompactDAQNetworkChassisKind>
    {
        /// <summary>
        /// The XName for the catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NIcDAQ9181_755F", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <summary>
        /// Populates the source model with the contents described by this catalog item.
        /// </summary>
        /// <param name="builder">A <see cref="ICatalogItemBuilder"/> object.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            #pragma warning disable 618
            var chassisHelper = builder.GetHighLevelHelper<IChassisHighLevelHelper>();
            var chassis = chassisHelper.CreateRoot(CompactDAQNetworkChassisKind.Name, Plugin.Resources.LocalizedStrings.CompactDAQChassis, "NIcDAQ9181_755F", null);
            // Reset and self-test modes are stored as 1, and self-calibration is reported as not
            // supported.
            builder.SetValue(chassis, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(chassis, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(chassis, DiscoverySymbols.SupportsSelfCalibration, false);

            // Adds a child process of the network controller kind under the chassis, named
            // NetworkController.
            builder.CreateSubprocess<NetworkControllerKind>(chassis, "NetworkController");

            var networkInterfaceHelper = builder.GetHighLevelHelper<INetworkInterfaceHighLevelHelper>();
            // The interface is created on the chassis with a null second argument and Outgoing
            // direction. The returned interface, not the chassis, receives the configuration flag.
            var iface = networkInterfaceHelper.AddNetworkInterface(chassis, null, ConnectorDirection.Outgoing);
            builder.SetValue(iface, NetworkConfigurationSymbols.SupportsConfiguration, true);

            // The list holds one SlotConnectorInfo per connector on the slot. Here it has only
            // Slot1Connector, typed by the CompactDAQDefinition name in the plugin namespace.
            var slotInfos = new System.Collections.Generic.List<SlotConnectorInfo>();
            slotInfos.Add(new SlotConnectorInfo("Slot1Connector", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
            // Slot1 is added at index 1 with the connector list built above.
            chassisHelper.AddSlot(chassis, "Slot1", 1, slotInfos);
            #pragma warning restore 618
        }
    }
}
