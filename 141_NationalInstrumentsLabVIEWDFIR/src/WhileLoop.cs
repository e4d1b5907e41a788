namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// <see cref="WhileLoop"/> represents the While loop iteration structure built into LabVIEW.  The loop repeats in a loop
    /// until the condition is met.
    /// </summary>
    public sealed class WhileLoop : Loop
    {
        #region constructors
#pragma warning disable 1591
        private WhileLoop(Diagram parentDiagram, LoopConditionType condition)
            : base(parentDiagram, condition)
        {
            // Create already checks this, but the constructor checks it again so it stays valid
            // when used on its own.
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
        }
        
        private WhileLoop(Diagram newParentDiagram, WhileLoop nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
#pragma warning restore 1591

        /// <see cref="Node.CopyNodeInto"/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // First create the copy with the copy constructor
            WhileLoop whileLoopCopy = new WhileLoop((Diagram)newParentNode, this, copyInfo);
            whileLoopCopy.CloneDiagrams(this, copyInfo);
            whileLoopCopy.CloneBorderNodes(this, copyInfo);
            whileLoopCopy.CopyContents(this, copyInfo);
            return whileLoopCopy;
        }
        #endregion

        // Overrides Structure's property with a conservative value.
        /// <summary>
        /// True iff this node causes runtime side effects.
        /// </summary>
        public override bool CausesRuntimeSideEffects
        {
            get
            {
                // Always reported as true, which keeps passes that consult it conservative with
                // loops.
                return true;
            }
        }

        // Overrides Structure's property with a conservative value.
        /// <summary>
        /// True iff this node yields execution, or its loops execute synchronously with respect to one iteration at a time.
        /// </summary>
        public override bool IsYielding
        {
            get
            {
                // Always true for a while loop, unlike a VirtualInstrument, which reports false.
                return true;
            }
        }

        /// <summary>
        /// Create a <see cref="WhileLoop"/> contained in a given parent diagram.
        /// </summary>
        /// <param name="parentDiagram">Parent container of this node.</param>
        /// <param name="condition">The condition for terminating the loop.</param>
        /// <returns>The created while loop.</returns>
        public static WhileLoop Create(Diagram parentDiagram, LoopConditionType condition)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");

            return new WhileLoop(parentDiagram, condition);
        }

        #region methods
        /// <see cref="Node.AcceptVisitor"/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitWhileLoop(this);
        }
        #endregion
    }
}
