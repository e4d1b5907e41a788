/*
 * Rebuilds the reconfigurable MXI connectors of a discovered device from the link widths in its
 * resource property bag. CreateContentForResource reads the per-segment width, clears the existing
 * connectors, then threads a running segment offset through upstream creation and then downstream
 * creation. Widths become segment counts by integer division by the per-segment width. Each
 * connector advances the offset by its maximum width, not its actual width. Every created
 * connector is associated with the resource under a name built from the discovery address item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Mxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Mxi.SystemManagement
{
    /// <summary>
    /// Creates the reconfigurable MXI connectors of discovered hardware from the link widths it reports.
    /// </summary>
    /// <remarks><para>
    /// Existing reconfigurable connectors of the associated content are removed first. An upstream connector is
    /// created on the bank supporting upstream configurations if the hardware reports an upstream link width,
    /// followed by the downstream connectors of every bank.
    /// </para></remarks>
    public sealed class ReconfigurableMxiSecondaryCreationService : SecondaryCreationService<ISystemApiBackEnd>
    {
        /// <inheritdoc />
        public override void CreateContentForResource(ISystemApiBackEnd backEnd, IDiscoveryResource resource, IDiscoverySecondaryCreationContext context)
        {
            IReadOnlyPropertyBag bag = backEnd.GetBagForResource(resource);

            SysProperty linkWidthPerSegment = bag.GetPropertyOrDefault(MxiAttributeTag.LinkWidthPerSegment, 0);
            // A missing or zero segment width ends processing here. This also keeps the later
            // divisions by linkWidthPerSegment from dividing by zero.
            if (linkWidthPerSegment == 0)
            {
                return;
            }

            ISystemModelContent content = context.GetAssociatedContentForResource(resource);

            // Clearing first makes rediscovery replace the connectors from an earlier pass instead
            // of adding to them.
            ClearExistingReconfigurablePorts(context, content);
            CreateReconfigurablePorts(context, content, bag, resource, (int)linkWidthPerSegment);
        }

        private static void ClearExistingReconfigurablePorts(IDiscoverySecondaryCreationContext context, ISystemModelContent content)
        {
            foreach (ISystemModelContent connector in content.SelfAndDescendantContent.OfKind<ReconfigurableMxiConnectorKind>())
            {
                context.RemoveSecondaryContent(connector);
            }
        }

        private static void CreateReconfigurablePorts(IDiscoveryCreationContext context, ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryResource resource, int linkWidthPerSegment)
        {
            List<IProcess> banks = content.SelfAndDescendantContent
                .OfKind<ReconfigurableMxiBankKind>()
                .Cast<IProcess>()
                .ToList();

            // The offset counts segments from the start of a bank. The upstream connector, if
            // created, reserves its space first, and downstream connectors on the first bank start
            // after it.
            int offset = 0;

            SysProperty upstreamPortLinkWidth = bag.GetPropertyOrDefault(MxiAttributeTag.UpstreamPortLinkWidthActual, 0);
            if ((int)upstreamPortLinkWidth > 0)
            {
                CreateUpstreamPort(context, banks, bag, resource, linkWidthPerSegment, ref offset);
            }

            AssertValidOffset(banks, offset);

            CreateDownstreamPorts(context, banks, bag, resource, linkWidthPerSegment, offset);
        }

        private static void CreateUpstreamPort(IDiscoveryCreationContext context, IEnumerable<IProcess> banks, IReadOnlyPropertyBag bag, IDiscoveryResource resource, int linkWidthPerSegment, ref int offset)
        {
            // Picks the first bank flagged as supporting upstream configurations. The assert flags
            // the case where no bank is flagged, in which case upstreamBank reaches BuildConnector
            // as null.
            IProcess upstreamBank = banks.FirstOrDefault(bank => ((ISystemModelContent)bank).GetValue<bool>(MxiSymbols.SupportsUpstreamConfigurations));
            Log.Assert(347620896, upstreamBank != null, "Reconfigurable MXI hardware specifying ConnectsToMxiLinkName should support upstream configurations.");

            ConnectorConfiguration configuration = CreateUpstreamConfiguration(bag, linkWidthPerSegment, ref offset);
            var connector = (IProcess)ReconfigurableMxiConnectorBuilder.BuildConnector(context, configuration, upstreamBank);

            context.AssociateResourceWithExistingContent(resource, (ISystemModelContent)connector, FormattableString.Invariant($"{bag.GetDiscoveryAddressItemUniqueName()}-UpstreamConnector"));
        }

        private static ConnectorConfiguration CreateUpstreamConfiguration(IReadOnlyPropertyBag bag, int linkWidthPerSegment, ref int offset)
        {
            SysProperty width = bag.GetPropertyOrDefault(MxiAttributeTag.UpstreamPortLinkWidthActual, 0);
            // With 4 per segment, an actual width of 8 and a maximum of 16, the connector spans 2
            // segments at the current offset, then the offset advances by 4. This reserves room
            // for the widest configuration; the maximum defaults to the actual width.
            int segments = (int)width / linkWidthPerSegment;

            var configuration = new ConnectorConfiguration(ConnectorDirection.Upstream, segments, offset);

            SysProperty maxWidth = bag.GetPropertyOrDefault(MxiAttributeTag.UpstreamPortLinkWidthMax, (int)width);
            offset += (int)maxWidth / linkWidthPerSegment;

            return configuration;
        }

        private static void CreateDownstreamPorts(IDiscoveryCreationContext context, IReadOnlyCollection<IProcess> banks, IReadOnlyPropertyBag bag, IDiscoveryResource resource, int linkWidthPerSegment, int offset)
        {
            // Not all bags may contain the following properties, most notably IO Port connectors.
            int currentIndex = 0;
            // ProvidesPortCount bounds how many indexed width tags are read. A missing count
            // defaults to 0 and creates no downstream ports.
            SysProperty maxPortCount = bag.GetPropertyOrDefault(MxiAttributeTag.ProvidesPortCount, 0);

            foreach (ISystemModelContent bank in banks)
            {
                int availableLinkWidth = bank.GetValue<int>(MxiSymbols.AvailableLinkWidth);
                // The loop for a bank stops at its AvailableLinkWidth or once every port index is
                // used. currentIndex is not reset, so port indexes keep counting across banks.
                while (offset < availableLinkWidth && currentIndex < (int)maxPortCount)
                {
                    ConnectorConfiguration configuration = CreateDownstreamConfiguration(bag, currentIndex, linkWidthPerSegment, ref offset);
                    // A zero-width configuration creates no connector but still uses up its index.
                    // The offset moves only if a maximum width tag is present.
                    if (configuration.Width > 0)
                    {
                        var connector = (IProcess)ReconfigurableMxiConnectorBuilder.BuildConnector(context, configuration, (IProcess)bank);

                        // The per-device port index is stored on the connector, matching the index
                        // in its association name.
                        context.SetValue(connector, MxiSymbols.DownstreamPortIndex, currentIndex);
                        context.AssociateResourceWithExistingContent(resource, connector, FormattableString.Invariant($"{bag.GetDiscoveryAddressItemUniqueName()}-DownstreamConnector{currentIndex}"));
                    }

                    currentIndex++;
                }

                // Every bank gets its own ports, so the offset starts over for the next bank.
                offset = 0;
            }
        }

        private static void AssertValidOffset(IEnumerable<IProcess> banks, int offset)
        {
            // An offset of 0 means no upstream connector reserved space. That is expected only
            // when no bank supports upstream configurations.
            if (offset == 0)
            {

                bool upstreamBankFound = banks.Any(bank => ((ISystemModelContent)bank).GetValue<bool>(MxiSymbols.SupportsUpstreamConfigurations));
                Log.Assert(4141721772, !upstreamBankFound, "MXI hardware supporting upstream configurations should not create downstream ports at offset 0.");
            }
        }

        private static ConnectorConfiguration CreateDownstreamConfiguration(IReadOnlyPropertyBag bag, int tagOffset, int linkWidthPerSegment, ref int offset)
        {
            // Each port index selects its own tag by adding it to the first actual-width tag; the
            // maximum-width tags are indexed the same way below.
            SysProperty width = bag.GetPropertyOrDefault(MxiAttributeTag.ProvidesMxiLWidthActual0 + tagOffset, 0);
            int segments = (int)width / linkWidthPerSegment;

            var configuration = new ConnectorConfiguration(ConnectorDirection.Downstream, segments, offset);

            SysProperty maxWidth = bag.GetPropertyOrDefault(MxiAttributeTag.ProvidesMxiLWidthMax0 + tagOffset, (int)width);
            offset += (int)maxWidth / linkWidthPerSegment;

            return configuration;
        }
    }
}
