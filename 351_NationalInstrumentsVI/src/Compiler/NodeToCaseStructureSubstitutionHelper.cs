using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// Puts a node's candidate overloads side by side for type propagation: the node is replaced on its diagram by a case
    /// structure with one case per candidate (the node itself may be one of them), each candidate wired through the
    /// structure's tunnels to what the node was wired to. The disambiguator then keeps one candidate and replaces the
    /// structure with it, finding through <see cref="GetCaseTunnelForTargetNodeTerminal"/> which tunnel each of the
    /// candidate's terminals went through.
    /// </summary>
    internal sealed class NodeToCaseStructureSubstitutionHelper
    {
        /// <summary>
        /// Gives the terminal of the replaced node that a candidate's terminal stands for, or null when it stands for none.
        /// </summary>
        /// <param name="contentNodeTerminal">A terminal of a candidate.</param>
        /// <returns>The replaced node's terminal, or null.</returns>
        public delegate Terminal ContentNodeTerminalToTargetNodeTerminalMapper(Terminal contentNodeTerminal);

        private readonly Dictionary<Terminal, Tunnel> _targetTerminalTunnels = new Dictionary<Terminal, Tunnel>();
        private readonly Dictionary<Terminal, Tunnel> _contentTerminalTunnels = new Dictionary<Terminal, Tunnel>();

        /// <summary>
        /// Makes the mapper that matches a candidate's terminal to the replaced node's terminal of the same direction and
        /// name, or else (both nodes being members of an overload group) of the same direction and side index.
        /// </summary>
        /// <param name="targetNode">The replaced node.</param>
        /// <returns>The mapper.</returns>
        public ContentNodeTerminalToTargetNodeTerminalMapper ProduceNameOrSideIndexMatchTerminalMapper(Node targetNode)
        {
            return contentNodeTerminal =>
            {
                if (contentNodeTerminal == null)
                {
                    return null;
                }
                var byName = targetNode.Terminals.FirstOrDefault(terminal =>
                    terminal.Direction == contentNodeTerminal.Direction && terminal.Identifier == contentNodeTerminal.Identifier);
                if (byName != null)
                {
                    return byName;
                }
                var targetGroup = targetNode as IOverloadGroup;
                var contentGroup = contentNodeTerminal.ParentNode as IOverloadGroup;
                if (targetGroup == null || contentGroup == null)
                {
                    return null;
                }
                var sideIndex = contentGroup.GetSideIndexFromTerminal(contentNodeTerminal);
                if (sideIndex.Equals(SideIndex.Unknown))
                {
                    return null;
                }
                return targetNode.Terminals.FirstOrDefault(terminal =>
                    terminal.Direction == contentNodeTerminal.Direction && targetGroup.GetSideIndexFromTerminal(terminal).Equals(sideIndex));
            };
        }

        /// <summary>
        /// Replaces <paramref name="targetNode"/> on its diagram by a case structure whose case i holds
        /// <paramref name="contentNodes"/>[i]; each terminal of the node gets a tunnel, its outer terminal wired to what the
        /// node's terminal was wired to and its inner terminals to the candidates' terminals that stand for it.
        /// </summary>
        /// <param name="targetNode">The node replaced.</param>
        /// <param name="contentNodes">The candidates, one a case (the node itself may be among them).</param>
        /// <param name="mapper">Matches a candidate's terminal to the node's.</param>
        /// <returns>The case structure.</returns>
        public CaseStructure ReplaceNodeWithPopulatedCaseStructure(Node targetNode, IList<Node> contentNodes, ContentNodeTerminalToTargetNodeTerminalMapper mapper)
        {
            var diagram = targetNode.ParentDiagram;
            var caseStructure = CaseStructure.Create(diagram);
            while (caseStructure.Diagrams.Count < Math.Max(1, contentNodes.Count))
            {
                caseStructure.CreateDiagram();
            }

            // One case a candidate, selected by its index.
            caseStructure.Selector.SetDataType(SolvaNia.Int32);
            for (int index = 0; index < contentNodes.Count; ++index)
            {
                caseStructure.Selector.CreateRange(index, DataRange.CreateSingleValueRange((IComparable)index));
            }

            // A tunnel for each terminal of the node; what the node was wired to moves to the tunnel's outer terminal.
            foreach (var terminal in targetNode.Terminals.ToList())
            {
                var tunnel = caseStructure.CreateTunnel(terminal.Direction, TunnelMode.LastValue, terminal.DataType, terminal.DataType);
                _targetTerminalTunnels[terminal] = tunnel;
                var connected = terminal.ConnectedTerminal;
                if (connected != null)
                {
                    terminal.Disconnect();
                    tunnel.GetOuterTerminal(0).ConnectTo(connected);
                }
            }

            // Each candidate goes into its case, wired to the inner terminals of the tunnels of the terminals it stands for.
            for (int index = 0; index < contentNodes.Count; ++index)
            {
                var contentNode = contentNodes[index];
                var caseDiagram = caseStructure.Diagrams[index];
                foreach (var contentTerminal in contentNode.Terminals)
                {
                    if (contentTerminal.IsConnected)
                    {
                        contentTerminal.Disconnect();
                    }
                }
                contentNode.ReparentNodeInto(caseDiagram);
                foreach (var contentTerminal in contentNode.Terminals)
                {
                    var targetTerminal = mapper(contentTerminal);
                    if (targetTerminal == null || !_targetTerminalTunnels.TryGetValue(targetTerminal, out var tunnel))
                    {
                        continue;
                    }
                    var innerTerminal = tunnel.GetInnerTerminal(index, 0);
                    if (contentTerminal.Direction == Direction.Input)
                    {
                        innerTerminal.WireTogether(contentTerminal, SourceModelIdSource.NoSourceModelId);
                    }
                    else
                    {
                        contentTerminal.WireTogether(innerTerminal, SourceModelIdSource.NoSourceModelId);
                    }
                    _contentTerminalTunnels[contentTerminal] = tunnel;
                }
            }

            if (!contentNodes.Contains(targetNode))
            {
                targetNode.RemoveFromGraph();
            }
            return caseStructure;
        }

        /// <summary>
        /// Gets the tunnel a terminal went through: a candidate's terminal, or a terminal of the replaced node; null for
        /// any other.
        /// </summary>
        /// <param name="terminal">A terminal of a candidate or of the replaced node.</param>
        /// <returns>The tunnel, or null.</returns>
        public Tunnel GetCaseTunnelForTargetNodeTerminal(Terminal terminal)
        {
            if (terminal == null)
            {
                return null;
            }
            return _contentTerminalTunnels.TryGetValue(terminal, out var tunnel) || _targetTerminalTunnels.TryGetValue(terminal, out tunnel) ? tunnel : null;
        }
    }
}
