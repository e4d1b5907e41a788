using System.Diagnostics.CodeAnalysis;

using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Represents a tunnel: a conduit for data in and out of a structure.
    /// </summary>
    public class Tunnel : BorderNode
    {
        /// <summary>
        /// Builds one outer terminal and one inner terminal per diagram of the structure, all of
        /// the given direction. The outer terminal takes outerType.
        /// </summary>
        internal Tunnel(
            Structure parentStructure,
            Direction direction,
            TunnelIndexingMode indexingMode,
            IDataType outerType,
            IDataType innerType)
            : base(parentStructure)
        {
            Verifier.VerifyArgumentIsNotNull(parentStructure, "parentStructure");
            Verifier.VerifyArgumentIsNotNull(outerType, "outerType");
            Verifier.VerifyArgumentIsNotNull(innerType, "innerType");

            IndexingMode = indexingMode;
            CreateStandardTerminals(direction, 1, 1, outerType);
            // The tunnel is associated before the inner types are set, and every diagram that
            // exists at this point gets innerType on its inner terminal.
            parentStructure.AssociateTunnel(this);
            for (int diagramIndex = 0; diagramIndex < parentStructure.Diagrams.Count; diagramIndex++)
            {
                GetInnerTerminal(diagramIndex, 0).DataType = innerType;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Tunnel"/> class while copying from another
        /// and supporitng transfer of this class (copy/paste) between VIs.
        /// </summary>
        /// <param name="newParentStructure">The new parent structure for the copy.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="copyInfo">The copy operation information.</param>
        protected Tunnel(Structure newParentStructure, Tunnel nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentStructure, nodeToCopy, copyInfo)
        {
            // Terminals and their types come from the base copy. Only the indexing mode and the
            // association with the new structure are redone here.
            IndexingMode = nodeToCopy.IndexingMode;
            newParentStructure.AssociateTunnel(this);
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new parent must be a Structure, otherwise the cast throws InvalidCastException.
            var result = new Tunnel((Structure)newParentNode, this, copyInfo);
            return result;
        }

        /// <inheritdoc />
        public override bool CausesRuntimeSideEffects
        {
            get { return false; }
        }

        /// <inheritdoc />
        public override bool CausesVIInvariantSideEffects
        {
            get { return false; }
        }

        /// <summary>
        /// Gets or sets the indexing mode of the tunnel.
        /// </summary>
        public TunnelIndexingMode IndexingMode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether the input is autoindexed. If IsAutoIndexed is set to false, then
        /// IndexingMode is set to TunnelIndexingMode.NonIndexing. If IsAutoIndexed is set to true,
        /// then IndexingMode is set to TunnelIndexingMode.Indexing.
        /// </summary>
        public bool IsAutoIndexed
        {
            // Any mode other than Indexing reads as false here.
            get
            {
                return IndexingMode == TunnelIndexingMode.Indexing;
            }

            set
            {
                // Setting false always yields NonIndexing, so any other mode the tunnel held is
                // lost on a round trip through this property.
                if (value)
                {
                    IndexingMode = TunnelIndexingMode.Indexing;
                }
                else
                {
                    IndexingMode = TunnelIndexingMode.NonIndexing;
                }
            }
        }

        /// <inheritdoc />
        public override bool IsYielding
        {
            get { return false; }
        }

        /// <inheritdoc />
        public override bool ReliesOnRuntimeState
        {
            get { return false; }
        }

        /// <inheritdoc />
        public override bool ReliesOnVIInvariantState
        {
            get { return false; }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitTunnel(this);
        }

        /// <inheritdoc />
        public override void Destroy()
        {
            // Disassociates first, while ParentStructure is still reachable, and only then lets
            // the base tear the node down.
            ParentStructure.DisassociateTunnel(this);
            base.Destroy();
        }

        /// <summary>
        /// Sets the direction of the tunnel.
        /// </summary>
        /// <param name="direction">The direction to set for the tunnel.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Argument is validated by following call.")]
        public void SetDirection(Direction direction)
        {
            SetStandardDirection(direction);
        }
    }

    /// <summary>
    /// Represents a sibling tunnel: a connection between sibling frames of a flat sequence structure.
    /// </summary>
    public sealed class SiblingTunnel : Tunnel
    {
        /// <summary>
        /// The base constructor associates the tunnel with the frame as a structure. This
        /// constructor also records it as a sibling tunnel of the frame.
        /// </summary>
        internal SiblingTunnel(
            FlatSequenceFrame parentFrame,
            Direction direction,
            TunnelIndexingMode indexingMode,
            NationalInstruments.SourceModel.DataTypes.IDataType outerType,
            NationalInstruments.SourceModel.DataTypes.IDataType innerType)
            : base(parentFrame, direction, indexingMode, outerType, innerType)
        {
            Verifier.VerifyArgumentIsNotNull(parentFrame, "parentFrame");
            parentFrame.AssociateSiblingTunnel(this);
        }

        private SiblingTunnel(FlatSequenceFrame newParentFrame, SiblingTunnel nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentFrame, nodeToCopy, copyInfo)
        {
            newParentFrame.AssociateSiblingTunnel(this);

            Node mappedNode;
            // The sibling link is restored only when the sibling was copied in the same operation.
            // Otherwise the copy has a null Sibling.
            if(nodeToCopy.Sibling != null && copyInfo.TryGetMappingFor(nodeToCopy.Sibling, out mappedNode))
            {
                // The SiblingTunnel is mappable. This implies that it can also be fixed up.
                Sibling = (SiblingTunnel)mappedNode;
                // Keeps the pairing symmetric, so each of the two copied tunnels points to the
                // other.
                Sibling.Sibling = this;
            }
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            var result = new SiblingTunnel((FlatSequenceFrame)newParentNode, this, copyInfo);
            return result;
        }

        /// <inheritdoc />
        public override bool IsYielding
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the corresponding sibling tunnels.
        /// </summary>
        public SiblingTunnel Sibling
        {
            get;
            internal set;
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitSiblingTunnel(this);
        }
    }
}
