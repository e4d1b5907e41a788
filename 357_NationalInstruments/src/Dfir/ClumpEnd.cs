using System;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A node that represents the end of a clump.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses",
        Justification = "This class is instantiated in the Serializable dataSet.")]
    public sealed class ClumpEnd : Node
    {
        #region Initialization

        /// <summary>
        /// Initializes a new instance of the <see cref="ClumpEnd"/> class.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram.</param>
        private ClumpEnd(Diagram parentDiagram)
            : base(parentDiagram)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClumpEnd"/> class.
        /// </summary>
        /// <param name="newParentDiagram">The new parent diagram.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="copyInfo">The copy info.</param>
        private ClumpEnd(Diagram newParentDiagram, ClumpEnd nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        #endregion

        #region INodeMethods

        /// <summary>
        /// This is called by NodeCopyInfo.CopyNode() for each copied node copy.
        /// </summary>
        /// <param name="newParentNode">The parent node.</param>
        /// <param name="copyInfo">Information about this node copy.</param>
        /// <returns>A copy of the input object.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The end marker has no terminals and no state, so copying only needs the new parent
            // diagram.
            return new ClumpEnd((Diagram)newParentNode, this, copyInfo);
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ClumpEnd"/> class.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram.</param>
        /// <returns>A new instance of <see cref="ClumpEnd"/>.</returns>
        public static ClumpEnd Create(Diagram parentDiagram)
        {
            // The check rejects a null parent before the node is constructed.
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            return new ClumpEnd(parentDiagram);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // This marks the end of a clump for visitors; the node holds no data of its own.
            visitor.VisitClumpEnd(this);
        }
    }
}
