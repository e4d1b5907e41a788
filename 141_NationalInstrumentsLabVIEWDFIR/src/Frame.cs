using NationalInstruments.SourceModel;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// A Frame (for example a hierarchical sequence frame) is a <see cref="Structure"/> which only has
    /// one <see cref="Diagram"/> as a child. This diagram will execute regardless of whether or not input
    /// data is available to the diagram.
    /// </summary>
    public class Frame : Structure
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Frame"/> class.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram.</param>
        protected Frame(Diagram parentDiagram) : base(parentDiagram) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Frame"/> class.
        /// </summary>
        /// <param name="newParentDiagram">The new parent diagram.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="copyInfo">The copy info.</param>
        protected Frame(Diagram newParentDiagram, Frame nodeToCopy, NodeCopyInfo copyInfo) :
            base(newParentDiagram, nodeToCopy, copyInfo) { }

        /// <summary>
        /// Copies the Node into the new parent Node.
        /// </summary>
        /// <param name="newParentNode">The Node where this is to be copied.</param>
        /// <param name="copyInfo">The copy info.</param>
        /// <returns>The new Node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new frame is created empty, and its diagram has to be cloned before the border
            // nodes and contents can attach to it.
            Frame newFrame = new Frame((Diagram)newParentNode, this, copyInfo);
            
            newFrame.CloneDiagrams(this, copyInfo);
            newFrame.CloneBorderNodes(this, copyInfo);
            // Contents are copied last, because wires inside may point at border nodes and
            // diagrams cloned just before.
            newFrame.CopyContents(this, copyInfo);
            return newFrame;
        }

        /// <summary>
        /// Gets the diagram of the frame.
        /// </summary>
        public Diagram Diagram { get { return Diagrams[0]; } }

        /// <summary>
        /// Whether or not nodes of this type yields.
        /// </summary>
        public override bool IsYielding { get { return false; } }

        /// <summary>
        /// Creates a new Frame
        /// </summary>
        /// <param name="parentDiagram">The Diagram to create the Frame on</param>
        /// <returns>The created Frame</returns>
        public static Frame Create(Diagram parentDiagram)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            return new Frame(parentDiagram);
        }

        /// <summary>
        /// Accepts a visitor that implements the <see cref="INodeVisitor"/> interface.
        /// </summary>
        public override void AcceptVisitor(INodeVisitor visitor) { visitor.VisitFrame(this); }
    }
}
