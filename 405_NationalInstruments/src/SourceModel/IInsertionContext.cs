using System.Collections.Generic;
using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Collects the connections of a node that is inserted on a wire, and tells the connection providers what is still
    /// free: the wires that leave the insertion wire's upstream node and the inserted node's unwired terminals.
    /// </summary>
    public interface IInsertionContext
    {
        /// <summary>Gets the inserted node.</summary>
        Node Node { get; }

        /// <summary>Gets the wires still free to connect.</summary>
        IReadOnlyCollection<Wire> AvailableWires { get; }

        /// <summary>Gets the inserted node's input terminals still free.</summary>
        IReadOnlyCollection<Terminal> AvailableInputs { get; }

        /// <summary>Gets the inserted node's output terminals still free.</summary>
        IReadOnlyCollection<Terminal> AvailableOutputs { get; }

        /// <summary>Gets the connections reported so far.</summary>
        IReadOnlyCollection<ConnectionForInsert> Connections { get; }

        /// <summary>Gets the only free input and output terminals of a type, when there is exactly one of each.</summary>
        bool TryGetSingleAvailableTerminalPairOfType(ValriTor type, out InputOutputTerminalPair terminals);

        /// <summary>Gets the only free wire of a type, when there is exactly one.</summary>
        bool TryGetSingleAvailableWireOfType(ValriTor type, out Wire wire);

        /// <summary>Gets the only free terminal pair of a type, or <see cref="InputOutputTerminalPair.Empty"/>.</summary>
        InputOutputTerminalPair GetSingleAvailableTerminalPairOfType(ValriTor type);

        /// <summary>Gets the only free wire of a type, or null.</summary>
        Wire GetSingleAvailableWireOfType(ValriTor type);

        /// <summary>Reports a connection to make; its wire and terminals are no longer free.</summary>
        /// <param name="connection">The connection.</param>
        void ReportConnection(ConnectionForInsert connection);

        /// <summary>Gets the node that alone feeds the insertion wire.</summary>
        bool TryGetSingleUpstreamNodeForInsertionWire(out Node upstreamNode);

        /// <summary>Gets the nodes the insertion wire feeds downstream of the insertion segment.</summary>
        IEnumerable<Node> GetDownstreamNodesForInsertionWire();

        /// <summary>Gets the node that alone is fed by a wire.</summary>
        bool TryGetSingleDownstreamNode(Wire wire, out Node downstreamNode);

        /// <summary>Gets the segment of a wire to connect a terminal to (the nearest, horizontal ones first).</summary>
        WireSegment GetWireSegmentForConnection(Wire wire, WireableTerminal terminal);
    }
}
