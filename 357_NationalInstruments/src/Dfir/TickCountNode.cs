using NationalInstruments.Core;
using NationalInstruments.Dfir;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Compiler;

namespace NationalInstruments.Dfir
{
	/// <summary>
	/// This class represents the TickCount
	/// node in the DataFlowIntermediateRepresentation(DFIR).
	/// The TickCount Node returns the number of milliseconds for elapsed time since the computer started.
	/// </summary>
	public sealed class TickCountNode : TimingNodeBase
	{
		/// <summary>
		/// Initializes a new instance of the TickCountNode class.
		/// </summary>
		/// <param name="diagram">The BlockDiagram containing the Node.</param>
		public TickCountNode(Diagram diagram)
			: base(diagram)
		{
		}

		private TickCountNode(
			Diagram newParentDiagram,
			TickCountNode nodeToCopy,
			NodeCopyInfo copyInfo)
			: base(newParentDiagram, nodeToCopy, copyInfo)
		{
		}

		#region Nodes and Copying

		/// <inheritdoc />
		protected internal override Node CopyNodeInto(
			Node newParentNode,
			NodeCopyInfo copyInfo)
		{
			// The cast assumes a tick count node is only ever copied into a Diagram; any other
			// parent node throws.
			return new TickCountNode(
				(Diagram)newParentNode, this, copyInfo);
		}

		/// <summary>
		/// Creates a new DFIR TickCountNode node and adds it to the block diagram.
		/// </summary>
		/// <param name="diagram">The BlockDiagram to add the DFIR TickCountNode Node to.</param>
		public static TickCountNode Create(Diagram diagram)
		{
			var node = new TickCountNode(diagram);
			return node;
		}

		#endregion

		#region Visitor Pattern

		/// <inheritdoc />
		public override void AcceptVisitor(INodeVisitor visitor)
		{
			// Visitors must implement VisitTickCountNode; there is no fallback to a base-class
			// visit.
			visitor.VisitTickCountNode(this);
		}

		#endregion
	}
}
