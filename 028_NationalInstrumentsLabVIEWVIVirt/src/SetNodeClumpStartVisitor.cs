using System;
using System.Reflection;

using NationalInstruments.LabVIEW.DFIR;

using NationalInstruments.LabVIEW.Compiler;

using NationalInstruments.SourceModel.DataTypes;


namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler
{
    /// <summary>
    /// Visitor for setting attribute to nodes that should act as clump starter.
    /// </summary>
    public class SetNodeClumpStartVisitor : NodeVisitor, ISetNodeClumpStart
    {
        /// <summary>The attribute token for identifying nodes that should run first in a clump</summary>
        private AttributeToken<bool> _nodeShouldStartClumpAttribute;

        /// <summary>Walks the node tree, setting nodes that must be first of a clump with the node clump starter attribute.</summary>
        /// <param name="vi">The vi to walk on.</param>
        /// <returns>The attribute token for the nodes that must be first in a clump.</returns>
        public AttributeToken<bool> SetNodeClumpStartAttributes(VirtualInstrument vi)
        {
            Verifier.VerifyArgumentIsNotNull(vi, "vi");

            // Create an attribute token for the nodes we will identify as clump starters.
            _nodeShouldStartClumpAttribute = vi.CreateAttributeToken<bool>();

            vi.AcceptVisitor(this);

            return _nodeShouldStartClumpAttribute;
        }

        /// <summary>Visits the diagram.</summary>
        /// <param name="diagram">The diagram.</param>
        protected override void VisitDiagram(Diagram diagram)
        {
            Verifier.VerifyArgumentIsNotNull(diagram, "diagram");

            base.VisitDiagram(diagram);

            // The diagram is marked as a clump starter if it already is one, or if any
            // of its contained nodes must start a clump.
            bool shouldStartClump = diagram.GetAttribute(_nodeShouldStartClumpAttribute);

            foreach (Node node in diagram.Nodes)
            {
                // Recurse into nested nodes before setting yielding attribute for the diagram. If the current node
                // is a vi or a structure, we may need to mark the diagram that we're visiting as a clump starter.
                node.AcceptVisitor(this);

                if (node.GetAttribute(_nodeShouldStartClumpAttribute))
                {
                    shouldStartClump = true;
                }
            }

            // Set the diagram's _nodeShouldStartClump attribute.
            diagram.SetAttribute(_nodeShouldStartClumpAttribute, shouldStartClump);
        }

        /// <summary>
        /// Invoked when a Loop node is encountered.
        /// </summary>
        /// <param name="loop">The loop node that was encountered.</param>
        protected override void VisitLoop(Loop loop)
        {
            Verifier.VerifyArgumentIsNotNull(loop, "loop");

            base.VisitLoop(loop);
            // Loops always start a clump, after their contents have been visited by the base
            // visitor.
            loop.SetAttribute(_nodeShouldStartClumpAttribute, true);
        }

        /// <summary>
        /// Invoked when a MethodCall node is encountered.
        /// </summary>
        /// <param name="methodCall">The method call node that was encountered.</param>
        protected override void VisitMethodCall(MethodCall methodCall)
        {
            Verifier.VerifyArgumentIsNotNull(methodCall, "methodCall");

            // A call defaults to starting a clump; only a resolved, non-VI overload whose compiled
            // method carries a DontSetClumpStart attribute is exempt.
            bool nodeShouldStartClump = true;
            // A negative ResolvedOverload means no overload was chosen, so the call keeps the
            // default of starting a clump.
            if (methodCall.ResolvedOverload >= 0)
            {
                IMethodBase method = methodCall.Overloads[methodCall.ResolvedOverload];
                if (!method.IsVirtualInstrument)
                {
                    MethodBase methodInfo = method.CompiledMethod;

                    // Check if method call node calls into a core runtime method with the DontSetClumpStart attribute.
                    object[] customAttributes = methodInfo.GetCustomAttributes(true);
                    foreach (object testAttribute in customAttributes)
                    {
                        // Matched by the end of the full type name rather than by type, so any
                        // attribute class whose name ends this way counts regardless of namespace.
                        if (testAttribute.GetType().FullName.EndsWith("DontSetClumpStart"))
                        {
                            nodeShouldStartClump = false;
                            break;
                        }
                    }
                }
            }

            methodCall.SetAttribute(_nodeShouldStartClumpAttribute, nodeShouldStartClump);
        }

        /// <summary>
        /// Invoked when a generic Node is encountered.
        /// </summary>
        /// <param name="node">The node that was encountered.</param>
        protected override void VisitNode(Node node)
        {
            Verifier.VerifyArgumentIsNotNull(node, "node");

            // Nodes without a more specific visit start a clump only when they yield.
            node.SetAttribute(_nodeShouldStartClumpAttribute, node.IsYielding);
        }

        /// <summary>
        /// Invoked when the specified Structure node is encountered.
        /// </summary>
        /// <param name="structure">The Structure node encountered.</param>
        protected override void VisitStructure(Structure structure)
        {
            Verifier.VerifyArgumentIsNotNull(structure, "structure");

            base.VisitStructure(structure);

            // The structure starts a clump if it already does, if it is a scripted sequence frame,
            // or if any of its border nodes or diagrams must start a clump.
            bool shouldStartClump = structure.GetAttribute(_nodeShouldStartClumpAttribute);
            // The named token is shared by name across the VI, so frames marked elsewhere under
            // this name force a clump start here.
            AttributeToken<bool> sequenceFrameMarker = structure.VI.GetOrCreateNamedAttributeToken<bool>("X3ScriptedSequenceFrame");
            shouldStartClump |= structure.GetAttribute(sequenceFrameMarker);

            // Border nodes and inner diagrams are visited here explicitly, and any one marked as a
            // starter makes the whole structure a starter.
            foreach (BorderNode node in structure.BorderNodes)
            {
                node.AcceptVisitor(this);
                if (node.GetAttribute(_nodeShouldStartClumpAttribute))
                {
                    shouldStartClump = true;
                }
            }

            foreach (Diagram diagram in structure.Diagrams)
            {
                diagram.AcceptVisitor(this);
                if (diagram.GetAttribute(_nodeShouldStartClumpAttribute))
                {
                    shouldStartClump = true;
                }
            }

            // Set the structure's _nodeShouldStartClump attribute.
            structure.SetAttribute(_nodeShouldStartClumpAttribute, shouldStartClump);
        }
    }
}
