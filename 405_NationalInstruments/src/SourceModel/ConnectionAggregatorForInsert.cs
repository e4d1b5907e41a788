/*
 * Works out which connections to make when a node is dropped onto a wire segment. Providers come
 * lazily from the composition host and are filtered by whether their metadata names the node's
 * envoy's model definition type, or names none. The provider scoring highest for terminals
 * supplies the first connection on the given segment. Then every suitable provider, highest
 * additional-connection score first, may report more into one shared InsertionContext. That
 * context lists unconnected wires and terminals around the insertion point and drops each one as a
 * connection claims it, so later providers only see what earlier ones left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    internal class ConnectionAggregatorForInsert
    {
        private IEnumerable<Lazy<IConnectionProviderForInsert, IConnectionProviderForInsertMetadata>> _connectionProviders;
        /// <summary>
        /// Queried from the host on first use and cached in the field; the Lazy wrappers let
        /// metadata be filtered before any provider Value is read.
        /// </summary>
        private IEnumerable<Lazy<IConnectionProviderForInsert, IConnectionProviderForInsertMetadata>> ConnectionProviders
        {
            get
            {
                if (_connectionProviders == null)
                {
                    _connectionProviders = Host.GetExports<IConnectionProviderForInsert, IConnectionProviderForInsertMetadata>();
                }
                return _connectionProviders;
            }
        }

        private ICompositionHost Host { get; }

        public ConnectionAggregatorForInsert(ICompositionHost host)
        {
            Host = host;
        }

        public IEnumerable<ConnectionForInsert> GetConnectionsForInsert(Node node, WireSegment wireSegment)
        {
            // Fails before touching the model: node terminals, wires and envoys are all read
            // below, so the caller must hold the model read lock or be inside a transaction.
            if (!node.TransactionRecruiter.CheckReadAccess())
            {
                throw new System.InvalidOperationException("The model must be read under its lock (AcquireModelReadLock, or inside a transaction).");
            }
            // The context captures available wires and terminals now, before any connection is
            // reported.
            var insertionContext = new InsertionContext(node, wireSegment);

            // Order matters: the first connection removes its wire and terminals from the context,
            // so the providers run next cannot claim them again.
            ReportFirstConnectionForInsert(node, wireSegment, insertionContext);
            ReportAdditionalConnectionsForInsert(node, insertionContext);
            return insertionContext.Connections;
        }

        private void ReportFirstConnectionForInsert(Node node, WireSegment wireSegment, InsertionContext insertionContext)
        {
            // The chosen provider's pair may have a null side when its selector found no match;
            // the next line fills such gaps.
            var terminals = FindBestMatchTerminalProvider(node).GetTerminalsForInsert(node, wireSegment);
            terminals = EnsureTerminalsAreAssignedIfAvailable(terminals, node);
            insertionContext.ReportConnection(new ConnectionForInsert(wireSegment, terminals));
        }

        /// <summary>
        /// Keeps each side the provider chose and otherwise falls back to the node's first terminal
        /// in that direction; for example, a pair with only an output chosen gets the node's first
        /// input terminal, and a side stays null if the node has no terminal of that direction.
        /// </summary>
        private InputOutputTerminalPair EnsureTerminalsAreAssignedIfAvailable(InputOutputTerminalPair terminals, Node node)
        {
            var inputTerminal = terminals.InputTerminal
                                ?? node.Terminals.FirstOrDefault(x => x.Direction == Direction.Input);
            var outputTerminal = terminals.OutputTerminal
                                 ?? node.Terminals.FirstOrDefault(x => x.Direction == Direction.Output);
            return new InputOutputTerminalPair(inputTerminal, outputTerminal);
        }

        private void ReportAdditionalConnectionsForInsert(Node node, InsertionContext insertionContext)
        {
            // All suitable providers are called, including ones scoring NoMatch and the one that
            // chose the terminals; the score only decides which provider claims available items
            // first.
            var providers = GetProvidersSortedByMatchScoreForAdditionalConnection(node);
            foreach (var provider in providers)
            {
                provider.ReportAdditionalConnections(insertionContext);
            }
        }

        private IConnectionProviderForInsert FindBestMatchTerminalProvider(Node node)
        {
            var suitableProviders = GetSuitableProvidersForNode(node);
            // OrderByDescending is stable, so among equal scores export order wins; First() throws
            // InvalidOperationException when no provider suits the node.
            return SortByMatchScoreForTerminals(suitableProviders, node).First();
        }

        private IEnumerable<IConnectionProviderForInsert> GetProvidersSortedByMatchScoreForAdditionalConnection(Node node)
        {
            var suitableProviders = GetSuitableProvidersForNode(node);
            return SortByMatchScoreForAdditionalConnections(suitableProviders, node);
        }

        private IEnumerable<IConnectionProviderForInsert> GetSuitableProvidersForNode(Node node)
        {
            return
                ConnectionProviders
                .Where(p => ProviderIsSuitableForEnvoy(p, (Envoy)node.ElementServices.ServiceScope))
                .Select(p => p.Value);
        }

        private IEnumerable<IConnectionProviderForInsert> GetSuitableProvidersForEnvoy(IEnumerable<Lazy<IConnectionProviderForInsert, IConnectionProviderForInsertMetadata>> providers, Envoy envoy)
        {
            return
                providers
                    .Where(p => ProviderIsSuitableForEnvoy(p, envoy))
                    .Select(p => p.Value);
        }

        private bool ProviderIsSuitableForEnvoy(Lazy<IConnectionProviderForInsert, IConnectionProviderForInsertMetadata> provider, Envoy envoy)
        {
            // A provider whose metadata type is null or empty applies to every envoy and skips the
            // keyword comparison.
            if (provider.SupportsAllModelDefinitionTypes())
            {
                return true;
            }

            var supportedDefinitionType = provider.Metadata.SupportedModelDefinitionType;
            var namespaceName = provider.Metadata.NamespaceName;
            // The keyword pairs the type name with its namespace, and a match on either the
            // envoy's own or its overriding definition type is enough.
            var metadataKeyword = new BindingKeyword(supportedDefinitionType, namespaceName);
            return metadataKeyword == envoy.ModelDefinitionType
                   || metadataKeyword == envoy.OverridingModelDefinitionType;
        }

        private IEnumerable<IConnectionProviderForInsert> SortByMatchScoreForTerminals(IEnumerable<IConnectionProviderForInsert> providers, Node node)
        {
            return providers.OrderByDescending(p => p.GetMatchScoreForTerminals(node));
        }

        private IEnumerable<IConnectionProviderForInsert> SortByMatchScoreForAdditionalConnections(IEnumerable<IConnectionProviderForInsert> providers, Node node)
        {
            return providers.OrderByDescending(p => p.GetMatchScoreForAdditionalConnections(node));
        }

        /// <summary>
        /// Shared state handed to providers: the sets of unclaimed wires, inputs and outputs plus
        /// the connections reported so far, with helpers that look up single items by data type and
        /// find neighbours of the insertion wire.
        /// </summary>
        private class InsertionContext : IInsertionContext
        {
            public Node Node { get; }
            public IReadOnlyCollection<Wire> AvailableWires => _availableWires;
            public IReadOnlyCollection<Terminal> AvailableInputs => _availableInputs;
            public IReadOnlyCollection<Terminal> AvailableOutputs => _availableOutputs;
            public IReadOnlyCollection<ConnectionForInsert> Connections => _connections;

            /// <summary>
            /// Hash sets make removal in ReportConnection a direct lookup and collapse duplicates.
            /// </summary>
            private HashSet<Wire> _availableWires = new HashSet<Wire>();
            private HashSet<Terminal> _availableInputs = new HashSet<Terminal>();
            private HashSet<Terminal> _availableOutputs = new HashSet<Terminal>();
            private List<ConnectionForInsert> _connections = new List<ConnectionForInsert>();
            private WireSegment _insertionWireSegment;

            public InsertionContext(Node insertedNode, WireSegment wireSegment)
            {
                Node = insertedNode;
                _insertionWireSegment = wireSegment;

                Node upstreamNode;
                // When the insertion wire does not have exactly one source node, all three
                // available sets stay empty, so providers can still report connections but every
                // type lookup finds nothing.
                if (!TryGetSingleUpstreamNode(wireSegment.Wire, out upstreamNode))
                {
                    return;
                }

                var availableWires = GetAvailableWires(upstreamNode);
                // Only unconnected terminals of the inserted node are offered, so type lookups
                // never return a terminal that is already wired.
                var availableInputTerminals = from t in insertedNode.InputTerminals
                                              where !t.Connected
                                              select t;
                var availableOutputProviders = from t in insertedNode.OutputTerminals
                                               where !t.Connected
                                               select t;
                _availableWires.AddRange(availableWires);
                _availableInputs.AddRange(availableInputTerminals);
                _availableOutputs.AddRange(availableOutputProviders);
            }

            private IEnumerable<Wire> GetAvailableWires(Node upstreamNode)
            {
                // For a structure, its outputs on the insertion wire's diagram are border node
                // terminals rather than the structure's own OutputTerminals, so those are gathered
                // instead.
                var structure = upstreamNode as Structure;
                IEnumerable<Terminal> outputTerminalsOnDiagram;
                if (structure != null)
                {
                    outputTerminalsOnDiagram = GetBorderOutputTerminalsOnDiagram(structure, _insertionWireSegment.Wire.OwningDiagram);
                }
                else
                {
                    outputTerminalsOnDiagram = upstreamNode.OutputTerminals;
                }
                // Maps each connected output to whatever it connects to and keeps only the Wire
                // results, giving the wires leaving the upstream node on that diagram.
                var connectedOutputTerminals = from t in outputTerminalsOnDiagram
                                               where t.Connected
                                               select t.ConnectedTerminal.Connectable;
                return connectedOutputTerminals.OfType<Wire>();
            }

            private IEnumerable<Terminal> GetBorderOutputTerminalsOnDiagram(Structure structure, Diagram diagram)
            {
                return from t in structure.BorderNodes.SelectMany(b => GetTerminalsOnDiagram(b, diagram))
                       where t.Direction == Direction.Output
                       select t;
            }

            private IEnumerable<Terminal> GetTerminalsOnDiagram(BorderNode borderNode, Diagram diagram)
            {
                return from t in borderNode.BorderNodeTerminals
                       where t.Diagram == diagram
                       select t;
            }

            /// <summary>
            /// Needs both an input and an output to pass the single-element lookup for this type;
            /// the input is checked first.
            /// </summary>
            public bool TryGetSingleAvailableTerminalPairOfType(ValriTor type, out InputOutputTerminalPair terminals)
            {
                return TryGetSingleTerminalPairOfType(AvailableInputs, AvailableOutputs, type, out terminals);
            }

            public bool TryGetSingleAvailableWireOfType(ValriTor type, out Wire wire)
            {
                wire = null;
                return EnumerableHelper.TryGetSingleElement(
                    from w in AvailableWires
                    where w.DataType == type
                    select w,
                    out wire);
            }

            /// <summary>
            /// Ignores success; on failure the result is InputOutputTerminalPair.Empty, so callers
            /// must check for it themselves.
            /// </summary>
            public InputOutputTerminalPair GetSingleAvailableTerminalPairOfType(ValriTor type)
            {
                InputOutputTerminalPair terminals;
                TryGetSingleAvailableTerminalPairOfType(type, out terminals);
                return terminals;
            }

            /// <summary>
            /// Returns whatever TryGetSingleElement left in the out value, even when the lookup
            /// fails.
            /// </summary>
            public Wire GetSingleAvailableWireOfType(ValriTor type)
            {
                Wire wire;
                TryGetSingleAvailableWireOfType(type, out wire);
                return wire;
            }

            /// <summary>
            /// Connections keep report order; removing a wire or terminal that is absent or null
            /// leaves that set unchanged, so a connection touching only some of the available items
            /// still clears the ones it does touch.
            /// </summary>
            public void ReportConnection(ConnectionForInsert connection)
            {
                _connections.Add(connection);
                _availableWires.Remove(connection.WireSegment.Wire);
                _availableInputs.Remove(connection.InputTerminal);
                _availableOutputs.Remove(connection.OutputTerminal);
            }

            public bool TryGetSingleUpstreamNodeForInsertionWire(out Node upstreamNode)
            {
                return TryGetSingleUpstreamNode(_insertionWireSegment.Wire, out upstreamNode);
            }

            /// <summary>
            /// Each downstream terminal's connected terminal is walked up to its nearest Node;
            /// terminals with no such ancestor are dropped.
            /// </summary>
            public IEnumerable<Node> GetDownstreamNodesForInsertionWire()
            {
                return from t in _insertionWireSegment.GetDownstreamOutputTerminalsFromWireSegment()
                       select t.ConnectedTerminal.GetFirstSelfAndAncestorOfType<Node>()
                       into n where n != null select n;
            }

            /// <summary>
            /// Gives a node only when the wire has a single output terminal and that terminal's
            /// connected side lies under a Node.
            /// </summary>
            public bool TryGetSingleDownstreamNode(Wire wire, out Node downstreamNode)
            {
                downstreamNode = null;
                Terminal terminal;
                if (!EnumerableHelper.TryGetSingleElement(wire.OutputTerminals, out terminal))
                {
                    return false;
                }
                downstreamNode = terminal.ConnectedTerminal.GetFirstSelfAndAncestorOfType<Node>();
                return downstreamNode != null;
            }

            /// <summary>
            /// Anchors the lookup at the terminal's hotspot on its diagram; a horizontal segment
            /// nearest that point is preferred, else the nearest segment of any orientation.
            /// </summary>
            public WireSegment GetWireSegmentForConnection(Wire wire, WireableTerminal terminal)
            {
                var diagramPoint = new DiagramPoint(terminal.Diagram, terminal.HotspotDiagramPoint.Point);

                WireSegment wireSegment;
                if (!TryGetClosestOrthogonalHorizontalWireSegment(wire, diagramPoint, out wireSegment))
                {
                    wireSegment = GetClosestWireSegment(wire, diagramPoint);
                }
                return wireSegment;
            }

            private bool TryGetClosestOrthogonalHorizontalWireSegment(Wire wire, DiagramPoint diagramPoint, out WireSegment wireSegment)
            {
                wireSegment = null;
                // A search radius of float.MaxValue takes in every near child of the wire, sorted
                // nearest first; the loop stops at the first horizontal segment.
                var children = from c in wire.GetNearWireChildren(diagramPoint, float.MaxValue, true)
                               orderby c.Distance
                               select c;
                foreach (var child in children)
                {
                    wireSegment = child.Child as WireSegment;
                    if (wireSegment != null && wireSegment.Orientation == SpatialOrientation.Horizontal)
                    {
                        return true;
                    }
                }
                return false;
            }

            private WireSegment GetClosestWireSegment(Wire wire, DiagramPoint diagramPoint)
            {
                var children = from c in wire.GetNearWireChildren(diagramPoint, float.MaxValue, false)
                               where c.Child is WireSegment
                               orderby c.Distance
                               select c;
                // First() throws InvalidOperationException if the wire yields no WireSegment
                // children.
                return (WireSegment)children.First().Child;
            }

            private bool TryGetSingleUpstreamNode(Wire wire, out Node upstreamNode)
            {
                upstreamNode = null;
                // Checking for exactly one input terminal first keeps Single() in
                // GetSingleUpstreamNode from throwing; a wire with no source or several sources
                // yields false.
                if (!wire.InputTerminals.HasExactly(1))
                {
                    return false;
                }

                upstreamNode = GetSingleUpstreamNode(wire);
                return upstreamNode != null;
            }

            private Node GetSingleUpstreamNode(Wire wire)
            {
                return wire.InputTerminals.Single().ConnectedTerminal.GetFirstSelfAndAncestorOfType<Node>();
            }

            private static bool TryGetSingleTerminalPairOfType(IEnumerable<Terminal> inputTerminals, IEnumerable<Terminal> outputTerminals, ValriTor type,
                out InputOutputTerminalPair terminals)
            {
                // Set to Empty up front so every failing path returns Empty; the output lookup
                // runs only if the input lookup succeeded.
                terminals = InputOutputTerminalPair.Empty;

                Terminal inputTerminal;
                if (!TryGetSingleTerminalOfType(inputTerminals, type, out inputTerminal))
                {
                    return false;
                }

                Terminal outputTerminal;
                if (!TryGetSingleTerminalOfType(outputTerminals, type, out outputTerminal))
                {
                    return false;
                }

                terminals = new InputOutputTerminalPair(inputTerminal, outputTerminal);
                return true;
            }

            private static bool TryGetSingleTerminalOfType(IEnumerable<Terminal> terminals, ValriTor type, out Terminal terminal)
            {
                return EnumerableHelper.TryGetSingleElement(
                    from t in terminals
                    where t.DataType == type
                    select t,
                    out terminal);
            }

            private static bool HasTerminalOfType(IEnumerable<Terminal> terminals, ValriTor type)
            {
                return terminals.Any(t => t.DataType == type);
            }
        }
    }
}
