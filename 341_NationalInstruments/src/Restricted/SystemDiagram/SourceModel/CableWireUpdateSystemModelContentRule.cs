/*
 * Keeps the diagram's cable wires and the system model's channels in step after a transaction.
 * Execute first handles ports whose endpoint list was set, re-syncing the wire contents mapped to
 * each rooted channel. It then handles cable wires flagged by a CheckCableTag or by any property
 * change: it drops a channel whose endpoints no longer match the wire's connected ports, then
 * attaches a shared or newly created channel. Both passes write through the
 * SystemDiagramDefinition's AddMapping and RemoveMapping, and channels are created and removed
 * through its system model facade.
 */
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
	/// <summary>
	/// When a cable is broken or joined, the channles need to be removed or added accordingly.
	/// </summary>
	internal class CableWireUpdateSystemModelContentRule : FilteredRule
	{
		public CableWireUpdateSystemModelContentRule(SystemDiagramDefinition definition)
		{
			_facade = definition.SystemModelFacade;
			_contentManager = definition;
		}

		public override void Execute(IProvideFilteredTransactionCaches provider)
		{
			// Endpoint changes are applied to the mappings before wire changes within the same
			// run.
			HandleChangedChannelEndpoints(provider);
			HandleChangedCableWires(provider);
		}

		private void HandleChangedChannelEndpoints(IProvideFilteredTransactionCaches provider)
		{
			// Takes list Set changes on the Endpoints property and keeps only the channels still
			// rooted in the model.
			var changedEndpointChannels = provider.QueryFilter<TypeFilteredTransactionCache>()
				.OfType<ListTransactionItem<Port>>()
				.Where(x => x.ChangeType == ListChangeType.Set && x.PropertyName == nameof(Port.Endpoints))
				.Select(x => x.TargetElement as IChannel)
				.Where(c => c.IsRooted());

			foreach (var channel in changedEndpointChannels)
			{
				UpdateCableWireForChangedChannel(channel);
			}
		}

		private void UpdateCableWireForChangedChannel(IChannel channel)
		{
			IEnumerable<ISystemDocumentContent> existingCableWires;
			// Only channels that already have mapped content are updated; a channel with no
			// mapping is left alone here.
			if (_contentManager.TryGetSystemDocumentContent(channel, out existingCableWires))
			{
				var service = channel.QueryService<ISystemDiagramWireService>().FirstOrDefault();
				// Without an ISystemDiagramWireService the updated set is empty, so every existing
				// mapping for the channel is removed below.
				var updatedCableWires = service?.TryCreateWireContent(channel) ?? Enumerable.Empty<ISystemDiagramContent>();

				// Set difference in both directions: existing {A,B} and updated {B,C} removes A,
				// adds C and leaves B untouched.
				var removedCableWires = existingCableWires.Where(x => !updatedCableWires.Contains(x));
				var addedCableWires = updatedCableWires.Where(x => !existingCableWires.Contains(x));

				foreach (var removedCableWire in removedCableWires) { _contentManager.RemoveMapping(channel, removedCableWire); }
				foreach (var addedCableWire in addedCableWires) { _contentManager.AddMapping(channel, addedCableWire); }
			}
		}

		private void HandleChangedCableWires(IProvideFilteredTransactionCaches provider)
		{
			var changedWires = GetChangedCableWires(provider);
			foreach (var wire in changedWires) { UpdateChannelForChangedCableWire(wire); }
		}

		private static IEnumerable<CableWire> GetChangedCableWires(IProvideFilteredTransactionCaches provider)
		{
			var typeFilter = provider.QueryFilter<TypeFilteredTransactionCache>();
			var changedByCheckCableTag = typeFilter.OfType<TagTransactionItem>()
				.Select(transactionItem => transactionItem.Tag).OfType<CheckCableTag>()
				.Select(tag => tag.Cable);

			var changedByPropertyChange = typeFilter.OfType<PropertyTransactionItem>()
				.Select(change => change.TargetElement).OfType<CableWire>();

			// Union drops duplicates, so a wire that is both tagged and changed by a property is
			// handled once.
			return changedByCheckCableTag.Union(changedByPropertyChange);
		}

		private void UpdateChannelForChangedCableWire(CableWire wire)
		{
			// Materialized once because the list is both tested and indexed below.
			var connectedPorts = GetConnectedPortsOnWire(wire).ToList();
			// A stale channel is unmapped, removed from the system model if still rooted, and
			// detached so the next block can assign one.
			if (ExistingChannelIsInvalid(wire.Channel, connectedPorts))
			{
				_contentManager.RemoveMapping(wire.Channel, wire);
				if (wire.Channel.IsRooted()) { _facade.RemoveContent(wire.Channel); }
				wire.Channel = null;
			}

			// A wire needs at least two connected ports to carry a channel; with zero or one ports
			// it stays without one.
			if (wire.Channel == null && connectedPorts.Count > 1)
			{
				var connectedChannel = connectedPorts[0].Channel;
				Log.Assert(2569184932u, connectedPorts.All(p => p.Channel == connectedChannel), "The ports to connect must either be connected to the same channel or not connected at all.");
				// Reuses the channel the ports already share; if the first port has none, a root
				// channel is created for all of the ports.
				wire.Channel = connectedChannel ?? CreateChannelForPorts(connectedPorts);
				_contentManager.AddMapping(wire.Channel, wire);
			}
		}

		private IEnumerable<IPort> GetConnectedPortsOnWire(CableWire wire)
		{
			// An unrooted wire reports no ports, which makes any existing channel invalid and
			// blocks creating a new one.
			return wire.Rooted ? wire.ConnectedWireableTerminals.OfType<ISystemDiagramTerminal>().Select(t => t.BackingPort) : Enumerable.Empty<IPort>();
		}

		private bool ExistingChannelIsInvalid(IChannel channel, IReadOnlyList<IPort> portsToConnect)
		{
			if (channel == null) { return false; }

			// Invalid when the channel is unrooted, fewer than two ports remain, or the ports do
			// not match the channel's endpoints as compared by UnorderedEquals.
			return !channel.IsRooted() || portsToConnect.Count < 2 || !portsToConnect.UnorderedEquals(channel.Endpoints);
		}

		private IChannel CreateChannelForPorts(IReadOnlyList<IPort> portsToConnect)
		{
			// The cable catalog name is taken from the first port only.
			var catalogName = CableMetadata.GetAssociatedCableCatalogName(portsToConnect[0]);
			return _facade.CreateRootChannel(catalogName, portsToConnect);
		}

		private IFacade _facade;

		private SystemDiagramDefinition _contentManager;
	}
}
