/*
 * Marks every node, diagram and structure of a DFIR graph with a boolean attribute that tells
 * whether it should start a new clump. SetNodeClumpStartAttributes creates a fresh attribute token
 * per VI and stores it in a field, so the token must exist before any Visit override runs. Method
 * calls and loops are always marked, and other plain nodes are marked only when they yield.
 * Diagrams and structures become marked when any child they visit is marked, so a mark deep inside
 * a graph is carried up to every enclosing diagram and structure.
 */
using NationalInstruments.LabVIEW.DFIR;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.Compiler
{
    /// <summary>
    /// Visits a DFIR graph and marks each node that should start a new clump.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class SetNodeClumpStartVisitor : NodeVisitor, ISetNodeClumpStart
    {
        /// <summary>
        /// Token for the current VI's marks, shared by all Visit overrides; it is replaced on each
        /// SetNodeClumpStartAttributes call.
        /// </summary>
        private AttributeToken<bool> _nodeShouldStartClumpAttribute;

        /// <summary>
        /// Marks the nodes of the given VI and returns the token of the attribute that holds the marks.
        /// </summary>
        /// <param name="vi">The VI to visit.</param>
        /// <returns>The attribute token telling whether a node should start a clump.</returns>
        public AttributeToken<bool> SetNodeClumpStartAttributes(VirtualInstrument vi)
        {
            Verifier.VerifyArgumentIsNotNull(vi, "vi");
            // A new token per VI keeps marks from one run separate from those of an earlier run on
            // the same visitor.
            _nodeShouldStartClumpAttribute = vi.CreateAttributeToken<bool>();
            // The whole traversal happens here, so the token returned below already holds every
            // mark.
            vi.AcceptVisitor(this);
            return _nodeShouldStartClumpAttribute;
        }

        /// <inheritdoc />
        protected override void VisitDiagram(Diagram diagram)
        {
            Verifier.VerifyArgumentIsNotNull(diagram, "diagram");
            base.VisitDiagram(diagram);
            // Starts from the diagram's own mark as the base visit left it, then ORs in each
            // node's mark.
            bool shouldStartClump = diagram.GetAttribute<bool>(_nodeShouldStartClumpAttribute);
            foreach (Node node in diagram.Nodes)
            {
                node.AcceptVisitor(this);
                // One marked node is enough to mark the diagram; for example, nodes marked false,
                // true and false give true.
                if (node.GetAttribute<bool>(_nodeShouldStartClumpAttribute))
                {
                    shouldStartClump = true;
                }
            }

            // Written after all nodes are visited so the enclosing structure can read the combined
            // result.
            diagram.SetAttribute<bool>(_nodeShouldStartClumpAttribute, shouldStartClump);
        }

        /// <inheritdoc />
        protected override void VisitLoop(Loop loop)
        {
            Verifier.VerifyArgumentIsNotNull(loop, "loop");
            base.VisitLoop(loop);
            // Set after the base visit, so a loop is marked true whatever its contents gave.
            loop.SetAttribute<bool>(_nodeShouldStartClumpAttribute, true);
        }

        /// <inheritdoc />
        protected override void VisitMethodCall(MethodCall methodCall)
        {
            Verifier.VerifyArgumentIsNotNull(methodCall, "methodCall");
            // No base call, so a method call's own contents are not visited here; it is always
            // marked true.
            methodCall.SetAttribute<bool>(_nodeShouldStartClumpAttribute, true);
        }

        /// <inheritdoc />
        protected override void VisitNode(Node node)
        {
            Verifier.VerifyArgumentIsNotNull(node, "node");
            // Fallback for node kinds without a more specific override: marked only if the node
            // yields.
            node.SetAttribute<bool>(_nodeShouldStartClumpAttribute, node.IsYielding);
        }

        /// <inheritdoc />
        protected override void VisitStructure(Structure structure)
        {
            Verifier.VerifyArgumentIsNotNull(structure, "structure");
            base.VisitStructure(structure);
            // Same OR pattern as diagrams, over border nodes and then inner diagrams.
            bool shouldStartClump = structure.GetAttribute<bool>(_nodeShouldStartClumpAttribute);
            foreach (BorderNode borderNode in structure.BorderNodes)
            {
                borderNode.AcceptVisitor(this);
                if (borderNode.GetAttribute<bool>(_nodeShouldStartClumpAttribute))
                {
                    shouldStartClump = true;
                }
            }

            foreach (Diagram innerDiagram in structure.Diagrams)
            {
                innerDiagram.AcceptVisitor(this);
                if (innerDiagram.GetAttribute<bool>(_nodeShouldStartClumpAttribute))
                {
                    shouldStartClump = true;
                }
            }

            // A structure is marked if any border node or inner diagram ends up marked.
            structure.SetAttribute<bool>(_nodeShouldStartClumpAttribute, shouldStartClump);
        }
    }
}
