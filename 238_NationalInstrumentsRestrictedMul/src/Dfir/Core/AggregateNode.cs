using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.UserMessages;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// Aggregates several consecutive inputs into a single output.
    /// </summary>
    public class AggregateNode : NodeExtension, IAnalysisOverrides, IParameterizedNodeDecomposer, IElementsPerTokenNode
    {
        /// <summary>
        /// Creates an AggregateNode and adds it to the diagram.
        /// </summary>
        /// <param name="diagram">The diagram on which to create the node.</param>
        /// <param name="inputChunks">Specifies the number of inputs to aggregate on to the single output.</param>
        /// <returns>The AggregateNode just created.</returns>
        public static AggregateNode Create(Diagram diagram, uint inputChunks)
        {
            return new AggregateNode(diagram, inputChunks);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            if (visitor is INodeVisitorDSPDExtensions dspdVisitor)
                dspdVisitor.VisitAggregateNode(this);
            else
                base.AcceptVisitor(visitor);
        }

        /// <summary>
        /// Input terminal.
        /// </summary>
        public Terminal InTerm { get { return Terminals[0]; } }

        /// <summary>
        /// Parameter terminal specifying the chunk size.
        /// </summary>
        public Terminal InputChunksParameterTerm { get { return Terminals[1]; } }

        /// <summary>
        /// Output terminal.
        /// </summary>
        public Terminal OutTerm { get { return Terminals[2]; } }

        /// <inheritdoc />
        public override string GetTerminalName(Terminal terminal)
        {
            if (terminal == InTerm)
            {
                return "stream";
            }
            else if (terminal == InputChunksParameterTerm)
            {
                return "input chunks";
            }
            else if (terminal == OutTerm)
            {
                return "x";
            }

            return base.GetTerminalName(terminal);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="diagram">The DFIR diagram to use.</param>
        /// <param name="inputChunks">Specifies the number of inputs to aggregate on to the single output.</param>
        private AggregateNode(Diagram diagram, uint inputChunks)
            : base(diagram)
        {
            // Two inputs (stream, then chunk parameter) and one output. InTerm,
            // InputChunksParameterTerm and OutTerm depend on indices 0, 1 and 2.
            AllocateAllTerminals(2, 1);
            InputChunks = inputChunks;
            // Flags the chunk terminal as a parameter input rather than a data stream.
            DspDiagramDfirUtilities.SetIsParameterTerminal(InputChunksParameterTerm, true);
        }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new AggregateNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Copies the node by performing a deep copy of all of its attributes.
        /// </summary>
        /// <param name="newParentDiagram">The parent Dfir diagram.</param>
        /// <param name="nodeToCopy">The AggregateNode to copy.</param>
        /// <param name="copyInfo">Node copy info.</param>
        private AggregateNode(Diagram newParentDiagram, AggregateNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            InputChunks = nodeToCopy.InputChunks;
        }

        /// <summary>
        /// Gets or sets the number of inputs to aggregate on to the single output.
        /// </summary>
        public uint InputChunks { get; set; }

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // All three types are reset on every pass. Nothing from an earlier pass survives a
            // disconnect or a type error.
            InputChunksParameterTerm.DataType = PFTypes.Int32;

            // Default the InTerm type
            InTerm.DataType = PFTypes.UInt16;

            // Default the OutTerm type
            OutTerm.DataType = PFTypes.Factory.MakeFixedPoint(false, 32, 0);

            // With no stream connected, the defaults (UInt16 in, 32-bit unsigned fixed-point out)
            // stay in place.
            if (!SemanticAnalysisTools.TestRequiredTerminalConnected(InTerm))
            {
                return AsyncHelpers.CompletedTask;
            }

            var connectedType = InTerm.ConnectedTerminal.DataType;
            var isInputAnArray = connectedType.IsOneDimFixedSizeArray();

            // This version of the block does not support complex types or floats.
            if (connectedType.IsAnyComplexFixedPoint() ||
                (!connectedType.IsAnyFixedPoint() && !connectedType.IsInteger() && !connectedType.IsBoolean() &&
                  !(isInputAnArray && connectedType.GetElementTypeIfArray().IsBoolean())))
            {
                // Accepted inputs are integers, booleans, non-complex fixed-point, and
                // one-dimensional fixed-size boolean arrays. Anything else is rejected and keeps
                // the default types.
                DfirMessageHelper.SetDfirMessage(InTerm, TerminalUserMessages.CreateTypeConflictMessage(connectedType, InTerm.DataType));
                return AsyncHelpers.CompletedTask;
            }

            InTerm.DataType = connectedType;

            // A boolean array counts one bit per element, a scalar boolean counts one bit, and
            // other types count their full size. Examples: 8-element boolean array gives 8, Int16
            // gives 16.
            int bitWidthOfInput = isInputAnArray ? (int)connectedType.GetOneDimFixedSize() :
                                       connectedType.IsBoolean() ? 1 : connectedType.GetSizeOfTypeInBits();

            // The InputChunks parameter must be greater than zero.
            if (DSPDHelpers.MarkDfirErrorsForParameterTerminalConnections(
                    InputChunksParameterTerm,
                    (int)InputChunks,
                    parameterValue => parameterValue > 0,
                    DspDiagramErrorMessage.InvalidInputSize))
                return AsyncHelpers.CompletedTask;

            // We set the output type. We support integer and array input types, such that inputSize * arraySize <= 64
            if (!DSPDHelpers.MarkDfirErrorsForParameterTerminalConnections(
                    InputChunksParameterTerm,
                    (int)InputChunks,
                    parameterValue => isInputAnArray || ((bitWidthOfInput * LargestInputChunksValue) <= 64),
                    DspDiagramErrorMessage.InvalidAggregateType))
            {
                // Reached only if the chunk count is above zero and, for scalars, width times the
                // largest possible chunk count fits in 64 bits. Arrays skip the 64-bit limit.
                // Int16 with 4 chunks gives a 64-bit output, while 5 chunks (80 bits) is rejected.
                // A true result from the helper means an error was marked.
                var outputSize = bitWidthOfInput * LargestInputChunksValue;

                // Arrays widen to a boolean array, e.g. 8 elements × 3 chunks = 24 elements.
                // Scalars become an unsigned fixed-point of outputSize bits.
                OutTerm.DataType = isInputAnArray ? PFTypes.Boolean.MakeFixedSizeArray(outputSize) :
                                                  PFTypes.Factory.MakeFixedPoint(false, (short)outputSize, 0);
            }
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Sizes the output for the worst case. When the parameter is wired and upstream domain
        /// values exist, it uses their maximum; otherwise it uses InputChunks.
        /// </summary>
        private uint LargestInputChunksValue
        {
            get
            {
                if (InputChunksParameterTerm.IsConnected)
                {
                    object[] domainValue = DSPDHelpers.GetUpstreamDomainValues(InputChunksParameterTerm);
                    if (domainValue != null)
                    {
                        // Each value must unbox as int or the cast throws. An empty array makes
                        // Max throw.
                        return (uint)domainValue.Select(data => (int)data).Max();
                    }
                }

                return InputChunks;
            }
        }

        /// <inheritdoc/>
        public bool IsNotClumpable(ImplementationMode implementationMode)
        {
            return true;
        }

        /// <inheritdoc />
        public void DecomposeParameterTerminal(bool removeConstants)
        {
            // Get the value of the token count parameter term attribute and update inputChunks appropriately
            var inputChunks = (uint)(InputChunks);
            // The local copy is needed for the ref argument. On failure InputChunks keeps its
            // previous value.
            if (!ParameterTerminalTransform.SetupAndValidateTokenCountAttributes(this, InputChunksParameterTerm, InTerm, ref inputChunks, removeConstants))
            {
                return;
            }

            InputChunks = inputChunks;

            var newTokenCount = DspDiagramDfirUtilities.GetTerminalAttributes(InTerm).TokenCount;
            // Identity mappings in both directions.
            ParameterTerminalTransform.SetupTimingAttributes(this, newTokenCount, i => i, i => i);

            // Update the access pattern.
            if (!newTokenCount.IsParameterized)
            {
                // A fixed token count is required here. Parameterized counts get no access
                // pattern.
                var tokenCount = (int)newTokenCount.SingleValue;
                // Input reads one block of tokenCount tokens from offset 0.
                DspDiagramDfirUtilities.SetAccessPattern(InTerm, new BlockAccessPattern(0, tokenCount, 0));
                // Output emits one token at the last input position. For a token count of 4,
                // inputs 0..3 give one output at 3.
                DspDiagramDfirUtilities.SetAccessPattern(OutTerm, new BlockAccessPattern(tokenCount - 1, 1, 0));
            }
        }

        /// <inheritdoc />
        public uint GetElementsPerTokenForTerminal(Terminal terminal)
        {
            // An array terminal carries its fixed length of elements per token; anything else
            // carries 1.
            return terminal.DataType.IsOneDimFixedSizeArray() ? terminal.DataType.GetOneDimFixedSize() : 1;
        }
    }
}
