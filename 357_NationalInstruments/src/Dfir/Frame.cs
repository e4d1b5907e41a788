using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir
{
	/// <summary>
	/// Wraps a single diagram.
	/// </summary>
	public class Frame : Structure
	{
		#region Constructivity
		/// <summary>
		/// This constructor assumes there is already parentDiagram.
		/// </summary>
		protected Frame(Diagram parentDiagram)
			: base(parentDiagram)
		{}
		#endregion

		#region Copiability

		/// <summary>
		/// Used during copy operations.
		/// </summary>
		protected Frame(Diagram newParentDiagram, Frame nodeToCopy, NodeCopyInfo copyInfo)
			: base(newParentDiagram, nodeToCopy, copyInfo)
		{}

		/// <summary>
		/// Copy a <see cref="Node"/> and add it to an existing diagram.
		/// </summary>
		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// Subclasses override this method; a subclass copy must construct its own type, or the
			// copy would turn into a plain Frame.
			Frame newNode = new Frame((Diagram)newParentNode, this, copyInfo);

			newNode.CloneDiagrams(this, copyInfo);
			newNode.CloneBorderNodes(this, copyInfo);
			newNode.CopyContents(this, copyInfo);

			return newNode;
		}
		#endregion

		/// <summary>
		/// Gets the contained diagram
		/// </summary>
		public Diagram Diagram
		{
			// A frame is expected to hold exactly one diagram.
			get { return Diagrams[0]; }
		}

		/// <summary>
		/// Create a <see cref="Frame"/> node.
		/// </summary>
		/// <param name="parentDiagram">The contents of parentDiagram, if any, will be the parent of this node.</param>
		/// <returns>Created Frame</returns>
		public static Frame Create(Diagram parentDiagram)
		{
			Verifier.VerifyArgumentIsNotNull(parentDiagram, nameof(parentDiagram));

			return new Frame(parentDiagram);
		}

        #region Overrides

        /// <summary>
        /// Invokes an accept visitor for <see cref="NationalInstruments.Dfir.Frame"/>.
        /// </summary>
        /// <param name="visitor">the parameter <see cref="INodeVisitor"/> visitor returns an object.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
		{
			visitor.VisitFrame(this);
		}

        /// <summary>
        /// Invokes an accept visitor for <see cref="NationalInstruments.Dfir.Frame"/>.
        /// </summary>
        /// <param name="visitor">the parameter <see cref="INodeVisitor"/> visitor returns an object.</param>
        public override Task AcceptVisitorAsync(INodeVisitor visitor)
		{
			return visitor.VisitFrameAsync(this);
		}
		#endregion
	}
}
