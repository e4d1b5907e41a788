using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// The mass-compileable node that concatenates : strings. This is the M2 equivalent of LabVIEW's
    /// kDCFModeStringConcat.
    /// </summary>
    public sealed class ConcatenateNode : Node
    {
        /// <summary>
        /// Creates the output first, so StringOutTerminal sits at index 0 and the inputs follow.
        /// </summary>
        private ConcatenateNode(Diagram parentDiagram, Int32 numberOfInputs) : base(parentDiagram)
        {
            // A zero or negative count throws an argument exception before any terminal is
            // created.
            Verifier.Verify(numberOfInputs, numberOfInputs > 0, ExceptionGenerator.Argument, nameof(numberOfInputs));
            StringOutTerminal = CreateTerminal(Direction.Output);

            for (int i = 0; i < numberOfInputs; i++)
            {
                CreateTerminal(Direction.Input);
            }
        }
        private ConcatenateNode(Diagram newParentDiagram, ConcatenateNode nodeToCopy, NodeCopyInfo copyInfo)
                : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // The terminal is re-found by index in the copied list, because it has to belong to
            // the new node.
            StringOutTerminal = Terminals[nodeToCopy.StringOutTerminal.Index];
        }

        /// <summary>Copy method</summary>
        /// <param name="newParentNode">The diagram to copy this node into.</param>
        /// <param name="copyInfo">Node copy information.</param>
        /// <returns>The newly created node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo) { return new ConcatenateNode((Diagram)newParentNode, this, copyInfo); }

        /// <summary>Does this node cause runtime side effects?</summary>
        public override bool CausesRuntimeSideEffects { get { return false; } }
        /// <summary>Does this node cause side effects in the DFIR invariant state?</summary>
        public override bool CausesDfirRootInvariantSideEffects { get { return false; } }
        /// <summary>Is this a yielding node?</summary>
        public override bool IsYielding { get { return false; } }

        /// <summary>Returns the number of input terminals.</summary>
        public Int32 NumberOfInputs { get { return InputTerminals.Count; } }

        /// <summary>Does this node rely on runtime state?</summary>
        public override bool ReliesOnRuntimeState { get { return false; } }
        /// <summary>Does this node rely on DFIR invariant state?</summary>
        public override bool ReliesOnDfirRootInvariantState { get { return false; } }
        /// <summary>Returns the output terminal.</summary>
        public Terminal StringOutTerminal { get; private set; }

        /// <summary>Creates a ConcatenateNode node.</summary>
        /// <param name="parentDiagram">The parent diagram that will contain this node.</param>
        /// <param name="numberOfInputs">The number of inputs for this ConcatenateNode node. The number of inputs must be greater than 0.</param>
        /// <returns>The newly created node.</returns>
        public static ConcatenateNode Create(Diagram parentDiagram, Int32 numberOfInputs)
        {
            // The null check comes before the constructor, whose base call would otherwise receive
            // null.
            Verifier.VerifyArgumentIsNotNull(parentDiagram, nameof(parentDiagram));
            return new ConcatenateNode(parentDiagram, numberOfInputs);
        }

        #region Node methods
        /// <summary>Accept visitor method.</summary>
        /// <param name="visitor">An instance of a visitor implementation.</param>
        public override void AcceptVisitor(INodeVisitor visitor) { visitor.VisitConcatenateNode(this); }
        #endregion

        /// <summary>Get the input terminal at the specified index.</summary>
        /// <param name="index">The index to get (0-based).</param>
        /// <returns>The input terminal.</returns>
        public Terminal GetInputTerminal(int index)
        {
            // The index counts only input terminals, so index 0 is the first input, not the
            // output.
            Verifier.Verify(index, index >= 0 && index < NumberOfInputs, ExceptionGenerator.ArgumentOutOfRange, nameof(index));
            return InputTerminals.ElementAt(index);
        }
    } // ConcatenateNode
} // NationalInstruments.Dfir
