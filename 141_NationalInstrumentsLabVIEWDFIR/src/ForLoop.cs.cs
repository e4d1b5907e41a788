/*
 * Models a for loop as a Loop whose constructors also create a LoopMax for the node, and whose
 * LoopMax property is set only through AssociateLoopMax. Copying builds the node through the copy
 * constructor, which creates no LoopMax, and then clones diagrams, border nodes and contents in a
 * fixed order.
 */
namespace NationalInstruments.LabVIEW.DFIR
{
    public sealed class ForLoop : Loop
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "NationalInstruments.Labview.DFIR.LoopMax", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "NationalInstruments.LabVIEW.DFIR.LoopMax", Justification = "TODO")]
        ForLoop(Diagram parentDiagram, LoopConditionType condition)
            : base(parentDiagram, condition)
        {
            // The base constructor has already run by the time this check happens.
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");

            // The created object is not stored here; the LoopMax property changes only when
            // AssociateLoopMax is called.
            new LoopMax(this);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "NationalInstruments.LabVIEW.DFIR.LoopMax", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "NationalInstruments.Labview.DFIR.LoopMax", Justification = "TODO")]
        ForLoop(Diagram parentDiagram)
            : base(parentDiagram)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");

            new LoopMax(this);
        }

        /// <summary>
        /// Creates no LoopMax; anything the copy needs comes from the cloning calls in
        /// CopyNodeInto.
        /// </summary>
        ForLoop(Diagram newParentDiagram, ForLoop nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            ForLoop newForLoop = new ForLoop((Diagram)newParentNode, this, copyInfo);

            // The order of the copying operations is important here
            newForLoop.CloneDiagrams(this, copyInfo);
            // Runs after CloneDiagrams and before CopyContents; the preceding comment says this
            // order matters.
            newForLoop.CloneBorderNodes(this, copyInfo);
            newForLoop.CopyContents(this, copyInfo);

            return newForLoop;
        }

        /// <summary>
        /// Always true for every for loop, whatever its contents.
        /// </summary>
        public override bool IsYielding
        {
            get { return true; }
        }

        /// <summary>
        /// Null until AssociateLoopMax runs, because the private setter is used nowhere else.
        /// </summary>
        public LoopMax LoopMax { get; private set; }

        public static ForLoop Create(Diagram parentDiagram, LoopConditionType condition)
        {
            // Checks the same argument that the constructor checks again.
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");

            return new ForLoop(parentDiagram, condition);
        }

        public static ForLoop Create(Diagram parentDiagram)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");

            return new ForLoop(parentDiagram);
        }

        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitForLoop(this);
        }

        /// <summary>
        /// Throws through Verifier when the argument is null, so LoopMax is never reset to null by
        /// this call.
        /// </summary>
        internal void AssociateLoopMax(LoopMax loopMax)
        {
            Verifier.VerifyArgumentIsNotNull(loopMax, "loopMax");

            LoopMax = loopMax;
        }
    }
}
