using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Updates the system model content to reflect what the user has done with the cable wires and channels.
    /// </summary>
    internal sealed class CableWireUpdateSystemModelContentRule : FilteredRule
    {
        private readonly IFacade _facade;
        private readonly SystemDiagramDefinition _contentManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="CableWireUpdateSystemModelContentRule"/> class
        /// </summary>
        /// <param name="definition">The <see cref="SystemDiagramDefinition"/> the rule will
        /// work against</param>
        public CableWireUpdateSystemModelContentRule(SystemDiagramDefinition definition)
        {
            _facade = definition.SystemModelFacade;
            _contentManager = definition;
        }

        /// <summary>
        /// Executes the rule.
        /// </summary>
        public override void Execute(IProvideFilteredTransactionCaches provider)
        {
            // Channel endpoint changes are handled before cable wire changes, so wire mappings
            // already match their channels when wire edits are reconciled.
            HandleChangedChannelEndpoints(provider);
            HandleChangedCableWires(provider);
        }

        private void HandleChangedChannelEndpoints(IProvideFilteredTransactionCaches provider)
        {
            // Only rooted channels whose Endpoints list was modified are considered; unrooted
            // channels are being removed in this transaction and get no wire updates.
            IEnumerable<IChannel> changedChannels = provider.QueryFilter<TypeFilteredTransactionCache>()
                .OfType<ListTransactionItem<Port>>()
                .Where(x => x.ChangeType == ListChangeType.Modify && x.PropertyName == "Endpoints")
                .Select(x => x.TargetElement as IChannel)
                .Where(c => c.IsRooted());

            foreach (IChannel channel in changedChannels)
            {
                UpdateCableWireForChangedChannel(channel);
            }
        }

        private void UpdateCableWireForChangedChannel(IChannel channel)
        {
            // A channel with no mapped document content is skipped, so wires are only resynced for
            // channels already shown on the diagram.
            if (_contentManager.TryGetSystemDocumentContent(channel, out IEnumerable<ISystemDocumentContent> existingCableWires))
            {
                ISystemDiagramWireService wireService = channel.QueryService<ISystemDiagramWireService>().FirstOrDefault();
                // With no wire service the updated set is empty, so every existing mapping for the
                // channel is removed below.
                IEnumerable<ISystemDiagramContent> updatedCableWires = wireService?.TryCreateWireContent(channel) ?? Enumerable.Empty<ISystemDiagramContent>();

                // Mappings are diffed both ways, so content present in both sets keeps its mapping
                // untouched and is not re-added.
                foreach (ISystemDocumentContent removedContent in existingCableWires.Where(x => !updatedCableWires.Contains(x)))
                {
                    _contentManager.RemoveMapping(channel, removedContent);
                }

                foreach (ISystemDiagramContent newContent in updatedCableWires.Where(x => !existingCableWires.Contains(x)))
                {
                    _contentManager.AddMapping(channel, newContent);
                }
            }
        }

        private void HandleChangedCableWires(IProvideFilteredTransactionCaches provider)
        {
            foreach (CableWire wire in GetChangedCableWires(provider))
            {
                UpdateChannelForChangedCableWire(wire);
            }
        }

        /// <summary>
        /// Gets the cable wires that have been changed since the last validation pass using the given cache
        /// </summary>
        private static IEnumerable<CableWire> GetChangedCableWires(IProvideFilteredTransactionCaches provider)
        {
            TypeFilteredTransactionCache cache = provider.QueryFilter<TypeFilteredTransactionCache>();

            // The cable wires changed by virtue of the "Check Cable" menu command
            IEnumerable<CableWire> wiresForTags = cache.OfType<TagTransactionItem>()
                .Select(transactionItem => transactionItem.Tag)
                .OfType<CheckCableTag>()
                .Select(tag => tag.Cable);

            // The cable wires changed directly (this includes wires moved between channels)
            IEnumerable<CableWire> wiresForProperties = cache.OfType<PropertyTransactionItem>()
                .Select(change => change.TargetElement)
                .OfType<CableWire>();

            // Why wouldn't I use the TransactionItem.ChainedTransactionItems here? Because
            // the ChainedTransactionItems list is a list all previous chained transaction items
            // not just the ones that haven't been converged on during convergence validation.
            return wiresForTags.Union(wiresForProperties);
        }

        /// <summary>
        /// Reconciles a wire's channel with the ports at its ends: first drop a channel that no
        /// longer fits, then attach or create one when at least two ports are connected.
        /// </summary>
        private void UpdateChannelForChangedCableWire(CableWire wire)
        {
            // If a port is still rooted when coming into this function then its
            // parent is either a SystemHardware or a CablingAdapter. If its not rooted,
            // then its being deleted in this particular transaction
            List<IPort> portsToConnect = GetConnectedPortsOnWire(wire).ToList();

            // If the existing channel no longer fits with what the user is trying to
            // do then remove the channel
            if (ExistingChannelIsInvalid(wire.Channel, portsToConnect))
            {
                // The mapping is removed before the channel itself, so the content manager never
                // holds a mapping to content the facade has already deleted.
                _contentManager.RemoveMapping(wire.Channel, wire);

                // ISSUE : This check is here because we can't anticipate what external client
                // programmatically unrooted parts as well. If we could anticipate this task
                // then this code could be removed.
                if (wire.Channel.IsRooted())
                {
                    _facade.RemoveContent(wire.Channel);
                }
                // Clearing the channel here lets the next step attach a replacement in the same
                // pass.
                wire.Channel = null;
            }

            // If there is no existing channel and there is something connected on the
            // bottom of the wire then a new channel needs to be created
            if (wire.Channel == null && portsToConnect.Count > 1)
            {
                // Either every port already shares one channel, which is reused, or none has a
                // channel, so a new one is created from the port list.
                var connectedChannel = portsToConnect[0].Channel;
                Log.Assert(0x9922A6A4, portsToConnect.All(p => p.Channel == connectedChannel),
                    "The ports to connect must either be connected to the same channel or not connected at all.");

                // we could be connecting to an unconnected port, so create a channel for it
                wire.Channel = connectedChannel ?? CreateChannelForPorts(portsToConnect);
                _contentManager.AddMapping(wire.Channel, wire);
            }
        }

        /// <summary>
        /// Gets the ports connected to the bottom of the wire
        /// </summary>
        private IEnumerable<IPort> GetConnectedPortsOnWire(CableWire wire)
        {
            // An unrooted wire is being deleted, so it reports no ports, and any existing channel
            // is then judged invalid.
            if (!wire.Rooted)
            {
                return Enumerable.Empty<IPort>();
            }
            return wire.ConnectedWireableTerminals
                .OfType<ISystemDiagramTerminal>()
                .Select(t => t.BackingPort);
        }

        /// <summary>
        /// Determines if the existing set of ports in <paramref name="portsToConnect"/> still
        /// properly fit the requirements to use <paramref name="channel"/>
        /// </summary>
        /// <param name="channel">The existing channel for <paramref name="portsToConnect"/></param>
        /// <param name="portsToConnect">The ports that the user wishes to connect to</param>
        /// <returns><c>true</c> if the channel is no longer valid, <c>false</c> otherwise</returns>
        private bool ExistingChannelIsInvalid(IChannel channel, IReadOnlyList<IPort> portsToConnect)
        {
            // A wire with no channel never needs one removed; the caller decides separately
            // whether to create one.
            if (channel == null)
            {
                return false;
            }

            // The channel is invalid once it is unrooted, once fewer than two ports remain, or
            // once its endpoints differ from the wire's ports in any order; for example ports {A,
            // B} against endpoints {B, A} still match.
            return !channel.IsRooted()
                || portsToConnect.Count < 2
                || !portsToConnect.UnorderedEquals(channel.Endpoints);
        }

        private IChannel CreateChannelForPorts(IReadOnlyList<IPort> portsToConnect)
        {
            // The cable catalog name comes from the first port only; the caller guarantees at
            // least two ports.
            XName associatedCableCatalogName = CableMetadata.GetAssociatedCableCatalogName(portsToConnect[0]);
            return _facade.CreateRootChannel(associatedCableCatalogName, portsToConnect);
        }
    }
}
