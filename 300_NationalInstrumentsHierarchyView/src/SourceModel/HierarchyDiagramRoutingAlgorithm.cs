using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.HierarchyViewer.SourceModel
{
    /// <summary>
    /// Extends HightowerRoutingAlgorithm to support routing for HierarchyDiagram wires.
    /// </summary>
    internal class HierarchyDiagramRoutingAlgorithm : HightowerRoutingAlgorithm
    {
        /// <summary>
        /// Segments returned here are not treated as obstacles. This lets the wire run along joints
        /// it already shares with its start and end nodes instead of detouring around its own
        /// branches.
        /// </summary>
        protected override IEnumerable<WireSegment> GetNonObstructingSegments(NationalInstruments.SourceModel.Wire wire)
        {
            var nonObstructingSegments = new List<WireSegment>();

            // Allow the wire to overlap any segments it shares with any of the joints connecting it to the source and destination node.
            foreach (var terminal in GetSourceDestinationNodeTerminals(wire))
            {
                nonObstructingSegments.AddRange(terminal.Joint.GetSegments());
            }

            return nonObstructingSegments;
        }

        private IEnumerable<WireTerminal> GetSourceDestinationNodeTerminals(NationalInstruments.SourceModel.Wire wire)
        {
            // Either end may be unknown. If both are, no segment is exempt.
            var sourceNode = AutoRouter.StartTerminalInfo?.Node as Node;
            var destinationNode = AutoRouter.EndTerminalInfo?.Node as Node;

            if (sourceNode != null || destinationNode != null)
            {
                return wire
                    .WireTerminals
                    .Where(t =>
                    {
                        var owner = t?.ConnectedTerminal?.Owner;
                        // A terminal counts only if it connects to one of the two end nodes and
                        // has a joint, since its segments are read from that joint.
                        return owner != null && (owner == sourceNode || owner == destinationNode) && t.Joint != null;
                    });
            }

            return Enumerable.Empty<WireTerminal>();
        }
    }
}
