using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// A clump containing one multirate actor and zero or more wires.
    /// </summary>
    public class SimpleClumpNode : ClumpNode
    {
        private SimpleClumpNode(Diagram owningDiagram)
            : base(owningDiagram)
        {
            // nothing to do here.
        }

        /// <summary>
        /// Implements support for copying <see cref="Node"/>'s.
        /// </summary>
        /// <param name="diagram">The <see cref="Diagram"/> that the copied <see cref="Node"/> will
        /// be placed inside.</param>
        /// <param name="nodeToCopy">The <see cref="Node"/> that is being copied.</param>
        /// <param name="copyInfo">Additional information that the <see cref="Node"/> may need during copying.</param>
        protected SimpleClumpNode(Diagram diagram, SimpleClumpNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(diagram, nodeToCopy, copyInfo)
        {
            // Nothing to do
        }

        /// <summary>
        /// Handles copying the node.
        /// </summary>
        /// <param name="newParentNode">The parent node to receive the copied node.</param>
        /// <param name="copyInfo">Additional information needed during copying.</param>
        /// <returns>The new node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            var copiedNode = new SimpleClumpNode((Diagram)newParentNode, this, copyInfo);
            CloneStructureComponents(copyInfo, copiedNode);
            return copiedNode;
        }

        public static SimpleClumpNode Create(Diagram diagram)
        {
            return new SimpleClumpNode(diagram);
        }

        /// <summary>
        /// First child node that is not a wire, a branch or a non-string constant; string constants
        /// can qualify. Null if there is none.
        /// </summary>
        public Node CenterActorNode()
        {
            var childNodes = Diagram.Nodes;
            // If several nodes qualify, the order of Diagram.Nodes decides which is returned.
            return childNodes.FirstOrDefault(n => !(n is Constant cn && !(cn.Value is string)) && !(n is Wire) && !(n is BranchNode));
        }

        internal override void UpdateParameterizedDfirAttributes()
        {
            // A clump without a center actor is removed rather than updated. The return is needed
            // because the clump is no longer in the graph.
            var centerNode = CenterActorNode();
            if (centerNode == null)
            {
                DSPDHelpers.RemoveClumpNode(this);
                return;
            }
            ClumpingUtilities.UpdateDfirAttributesForSimpleOrUnwiredActorClump(this, centerNode);
        }
    }
}
