using System.Linq;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// The Dfir node which gets the end of line flags
    /// </summary>
    public sealed class EndOfLineNode : Node
    {
        /// <summary>
        /// Creates a new instance of the <see cref="EndOfLineNode"/> class.
        /// </summary>
        /// <param name="parentDiagram">The <see cref="NationalInstruments.Dfir.Diagram"/> into which to add this node</param>
        /// <returns>The new instance.</returns>
        public static EndOfLineNode Create(Diagram parentDiagram)
        {
            return new EndOfLineNode(parentDiagram);
        }

        private EndOfLineNode(Diagram parentDiagram) : base(parentDiagram)
        {
            // The node has exactly one terminal, a string output, and OutputTerminal depends on it
            // being at index 0. The copy constructor takes its terminals from the source node.
            CreateTerminal(NationalInstruments.Dfir.Direction.Output, SolvaNia.String);
        }

        private EndOfLineNode(Diagram parentDiagram, EndOfLineNode endOfLine, NodeCopyInfo copyInfo) : base(parentDiagram, endOfLine, copyInfo)
        { }

        /// <summary>
        /// Gets the first (and only) terminal on this node (will be of type string)
        /// </summary>
        public Terminal OutputTerminal => this.Terminals.ElementAt(0);

        /// <summary>
        /// Pass this node off to the given visitor's <see cref="NationalInstruments.Dfir.INodeVisitor.VisitEndOfLineNode"/> method.
        /// </summary>
        /// <param name="visitor">The visitor to accept this one</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitEndOfLineNode(this);
        }

        /// <summary>
        /// Places a copy of the node into the specified diagram.  The new copy also gets copies of attachments 
        /// (like wires and order connections).
        /// </summary>
        /// <param name="newParentNode">The diagram to insert the node into.</param>
        /// <param name="copyInfo">Information about copying node attachments.</param>
        /// <returns>Copy of this node.</returns>
        internal protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new parent must be a Diagram, otherwise this cast throws.
            return new EndOfLineNode((Diagram)newParentNode, this, copyInfo);
        }
    }
}
