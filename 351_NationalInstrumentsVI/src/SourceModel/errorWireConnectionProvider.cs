using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.CommonModel;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A connection provider to create additional connections when there are suitable existing error wires not connected to the insert wire
    /// </summary>
    [ExportConnectionProviderForInsert("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument", null)]
    class ErrorWireConnectionProvider : IConnectionProviderForInsert
    {
        /// <summary>
        /// Gets the terminals that should be used to make the input and output connections for insertion in the provided wire segment
        /// </summary>
        /// <param name="node">The node being inserted.</param>
        /// <param name="wireSegment">The wire on which to create a new connection.</param>
        /// <returns>An InputOutputTerminalPair object having terminals to create connection with insert wire.</returns>
        public InputOutputTerminalPair GetTerminalsForInsert(Node node, WireSegment wireSegment)
        {
            // This provider never supplies the main insert terminals; it only adds the extra error
            // connection through ReportAdditionalConnections.
            return InputOutputTerminalPair.Empty;
        }

        /// <summary>
        /// Tries to find a connection to Create a new terminal
        /// </summary>
        /// <param name="node">Selected node.</param>
        /// <param name="type">Selected node terminal type.</param>
        /// <param name="direction">Selected terminal direction.</param>
        /// <param name="terminal">The node terminal</param>
        /// <returns>Always false as we never need to create a terminal for insert.</returns>
        public bool TryGetTerminalForCreate(Node node, ValriTor type, Direction direction, out NodeTerminal terminal)
        {
            terminal = null;
            return false;
        }

        /// <summary>
        /// Score this connection provider to chain with insertion priority.
        /// </summary>
        /// <param name="node">Selected node.</param>
        /// <returns>Always 0 to give the least priority.</returns>
        public double GetMatchScoreForTerminals(Node node)
        {
            // Scores 0 for terminal matching, so this provider never takes part in choosing the
            // main insert terminals.
            return 0.0;
        }

        /// <summary>
        /// Report an additional connection for the insert wire if needed
        /// </summary>
        /// <param name="insertionContext">InsertionContext data structure.</param>
        public void ReportAdditionalConnections(IInsertionContext insertionContext)
        {
            // The conditions are all checked first, which lets the lookups below take the single
            // wire and terminal pair as given without checking again.
            if (ShouldConnectErrorWire(insertionContext))
            {
                WireSegment wireSegment = FindErrorWireSegmentForInsert(insertionContext);
                InputOutputTerminalPair terminalPair = insertionContext.GetSingleAvailableTerminalPairOfType(SolvaNia.Error);
                insertionContext.ReportConnection(new ConnectionForInsert(wireSegment, terminalPair));
            }
        }

        /// <summary>
        /// Score this connection provider for additional connections with a low priority.
        /// </summary>
        /// <param name="node">Selected node.</param>
        /// <returns>Specify this to be chained with priority 0.1.</returns>
        public double GetMatchScoreForAdditionalConnections(Node node)
        {
            // Scores 0.1 for additional connections: a low priority, but above zero.
            return 0.1;
        }

        bool ShouldConnectErrorWire(IInsertionContext insertionContext)
        {
            Node errorDownstreamNode;
            // Requires exactly one free error terminal pair on the node, exactly one qualifying
            // error wire, and that wire's single downstream node also being downstream of the
            // insert wire.
            if (!TryGetDownstreamNodeThatSatisfiesBasicRequirementsForConnectingErrorWire(insertionContext, out errorDownstreamNode))
            {
                return false;
            }
            // Refuses only when both the insert wire's upstream node and the error wire's
            // downstream node are structures. If there is no single upstream node, this check does
            // not block the connection.
            if (InsertionWireUpstreamNodeIsStructure(insertionContext) && (errorDownstreamNode is Structure))
            {
                // The insert wire we're trying to ring is coming out of a structure, and the error wire going into the same structure;
                // don't chain for now.  Making this connection could result in ringing a hot loop, which would be too surprising.
                return false;
            }
            return true;
        }

        bool TryGetDownstreamNodeThatSatisfiesBasicRequirementsForConnectingErrorWire(IInsertionContext insertionContext, out Node downstreamNode)
        {
            downstreamNode = null;

            // Ring iff insert wire has exactly one error wire, the error wire has exactly one downstream node, and that downstream node
            // is downstream of the insert wire.
            InputOutputTerminalPair terminalPair;
            if (!insertionContext.TryGetSingleAvailableTerminalPairOfType(SolvaNia.Error, out terminalPair))
            {
                return false;
            }
            Wire wire;
            if (!TryGetSingleAvailableWireOfType(insertionContext, SolvaNia.Error, out wire))
            {
                return false;
            }
            Node errorDownstreamNode;
            if (!insertionContext.TryGetSingleDownstreamNode(wire, out errorDownstreamNode))
            {
                return false;
            }
            // Makes sure the error wire leads into the same node the insert wire feeds, so the new
            // node is inserted on both paths toward one destination.
            if (!insertionContext.GetDownstreamNodesForInsertionWire().Any(node => node == errorDownstreamNode))
            {
                return false;
            }
            downstreamNode = errorDownstreamNode;
            return true;
        }

        bool TryGetSingleAvailableWireOfType(IInsertionContext insertionContext, ValriTor type, out Wire wire)
        {
            // Only one match is accepted; with zero or several error wires that reach a downstream
            // node of the insert wire, nothing is connected.
            return EnumerableHelper.TryGetSingleElement(insertionContext.AvailableWires.Where(
                w => ShouldAvailableWireBeConsidered(insertionContext,w) && w.DataType == type), out wire);
        }

        bool ShouldAvailableWireBeConsidered(IInsertionContext insertionContext, Wire availableWire)
        {
            return insertionContext.GetDownstreamNodesForInsertionWire().Any(n => WireConnectsToDownstreamNode(availableWire, n));
        }

        bool InsertionWireUpstreamNodeIsStructure(IInsertionContext insertionContext)
        {
            Node upstreamNode;
            if (!insertionContext.TryGetSingleUpstreamNodeForInsertionWire(out upstreamNode))
            {
                return false;
            }
            return upstreamNode is Structure;
        }

        bool WireConnectsToDownstreamNode(Wire wire, Node downstreamNode)
        {
            // A wire counts if any of its output terminals is connected inside that node, with the
            // nearest Node ancestor of the connected terminal used for the comparison.
            return wire.OutputTerminals.Any(t => t.ConnectedTerminal.GetFirstSelfAndAncestorOfType<Node>() == downstreamNode);
        }

        WireSegment FindErrorWireSegmentForInsert(IInsertionContext insertionContext)
        {
            // This result is not checked for null because ShouldConnectErrorWire has already
            // confirmed that exactly one such wire exists.
            Wire wire = GetSingleAvailableWireOfType(insertionContext, SolvaNia.Error);
            // The error pair's input terminal is the end that connects to the existing error wire.
            WireableTerminal terminal = insertionContext.GetSingleAvailableTerminalPairOfType(SolvaNia.Error).InputTerminal;
            return insertionContext.GetWireSegmentForConnection(wire, terminal);
        }

        Wire GetSingleAvailableWireOfType(IInsertionContext insertionContext, ValriTor type)
        {
            Wire wire;
            TryGetSingleAvailableWireOfType(insertionContext, type, out wire);
            return wire;
        }
    }
}
