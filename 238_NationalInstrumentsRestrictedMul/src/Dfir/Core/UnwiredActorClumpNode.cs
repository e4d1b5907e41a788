using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// Represents a clump created for wrapping an unwired actor node. The structure should consist of
    /// the unwired actor, and a wire at some of its terminals.
    /// </summary>
    public class UnwiredActorClumpNode : ClumpNode
    {
        /// <summary>
        /// This constructor is private, so instances come only from Create or from copying.
        /// </summary>
        private UnwiredActorClumpNode(Diagram owningDiagram)
            : base(owningDiagram)
        {
        }

        /// <summary> Protected constructor for copying. Use the Create methods above to create instances of this class. </summary>
        protected UnwiredActorClumpNode(Diagram diagram, UnwiredActorClumpNode nodeToCopy, NodeCopyInfo copyInfo) : base(diagram, nodeToCopy, copyInfo)
        {
        }

        /// <inheritdoc cref="NodeExtension.CopyNodeInto"/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy constructor copies the node itself. The contained actor and wires are
            // cloned into the result afterwards.
            UnwiredActorClumpNode result = new UnwiredActorClumpNode((Diagram)newParentNode, this, copyInfo);
            CloneStructureComponents(copyInfo, result);

            return result;
        }

        public static UnwiredActorClumpNode Create(Diagram diagram)
        {
            return new UnwiredActorClumpNode(diagram);
        }

        /// <summary>
        /// Returns the center actor (the only node that is not a wire contained)
        /// </summary>
        /// <returns>Center actor node (the only node that is not a wire contained)</returns>
        public Node CenterActorNode()
        {
            // The first node that is not a Wire is returned. An empty or wire-only diagram makes
            // First throw InvalidOperationException.
            return Diagram.Nodes.First(n => !(n is Wire));
        }

        /// <summary>
        /// Update the attributes of an unwired actor clump.
        /// Matches the attributes of the clump to that of the actor it contains.
        /// </summary>
        internal override void UpdateParameterizedDfirAttributes()
        {
            // The clump takes its attributes from the actor it wraps, so the actor must already be
            // inside before this runs.
            ClumpingUtilities.UpdateDfirAttributesForSimpleOrUnwiredActorClump(this, CenterActorNode());
        }
    }
}
