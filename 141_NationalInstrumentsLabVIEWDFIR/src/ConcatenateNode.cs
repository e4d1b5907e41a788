using System.Linq;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// A Concatenate Node is a polymorphic node that outputs a string that is the concatenation
    /// of all the strings, arrays, or clusters on its input terminals.
    /// </summary>
    public sealed class ConcatenateNode : Node
    {
        private ConcatenateNode(Diagram parentDiagram, int numberOfInputs) : base(parentDiagram)
        {
            // Zero or negative input counts are rejected, so a concatenate node always has at
            // least one input terminal.
            Verifier.Verify(numberOfInputs, numberOfInputs > 0, ExceptionGenerator.Argument, "numberOfInputs");
            
            // The output is created first, so it always sits at terminal index 0 and the inputs
            // follow at 1 to numberOfInputs.
            StringOutTerminal = CreateTerminal(Direction.Output);

            // Add requested terminals
            for (int i = 0; i < numberOfInputs; i++)
            {
                // Input terminals get no data type here and take their type later from whatever is
                // wired to them.
                CreateTerminal(Direction.Input);
            }
        }

        private ConcatenateNode(Diagram newParentDiagram, ConcatenateNode nodeToCopy, NodeCopyInfo copyInfo) : 
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // The base copy reproduces the terminals in the same order, so the output is found
            // again by its index instead of being recreated.
            StringOutTerminal = Terminals[nodeToCopy.StringOutTerminal.Index];
        }

        /// <summary>
        /// Copies the Node into the new parent Node.
        /// </summary>
        /// <param name="newParentNode">The Node where this is to be copied.</param>
        /// <param name="copyInfo">The copy info.</param>
        /// <returns>The new Node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ConcatenateNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Whether or not nodes of this type causes side effects at runtime.
        /// </summary>
        public override bool CausesRuntimeSideEffects { get { return false; } }

        /// <summary>
        /// Whether or not nodes of this type causes invariant side effects.
        /// </summary>
        public override bool CausesVIInvariantSideEffects { get { return false; } }

        /// <summary>
        /// Whether or not nodes of this type yields.
        /// </summary>
        public override bool IsYielding { get { return false; } }

        /// <summary>
        /// Gets the number of input terminals.
        /// </summary>
        public int NumberOfInputs { get { return Terminals.Count(Terminal.IsInput); } }

        /// <summary>
        /// Whether or not nodes of this type reads state from a runtime environment.
        /// </summary>
        public override bool ReliesOnRuntimeState { get { return false; } }

        /// <summary>
        /// Whether or not nodes of this type reads state from an invariant environment.
        /// </summary>
        public override bool ReliesOnVIInvariantState { get { return false; } }

        /// <summary>
        /// Gets the string output terminal.
        /// </summary>
        public Terminal StringOutTerminal { get; private set; }

        /// <summary>
        /// Creates a new <see cref="ConcatenateNode"/>.
        /// </summary>
        /// <param name="parentDiagram">The Diagram to create the <see cref="ConcatenateNode"/> on.</param>
        /// <param name="numberOfInputs">The number of strings that this <see cref="ConcatenateNode"/> concatenates.</param>
        /// <returns>The created <see cref="ConcatenateNode"/>.</returns>
        public static ConcatenateNode Create(Diagram parentDiagram, int numberOfInputs)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            return new ConcatenateNode(parentDiagram, numberOfInputs);
        }
        
        /// <summary>
        /// Accepts a visitor that implements the <see cref="INodeVisitor"/> interface.
        /// </summary>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitConcatenateNode(this);
        }

        /// <summary>
        /// Returns the <see cref="Terminal"/> for the specified input index.
        /// </summary>
        /// <param name="index">The index of the input.</param>
        /// <returns>The input terminal at the specified index.</returns>
        public Terminal GetInputTerminal(int index)
        {
            // The index counts input terminals only and skips the output, so index 0 is the first
            // input, not Terminals[0].
            Verifier.Verify(index, index >= 0 && index < NumberOfInputs, ExceptionGenerator.ArgumentOutOfRange, "index");
            // With three inputs, GetInputTerminal(2) returns Terminals[3], because the output
            // occupies slot 0.
            return Terminals.Where(Terminal.IsInput).ElementAt(index);
        }
    }
}
