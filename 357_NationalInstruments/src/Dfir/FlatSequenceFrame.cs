using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Represents a single frame of a <see cref="FlatSequence"/>.
    /// </summary>
    public sealed class FlatSequenceFrame : Frame
    {
        /// <summary>
        /// The list stays null until the first tunnel is added.
        /// </summary>
        private List<SiblingTunnel> _siblingTunnels;

        #region Constructivity

        private FlatSequenceFrame(Diagram parentDiagram, FlatSequenceFrame previous)
            : base(parentDiagram)
        {
            if (previous == null)
            {
                PreviousFrame = null;
                NextFrame = null;
            }
            else
            {
                // This splices the new frame into the doubly linked chain between previous and its
                // old successor. For example, A<->B becomes A<->new<->B.
                NextFrame = previous.NextFrame;

                if (NextFrame != null)
                {
                    NextFrame.PreviousFrame = this;
                }

                PreviousFrame = previous;
                previous.NextFrame = this;
            }
        }
        #endregion Constructivity

        #region Copiability

        private FlatSequenceFrame(Diagram newParentDiagram, FlatSequenceFrame nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // Only the capacity is reserved here. The list holds no tunnels until
            // AssociateSiblingTunnel runs for the copied tunnels.
            _siblingTunnels = nodeToCopy.SiblingTunnels.Any() ? new List<SiblingTunnel>(nodeToCopy.SiblingTunnels.Count) : null;
        }

        /// <summary>
        /// Copy a <see cref="Node"/> and add it to an existing diagram.
        /// </summary>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            var newNode = new FlatSequenceFrame((Diagram)newParentNode, this, copyInfo);

            // A neighbour is linked only if it was copied too, so copying part of a sequence
            // leaves the open ends null.
            if (PreviousFrame != null && copyInfo.TryGetMappingFor(PreviousFrame, out Node copiedPrevious))
            {
                newNode.PreviousFrame = (FlatSequenceFrame)copiedPrevious;
                newNode.PreviousFrame.NextFrame = newNode;
            }

            if (NextFrame != null && copyInfo.TryGetMappingFor(NextFrame, out Node copiedNext))
            {
                newNode.NextFrame = (FlatSequenceFrame)copiedNext;
                newNode.NextFrame.PreviousFrame = newNode;
            }

            // Diagrams must exist before border nodes and contents are copied into them.
            newNode.CloneDiagrams(this, copyInfo);
            newNode.CloneBorderNodes(this, copyInfo);
            newNode.CopyContents(this, copyInfo);

            return newNode;
        }
        #endregion Copiability

        /// <summary>
        /// Gets the FlatSequenceFrame that follows this one (may be null).
        /// </summary>
        public FlatSequenceFrame NextFrame { get; private set; }

        /// <summary>
        /// Gets the FlatSequenceFrame that precedes this one (may be null).
        /// </summary>
        public FlatSequenceFrame PreviousFrame { get; private set; }

        /// <summary>
        /// Gets the SiblingTunnel attached to this FlatSequenceFrame.
        /// </summary>
        public EnumerableView<SiblingTunnel> SiblingTunnels
        {
            get
            {
                // The view wraps _siblingTunnels, which may be null when no tunnels exist.
                return new EnumerableView<SiblingTunnel>(_siblingTunnels);
            }
        }

        private List<SiblingTunnel> SiblingTunnelList => _siblingTunnels ?? (_siblingTunnels = new List<SiblingTunnel>());
        
        /// <summary>
        /// Create a new FlatSequenceFrame but do not attach it to any other frames.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram for this node.</param>
        /// <returns>Created FlatSequenceFrame</returns>
        public static FlatSequenceFrame Create(Diagram parentDiagram)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, nameof(parentDiagram));

            return new FlatSequenceFrame(parentDiagram, null);
        }

        /// <summary>
        /// Create a new FlatSequenceFrame and insert it after the specified frame without any sibling tunnel.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram for the node.</param>
        /// <param name="previous">The FlatSequenceFrame to which this new one will be the immediate successor.</param>
        /// <returns>Created FlatSequenceFrame</returns>
        public static FlatSequenceFrame Create(Diagram parentDiagram, FlatSequenceFrame previous)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, nameof(parentDiagram));

            return new FlatSequenceFrame(parentDiagram, previous);
        }

        #region Overrides

        /// <summary>
        /// Invokes an accept visitor for <see cref="NationalInstruments.Dfir.FlatSequenceFrame"/>.
        /// </summary>
        /// <param name="visitor">the parameter <see cref="INodeVisitor"/> visitor returns an object.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitFlatSequenceFrame(this);
        }

        /// <summary>
        /// Invokes an accept visitor for <see cref="NationalInstruments.Dfir.FlatSequenceFrame"/>.
        /// </summary>
        /// <param name="visitor">the parameter <see cref="INodeVisitor"/> visitor returns an object.</param>
        public override Task AcceptVisitorAsync(INodeVisitor visitor)
        {
            return visitor.VisitFlatSequenceFrameAsync(this);
        }

        #endregion

        /// <summary>
        /// Add a new sibling tunnel.
        /// </summary>
        /// <remarks>
        /// It is the responsibility of the caller to ensure that it isn't creating tunnels that create a cross time-wire.
        /// </remarks>
        /// <param name="siblingTunnel">The SiblingTunnel to associate with this FlatSequenceFrame.</param>
        internal void AssociateSiblingTunnel(SiblingTunnel siblingTunnel)
        {
            Verifier.VerifyArgumentIsNotNull(siblingTunnel, nameof(siblingTunnel));
            SiblingTunnelList.Add(siblingTunnel);
        }

        /// <summary>
        /// Add a new sibling tunnel.
        /// </summary>
        /// <remarks>
        /// It is the responsibility of the caller to ensure that it isn't creating tunnels that create a cross time-wire.
        /// </remarks>
        /// <param name="direction">The direction of the sibling tunnel.</param>
        /// <param name="mode">Sets the initialization method of the sibling tunnel.</param>
        /// <param name="primaryType">ValriTor for the left side of the sibling tunnel.</param>
        /// <param name="secondaryType">ValriTor for the right side of the sibling tunnel.</param>
        /// <returns>Newly created SiblingTunnel</returns>
        public SiblingTunnel CreateSiblingTunnels(Direction direction, TunnelMode mode, DataTypes.ValriTor primaryType, DataTypes.ValriTor secondaryType)
        {
            // An unset type is treated the same as a missing argument.
            if (primaryType.IsUnset()) { throw new System.ArgumentNullException("primaryType"); }
            if (secondaryType.IsUnset()) { throw new System.ArgumentNullException("secondaryType"); }

            FlatSequenceFrame otherFrame;
            if (direction == Direction.Input)
            {
                // An input tunnel receives its value from the previous frame, so that frame must
                // exist.
                Verifier.Verify(direction, PreviousFrame != null, ExceptionGenerator.ArgumentMessage, nameof(direction), "To create an input sibling tunnel, there must be a previous frame.");
                otherFrame = PreviousFrame;
            }
            else
            {
                Verifier.Verify(direction, NextFrame != null, ExceptionGenerator.ArgumentMessage, nameof(direction), "To create an output sibling tunnel, there must be a next frame.");
                otherFrame = NextFrame;
            }

            // The conjugate is placed on the neighbouring frame with the opposite direction, so
            // each data path consists of two tunnels that refer to each other.
            var conjugateSiblingTunnel = new SiblingTunnel(otherFrame, direction.GetOppositeDirection(), mode, secondaryType, secondaryType);
            var siblingTunnel = new SiblingTunnel(this, direction, mode, primaryType, primaryType);
            conjugateSiblingTunnel.Sibling = siblingTunnel;
            siblingTunnel.Sibling = conjugateSiblingTunnel;
            return siblingTunnel;
        }
    }
}
