using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A tunnel used to connect a shift register tunnel to itself diagram frames (à la Sequence Frames
    /// in G) for Flat Sequence Structures.
    /// </summary>
    public sealed class SiblingTunnel : Tunnel
    {
        #region Constructors
        /// <summary>
        /// The frame must be told about this tunnel as it is built, so that the sequence
        /// structure's running analysis sees it.
        /// </summary>
        internal SiblingTunnel(FlatSequenceFrame parentFrame, Direction direction, TunnelMode mode,
            ValriTor outerType, ValriTor innerType) : base(parentFrame, direction, mode, outerType, innerType)
        {
            Verifier.VerifyArgumentIsNotNull(parentFrame, "parentFrame");

            // At this point, we should know our frame which also should still be dormant.
            // Let the frame know about us so that the sequence structure running analysis
            // works correctly.
            parentFrame.AssociateSiblingTunnel(this);
        }

        /// <summary>
        /// Copy constructor for a sibling tunnel
        /// </summary>
        /// <param name="copyInfo">Information about the copying operation.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="newParentFrame">The new parent frame of the copy.</param>
        private SiblingTunnel(FlatSequenceFrame newParentFrame, SiblingTunnel nodeToCopy,
            NodeCopyInfo copyInfo) : base(newParentFrame, nodeToCopy, copyInfo)
        {
            // Let the frame know about us so that the sequence structure running analysis
            // works correctly and deserialization can complete successfully.
            newParentFrame.AssociateSiblingTunnel(this);

            // The sibling link is restored only when the original's sibling was copied in the same
            // operation; otherwise the copy keeps a null Sibling.
            Node mappingForOriginalSibling;
            if (nodeToCopy.Sibling != null && copyInfo.TryGetMappingFor(nodeToCopy.Sibling, out mappingForOriginalSibling))
            {
                // If we have a sibling and we have a mapping for our original sibling tunnel, then set it as our sibling,
                // and set us to be its sibling.
                Sibling = (SiblingTunnel)mappingForOriginalSibling;
                // The link is set both ways so each tunnel of the pair refers to the other.
                Sibling.Sibling = this;
            }
        }
        #endregion

        #region Public Members

        /// <summary>
        /// Gets the tunnel on the "opposite" end of this tunnel.
        /// </summary>
        public SiblingTunnel Sibling { get; internal set; }

        /// <summary>
        /// Represents node accept visitor.
        /// </summary>
        /// <param name="visitor">Represents visitor argument.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
           visitor.VisitSiblingTunnel(this); 
        }

        /// <summary>
        /// Copies the given node into the graph being edited.
        /// </summary>
        /// <remarks>
        /// Ideally this method would live on the <see cref="DataFlowGraph"/> class. But put here
        /// as a work around for C# language limitations on access to protected members.
        /// </remarks>
        /// <param name="newParentNode">The new node's parent.</param>
        /// <param name="copyInfo">Node copy info to use.</param>
        /// <returns>The copy of the node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new SiblingTunnel((FlatSequenceFrame)newParentNode, this, copyInfo);
        }
        #endregion 
    }
}
