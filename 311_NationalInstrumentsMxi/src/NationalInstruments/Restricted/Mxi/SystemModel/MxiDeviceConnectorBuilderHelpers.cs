/*
 * Keeps MXI connectors and their cable connections across a model swap and draws icons for
 * reconfigurable connectors. Before the swap, PreModelSwap records each bank configurator and, for
 * each existing connector configuration whose first port is cabled, the other endpoints of that
 * cable. After the swap, PostModelSwap finds the new bank with the same name, re-adds the old
 * connectors, and Reconnect rebuilds each recorded cable onto the new port. The memento passed
 * between the two calls is the only shared state. Recorded endpoints are found again by value
 * equality of ConnectorConfiguration, which compares direction, width, offset, total width and
 * start index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Core;
using NationalInstruments.Mxi.SystemModel;

namespace NationalInstruments.Restricted.Mxi.SystemModel
{
    internal class MxiModelSwapCustomizationService : ModelSwapCustomizationService
    {
        public override object PreModelSwap(IProcess originalProcess)
        {
            var bankConfigurators = MxiDeviceConnectorConfigurator.GetFor(originalProcess).BankConfigurators;
            var channelEndpoints = new Dictionary<ConnectorConfiguration, IReadOnlyList<IPort>>();
            foreach (var bankConfigurator in bankConfigurators)
            {
                foreach (var existingConfiguration in bankConfigurator.ExistingConnectors)
                {
                    // Only the connector's first port is examined, so a connector with no ports
                    // makes First throw here.
                    var oldPort = GetMatchingPort(bankConfigurator, existingConfiguration);
                    // Unconnected ports are skipped; nothing is recorded for them, and after the
                    // swap they are re-added without a cable.
                    if (oldPort.Channel is { } channel)
                    {
                        // The old port itself is excluded. The list is materialized now because
                        // the channel is changed or removed later.
                        var otherEndpoints = channel.Endpoints.Where(x => x != oldPort).ToList();
                        channelEndpoints[existingConfiguration] = otherEndpoints;
                    }
                }
            }

            return new MxiMemento(bankConfigurators, channelEndpoints);
        }

        private IPort GetMatchingPort(MxiBankConfigurator configurator, ConnectorConfiguration configuration)
        {
            return configurator.GetMatchingConnector(configurator.BankContent, configuration).Ports.First();
        }

        public override void PostModelSwap(IProcess newProcess, object memento)
        {
            var mxiMemento = (MxiMemento)memento;
            var bankConfigurators = MxiDeviceConnectorConfigurator.GetFor(newProcess).BankConfigurators;
            foreach (var preSwapBank in mxiMemento.PreSwapBanks)
            {
                // New banks are matched to old ones by name. If several share a name, the first
                // wins, and an old bank with no match is dropped silently.
                var matchingPostSwapBank = bankConfigurators.FirstOrDefault(
                    b => b.BankContent.Name.Equals(preSwapBank.BankContent.Name));
                if (matchingPostSwapBank is null)
                {
                    continue;
                }

                matchingPostSwapBank.AddConnectorsFromBank(
                    preSwapBank,
                    (configuration, port) =>
                    {
                        // Only configurations that had a cable with at least one other endpoint
                        // are reconnected. The lookup works across processes because keys compare
                        // by value.
                        if (mxiMemento.PreSwapChannelEndpoints.TryGetValue(configuration, out IReadOnlyList<IPort> otherEndPoints) && otherEndPoints.Any())
                        {
                            Reconnect(otherEndPoints, port);
                        }
                    });
            }
        }

        private void Reconnect(IEnumerable<IPort> otherPreSwapEndpoints, IPort newEndpoint)
        {
            var anOtherEndpoint = otherPreSwapEndpoints.FirstOrDefault();
            // The old channel is reached through any remaining endpoint, since every endpoint in
            // the list belonged to the same cable.
            var preSwapChannel = anOtherEndpoint?.Channel;
            var systemFacade = (ISystemFacade)newEndpoint.FindSystemModelFacade();
            if (preSwapChannel != null)
            {
                systemFacade.RemoveContent(preSwapChannel);
            }

            // Endpoint order follows direction: an upstream connector goes first and a downstream
            // one last, for example [new, A] versus [A, new].
            var endpoints = newEndpoint.IsConnectorUpstream()
                    ? otherPreSwapEndpoints.Prepend(newEndpoint)
                    : otherPreSwapEndpoints.Append(newEndpoint);

            // The new cable reuses the catalog type of the old one, read from the first recorded
            // endpoint.
            var cableCatalogName = CableMetadata.GetAssociatedCableCatalogName(anOtherEndpoint);
            systemFacade.CreateRootChannel(cableCatalogName, endpoints);
        }

        private class MxiMemento
        {
            public IReadOnlyList<MxiBankConfigurator> PreSwapBanks { get; }

            public IReadOnlyDictionary<ConnectorConfiguration, IReadOnlyList<IPort>> PreSwapChannelEndpoints { get; private set; }

            public MxiMemento(IEnumerable<MxiBankConfigurator> preSwapBanks, IReadOnlyDictionary<ConnectorConfiguration, IReadOnlyList<IPort>> preSwapChannelEndpoints)
            {
                // The bank list is copied so later changes to the source enumeration do not alter
                // the memento.
                PreSwapBanks = preSwapBanks.ToList();
                PreSwapChannelEndpoints = preSwapChannelEndpoints;
            }
        }
    }

    internal class ReconfigurableMxiConnectorIconService : SystemDiagramIconService
    {
        public override bool HasCustomIcon(ISystemModelContent systemModelContent)
        {
            // The custom icon applies only to content that has a reconfigurable MXI bank among its
            // ancestors.
            return systemModelContent.AncestorContent.OfKind<ReconfigurableMxiBankKind>().Any();
        }

        public override PlatformImage GetPartsViewIcon(ISystemModelContent content, PlatformBrush preferredMaskBrush)
        {
            var deviceConnectorConfigurator = MxiDeviceConnectorConfigurator.GetFor(content);
            // FirstPortDisplayNumber turns the zero-based bank start index into a one-based label,
            // so a bank starting at index 4 shows port 5.
            return SystemDiagramReconfigurableConnectorImages.GetReconfigurableConnectorImage(new ReconfigurableConnectorInfo
            {
                Width = content.GetValue(MxiSymbols.AvailableLinkWidth),
                TotalWidth = deviceConnectorConfigurator.GetBankMaxWidth(content),
                Offset = content.GetValueOrProvidedSymbolDefault(MxiSymbols.LinkOffset),
                Direction = content.GetValue(NationalInstruments.SystemModel.Symbols.ConnectorDirection),
                FirstPortDisplayNumber = deviceConnectorConfigurator.GetBankStartIndex(content) + 1,
                Exists = true
            });
        }
    }
}
