using NationalInstruments.CommonModel;
using System.Linq;

namespace NationalInstruments.Dfir
{
    /// <summary> A node that concatenates multiple strings into one string. </summary>
    public sealed class ConcatenateStringsNode : Node
    {
        #region Construction
        /// <summary>
        /// Constructor for the concatenate string node.
        /// </summary>
        private ConcatenateStringsNode(Diagram parentDiagram, int numberOfInputs) :
            base(parentDiagram)
        {
            // Zero inputs throws an ArgumentException; the output terminal is created first, so
            // inputs follow it.
            Verifier.Verify(numberOfInputs, numberOfInputs > 0, ExceptionGenerator.Argument, nameof(numberOfInputs));

            //  Create the string out terminal.
            StringOutTerminal = CreateTerminal(Direction.Output);
            //  Create the multiple text in terminals
            for (int i = 0; i < numberOfInputs; i++)
            {
                CreateTerminal(Direction.Input);
            }
        }

        /// <summary>
        /// Copy Constructor for this node
        /// </summary>
        /// <param name="newParentDiagram">The parent diagram of the node being pasted</param>
        /// <param name="nodeToCopy">The source node to copy</param>
        /// <param name="copyInfo">Copy Info structure passed to all nodes and terminals to be copied</param>
        private ConcatenateStringsNode(Diagram newParentDiagram, ConcatenateStringsNode nodeToCopy, NodeCopyInfo copyInfo) :
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // The output is found again by index because the base copy recreates terminals in the
            // same order.
            StringOutTerminal = Terminals[nodeToCopy.StringOutTerminal.Index];
        }

        /// <inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ConcatenateStringsNode((Diagram)newParentNode, this, copyInfo);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the number of string inputs on this node.
        /// </summary>
        public int NumberOfInputs
        {
            // The input count comes from the terminals, so it includes only input terminals, never
            // the output.
            get { return InputTerminals.Count; }
        }

        /// <summary>
        /// Gets outputted concatenated string terminal.
        /// </summary>
        public Terminal StringOutTerminal { get; private set; }
        #endregion

        #region Public Static methods

        /// <summary>
        /// Creates an ConcatenateStringsNode, which concatenates multiple strings into one string.
        /// </summary>
        /// <param name="parentDiagram">The diagram that the new ConcatenateStringsNode should be added to.</param>
        /// <param name="numberOfInputs">The number of string inputs the new ConcatenateStringsNode should accept.</param>
        /// <returns>The newly created ConcatenateStringsNode</returns>
        public static ConcatenateStringsNode Create(Diagram parentDiagram, int numberOfInputs)
        {
            // parentDiagram is checked here rather than in the constructor, whose base call would
            // otherwise receive null.
            Verifier.VerifyArgumentIsNotNull(parentDiagram, nameof(parentDiagram));
            return new ConcatenateStringsNode(parentDiagram, numberOfInputs);
        }
        #endregion

        /// <inheritdoc/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitConcatenateStringsNode(this);
        }

        /// <summary>
        /// Gets the string input terminal at a particular chunk.
        /// </summary>
        /// <param name="chunk">The chunk you want the input terminal for, 0-NumberOfInputTerminals</param>
        /// <returns>The input terminal at this chunk</returns>
        public Terminal GetStringInTerminal(int chunk)
        {
            // Valid chunks run from 0 to NumberOfInputs - 1; with 3 inputs, chunk 3 throws.
            Verifier.Verify(chunk, chunk >= 0 && chunk < NumberOfInputs, ExceptionGenerator.ArgumentOutOfRange, nameof(chunk));
            return InputTerminals.ElementAt(chunk);
        }
    }
}
