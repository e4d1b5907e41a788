using NationalInstruments.Dfir;
using NationalInstruments.Compiler;

namespace NationalInstruments.Vireo.Compiler.Transforms
{
    /// <summary>
    /// Provides logic to set the NodeShouldStartClumpAttribute attribute based on the node type.
    /// </summary>
    public class SetNodeClumpStartVisitor : NodeVisitor, ISetNodeClumpStart
    {
        /// <summary>
        /// Gets the attribute that should be used to mark whether a clump should start at a given node.
        /// </summary>
        protected AttributeToken<bool> NodeShouldStartClumpAttribute { get; set; }

        /// <summary>
        /// Sets the node should start clump attributes for nodes in the vi's diagrams
        /// </summary>
        /// <param name="dfirRoot">the dfir to set node clump start attributes for.</param>
        /// <returns>the token that was used</returns>
        public AttributeToken<bool> SetNodeClumpStartAttributes(DfirRoot dfirRoot)
        {
            Verifier.VerifyArgumentIsNotNull(dfirRoot, "vi");
            // A fresh token is created on each call, so marks from an earlier run are not reused.
            // Callers read the marks through the returned token.
            NodeShouldStartClumpAttribute = dfirRoot.CreateAttributeToken<bool>();
            dfirRoot.AcceptVisitor(this);
            return NodeShouldStartClumpAttribute;
        }

        /// <summary>
        /// Visits the input diagram.
        /// </summary>
        /// <param name="diagram">the diagram to visit.</param>        
        protected override void VisitDiagram(Diagram diagram)
        {
            Verifier.VerifyArgumentIsNotNull(diagram, nameof(diagram));
            base.VisitDiagram(diagram);

            // The diagram should start a clump if it already does or if any of its nodes does.
            bool shouldStartClump = diagram.GetAttribute(NodeShouldStartClumpAttribute);
            foreach (var node in diagram.Nodes)
            {
                // Each node is visited before its mark is read, so nested structures are marked
                // before the diagram that holds them.
                node.AcceptVisitor(this);
                if (node.GetAttribute(NodeShouldStartClumpAttribute))
                {
                    shouldStartClump = true;
                }
            }

            // The result is true when the diagram was already marked or when any of its direct
            // nodes is marked.
            diagram.SetAttribute(NodeShouldStartClumpAttribute, shouldStartClump);
        }

        /// <summary>
        /// Visits the input loop.
        /// </summary>
        /// <param name="loop">the loop to visit.</param>
        protected override void VisitLoop(Loop loop)
        {
            Verifier.VerifyArgumentIsNotNull(loop, nameof(loop));
            // The base visit runs first so that nested diagrams get marked. The loop's own mark is
            // then forced to true, replacing any value set during that visit.
            base.VisitLoop(loop);

            // Clump a loop regardless of the structures contents
            loop.SetAttribute(NodeShouldStartClumpAttribute, true);
        }

        /// <summary>
        /// Visits the input method call..
        /// </summary>
        /// <param name="methodCall">the method call to visit.</param>
        protected override void VisitMethodCall(MethodCall methodCall)
        {
            Verifier.VerifyArgumentIsNotNull(methodCall, nameof(methodCall));
            // Every method call starts a clump. The base visit is not called here.
            methodCall.SetAttribute(NodeShouldStartClumpAttribute, true);
        }

        /// <summary>
        /// Visits the input node.
        /// </summary>
        /// <param name="node">The node to visit.</param>
        protected override void VisitNode(Node node)
        {
            Verifier.VerifyArgumentIsNotNull(node, nameof(node));
            // Initialize all other nodes to the value returned from IsYielding
            node.SetAttribute(NodeShouldStartClumpAttribute, node.IsYielding);
        }
    }
}
