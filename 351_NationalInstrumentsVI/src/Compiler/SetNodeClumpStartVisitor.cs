/*
 * Marks each DFIR node with a per-run boolean attribute that says whether it should start a clump,
 * and returns the attribute token so callers can read the marks. SetNodeClumpStartAttributes must
 * be the entry point, because it creates the token that every visit method reads and writes. Loops
 * and method calls are always marked. Other leaf nodes are marked when their runtime behavior is
 * yielding. A diagram or structure is marked if it was already marked or if any of its nodes,
 * border nodes or diagrams ends up marked.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.Compiler
{
    public class SetNodeClumpStartVisitor : NodeVisitor, ISetNodeClumpStart
    {
        /// <summary>
        /// Replaced on every call to SetNodeClumpStartAttributes, so one visitor instance tracks
        /// only one pass at a time.
        /// </summary>
        private AttributeToken<bool> _nodeShouldStartClumpAttribute;
        public AttributeToken<bool> SetNodeClumpStartAttributes(DfirRoot dfirRoot)
        {
            Verifier.VerifyArgumentIsNotNull(dfirRoot, nameof(dfirRoot));
            // A fresh token per call keeps the marks from earlier passes separate from this one.
            _nodeShouldStartClumpAttribute = dfirRoot.CreateAttributeToken<bool>();
            dfirRoot.AcceptVisitor(this);
            return _nodeShouldStartClumpAttribute;
        }

        protected override void VisitDiagram(Diagram diagram)
        {
            Verifier.VerifyArgumentIsNotNull(diagram, nameof(diagram));

            base.VisitDiagram(diagram);
            // Seeding from the diagram's current value makes the result an OR: a true already set
            // by the base visit stays true even if no node below is marked.
            var childNeedsClump = diagram.GetAttribute(_nodeShouldStartClumpAttribute);
            foreach (var node in diagram.Nodes)
            {
                node.AcceptVisitor(this);
                // For example, a diagram with three nodes where only the second is yielding ends
                // with true.
                if (node.GetAttribute(_nodeShouldStartClumpAttribute))
                {
                    childNeedsClump = true;
                }
            }

            diagram.SetAttribute(_nodeShouldStartClumpAttribute, childNeedsClump);
        }

        protected override void VisitLoop(Loop loop)
        {
            Verifier.VerifyArgumentIsNotNull(loop, nameof(loop));
            base.VisitLoop(loop);

            // Set after the base visit so that the loop is marked true whatever its children
            // produced.
            loop.SetAttribute(_nodeShouldStartClumpAttribute, true);
        }

        protected override void VisitMethodCall(MethodCall methodCall)
        {
            Verifier.VerifyArgumentIsNotNull(methodCall, nameof(methodCall));
            // There is no base call here, so nothing inside the method call is visited.
            methodCall.SetAttribute(_nodeShouldStartClumpAttribute, true);
        }

        protected override void VisitNode(Node node)
        {
            Verifier.VerifyArgumentIsNotNull(node, nameof(node));
            // Any node without a more specific override is marked only when its runtime behavior
            // is yielding.
            node.SetAttribute(_nodeShouldStartClumpAttribute, node.RuntimeBehavior.IsYielding());
        }

        protected override void VisitStructure(Structure structure)
        {
            Verifier.VerifyArgumentIsNotNull(structure, nameof(structure));

            base.VisitStructure(structure);

            // Same OR pattern as in VisitDiagram: the structure's own value is combined with those
            // of its border nodes and then its diagrams.
            var childNeedsClump = structure.GetAttribute(_nodeShouldStartClumpAttribute);

            foreach (Node borderNode in structure.BorderNodes)
            {
                borderNode.AcceptVisitor(this);
                if (borderNode.GetAttribute(_nodeShouldStartClumpAttribute))
                {
                    childNeedsClump = true;
                }
            }

            foreach (Node diagram in structure.Diagrams)
            {
                diagram.AcceptVisitor(this);
                if (diagram.GetAttribute(_nodeShouldStartClumpAttribute))
                {
                    childNeedsClump = true;
                }
            }

            structure.SetAttribute(_nodeShouldStartClumpAttribute, childNeedsClump);
        }
    }
}
