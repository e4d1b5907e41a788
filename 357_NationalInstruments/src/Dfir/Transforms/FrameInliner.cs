using System.Linq;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Moves the code of a single-diagram structure (a frame, a clump, a disable structure's one frame) out into the
    /// structure's parent diagram: the nodes and wires move out, and each tunnel's source feeds the tunnel's sinks directly.
    /// The structure is left empty and unwired; the caller removes it.
    /// </summary>
    public static class FrameInliner
    {
        /// <summary>
        /// Moves the frame's code out into the frame's parent diagram.
        /// </summary>
        /// <param name="frame">The frame whose code moves out.</param>
        /// <param name="mergeSequencedScoping">Whether the frame's sequenced scoping merges into the parent's; the callers pass false.</param>
        public static void MoveCodeOut(Frame frame, bool mergeSequencedScoping)
        {
            InlineSingleDiagramStructure(frame);
        }

        /// <summary>
        /// Moves the code of the structure's only diagram out into the structure's parent diagram.
        /// </summary>
        /// <param name="structure">The structure whose code moves out.</param>
        public static void InlineSingleDiagramStructure(Structure structure)
        {
            Diagram inner = structure.Diagrams[0];
            Diagram parent = structure.ParentDiagram;
            var reparentInfo = new ReparentInfo();
            // Backward, as each reparented node leaves inner.Nodes (and takes its associated nodes with it).
            for (int i = inner.Nodes.Count - 1; i > -1; i = System.Math.Min(i, inner.Nodes.Count) - 1)
            {
                inner.Nodes[i].ReparentNodeInto(parent, reparentInfo);
            }

            foreach (Tunnel tunnel in structure.Tunnels.ToList())
            {
                Terminal outer = tunnel.GetOuterTerminal(0);
                Terminal innerTerminal = tunnel.GetInnerTerminal(0, 0);
                bool isInput = tunnel.Direction == Direction.Input;
                Terminal sourceSide = isInput ? outer : innerTerminal;
                Terminal sinkSide = isInput ? innerTerminal : outer;
                Terminal source = sourceSide.GetImmediateSourceTerminal();
                if (source != null)
                {
                    sinkSide.RewireToNewSource(source);
                }

                Wire sinkWire = sinkSide.GetWireIfConnected();
                sinkSide.Disconnect();
                sinkWire?.RemoveFromGraph();
                sourceSide.UnwireJustTheBranch();
            }
        }
    }
}
