using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// This transform will remove case structures that can statically determine one of the cases will be taken.
    /// Further optimization work can handle removing the cases that won't run.
    /// </summary>
    public sealed class UnreachableCodeElimination : IDfirTransform
    {
        /// <summary>
        /// Nested case structures are added before their parents, so inner ones are handled first.
        /// </summary>
        private static void FindAllCaseStructures(Structure parentStructure, 
                                         ICollection<CaseStructure> caseStructures)
        {
            foreach (Diagram currentDiagram in parentStructure.Diagrams)
            {
                foreach (Structure currentStructure in currentDiagram.Nodes.OfType<Structure>())
                {
                    // Do a depth-first traversal.
                    FindAllCaseStructures(currentStructure, caseStructures);

                    CaseStructure currentCaseStructure = currentStructure as CaseStructure;
                    if (currentCaseStructure != null)
                    {
                        caseStructures.Add(currentCaseStructure);
                    }
                }
            }
        }

        /// <summary>
        /// Performs the optimization
        /// </summary>
        /// <param name="dfirRoot">The dfir representation of the code</param>
        public void RemoveUnreachableCode(DfirRoot dfirRoot)
        {
            // Retrieve all of the case structures.
            var allTheCaseStructures = new List<CaseStructure>();
            FindAllCaseStructures(dfirRoot, allTheCaseStructures);

            // Loop over each case structure and inline the chosen case.
            foreach (CaseStructure currentStructure in allTheCaseStructures)
            {
                EliminateUnreachableCode(currentStructure);
            }
        }

        #region IDfirTransform Members

        /// <summary>
        /// Executes this instance.
        /// </summary>
        /// <param name="dfirRoot">The dfir root.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        void IDfirTransform.Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            RemoveUnreachableCode(dfirRoot);
        }

        #endregion

        #region Private helpers

        /// <summary>
        /// Eliminate the unreachable code from a case structure
        /// </summary>
        /// <param name="structure">The case structure object</param>
        public bool EliminateUnreachableCode(CaseStructure structure)
        {
            Frame ignored;
            return EliminateUnreachableCode(structure, out ignored);
        }

        /// <summary>
        /// Eliminate the unreachable code from a case structure
        /// </summary>
        /// <param name="structure">The case structure object</param>
        /// <param name="newFrame">The new Frame created</param>
        public bool EliminateUnreachableCode(CaseStructure structure, out Frame newFrame)
        {
            bool codeChanged = false;
            newFrame = null;
            CaseSelector caseSelector = structure.Selector;
            // Only a selector whose ultimate source is a Constant can be resolved at compile time;
            // otherwise nothing changes and false is returned.
            if (WiringHelpers.GetUltimateSourceTerminal(caseSelector.OuterTerminal).ParentNode is Constant constSource)
            {
                int caseSelected = caseSelector.GetActiveDiagramIndexForValue(constSource.Value);

                codeChanged = true;
                // Contains all of the nodes that will be deleted.
                NodeGroup deleteAndMove = new NodeGroup();

                // The frame takes the source model ids of the case structure so diagnostics still
                // point at the original element.
                newFrame = Frame.Create(structure.ParentDiagram);
                newFrame.SetSourceModelIds(structure);
                newFrame.Diagram.SetSourceModelIds(structure);

                // Add order connections from CaseStructure to the Frame.
                foreach (Node downstreamNode in structure.OrderDownstreamNodes)
                {
                    // Order connections are copied before the case structure is removed, so
                    // execution order is kept.
                    Node.CreateOrderConnection(newFrame, downstreamNode);
                }

                // Add order connections from CaseStructure's upstream nodes to the Frame.
                foreach (Node upstreamNode in structure.OrderUpstreamNodes)
                {
                    Node.CreateOrderConnection(upstreamNode, newFrame);
                }

                // Add all the nodes from the case diagram to the delete pile
                MoveNodesAndRewire(structure, caseSelected, deleteAndMove, newFrame);

                // Delete the unnecessary nodes.
                structure.RemoveFromGraphWithUnwire();

                // Delete the constant source node as well if it is no longer consumed by any other node
                if (!constSource.OutputTerminal.IsConnected)
                {
                    // The constant is removed only when nothing else reads it after the case
                    // structure is gone.
                    constSource.RemoveFromGraphWithUnwire();
                }

            }

            return codeChanged;
        }

        /// <summary>
        /// Moves the correct items from the beginning and end to their proper positions and rewires them.
        /// </summary>
        /// <param name="structure">The structure.</param>
        /// <param name="diagramIndex">Index of the diagram.</param>
        /// <param name="deleteAndMove">The group of nodes to be deleted.</param>
        /// <param name="newFrame">The new frame</param>
        private static void MoveNodesAndRewire(CaseStructure structure, int diagramIndex, NodeGroup deleteAndMove, Frame newFrame)
        {
            // Add the nodes that should remain from the case diagram to the delete pile after moving them into the new frame
            foreach (Node node in structure.Diagrams[diagramIndex].Nodes)
            {
                deleteAndMove.AddNode(node);
            }

            foreach (Tunnel tunnel in structure.BorderNodes.OfType<Tunnel>().Where(BorderNode.IsOutput).Where(tun => tun.UseDefaultIfUnwired))
            {
                // Every default-if-unwired output tunnel is required to be wired in the chosen
                // case, since the frame has no default value to supply.
                NationalInstruments.Core.Log.Assert(0x4926C1D1, tunnel.GetInnerTerminal(diagramIndex).IsConnected, "UnreachableCodeElimination cannot handle DefaultIfUnwired tunnel with inputs that are not connected.");
            }

            HashSet<OrderConnection> orderConnections = new HashSet<OrderConnection>();
            Dictionary<Terminal, Terminal> movedTunnels = new Dictionary<Terminal, Terminal>();
            // movedTunnels maps each terminal that crossed the old border to its counterpart after
            // the move, so the border can be rebuilt.
            newFrame.Diagram.DisconnectAndMove(deleteAndMove, movedTunnels, orderConnections);

            // Replace tunnel nodes and rewire them
            foreach (KeyValuePair<Terminal, Terminal> pair in movedTunnels)
            {
                // The key is the source when it is an input, otherwise the value is; this orients
                // every pair as source then sink.
                Terminal sourceTerm = pair.Key.IsInput ? pair.Key : pair.Value;
                Terminal sinkTerm = pair.Key.IsInput ? pair.Value : pair.Key;

                // If input tunnel is moved into the new frame, create a new tunnel back in the outer diagram
                if (sinkTerm.ParentNode is BorderNode inputTunnel)
                {

                    // Every replacement tunnel uses LastValue with inner type taken from the
                    // chosen case, whatever mode the original tunnel had.
                    Tunnel tunnel = newFrame.CreateTunnel(inputTunnel.Direction, TunnelMode.LastValue, inputTunnel.GetOuterTerminal(0).DataType, inputTunnel.GetInnerTerminal(diagramIndex, 0).DataType);
                    tunnel.SetSourceModelIds(inputTunnel);
                    tunnel.GetInnerTerminal(0).SetSourceModelIds(sinkTerm);
                    tunnel.GetOuterTerminal(0).SetSourceModelIds(inputTunnel.GetOuterTerminal(0));
                    tunnel.GetInnerTerminal(0, 0).ConnectTo(sourceTerm);
                    tunnel.GetOuterTerminal(0).ConnectTo(inputTunnel.GetOuterTerminal(0).ConnectedTerminal);
                }

                // if output tunnel is moved into the new frame, create a new tunnel back in the outer diagram
                if (sourceTerm.ParentNode is BorderNode outputTunnel)
                {
                    Tunnel tunnel = newFrame.CreateTunnel(outputTunnel.Direction, TunnelMode.LastValue, outputTunnel.GetOuterTerminal(0).DataType, outputTunnel.GetInnerTerminal(diagramIndex, 0).DataType);
                    tunnel.SetSourceModelIds(outputTunnel);
                    tunnel.GetInnerTerminal(0).SetSourceModelIds(sourceTerm);
                    tunnel.GetOuterTerminal(0).SetSourceModelIds(outputTunnel.GetOuterTerminal(0));
                    tunnel.GetInnerTerminal(0, 0).ConnectTo(sinkTerm);
                    // Output tunnels with no outer consumer get no outer connection.
                    if (outputTunnel.GetOuterTerminal(0).IsConnected)
                    {
                        tunnel.GetOuterTerminal(0).ConnectTo(outputTunnel.GetOuterTerminal(0).ConnectedTerminal);
                    }
                }
            }
        }
        #endregion Private helpers
    }
}
