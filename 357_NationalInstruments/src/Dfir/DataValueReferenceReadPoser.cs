using System;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// DataValueReferenceReadPoser is a read poser node for DataValueReference type variables.
    /// </summary>
    public sealed class DataValueReferenceReadPoser : BorderNode, IReadPoser
    {
        /// <summary>
        /// Constructor used by the loader that's filling in the data from the par.
        /// </summary>
        internal DataValueReferenceReadPoser(InPlaceElementStructure parentStructure)
            : base(parentStructure)
        {
            Verifier.VerifyArgumentIsNotNull(parentStructure, "parentStructure");

            // The read poser has an input direction; the terminal counts 1 and 2 are the reverse
            // of the write poser's 2 and 1.
            CreateStandardTerminals(Direction.Input, 1, 2, SolvaNia.Void);
            
            // Registration with the structure is undone in
            // DisconnectAdditionalReferencesFromParent.
            parentStructure.AssociateReadPoser(this);
        }
        
        /// <summary>
        /// Private constructor for cloning.
        /// </summary>
        private DataValueReferenceReadPoser(InPlaceElementStructure newParentInPlaceElementStructure, DataValueReferenceReadPoser nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentInPlaceElementStructure, nodeToCopy, copyInfo)
        {
            Node writePoser;
            // The link is restored only if the write poser was copied in the same operation;
            // otherwise WritePoser stays null.
            if (copyInfo.TryGetMappingFor(nodeToCopy.WritePoser, out writePoser))
            {
                WritePoser = (DataValueReferenceWritePoser)writePoser;
                // Sets the back-link so both posers point at each other whichever of the two is
                // copied second.
                WritePoser.ReadPoser = this;
            }
            
            // Both constructors register with the parent structure; the write poser does not
            // register.
            newParentInPlaceElementStructure.AssociateReadPoser(this);
        }
        
        /// <summary>
        /// Disconnects additional references to this node that are not in its downstream dependency tree.
        /// </summary>
        protected override void DisconnectAdditionalReferencesFromParent()
        {
            ((InPlaceElementStructure)ParentStructure).DisassociateReadPoser(this);
            base.DisconnectAdditionalReferencesFromParent();
        }
        
        /// <inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new DataValueReferenceReadPoser((InPlaceElementStructure)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// This boundary node's corresponding write poser that sends the reference to this read poser.
        /// </summary>
        public DataValueReferenceWritePoser WritePoser{ get; internal set; }

        IWritePoser IReadPoser.WritePoser
        {
            get { return WritePoser; }
        }

        /// <inheritdoc/>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            // Marked as yielding and side-effecting so scheduling does not treat the node as a
            // pure value.
            get { return RuntimeBehaviorFlags.IsYielding | RuntimeBehaviorFlags.CausesRuntimeSideEffects | RuntimeBehaviorFlags.ReliesOnRuntimeState; }
        }

        /// <summary>
        /// Visitor pattern implementation.
        /// </summary>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitDataValueReferenceReadPoser(this);
        }
    }
}
