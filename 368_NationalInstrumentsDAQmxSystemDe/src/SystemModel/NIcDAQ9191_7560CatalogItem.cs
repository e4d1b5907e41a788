/*
 * Describes a CompactDAQ network chassis for the system model catalog. Build creates the chassis
 * root and records reset, self-test and self-calibration capabilities on it. It then hangs a
 * network controller subprocess and a configurable outgoing network interface off that root.
 * Finally it adds one slot with a single CompactDAQ definition connector. All later calls take the
 * chassis returned by CreateRoot, so that call must run first.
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
    /// compactdaq 9191 7560
    /// </summary>
    [ExportItemToCatalog(typeof(NIcDAQ9191_7560CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata(6, 14627, 30048)]
    
    [WithHardwareDetectionMetadata(HardwareDetection.Auto)]
    [PartMetadata("LicenseIdentifier", new [] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NIcDAQ9191_7560CatalogItem : ICatalogItemExport<CompactDAQNetworkChassisKind>
    {
        /// <summary>
        /// The XName for the catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NIcDAQ9191_7560", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <summary>
        /// Populates the source model with the contents described by this catalog item.
        /// </summary>
        /// <param name="builder">A <see cref="ICatalogItemBuilder"/> object.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            #pragma warning disable 618
            var chassisHelper = builder.GetHighLevelHelper<IChassisHighLevelHelper>();
            var chassis = chassisHelper.CreateRoot(CompactDAQNetworkChassisKind.Name, Plugin.Resources.LocalizedStrings.CompactDAQChassis, "NIcDAQ9191_7560", null);
            // Both reset and self-test modes are stored as 1, while self-calibration is marked
            // unsupported.
            builder.SetValue(chassis, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(chassis, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(chassis, DiscoverySymbols.SupportsSelfCalibration, false);

            // Creates a network controller subprocess named NetworkController as a child of the
            // chassis.
            builder.CreateSubprocess<NetworkControllerKind>(chassis, "NetworkController");

            var networkInterfaceHelper = builder.GetHighLevelHelper<INetworkInterfaceHighLevelHelper>();
            // The interface is added to the chassis with a null second argument and Outgoing
            // direction. The configuration flag is then set on the returned interface rather than
            // on the chassis.
            var iface = networkInterfaceHelper.AddNetworkInterface(chassis, null, ConnectorDirection.Outgoing);
            builder.SetValue(iface, NetworkConfigurationSymbols.SupportsConfiguration, true);

            // The list collects the slot's connectors. It carries one entry, Slot1Connector, whose
            // type is the CompactDAQDefinition name in the plugin namespace.
            var slotInfos = new System.Collections.Generic.List<SlotConnectorInfo>();
            slotInfos.Add(new SlotConnectorInfo("Slot1Connector", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
            // A single slot, Slot1, is registered at index 1 using the connector list above.
            chassisHelper.AddSlot(chassis, "Slot1", 1, slotInfos);
            #pragma warning restore 618
        }
    }
}
