using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes
{
    /// <summary>
    /// Converts all MuxNodes to something the DFIR executioner will accept.
    /// </summary>
    public static class BehavioralSimulationMux
    {
        /// <summary>
        /// Converts all MuxNodes to case structures.
        /// </summary>
        /// <param name="dfirRoot">The diagram to transform.</param>
        /// <param name="allNodes">List of all nodes in the diagram.</param>
        public static void TransformMuxNodes(this DfirRoot dfirRoot, IReadOnlyCollection<Node> allNodes)
        {
            foreach (var muxNode in allNodes.OfType<MuxNode>())
            {
                TransformMuxNode(muxNode);
            }
        }

        private static void TransformMuxNode(MuxNode muxNode)
        {
            var numInStreams = muxNode.NumberOfInputStreams;
            // Terminal 0 is the selector, so terminal 1 is the first data input. Its type is used
            // for every tunnel.
            var dataType = muxNode.Terminals.ElementAt(1).DataType;

            // Create the case structures
            var muxCase = CaseStructure.Create(muxNode.ParentDiagram);
            // Selector values without a matching range fall to frame 0, which is the first input
            // stream.
            muxCase.Selector.DefaultDiagramIndex = 0;

            muxNode.SelectorTerminal.ReplaceInputTerminal(muxCase.Selector.GetOuterTerminal(0));

            // Every frame writes the single output tunnel, so the output is defined whichever
            // frame runs.
            var muxCaseOutTunnel = muxCase.CreateTunnel(Direction.Output, TunnelMode.Default, dataType, dataType);
            muxNode.OutTerm.ReplaceOutputTerminal(muxCaseOutTunnel.GetOuterTerminal());

            // Frame i gets the single-value range i and its own input tunnel, so selector value i
            // passes stream i through. Frames are created in order, so index i always refers to
            // the frame just added.
            for (int i = 0; i < numInStreams; ++i)
            {
                if (i > 0)
                {
                    // Initial diagram is automatically created
                    muxCase.CreateDiagram();
                }

                // Add range
                muxCase.Selector.CreateRange(i, DataRange.CreateSingleValueRange(i));

                // Add a tunnel within the new diagram
                var caseTunnel = muxCase.CreateTunnel(Direction.Input, TunnelMode.Default, dataType, dataType);

                // Connect the data tunnel
                caseTunnel.GetInnerTerminal(i).ConnectTerminals(muxCaseOutTunnel.GetInnerTerminal(i));

                // Hook up the input signal. Skip selector
                muxNode.InTerm(i + 1).ReplaceInputTerminal(caseTunnel.GetOuterTerminal());
            }

            // Remove the mux node from the graph
            muxNode.RemoveFromGraphWithUnwire();
        }
    }
}
