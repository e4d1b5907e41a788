using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
	/// <summary>
	/// A clump variant that is resynchronized with one input ahead of it. 
	/// </summary>
	public class HomogenousClumpNode : ClumpNode
	{
		/// <summary>
		/// Private; instances come from Create.
		/// </summary>
		private HomogenousClumpNode(Diagram owningDiagram)
			: base(owningDiagram)
		{
        }

		/// <summary>
		/// Implements support for copying <see cref="Node"/>'s.
		/// </summary>
		/// <param name="diagram">The <see cref="Diagram"/> that the copied <see cref="Node"/> will
		/// be placed inside.</param>
		/// <param name="nodeToCopy">The <see cref="Node"/> that is being copied.</param>
		/// <param name="copyInfo">Additional information that the <see cref="Node"/> may need during copying.</param>
		protected HomogenousClumpNode(Diagram diagram, HomogenousClumpNode nodeToCopy, NodeCopyInfo copyInfo)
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
			// The copy must exist before its structure components are cloned into it.
			var copiedNode = new HomogenousClumpNode((Diagram)newParentNode, this, copyInfo);
			CloneStructureComponents(copyInfo, copiedNode);
			return copiedNode;
		}

		/// <summary>
		/// Creates an empty clump in the diagram.
		/// </summary>
		public static HomogenousClumpNode Create(Diagram diagram)
		{
			return new HomogenousClumpNode(diagram);
		}
	}
}
