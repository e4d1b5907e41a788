/*
 * Walks a group of wires joined through border nodes and collects every wire, border node and node
 * terminal reached from a starting wire. The three public methods each pass one list to a shared
 * private traversal, which makes local lists for the two it was not given. The traversal keeps an
 * explicit stack of wires. For each wire it pops, it looks at each connected terminal: a border
 * node terminal leads across the border node to the wires on its opposite primary terminals, and a
 * node terminal is recorded.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Defines a class which provides static helper methods for composite wire processing.
    /// </summary>
    public sealed class CompositeWire
    {
        /// <summary>
        /// The private constructor means no instance can be made; the class is used only through
        /// its static methods.
        /// </summary>
        private CompositeWire()
        {
        }

        /// <summary>
        /// Gets the border nodes from the given wire.
        /// </summary>
        /// <param name="startWire">Wire to examine.</param>
        /// <returns>List of border node.</returns>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public static List<BorderNode> GetBorderNodes(Wire startWire)
        {
            List<BorderNode> borderNodes = new List<BorderNode>();
            GetNodeTerminalsAndBorderNodesAndWires(startWire, null, borderNodes, null);

            return borderNodes;
        }

        /// <summary>
        /// Gets the wires in the composite wire.
        /// </summary>
        /// <param name="startWire">Starting wire</param>
        /// <returns>List of wires</returns>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public static List<Wire> GetWires(Wire startWire)
        {
            List<Wire> wires = new List<Wire>();
            GetNodeTerminalsAndBorderNodesAndWires(startWire, null, null, wires);

            return wires;
        }

        /// <summary>
        /// Gets the node terminals in the composite wire.
        /// </summary>
        /// <param name="startWire">Starting wire</param>
        /// <returns>List of node terminals</returns>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public static List<NodeTerminal> GetNodeTerminals(Wire startWire)
        {
            List<NodeTerminal> terminals = new List<NodeTerminal>();
            GetNodeTerminalsAndBorderNodesAndWires(startWire, terminals, null, null);

            return terminals;
        }

        /// <summary>
        /// A null list is replaced by a local one, so callers get only the result they ask for. The
        /// wire list is always needed, because it also serves as the visited set that stops the
        /// walk from looping.
        /// </summary>
        private static void GetNodeTerminalsAndBorderNodesAndWires(
            Wire startWire,
            List<NodeTerminal> nodeTerminals,
            List<BorderNode> borderNodes,
            List<Wire> wires)
        {
            if (nodeTerminals == null)
            {
                nodeTerminals = new List<NodeTerminal>();
            }

            if (borderNodes == null)
            {
                borderNodes = new List<BorderNode>();
            }

            if (wires == null)
            {
                wires = new List<Wire>();
            }

            // A stack rather than recursion keeps the walk depth-first without growing the call
            // stack on long wire chains.
            Stack<Wire> wiresToCover = new Stack<Wire>();
            wiresToCover.Push(startWire);
            while (wiresToCover.Count > 0)
            {
                Wire wire = wiresToCover.Pop();
                // A wire reachable by two routes is added to the list and processed only once.
                if (wires.Contains(wire))
                {
                    continue;
                }

                wires.Add(wire);
                foreach (Terminal terminal in wire.Terminals)
                {
                    if (terminal.Connected)
                    {
                        BorderNodeTerminal borderTerminal = terminal.ConnectedTerminal as BorderNodeTerminal;
                        if (borderTerminal != null)
                        {
                            // Each border node is expanded only once. A second wire that reaches
                            // the same node does not push that node's opposite wires again.
                            if (!borderNodes.Contains(borderTerminal.BorderNode))
                            {
                                // For example, wire A ends on a border node terminal of B, and B's
                                // opposite primary terminal connects to wire C. The walk then
                                // pushes C and yields wires [A, C] and border nodes [B].
                                foreach (BorderNodeTerminal bnt in borderTerminal.BorderNode.GetOppositePrimaryTerminals(borderTerminal))
                                {
                                    if (bnt.Connected)
                                    {
                                        // The pushed wire may already have been visited. In that
                                        // case it is skipped when popped rather than here.
                                        wiresToCover.Push(bnt.ConnectedWireTerminal.Wire);
                                    }
                                }
                                borderNodes.Add(borderTerminal.BorderNode);
                            }
                        }
                        else
                        {
                            NodeTerminal nodeTerminal = terminal.ConnectedTerminal as NodeTerminal;
                            if (nodeTerminal != null)
                            {
                                // A node terminal ends this branch of the walk. It is recorded,
                                // but no further wire is pushed from it.
                                nodeTerminals.Add(nodeTerminal);
                            }
                        }
                    }
                }
            }
        }
    }
}
