/*
 * Provides shared slot builders that chassis catalog items list in order to describe their slots,
 * plus helpers that put together the common layout of one controller followed by a number of PXI-1
 * peripheral slots. Each builder's Build gets the catalog builder, the chassis helper, the root
 * process and a slot number. Builders that are defined by connectors register a named slot through
 * helper.AddSlot and report ContributesToSlotCount as true. The integrated MXI and Thunderbolt
 * controllers add connectors directly to the root and report false. Names come from
 * ChassisSlotUtilities, so slot 3 becomes "Slot3" and each of its connectors "Slot3Connector" plus
 * the connector's local name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Mxi.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Instances of PXI chassis slots, which are either defined in terms of what connectors they contain, or how they should be built.
    /// </summary>
    internal static class PxiChassisSlotTypes
    {
        /// <summary>
        /// All three controller builders include the generic controller connector. PxiController
        /// also accepts both the PXI-1 and the PXIe controller connectors, while Pxi1Controller and
        /// PxieController accept only one of them each.
        /// </summary>
        public static IPxiChassisSlotBuilder PxiController { get; } = new PxiChassisControllerSlotBuilder();
        public static IPxiChassisSlotBuilder Pxi1Controller { get; } = new PxiChassisPxi1ControllerSlotBuilder();
        public static IPxiChassisSlotBuilder PxieController { get; } = new PxiChassisPxieControllerSlotBuilder();

        /// <summary>
        /// The default integrated MXI controller is bound to CopperG1X1ConnectorCatalogItem. A
        /// chassis with a different MXI connector export needs
        /// GetIntegratedMxiControllerSlotBuilder instead.
        /// </summary>
        public static IPxiChassisSlotBuilder IntegratedMxiController { get; } = GetIntegratedMxiControllerSlotBuilder<CopperG1X1ConnectorCatalogItem>();
        public static IPxiChassisSlotBuilder IntegratedThunderboltController { get; } = new PxiChassisIntegratedThunderboltControllerBuilder();

        /// <summary>
        /// The peripheral slot kinds differ only in the connector catalog items their slots are
        /// given. Every property returns the same instance on each read, so these builders hold no
        /// per-chassis state.
        /// </summary>
        public static IPxiChassisSlotBuilder Pxi1 { get; } = new PxiChassisPxi1SlotBuilder();
        public static IPxiChassisSlotBuilder Pxie { get; } = new PxiChassisPxieSlotBuilder();
        public static IPxiChassisSlotBuilder Hybrid { get; } = new PxiChassisHybridSlotBuilder();
        public static IPxiChassisSlotBuilder Timing { get; } = new PxiChassisTimingSlotBuilder();
        public static IPxiChassisSlotBuilder PowerOnly { get; } = new PxiChassisPowerOnlySlotBuilder();

        /// <summary>
        /// Returns a new builder on every call, unlike the cached properties above.
        /// </summary>
        public static IPxiChassisSlotBuilder GetIntegratedMxiControllerSlotBuilder<TExport>()
            where TExport : ICatalogItemExport<MxiConnectorKind> =>
            new PxiChassisIntegratedMxiControllerBuilder<TExport>();

        /// <summary>
        /// The connector-defined PXI-1 controller slot comes first, followed by peripheralSlotCount
        /// identical Pxi1 entries. For example, a count of 7 yields 8 builders, with the controller
        /// at index 0.
        /// </summary>
        public static IReadOnlyList<IPxiChassisSlotBuilder> GetPxi1ChassisSlots(int peripheralSlotCount) =>
            GetPxi1ChassisSlots(Pxi1Controller, peripheralSlotCount);

        /// <summary>
        /// This overload uses the same layout, but the first entry is an integrated MXI controller
        /// for TExport, which does not count as a slot. For example, a count of 4 yields 5
        /// builders, of which 4 count.
        /// </summary>
        public static IReadOnlyList<IPxiChassisSlotBuilder> GetPxi1ChassisSlots<TExport>(int peripheralSlotCount)
            where TExport : ICatalogItemExport<MxiConnectorKind> =>
            GetPxi1ChassisSlots(GetIntegratedMxiControllerSlotBuilder<TExport>(), peripheralSlotCount);

        /// <summary>
        /// Enumerable.Repeat yields the same Pxi1 instance peripheralSlotCount times. A count of 0
        /// leaves only the controller, and a negative count makes Repeat throw
        /// ArgumentOutOfRangeException. ToList evaluates the sequence once into a list.
        /// </summary>
        private static IReadOnlyList<IPxiChassisSlotBuilder> GetPxi1ChassisSlots(IPxiChassisSlotBuilder controller, int peripheralSlotCount) =>
            controller.ToEnumerable().Concat(Enumerable.Repeat(Pxi1, peripheralSlotCount)).ToList();

        /// <summary>
        /// Ignores slotNumber and registers no slot. Instead it creates a single upstream MXI port
        /// for TExport's catalog item and attaches it to the chassis root as a connector.
        /// </summary>
        private class PxiChassisIntegratedMxiControllerBuilder<TExport> : IPxiChassisSlotBuilder
            where TExport : ICatalogItemExport<MxiConnectorKind>
        {
            public bool ContributesToSlotCount => false;

            public void Build(ICatalogItemBuilder builder, IChassisHighLevelHelper helper, IProcess root, int slotNumber)
            {
                // The explicit cast throws InvalidCastException if the returned helper does not
                // implement IMxiConnectorHighLevelHelper.
                var mxiHelper = (IMxiConnectorHighLevelHelper)builder.GetHighLevelHelper<IMxiConnectorHighLevelHelper>();

                var portConfig = new UpstreamMxiConnectorConfigData(PxiSystemModelUtilities.GetCatalogItemStaticName<TExport>());
                // CreateMxiPorts takes a sequence of configurations. Here it gets exactly one, and
                // only the first returned process is used. First throws if none is returned.
                var portProcess = mxiHelper.CreateMxiPorts(portConfig.ToEnumerable()).First();

                helper.AddConnector(root, portProcess);
            }
        }

        /// <summary>
        /// Hands all the work to BuildDaisyChainThunderboltConnectors on the root, so the chassis
        /// helper and slotNumber are unused.
        /// </summary>
        private class PxiChassisIntegratedThunderboltControllerBuilder : IPxiChassisSlotBuilder
        {
            public bool ContributesToSlotCount => false;

            public void Build(ICatalogItemBuilder builder, IChassisHighLevelHelper helper, IProcess root, int slotNumber)
            {
                PxiSystemModelUtilities.BuildDaisyChainThunderboltConnectors(builder, root);
            }
        }

        /// <summary>
        /// The base for slots defined by their connector catalog items. Subclasses supply only
        /// ConnectorNames, and this base always counts toward the slot count.
        /// </summary>
        private abstract class PxiChassisSlotBuilder : IPxiChassisSlotBuilder
        {
            public bool ContributesToSlotCount => true;

            public abstract IEnumerable<XName> ConnectorNames { get; }

            public void Build(ICatalogItemBuilder builder, IChassisHighLevelHelper helper, IProcess root, int slotNumber)
            {
                // Select is lazy, so the connector names are built only when AddSlot enumerates
                // the sequence. For slot 2 and a connector with local name X, this produces
                // "Slot2ConnectorX".
                IEnumerable<SlotConnectorInfo> connectorInfos =
                    ConnectorNames.Select(definitionName =>
                        new SlotConnectorInfo(ChassisSlotUtilities.GetSlotConnectorName(slotNumber, definitionName.LocalName), definitionName));
                string slotName = ChassisSlotUtilities.GetSlotName(slotNumber);
                helper.AddSlot(root, slotName, slotNumber, connectorInfos);
            }
        }

        private class PxiChassisPxi1ControllerSlotBuilder : PxiChassisSlotBuilder
        {
            public override IEnumerable<XName> ConnectorNames => new[]
            {
                PxiGenericControllerConnectorCatalogItem.Name,
                Pxi.SystemModel.Pxi1ControllerConnectorCatalogItem.Name
            };
        }

        private class PxiChassisPxieControllerSlotBuilder : PxiChassisSlotBuilder
        {
            public override IEnumerable<XName> ConnectorNames => new[]
            {
                PxiGenericControllerConnectorCatalogItem.Name,
                Pxi.SystemModel.PxieControllerConnectorCatalogItem.Name
            };
        }

        /// <summary>
        /// The list order is passed unchanged through Select into AddSlot.
        /// </summary>
        private class PxiChassisControllerSlotBuilder : PxiChassisSlotBuilder
        {
            public override IEnumerable<XName> ConnectorNames => new[]
            {
                PxiGenericControllerConnectorCatalogItem.Name,
                Pxi.SystemModel.Pxi1ControllerConnectorCatalogItem.Name,
                Pxi.SystemModel.PxieControllerConnectorCatalogItem.Name
            };
        }

        private class PxiChassisPxi1SlotBuilder : PxiChassisSlotBuilder
        {
            public override IEnumerable<XName> ConnectorNames => new[]
            {
                Pxi.SystemModel.CompactPciPeripheralConnectorCatalogItem.Name,
                Pxi.SystemModel.PxiPeripheralConnectorCatalogItem.Name,
                Pxi.SystemModel.CompactPciHybridConnectorCatalogItem.Name,
                Pxi.SystemModel.PxiHybridConnectorCatalogItem.Name,
                PxiGenericPeripheralConnectorCatalogItem.Name
            };
        }

        private class PxiChassisPxieSlotBuilder : PxiChassisSlotBuilder
        {
            public override IEnumerable<XName> ConnectorNames => new[]
            {
                Pxi.SystemModel.PxiePeripheralConnectorCatalogItem.Name,
                Pxi.SystemModel.CompactPciePeripheralConnectorCatalogItem.Name,
                PxiGenericPeripheralConnectorCatalogItem.Name
            };
        }

        private class PxiChassisHybridSlotBuilder : PxiChassisSlotBuilder
        {
            public override IEnumerable<XName> ConnectorNames => new[]
            {
                Pxi.SystemModel.PxiePeripheralConnectorCatalogItem.Name,
                Pxi.SystemModel.CompactPciePeripheralConnectorCatalogItem.Name,
                Pxi.SystemModel.CompactPciHybridConnectorCatalogItem.Name,
                Pxi.SystemModel.PxiHybridConnectorCatalogItem.Name,
                PxiGenericPeripheralConnectorCatalogItem.Name
            };
        }

        private class PxiChassisTimingSlotBuilder : PxiChassisSlotBuilder
        {
            public override IEnumerable<XName> ConnectorNames => new[]
            {
                Pxi.SystemModel.PxiePeripheralConnectorCatalogItem.Name,
                Pxi.SystemModel.CompactPciePeripheralConnectorCatalogItem.Name,
                Pxi.SystemModel.PxieTimingConnectorCatalogItem.Name,
                PxiGenericPeripheralConnectorCatalogItem.Name
            };
        }

        private class PxiChassisPowerOnlySlotBuilder : PxiChassisSlotBuilder
        {
            /// <summary>
            /// A power-only slot still counts as a slot and is registered by AddSlot, but with an
            /// empty connector sequence.
            /// </summary>
            public override IEnumerable<XName> ConnectorNames => Enumerable.Empty<XName>();
        }
    }
}
