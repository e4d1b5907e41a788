using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.AutoLayout;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// SystemDiagram specific wrapper to describe SimpleGraph level priority constraints.
    /// </summary>
    internal static class SystemDiagramNodeLayoutPriorityCreator
    {
        /// <summary>
        /// Sets the priority constraints for nodes in a system diagram based upon hardware connectivity.
        /// </summary>
        /// <param name="nodes">The nodes being assigned vertical ordering priorities.</param>
        /// <param name="layoutGraph">The SimpleGraph for the layout context.</param>
        /// <param name="context">The layout context that contains the graph and layout model mapping.</param>
        public static void SetPriorityConstraintsForLayout(IEnumerable<SystemHardware> nodes, SimpleGraph layoutGraph, SourceModelDiagramAutoLayoutContext context)
        {
            SetPriorityConstraintsForLayout(nodes, layoutGraph, context, StandardPriority);
        }

        /// <summary>
        /// Sets the priority constraints for the nodes in a system diagram based on specified priority delegate
        /// where the source modele terminals are being mapped to the given priority.
        /// </summary>
        /// <param name="nodes">The nodes being assigned vertical ordering priorities.</param>
        /// <param name="layoutGraph">The SimpleGraph for the layout context.</param>
        /// <param name="context">The layout context that contains the graph and layout model mapping.</param>
        /// <param name="terminalToNodePriority">Specifies the priority for a <see cref="ISystemDiagramTerminal" /> types.</param>
        public static void SetPriorityConstraintsForLayout(IEnumerable<SystemHardware> nodes, SimpleGraph layoutGraph,
            SourceModelDiagramAutoLayoutContext context, TerminalToNodePriorityDelegate terminalToNodePriority)
        {
            var nodePriority = new Dictionary<TerminalNode, int>();
            foreach (var contentNode in nodes)
            {
                if (context.NodeMapping.TryGetValue(contentNode, out var layoutNode))
                {
                    int priority = GetNodePriority(layoutNode, context, terminalToNodePriority);
                    nodePriority[layoutNode] = priority;
                }
            }
            AutoLayoutPriorityConstraintCreator.CreateConstraints(layoutGraph, nodePriority);
        }

        internal static int GetNodePriority(TerminalNode layoutNode, SourceModelDiagramAutoLayoutContext context, TerminalToNodePriorityDelegate terminalToNodePriority)
        {
            // Nodes with no incoming edges get the top priority, 0, whatever their terminals are.
            if (layoutNode.InEdges.Count() == 0)
            {
                // This node has no incoming connections
                return 0;
            }
            // -1 marks that no mapped terminal has been seen yet. If none maps, the node falls
            // back to priority 0, so it never ranks ahead of root nodes.
            int priority = -1;
            foreach (var layoutTerminal in layoutNode.InputTerminals)
            {
                if (context.LayoutToModelTerminalMapping.TryGetValue(layoutTerminal, out var modelTerminal) &&
                    modelTerminal is ISystemDiagramTerminal sdTerminal)
                {
                    int terminalPriority = terminalToNodePriority(sdTerminal);
                    // The node takes the smallest priority among its input terminals, so its
                    // strongest connection type decides its rank.
                    priority = priority == -1 || terminalPriority < priority ? terminalPriority : priority;
                }
            }
            return AdjustNodePriorityForLeafNode(layoutNode, priority == -1 ? 0 : priority);
        }

        internal static int StandardPriority(ISystemDiagramTerminal terminal)
        {
            // MXI ranks before Ethernet, and every other port kind ranks first at 0.
            if (terminal.BackingPort.IsKind(MxiConnectorPortKind.Name))
            {
                return 1;
            }
            if (terminal.BackingPort.IsKind(EthernetConnectorPortKind.Name))
            {
                return 2;
            }
            return 0;
        }

        private static int AdjustNodePriorityForLeafNode(TerminalNode node, int priority)
        {
            // Multiplying by 10 keeps the connection type as the main order, and the last digit
            // places leaves before nodes that fan out. An MXI-fed node with outgoing edges gets
            // 11; an Ethernet-fed leaf gets 20.
            return (priority * 10) + (node.OutEdges.Count() == 0 ? 0 : 1);
        }

        /// <summary>
        /// Delegate type for specifying a state to priority conversion.
        /// </summary>
        public delegate int TerminalToNodePriorityDelegate(ISystemDiagramTerminal terminal);
    }
}
