using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// The sequence structure takes its place in a continuous chain of frames passing
    /// tunneled data to each other and allowing terminals to the left of the structure
    /// to read that data.
    /// </summary>
    public sealed class FlatSequenceFrame : Frame
    {
        private List<SiblingTunnel> _siblingTunnels;

        /// <summary>
        /// Initializes a new instance of the <see cref="NationalInstruments.LabVIEW.DFIR.FlatSequenceFrame"/> class.
        /// </summary>
        /// <param name="parentDiagram">The parent Diagram.</param>
        /// <param name="previous">The previous Frame.</param>
        private FlatSequenceFrame(Diagram parentDiagram, FlatSequenceFrame previous)
            : base(parentDiagram)
        {
            this._siblingTunnels = new List<SiblingTunnel>();

            // A frame with no predecessor starts a new chain on its own, with both links null.
            if (previous == null)
            {
                PreviousFrame = null;
                NextFrame = null;
                return;
            }

            // The new frame is spliced in after previous: A to C becomes A, new, C, and C's back
            // link is updated.
            NextFrame = previous.NextFrame;

            if (NextFrame != null)
            {
                NextFrame.PreviousFrame = this;
            }

            PreviousFrame = previous;

            // This forward link is set last so that previous.NextFrame could still be read above
            // to find the old successor.
            previous.NextFrame = this;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NationalInstruments.LabVIEW.DFIR.FlatSequenceFrame"/> class 
        /// copied from <paramref name="nodeToCopy"/>.
        /// </summary>
        /// <param name="newParentDiagram">The parent diagram of the node being copied.</param>
        /// <param name="nodeToCopy">The node being copied. Will be copied from.</param>
        /// <param name="copyInfo">The lookup for nodes, wires, and terminals.</param>
        private FlatSequenceFrame(Diagram newParentDiagram, FlatSequenceFrame nodeToCopy, NodeCopyInfo copyInfo) :
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // Sibling tunnels are not copied here; the list is only sized, and it is filled as
            // tunnels associate themselves again.
            this._siblingTunnels = new List<SiblingTunnel>(nodeToCopy.SiblingTunnels.Count);
        }

        /// <summary>
        /// Copies a node into a new parent node.
        /// </summary>
        /// <param name="newParentNode">The node where this node is to be copied to.</param>
        /// <param name="copyInfo">A mapping of old nodes and terminals to their new counterparts.</param>
        /// <returns>The node resulting from copying this node into <paramref name="newParentNode"/>.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            Node newPreviousFrame;
            Node newNextFrame;
            FlatSequenceFrame newFrame = new FlatSequenceFrame((Diagram)newParentNode, this, copyInfo);
            // A neighbor is relinked only if it was part of the same copy; otherwise the copy's
            // link to that neighbor stays null.
            if (PreviousFrame != null && copyInfo.TryGetMappingFor(PreviousFrame, out newPreviousFrame))
            {
                newFrame.PreviousFrame = (FlatSequenceFrame)newPreviousFrame;
                // Setting the back link on the neighbor already copied makes the link symmetric,
                // whichever of the two frames is copied first.
                newFrame.PreviousFrame.NextFrame = newFrame;
            }
            if (NextFrame != null && copyInfo.TryGetMappingFor(NextFrame, out newNextFrame))
            {
                newFrame.NextFrame = (FlatSequenceFrame)newNextFrame;
                newFrame.NextFrame.PreviousFrame = newFrame;
            }
            // The diagrams, border nodes and contents are cloned after the links are set, in the
            // same order as in Frame.
            newFrame.CloneDiagrams(this, copyInfo);
            newFrame.CloneBorderNodes(this, copyInfo);
            newFrame.CopyContents(this, copyInfo);
            return newFrame;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is yielding.
        /// </summary>
        /// <value><c>true</c> if this <see cref="NationalInstruments.LabVIEW.DFIR.FlatSequenceFrame"/> is yielding; otherwise, <c>false</c>.</value>
        public override bool IsYielding { get { return false; } }

        /// <summary>
        /// Gets the next frame of this flat sequence structure.
        /// </summary>
        /// <value>The next frame of this flat sequence structure or <c>null</c> if there are no more frames.</value>
        public FlatSequenceFrame NextFrame { get; private set; }

        /// <summary>
        /// Gets the previous frame.
        /// </summary>
        /// <value>The previous frame or <c>null</c> if there are no previous frames.</value>
        public FlatSequenceFrame PreviousFrame { get; private set; }

        /// <summary>
        /// Gets the sibling tunnels.
        /// </summary>
        public ReadOnlyCollection<SiblingTunnel> SiblingTunnels { get { return _siblingTunnels.AsReadOnly(); } }

        /// <summary>
        /// Creates a new instance of the <see cref="NationalInstruments.LabVIEW.DFIR.FlatSequenceFrame"/> class.
        /// </summary>
        /// <param name="parentDiagram">The parent Diagram to create the node on.</param>
        /// <returns>The new instance of a <see cref="NationalInstruments.LabVIEW.DFIR.FlatSequenceFrame"/></returns>
        public static FlatSequenceFrame Create(Diagram parentDiagram)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            return new FlatSequenceFrame(parentDiagram, null);
        }

        /// <summary>
        /// Creates a new instance of the <see cref="NationalInstruments.LabVIEW.DFIR.FlatSequenceFrame"/> class 
        /// initialized with a pre-though-after relationship to <paramref name="previous"/>.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram to create the node on.</param>
        /// <param name="previous">The FlatSequenceFrame that should be placed directly before the returned FlatSequenceFrame.</param>
        /// <returns>The newly created NationalInstruments.LabVIEW.DFIR.FlatSequenceFrame.</returns>
        public static FlatSequenceFrame Create(Diagram parentDiagram, FlatSequenceFrame previous)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            return new FlatSequenceFrame(parentDiagram, previous);
        }

        /// <summary>
        /// Accepts a visitor that implements the <see cref="INodeVisitor"/> interface.
        /// </summary>
        public override void AcceptVisitor(INodeVisitor visitor) { visitor.VisitFlatSequenceFrame(this); }

        internal void AssociateSiblingTunnel(SiblingTunnel siblingTunnel)
        {
            Verifier.VerifyArgumentIsNotNull(siblingTunnel, "siblingTunnel");
            // Duplicates are not checked for, so associating the same tunnel twice lists it twice.
            _siblingTunnels.Add(siblingTunnel);
        }

        /// <summary>
        /// This method creates two SiblingTunnels and associates them across FlatSequenceFrame boundaries.
        /// This method does not create Terminals on the SiblingTunnels, that must be done separately.
        /// </summary>
        /// <param name="direction">Whether this FlatSequenceFrame is writing data to the previous or next FlatSequenceFrame.</param>
        /// <param name="indexingMode">The type of communication taking place between sibling tunnels.</param>
        /// <param name="primaryType">The type of the terminal used on this FlatSequenceFrame.</param>
        /// <param name="secondaryType">The type of the terminal used on the corresponding FlatSequenceFrame.</param>
        /// <returns>The SiblingTunnel created on this FlatSequenceFrame.</returns>
        public SiblingTunnel CreateSiblingTunnels(Direction direction, TunnelIndexingMode indexingMode, IDataType primaryType, IDataType secondaryType)
        {
            Verifier.VerifyArgumentIsNotNull(primaryType, "primaryType");
            Verifier.VerifyArgumentIsNotNull(secondaryType, "secondaryType");

            FlatSequenceFrame siblingFrame;
            if (direction == Direction.Input)
            {
                // An input tunnel reads from the frame before this one, so the first frame in a
                // chain cannot have one.
                Verifier.Verify(direction, PreviousFrame != null, ExceptionGenerator.ArgumentMessage, "direction", "To create an input sibling tunnel, there must be a previous frame.");
                siblingFrame = PreviousFrame;
            }
            else
            {
                Verifier.Verify(direction, NextFrame != null, ExceptionGenerator.ArgumentMessage, "direction", "To create an output sibling tunnel, there must be a next frame.");
                siblingFrame = NextFrame;
            }
            
            // The sibling's tunnel gets the inverted direction, so one frame's output pairs with
            // the other frame's input.
            SiblingTunnel siblingFrameTunnel = new SiblingTunnel(siblingFrame,
                                                                 Terminal.InvertDirection(direction),
                                                                 indexingMode,
                                                                 secondaryType,
                                                                 secondaryType);
            // Each tunnel uses its own frame's type for both of its type parameters.
            SiblingTunnel myFrameTunnel = new SiblingTunnel(this, direction, indexingMode, primaryType, primaryType);
            siblingFrameTunnel.Sibling = myFrameTunnel;
            // The two tunnels are linked both ways, so either one can reach its partner.
            myFrameTunnel.Sibling = siblingFrameTunnel;

            return myFrameTunnel;
        }
    }
}
