/*
 * Merges redundant tunnels on the borders of structures so a value crosses each border once.
 * FuseTunnels walks nested structures first, then pairs output tunnels fed by the same inner wire
 * and input tunnels fed by the same outer wire, when their modes match. The kept tunnel takes over
 * the dropped tunnel's source model ids and wire sinks, and SafeToRemove guards case structures,
 * whose frames must wire both tunnels alike. Tunnels picked for removal are gathered in a set and
 * deleted only after the scan, so the border snapshot stays valid while rewiring.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Tunnel Fusion
    /// </summary>
    public sealed class TunnelFusion : IDfirTransform
    {
        /// <summary>
        /// Fuses tunnels on this structure and, recursively, on every structure nested in its
        /// diagrams; inner structures are handled before their parent.
        /// </summary>
        internal void FuseTunnels(Structure structure)
        {
            foreach (var diagram in structure.Diagrams)
            {
                // The node list is copied because the recursive call rewires and removes nodes
                // from the diagram.
                foreach (Structure subStructure in diagram.Nodes.OfType<Structure>().ToList())
                {
                    FuseTunnels(subStructure);
                }
            }
            
            // Holds tunnels already merged away; they are skipped as candidates and deleted
            // together at the end.
            HashSet<Tunnel> tunnelsToRemove = new HashSet<Tunnel>();
            
            foreach (Tunnel tunnel in structure.BorderNodes.OfType<Tunnel>().ToList())
            {
                // A local copy, because fusing can swap which tunnel is kept for the rest of this
                // iteration.
                Tunnel currentTunnel = tunnel;
                if (tunnelsToRemove.Contains(currentTunnel))
                {
                    continue;
                }
                
                if (currentTunnel.Direction == Direction.Output)
                {
                    // An output tunnel with no inner wire has nothing to share, so it is left as
                    // is.
                    Terminal innerTerminal = currentTunnel.ConnectedInputs.FirstOrDefault();
                    if (innerTerminal == null)
                    {
                        continue;
                    }
                    
                    // Gathers the other sinks of the wire that feeds this tunnel's inner terminal;
                    // the tunnel's own terminal is excluded.
                    var sinkTerminalsAfterCurrentTunnel = ((Wire)innerTerminal.ConnectedTerminal.ParentNode).SinkTerminals.Where(s => s.ConnectedTerminal != innerTerminal);
                    foreach (Terminal term in sinkTerminalsAfterCurrentTunnel)
                    {
                        Tunnel sinkTunnel = term.ConnectedTerminal.ParentNode as Tunnel;
                        if (sinkTunnel == null || sinkTunnel.Direction != Direction.Output)
                        {
                            continue;
                        }
                        
                        Tunnel tunnelToRemove = null;
                        // The kept tunnel is whichever one already drives an outer wire. Example:
                        // if only the sink tunnel is wired outside, the current tunnel is dropped
                        // and the sink becomes current, so later sinks are compared with it.
                        if (sinkTunnel.Mode == currentTunnel.Mode && !tunnelsToRemove.Contains(currentTunnel))
                        {
                            if (currentTunnel.GetOuterTerminal(0).IsConnected)
                            {
                                tunnelToRemove = sinkTunnel;
                            }
                            else if (sinkTunnel.GetOuterTerminal(0).IsConnected)
                            {
                                tunnelToRemove = currentTunnel;
                                currentTunnel = sinkTunnel;
                            }
                            else if (SafeToRemove(structure, currentTunnel, sinkTunnel))
                            {
                                // Neither tunnel is wired outside, so both are dropped; the
                                // Contains check above then stops further pairing with this
                                // tunnel.
                                tunnelsToRemove.Add(currentTunnel);
                                tunnelsToRemove.Add(sinkTunnel);
                            }
                        }
                        
                        // In a case structure the two tunnels need matching per-frame wiring
                        // before one can stand in for the other.
                        if (tunnelToRemove != null && SafeToRemove(structure, currentTunnel, tunnelToRemove))
                        {
                            currentTunnel.MergeSourceModelIdsAfter(tunnelToRemove);
                            tunnelsToRemove.Add(tunnelToRemove);
                            
                            // Every sink of the dropped tunnel's outer wire is moved onto the kept
                            // tunnel's outer terminal, whose wire also takes over the dropped
                            // wire's source model ids.
                            if (tunnelToRemove.GetOuterTerminal(0).IsConnected)
                            {
                                Wire outerSinkWire = (Wire)tunnelToRemove.GetOuterTerminal(0).ConnectedTerminal.ParentNode;
                                ((Wire)currentTunnel.GetOuterTerminal(0).ConnectedTerminal.ParentNode).MergeSourceModelIdsAfter(outerSinkWire);
                                // ToList takes a snapshot of the sinks before rewiring changes the
                                // wire.
                                foreach (Terminal term2 in outerSinkWire.SinkTerminals.ToList())
                                {
                                    WiringHelpers.WireTogether(
                                        currentTunnel.GetOuterTerminal(0),
                                        term2.ConnectedTerminal,
                                        SourceModelIdSource.SourceParentNode);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // multi-lane input tunnels fed by the same outer wire are fused lane by lane
                    foreach (Tunnel sinkTunnel in structure.BorderNodes.OfType<Tunnel>().Where(s => s.Direction == Direction.Input && s != currentTunnel && s.GetOuterTerminal(0).ConnectedTerminal.ParentNode == currentTunnel.GetOuterTerminal(0).ConnectedTerminal.ParentNode))
                    {
                        // Only tunnels of the same mode pass the same value inside, so tunnels of
                        // other modes stay separate.
                        if (sinkTunnel.Mode != currentTunnel.Mode)
                        {
                            continue;
                        }
                        
                        currentTunnel.MergeSourceModelIdsAfter(sinkTunnel);
                        tunnelsToRemove.Add(sinkTunnel);
                        
                        // Each frame of the structure has its own inner terminal, so sinks are
                        // moved lane by lane; a lane where the dropped tunnel is unwired inside
                        // needs no work.
                        for (int tunnelLane = 0; tunnelLane < structure.Diagrams.Count; tunnelLane++)
                        {
                            if (sinkTunnel.GetInnerTerminal(tunnelLane, 0).IsConnected)
                            {
                                Wire innerSinkWire = (Wire)sinkTunnel.GetInnerTerminal(tunnelLane, 0).ConnectedTerminal.ParentNode;
                                if (currentTunnel.GetInnerTerminal(tunnelLane, 0).IsConnected)
                                {
                                    ((Wire)currentTunnel.GetInnerTerminal(tunnelLane, 0).ConnectedTerminal.ParentNode).MergeSourceModelIdsAfter(innerSinkWire);
                                }
                                
                                foreach (Terminal term2 in innerSinkWire.SinkTerminals.ToList())
                                {
                                    WiringHelpers.WireTogether(
                                        currentTunnel.GetInnerTerminal(tunnelLane, 0),
                                        term2.ConnectedTerminal,
                                        SourceModelIdSource.SourceParentNode);
                                }
                            }
                        }
                    }
                }
            }
            
            // Deletion waits until the scan is over; each dropped tunnel is unwired and removed
            // after its sinks have been moved to the kept tunnel.
            EnumerableHelper.ForEach(
                tunnelsToRemove,
                n => n.RemoveFromGraphWithUnwire());
        }

        /// <summary>
        /// Returns true for any structure that is not a case structure. For a case structure, both
        /// tunnels must agree on UseDefaultIfUnwired and, in every frame, be either both unwired
        /// inside or both fed by the same wire. Example: with two frames, if frame 1 wires only the
        /// first tunnel, the XOR is true and fusing is refused.
        /// </summary>
        private static bool SafeToRemove(Structure structure, Tunnel firstTunnel, Tunnel secondTunnel)
        {
            if (structure is CaseStructure)
            {
                if (firstTunnel.UseDefaultIfUnwired ^ secondTunnel.UseDefaultIfUnwired)
                {
                    return false;
                }
                
                for (int i = 0; i < structure.Diagrams.Count; i++)
                {
                    Terminal firstInnerTerminal = firstTunnel.GetInnerTerminal(i, 0);
                    Terminal secondInnerTerminal = secondTunnel.GetInnerTerminal(i, 0);
                    if (firstInnerTerminal.IsConnected ^ secondInnerTerminal.IsConnected)
                    {
                        return false;
                    }

                    if (firstInnerTerminal.IsConnected && secondInnerTerminal.IsConnected && firstInnerTerminal.ConnectedTerminal.ParentNode != secondInnerTerminal.ConnectedTerminal.ParentNode)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        #region IDfirTransform Members

        /// <summary>
        /// Executes the transform
        /// </summary>
        /// <param name="dfirRoot">the intermediate representation graph</param>
        /// <param name="cancellationToken">the CompileCancellationToken</param>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Cancellation is checked once before the whole graph is fused; the recursive walk
            // doesn't check it again.
            if (cancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }

            FuseTunnels(dfirRoot);
        }

        #endregion
    }
}
