using System;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// This is a write poser for a data value reference.  It's similar to a feedback node except that, instead of relying on shift
    /// registers to wire feedback, it relies on a link created between this node and a corresponding read poser node
    /// to wire feedback.
    /// </summary>
    public sealed class DataValueReferenceWritePoser : BorderNode, IWritePoser
    {
        /// <summary>
        /// Constructor used for deserializing the node.
        /// </summary>
        internal DataValueReferenceWritePoser(InPlaceElementStructure parentStructure)
            : base(parentStructure)
        {
            Verifier.VerifyArgumentIsNotNull(parentStructure, "parentStructure");

            // Output direction with 2 and 1 terminals, the reverse of the read poser's counts.
            CreateStandardTerminals(Direction.Output, 2, 1, SolvaNia.Void);
        }

        /// <summary>
        /// Private constructor for cloning.
        /// </summary>
        private DataValueReferenceWritePoser(InPlaceElementStructure newParentInPlaceElementStructure, DataValueReferenceWritePoser nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentInPlaceElementStructure, nodeToCopy, copyInfo)
        {
            Node readPoser;
            // A link is made only when the read poser is already in the copy mapping; if the read
            // poser is copied later, its constructor sets the link instead.
            if (copyInfo.TryGetMappingFor(nodeToCopy.ReadPoser, out readPoser))
            {
                ReadPoser = (DataValueReferenceReadPoser)readPoser;
                ReadPoser.WritePoser = this;
            }
        }

        /// <inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new DataValueReferenceWritePoser((InPlaceElementStructure)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// This boundary node's corresponding read poser which receives the reference from this write poser.
        /// </summary>
        public DataValueReferenceReadPoser ReadPoser{ get; internal set; }

        IReadPoser IWritePoser.ReadPoser
        {
            get { return ReadPoser; }
        }

        /// <inheritdoc/>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            // Marked as yielding and side-effecting, the same as the read poser.
            get { return RuntimeBehaviorFlags.IsYielding | RuntimeBehaviorFlags.CausesRuntimeSideEffects | RuntimeBehaviorFlags.ReliesOnRuntimeState; }
        }

        /// <summary>
        /// Visitor pattern implementation.
        /// </summary>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitDataValueReferenceWritePoser(this);
        }
    }
}
