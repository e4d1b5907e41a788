using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Represents a right shift register on a loop.
    /// </summary>
    public sealed class RightShiftRegister : BorderNode
    {
        #region Internal constructors

        /// <summary>
        /// Initializes a new instance of the RightShiftRegister class.
        /// </summary>
        internal RightShiftRegister(Loop parentLoop, IDataType dataType)
            : base(parentLoop)
        {
            Verifier.VerifyArgumentIsNotNull(dataType, "dataType");
            // Only a single output terminal is created; the data type is checked first because
            // every terminal created here takes it.
            CreateStandardTerminals(Direction.Output, 1, 1, dataType);
        }

        #endregion

        #region Private constructors

        /// <summary>
        /// Initializes a new instance of the RightShiftRegister class.
        /// </summary>
        /// <remarks>
        /// Used for node copying.
        /// </remarks>
        /// <param name="newParentLoop">The new parent Loop of the node.</param>
        /// <param name="nodeToCopy">The RightShiftRegister to copy.</param>
        /// <param name="copyInfo">NodeCopyInfo used for mapping elements when copying.</param>
        private RightShiftRegister(Loop newParentLoop, RightShiftRegister nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentLoop, nodeToCopy, copyInfo)
        {
            // The pairing is restored only if the left shift register was copied in the same
            // operation; otherwise the copy is left without an associated left shift register.
            if (copyInfo.TryGetMappingFor(nodeToCopy.AssociatedLeftShiftRegister, out var newLeftShiftRegister))
            {
                AssociatedLeftShiftRegister = (LeftShiftRegister)newLeftShiftRegister;
                // The back-reference is set on the new left shift register so the two copies point
                // at each other, not at the originals.
                AssociatedLeftShiftRegister.AssociatedRightShiftRegister = this;
            }
        }

        #endregion

        #region Node members

        /// <summary>
        /// Copies a RightShiftRegister into a new parent.
        /// </summary>
        /// <param name="newParentNode">The new parent node.</param>
        /// <param name="copyInfo">This NodeCopyInfo object is used to map
        /// the the original RightShiftRegister and its child nodes (for structures) to
        /// copies of the node. </param>
        /// <returns>A copy of this RightShiftRegister.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new RightShiftRegister((Loop)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Gets the associated LeftShiftRegister that shares the output terminal of this node.
        /// </summary>
        public LeftShiftRegister AssociatedLeftShiftRegister
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets whether or not this kind of node causes runtime side-effects.
        /// </summary>
        public override bool CausesRuntimeSideEffects
        {
            get { return false; }
        }

        /// <summary>
        /// Gets whether or not this kind of node causes Vi-invariant side-effects.
        /// </summary>
        public override bool CausesVIInvariantSideEffects
        {
            get { return false; }
        }

        /// <summary>
        /// Gets whether or not this kind of node is yielding.
        /// </summary>
        public override bool IsYielding
        {
            get { return false; }
        }

        /// <summary>
        /// Gets whether or not this node relies on runtime state.
        /// </summary>
        public override bool ReliesOnRuntimeState
        {
            get { return false; }
        }

        /// <summary>
        /// Gets whether or not this node relies on VI-invariant state.
        /// </summary>
        public override bool ReliesOnVIInvariantState
        {
            get { return false; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Accepts visitors for visitng this node instance.
        /// </summary>
        /// <param name="visitor">Visitor object visiting this node instance.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitRightShiftRegister(this);
        }

        /// <summary>
        /// Set the loop shift register data type for the output, input, and initializer terminals.
        /// </summary>
        /// <param name="dataType">The data type to set.</param>
        public void SetDataType(IDataType dataType)
        {
            Verifier.VerifyArgumentIsNotNull(dataType, "dataType");
            // The same type is applied to every terminal, so the output terminals always share one
            // data type.
            SetAllDataTypes(dataType);
        }

        #endregion

    }
}
