using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.UserMessages;
using Diagram = NationalInstruments.Dfir.Diagram;
using Node = NationalInstruments.Dfir.Node;
using Terminal = NationalInstruments.Dfir.Terminal;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// Dynamically slices certain types of data in accordance with set parameters.
    /// </summary>
    public class BitSliceNode : UnopNode
    {
        /// <summary>
        /// The factory method for creating a BitSliceNode.
        /// </summary>
        /// <param name="diagram">The diagram to create the node in.</param>
        /// <param name="leastSignificantBit">The least significant bit index.</param>
        /// <param name="mostSignificantBit">The most significant bit index.</param>
        /// <returns>The created node.</returns>
        public static BitSliceNode Create(Diagram diagram, uint leastSignificantBit, uint mostSignificantBit)
        {
            return new BitSliceNode(diagram, leastSignificantBit, mostSignificantBit);
        }

        /// <summary>
        /// The least significant bit index.
        /// </summary>
        public uint LeastSignificantBit { get; }
        /// <summary>
        /// The most significant bit index.
        /// </summary>
        public uint MostSignificantBit { get; }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            if (visitor is INodeVisitorDSPDExtensions dspdVisitor)
                dspdVisitor.VisitBitSliceNode(this);
            else
                base.AcceptVisitor(visitor);
        }

        /// <inheritdoc />
        public override string GetTerminalName(Terminal terminal)
        {
            if (terminal == InTerm)
            {
                return "x";
            }
            else if (terminal == OutTerm)
            {
                return "bitslice(x)";
            }
            else
            {
                return base.GetTerminalName(terminal);
            }
        }

        private BitSliceNode(Diagram diagram, uint lsb, uint msb)
            : base(diagram)
        {
            // The bit range is stored unchecked. It is validated only during type propagation,
            // where a bad range becomes an error on InTerm.
            LeastSignificantBit = lsb;
            MostSignificantBit = msb;

            // Both patterns are set once here and never changed by type propagation.
            DspDiagramDfirUtilities.SetAccessPattern(InTerm, StaticAccessPatternAttributeValue.SingleCycle);
            DspDiagramDfirUtilities.SetAccessPattern(OutTerm, StaticAccessPatternAttributeValue.SingleCycle);
        }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new BitSliceNode(((Diagram)newParentNode), this, copyInfo);
        }

        private BitSliceNode(Diagram newParentDiagram, BitSliceNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            LeastSignificantBit = nodeToCopy.LeastSignificantBit;
            MostSignificantBit = nodeToCopy.MostSignificantBit;
        }

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Input type must be specified
            // Default input to U16 since it is only the left type that gets used to determine the output type
            InTerm.DataType = PFTypes.UInt16;

            // Output type must be specified
            OutTerm.DataType = PFTypes.Factory.MakeFixedPoint(false, 16, 0);

            // Test that the UnchangedInput is connected
            if (!SemanticAnalysisTools.TestRequiredTerminalConnected(InTerm))
            {
                // Unconnected input keeps the UInt16 input and 16-bit unsigned fixed-point output
                // defaults.
                return AsyncHelpers.CompletedTask;
            }

            var inputType = InTerm.ConnectedTerminal.DataType;

            // Only integer and non-complex fixed-point inputs are accepted.
            if (!(inputType.IsInteger() || !inputType.IsComplex() && inputType.IsAnyFixedPoint()))
            {
                // Accepts any integer, or fixed-point that is not complex. Floats, booleans and
                // complex types are rejected and keep the defaults.
                DfirMessageHelper.SetDfirMessage(InTerm, TerminalUserMessages.CreateTypeConflictMessage(inputType, InTerm.DataType));
                return AsyncHelpers.CompletedTask;
            }

            // The upstream type is adopted only after it passes the check.
            InTerm.DataType = inputType;
            // The range must satisfy lsb <= msb < input width. For a 16-bit input, (15,0) gives 16
            // bits, (7,4) gives 4 bits with the input's signedness, and (16,0) or (3,5) raise the
            // bit slice error. On error the output keeps its 16-bit default.
            var inputSizeInBits = inputType.GetSizeOfTypeInBits();

            // Check that the range (msb, lsb) is valid
            if (LeastSignificantBit > MostSignificantBit || inputSizeInBits <= MostSignificantBit)
            {
                // Set invalid bit slice type error at the parameter
                SetTypeConflictInvalidBitSliceType(InTerm);
            }
            else
            {
                // Compute the output type, keeping the signedness of the input.
                bool inputTypeIsSigned = inputType.IsSigned();
                // NOTE: (msb-lsb+1) means that (3,0) is 4 bits since we are indexing at the bit.
                OutTerm.DataType = PFTypes.Factory.MakeFixedPoint(inputTypeIsSigned,(short)(MostSignificantBit - LeastSignificantBit + 1), 0);
            }
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Sets the invalid bit slice type message on a given terminal.
        /// </summary>
        /// <param name="terminal">The terminal to set the message on.</param>
        private static void SetTypeConflictInvalidBitSliceType(Terminal terminal)
        {
            // An error in the wire-breaking category, attached to the given terminal.
            var message = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking,
                                          DspDiagramErrorMessage.InvalidBitSliceType);
            DfirMessageHelper.SetDfirMessage(terminal, message);
        }
    }
}
