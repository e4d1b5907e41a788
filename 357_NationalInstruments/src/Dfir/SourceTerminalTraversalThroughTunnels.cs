using System.Linq;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Traverses through tunnels.
    ///
    /// Subclasses may also want to (for instance) stop traversing per node, or skip
    /// coercion nodes.
    /// </summary>
    public class SourceTerminalTraversalThroughTunnels : SourceTerminalTraversal
    {
        public SourceTerminalTraversalThroughTunnels()
        {
        }

        /// <inheritdoc />
        protected override Terminal FindIntermediateSourceTerminal(Terminal terminal)
        {
            // Sets the stop flag to true; it is cleared only when the search crosses a tunnel.
            base.FindIntermediateSourceTerminal(terminal);

            // Terminals that are null or not on a diagram are returned as they are.
            if (terminal?.ParentDiagram == null)
            {
                return terminal;
            }

            // If the parent node was a tunnel, continue the search outside the structure,
            // or if we've reached the outside, find the correct inner terminal.
            var tunnel = terminal?.ParentNode as BorderNode;
            if (tunnel != null)
            {
                Terminal nextTerminalToSearch = null;

                // Only last-value tunnels and case selectors are followed; other border nodes end
                // the search at this terminal.
                if ((tunnel as Tunnel)?.IsLastValue == true ||
                    tunnel as CaseSelector != null)
                {
                    // A wire that comes in to a case selector must come in on the outside (LV-518372)
                    // All wires that come out of a tunnel come from the outside too (LV-522148)
                    if (!tunnel.IsOuter(terminal))
                    {
                        nextTerminalToSearch = tunnel.GetOuterTerminal(0);
                    }
                    else
                    {
                        var diagrams = tunnel.ParentStructure.Diagrams;
                        // A single diagram has exactly one inner terminal to follow. With several
                        // frames and no active disable frame, the source is ambiguous and the
                        // search stops.
                        if (diagrams.Count == 1)
                        {
                            nextTerminalToSearch = tunnel.GetInnerTerminal(0, 0);
                        }
                        else if (tunnel.ParentStructure is DisableStructure structure && structure.ActiveFrame != null)
                        {
                            // Disable structures can have a frame disabled such that the output tunnel has only one inner terminal
                            // even though the structure has multiple frames.
                            var frameIndex = structure.ActiveFrame.FrameIndex;
                            var connectedInnerTerminal = tunnel.GetInnerTerminal(frameIndex, 0);
                            // An unconnected active-frame terminal ends the search at the tunnel's
                            // outer terminal.
                            nextTerminalToSearch = connectedInnerTerminal.IsConnected ?
                                connectedInnerTerminal
                                : null;
                        }
                    }
                }

                if (nextTerminalToSearch != null)
                {
                    // Continue traversing.
                    ShouldStopTraversing = false;

                    // Returns the terminal that drives the one selected, so the next step starts
                    // at that wire's source.
                    return nextTerminalToSearch.GetImmediateSourceTerminal();
                }
            }

            return terminal;
        }
    }
}
