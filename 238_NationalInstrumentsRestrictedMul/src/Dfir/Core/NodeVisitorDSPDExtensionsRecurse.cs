using System.Collections.Generic;
using NationalInstruments.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// Base class that recurses through structures to find the DSPD nodes
    /// </summary>
    public abstract class NodeVisitorDSPDExtensionsRecurse : NodeVisitorDSPDExtensions
    {
        /// <inheritdoc/>
        protected override void VisitStructure(Structure structure)
        {
            // The base handling of the structure runs first, and only then are its inner diagrams
            // visited.
            base.VisitStructure(structure);

            foreach (var diagram in structure.Diagrams)
            {
                diagram.AcceptVisitor(this);
            }
        }

        /// <inheritdoc/>
        protected override void VisitDiagram(Diagram diagram)
        {
            base.VisitDiagram(diagram);

            // take a snapshot of the node list as this method mutates the node list itself
            var nodes = new List<Node>(diagram.Nodes);
            // Because the walk uses the snapshot, nodes removed during it are still visited and
            // nodes added during it are not.
            foreach (var node in nodes)
            {
                node.AcceptVisitor(this);
            }
        }
    }
}
