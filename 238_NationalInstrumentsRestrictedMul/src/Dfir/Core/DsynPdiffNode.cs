using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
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
    /// Splits each input value into a number of equally sized output chunks.
    /// </summary>
    public class DisaggregateNode : NodeExtension, IAnalysisOverrides, IParameterizedNodeDecomposer, IElementsPerTokenNode
    {
        /// <summary>Calls the visit method related to the derived type of this object.</summary>
        /// <param name="visitor">INodeVisitor to accept.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Visitors that do not implement the extension interface still get the base visit, so
            // generic passes keep working on this node.
            if (visitor is INodeVisitorDSPDExtensions visitExt)
            {
                visitExt.VisitDisaggregateNode(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        #region DfirNode requirements

        /// <summary>Gets the input terminal.</summary>
        public Terminal InTerm
        {
            get { return Terminals[0]; }
        }

        /// <summary>Gets the output chunk terminal.</summary>
        public Terminal OutputChunksParameterTerm
        {
            get { return Terminals[1]; }
        }

        /// <summary>Gets the output terminal.</summary>
        public Terminal OutTerm
        {
            get { return Terminals[2]; }
        }

        /// <inheritdoc />
        public override string GetTerminalName(Terminal terminal)
        {
            if (ReferenceEquals(terminal, InTerm)) return "x";
            if (ReferenceEquals(terminal, OutputChunksParameterTerm)) return "output chunks";
            if (ReferenceEquals(terminal, OutTerm)) return "stream";
            return base.GetTerminalName(terminal);
        }

        /// <summary>
        /// Creates the DisaggregateNode.
        /// </summary>
        /// <param name="diagram">The parent diagram.</param>
        /// <param name="outputChunks">The number of chunks.</param>
        /// <returns>The created DisaggregateNode.</returns>
        public static DisaggregateNode Create(Diagram diagram, uint outputChunks)
        {
            DisaggregateNode newNode = new DisaggregateNode(diagram, outputChunks);
            // Only Create marks the chunk count as a parameter terminal; the constructor alone
            // leaves it as an ordinary terminal.
            newNode.OutputChunksParameterTerm.SetIsParameterTerminal(true);
            return newNode;
        }

        private DisaggregateNode(Diagram diagram, uint outputChunks) : base(diagram)
        {
            // Two inputs and one output, which fixes the indices used below: x is 0, output chunks
            // is 1 and stream is 2.
            AllocateAllTerminals(2, 1);
            OutputChunks = outputChunks;
        }

        /// <summary>
        /// Copy constructor helper to allow copying invariants of the node.
        /// </summary>
        /// <param name="newParentNode">Newly created parent node for copy node.</param>
        /// <param name="copyInfo">The node copy information.</param>
        /// <returns>Newly created node copy.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new DisaggregateNode((Diagram)newParentNode, this, copyInfo);
        }

        private DisaggregateNode(Diagram newParentDiagram, DisaggregateNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            OutputChunks = nodeToCopy.OutputChunks;
        }
        #endregion

        /// <summary>
        /// Gets and sets the number of output chunks.
        /// </summary>
        public uint OutputChunks { get; set; }

        /// <inheritdoc/>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Defaults are set before any connection check, so an unconnected or rejected input
            // still leaves every terminal with a type.
            OutputChunksParameterTerm.DataType = PFTypes.Int32;

            InTerm.DataType = PFTypes.UInt32;
            OutTerm.DataType = PFTypes.Factory.MakeFixedPoint(false, 16, 0);

            // Check for connection.
            if (!InTerm.TestRequiredTerminalConnected())
            {
                return NationalInstruments.Core.AsyncHelpers.CompletedTask;
            }

            var inType = InTerm.ConnectedTerminal.DataType;
            var isInputOneDimArray = inType.IsOneDimFixedSizeArray();

            // Accepted inputs are real fixed point, integers, or a one-dimensional fixed-size
            // array of booleans; complex fixed point is always rejected.
            if (inType.IsAnyComplexFixedPoint() ||
                ((!inType.IsAnyFixedPoint() && !inType.IsInteger()) &&
                (!isInputOneDimArray || !inType.GetElementTypeIfArray().IsBoolean())))
            {
                InTerm.SetDfirMessage(TerminalUserMessages.CreateTypeConflictMessage(inType, InTerm.DataType));
                return NationalInstruments.Core.AsyncHelpers.CompletedTask;
            }

            // The terminal adopts the connected type only after it passes the check, so a rejected
            // input keeps the UInt32 default.
            InTerm.DataType = inType;
            // For a boolean array the element count is the bit width, so a 12-element array is
            // treated as 12 bits.
            var bitWidthOfInput = isInputOneDimArray ? (short)inType.GetOneDimFixedSize() : inType.GetSizeOfTypeInBits();

            // Display Dfir error if number of output chunks is not positive.
            if (DSPDHelpers.MarkDfirErrorsForParameterTerminalConnections(OutputChunksParameterTerm, (int) OutputChunks,
                parameterValue => parameterValue > 0, DspDiagramErrorMessage.InvalidOutputSize))
            {
                return NationalInstruments.Core.AsyncHelpers.CompletedTask;
            }

            // Ensuring that the number of output chunks divides evenly into the input bit width.
            if (!DSPDHelpers.MarkDfirErrorsForParameterTerminalConnections(OutputChunksParameterTerm, (int) OutputChunks,
                data => bitWidthOfInput % data == 0, DspDiagramErrorMessage.InvalidDisaggregateType))
            {
                // Example: a 32-bit input split into 4 chunks gives 8-bit outputs.
                short outChunkBitWidth = (short) (bitWidthOfInput / SmallestOutputChunksValue);
                // Array input yields a boolean array of the chunk length; scalar input yields
                // unsigned fixed point with no fractional bits.
                OutTerm.DataType = isInputOneDimArray
                    ? PFTypes.Boolean.MakeFixedSizeArray(outChunkBitWidth)
                    : PFTypes.Factory.MakeFixedPoint(false, outChunkBitWidth, 0);
            }

            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }

        private uint SmallestOutputChunksValue
        {
            get
            {
                if (OutputChunksParameterTerm.IsConnected)
                {
                    var values = OutputChunksParameterTerm.GetUpstreamDomainValues();
                    if (values != null)
                    {
                        // Each value is clamped to at least 1, so zero or negative upstream values
                        // count as one chunk and the division above never divides by zero.
                        return (uint)values.Select(data => Math.Max(1, (int)data)).Min();
                    }
                }
                // Falls back to the stored count when the terminal is unconnected or no upstream
                // values are available.
                return OutputChunks;
            }
        }

        /// <inheritdoc />
        public override string GetNodeAnnotation()
        {
            // The annotation reports the stored count, which can differ from the smallest upstream
            // value used for typing.
            return base.GetNodeAnnotation() + "OutputTokenCount: " + OutputChunks;
        }

        #region Analysis Overrides
        /// <inheritdoc />
        public bool IsNotClumpable(ImplementationMode implementationMode)
        {
            // This is a multiple rate node.
            return true;
        }
        #endregion

        #region IParameterizedNodeDecomposer
        /// <inheritdoc />
        public void DecomposeParameterTerminal(bool removeConstants)
        {
            // A working copy is passed by reference, so OutputChunks changes only when validation
            // succeeds.
            uint outputChunks = OutputChunks;
            if (!ParameterTerminalTransform.SetupAndValidateTokenCountAttributes(this, OutputChunksParameterTerm, OutTerm,
                ref outputChunks, removeConstants))
            {
                return;
            }

            OutputChunks = outputChunks;
            var tokenCount = OutTerm.GetTerminalAttributes().TokenCount;

            // Both timing mappings leave the token count unchanged.
            ParameterTerminalTransform.SetupTimingAttributes(this, tokenCount,
                i => i,
                i => i);

            // Access patterns are set only when the token count is a single fixed value;
            // parameterized counts get none here.
            if (!tokenCount.IsParameterized)
            {
                int outputCount = (int)tokenCount.SingleValue;
                // The three values add up to outputCount on both terminals, e.g. 4 chunks gives
                // 0+1+3 for the input and 0+4+0 for the output.
                InTerm.SetAccessPattern(new BlockAccessPattern(0, 1, outputCount - 1));
                OutTerm.SetAccessPattern(new BlockAccessPattern(0, outputCount, 0));
            }
        }
        #endregion

        /// <inheritdoc />
        public uint GetElementsPerTokenForTerminal(Terminal terminal)
        {
            // An array counts its fixed size as elements per token; any other type counts as one.
            return terminal.DataType.IsOneDimFixedSizeArray() ? terminal.DataType.GetOneDimFixedSize() : 1;
        }
    }

    /// <summary>
    /// Represents a node for the MUX operation with user-defined input chunks.
    /// </summary>
    public class MuxNode : ManyToOneNode
    {
        /// <summary>Calls the visit method related to the derived type of this object.</summary>
        /// <param name="visitor">INodeVisitor to accept.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            if (visitor is INodeVisitorDSPDExtensions visitExt)
            {
                visitExt.VisitMuxNode(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// The extra input is the selector at index 0, ahead of one input per stream.
        /// </summary>
        private MuxNode(Diagram diagram, uint numberOfInputStreams) : base(diagram, numberOfInputStreams + 1)
        {
            NumberOfInputStreams = numberOfInputStreams;
            // This node supports only FPGA.
            this.AddSupportForLayer(DefinedLayers.FPGA);

            // Every terminal, output included, gets the single-cycle pattern.
            foreach (var terminal in Terminals)
            {
                terminal.SetAccessPattern(StaticAccessPatternAttributeValue.SingleCycle);
            }
        }

        /// <summary>
        /// Copy constructor helper to allow copying invariants of the node.
        /// </summary>
        /// <param name="newParentNode">Newly created parent node for copy node.</param>
        /// <param name="copyInfo">The node copy information.</param>
        /// <returns>Newly created node copy.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new MuxNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Copy's node constructor.
        /// It is protected when invariant properties, which should be explicitly copied are passed to NodeCopyInfo.
        /// </summary>
        /// <param name="newParentDiagram">Newly created parent node for copy node.</param>
        /// <param name="nodeToCopy">Node which must be copied.</param>
        /// <param name="copyInfo">The node copy information.</param>
        protected MuxNode(Diagram newParentDiagram, MuxNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            NumberOfInputStreams = nodeToCopy.NumberOfInputStreams;
        }

        /// <summary>
        /// Creates MUX node.
        /// </summary>
        /// <param name="diagram">Diagram that will contain muxNode.</param>
        /// <param name="numberOfInputStreams">Number of the input streams.</param>
        /// <returns>The created MUX node.</returns>
        public static MuxNode Create(Diagram diagram, uint numberOfInputStreams)
        {
            var newNode = new MuxNode(diagram, numberOfInputStreams);

            foreach (var terminal in newNode.Terminals)
            {
                terminal.SetAccessPattern(StaticAccessPatternAttributeValue.SingleCycle);
            }

            return newNode;
        }

        /// <summary>
        /// Gets the number of input streams.
        /// </summary>
        public uint NumberOfInputStreams { get; }

        /// <summary>
        /// Gets the selector terminal.
        /// </summary>
        public Terminal SelectorTerminal
        {
            get { return Terminals[0]; }
        }

        /// <summary>
        /// Gets the data terminals.
        /// </summary>
        public IEnumerable<Terminal> InputDataTerminals
        {
            // Skipping the first input leaves only the data streams, without the selector.
            get { return InputTerminals.Skip(1); }
        }


        /// <inheritdoc />
        public override string GetTerminalAnnotation(Terminal terminal)
        {
            // The output is matched first so it is never given an indexed input label.
            if (ReferenceEquals(terminal, OutTerm))
            {
                return "Output";
            }

            if (Terminals.Contains(terminal))
            {
                // The label is the position in Terminals, so the selector is Input0 and the data
                // streams start at Input1.
                return "Input" + Terminals.IndexOf(terminal).ToString(CultureInfo.InvariantCulture);
            }

            return base.GetTerminalAnnotation(terminal);
        }

        /// <inheritdoc/>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // A selector that is unconnected or not an unsigned integer is forced to UInt16; no
            // error is marked for it here.
            if (SelectorTerminal.TestRequiredTerminalConnected())
            {
                var inputType = SelectorTerminal.ConnectedTerminal.DataType;
                // No need to check for complex input - complex number are never unsigned integer.
                if (inputType.IsUnsignedInteger())
                {
                    SelectorTerminal.DataType = inputType;
                }
                else
                {
                    SelectorTerminal.DataType = PFTypes.UInt16;
                }
            }
            else
            {
                SelectorTerminal.DataType = PFTypes.UInt16;
            }

            // First() throws on an empty sequence, so this needs at least one input stream.
            var defaultNumericType = typePropagationAccessor.Target.GetDefaultNumericType(InputDataTerminals.First(), PFTypes.Double);
            // All data inputs are matched to one output type, with the default numeric type used
            // when no type can come from them.
            OutTerm.DataType = DoTypePropForMatchedRequiredInputs(InputDataTerminals.ToList(), defaultNumericType, TypePropHelpers.IsValidStreamType);

            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }
    }

    /// <summary>
    /// Represents a node for LUT (Look Up Table) operation.
    /// </summary>
    public class LookupTableNode : NodeExtension
    {
        /// <summary>Calls the visit method related to the derived type of this
        /// object.</summary>
        /// <param name="visitor">INodeVisitor to accept.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            if (visitor is INodeVisitorDSPDExtensions visitExt)
            {
                visitExt.VisitLookupTableNode(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        private LookupTableNode(Diagram diagram, ValriTor dataType, ParsedDataValues parsedDataValues)
            : base(diagram)
        {
            // This node supports only FPGA.
            this.AddSupportForLayer(DefinedLayers.FPGA);
            // One input for the address and one output for the value, at indices 0 and 1.
            AllocateAllTerminals(1, 1);

            // Both patterns add up to 2; the value is offset by one position relative to the
            // address.
            AddressTerminal.SetAccessPattern(new BlockAccessPattern(0, 1, 1));
            ValueTerminal.SetAccessPattern(new BlockAccessPattern(1, 1, 0));
            DataType = dataType;
            ParsedDataValues = parsedDataValues;
        }

        /// <summary>
        /// Copy constructor helper to allow copying invariants of the node.
        /// </summary>
        /// <param name="newParentNode">Newly created parent node for copy node.</param>
        /// <param name="copyInfo">The node copy information.</param>
        /// <returns>Newly created node copy.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new LookupTableNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Copy's node constructor.
        /// It is protected when invariant properties, which should be explicitly copied are passed to NodeCopyInfo.
        /// </summary>
        /// <param name="newParentDiagram">Newly created parent node for copy node.</param>
        /// <param name="nodeToCopy">Node which must be copied.</param>
        /// <param name="copyInfo">The node copy information.</param>
        protected LookupTableNode(Diagram newParentDiagram, LookupTableNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            DataType = nodeToCopy.DataType;
            ParsedDataValues = nodeToCopy.ParsedDataValues;
        }

        /// <summary>
        /// Creates a LookupTableNode.
        /// </summary>
        /// <param name="diagram">Diagram that will contain the new node.</param>
        /// <param name="dataType">Data type for values.</param>
        /// <param name="parsedDataValues">Parsed values of the table.</param>
        /// <returns>The created LookupTableNode.</returns>
        public static LookupTableNode Create(Diagram diagram, ValriTor dataType, ParsedDataValues parsedDataValues)
        {
            return new LookupTableNode(diagram, dataType, parsedDataValues);
        }

        /// <summary>
        /// Gets the data type for the lookup table.
        /// </summary>
        public ValriTor DataType { get; }

        /// <summary>
        /// Gets the parsedDataValues representation for values of this table.
        /// </summary>
        public ParsedDataValues ParsedDataValues { get; }

        /// <summary>
        /// Gets the address terminal.
        /// </summary>
        public Terminal AddressTerminal
        {
            get { return Terminals[0]; }
        }

        /// <summary>
        /// Gets the value terminal.
        /// </summary>
        public Terminal ValueTerminal
        {
            get { return Terminals[1]; }
        }

        /// <inheritdoc />
        public override string GetTerminalAnnotation(Terminal terminal)
        {
            if (ReferenceEquals(terminal, AddressTerminal))
                return "address";

            if (ReferenceEquals(terminal, ValueTerminal))
                return "value";

            return base.GetTerminalAnnotation(terminal);
        }
        /// <inheritdoc/>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Defaults are set first, so an unconnected or rejected address still leaves UInt32 on
            // the terminal.
            ValueTerminal.DataType = DataType;
            AddressTerminal.DataType = PFTypes.UInt32;

            // Check for connection.
            if (AddressTerminal.TestRequiredTerminalConnected())
            {
                var addressType = AddressTerminal.ConnectedTerminal.DataType;

                // If the user specifies a fxp address, allow it if it's unsigned and has 0 fractional bits. 
                if (addressType.IsUnsignedInteger() || addressType.IsAnyUnsignedFixedPoint() && addressType.GetNumberOfFractionalBits() == 0)
                {
                    AddressTerminal.DataType = addressType;
                }
                else
                {
                    // On rejection the terminal keeps the UInt32 default set above.
                    TypePropHelpers.SetTypeConflictRequiresUnsignedIntegerError(AddressTerminal, AddressTerminal.ConnectedTerminal.DataType);
                }
            }

            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }
    }

    /// <summary>
    /// Represents a node that picks the element at a given index out of an input stream.
    /// </summary>
    public class IndexStreamNode : ManyToOneNode, IAnalysisOverrides, IParameterizedNodeDecomposer
    {
        private const uint MinimumInputSize = 1;

        #region Node Creation
        private IndexStreamNode(Diagram diagram, uint inputStreamSize)
            : base(diagram, 3)
        {
            this.AddSupportForLayer(DefinedLayers.FPGA);
            StreamSize = inputStreamSize;
        }

        /// <summary>Copy's node constructor.</summary>
        /// <param name="diagram">Newly created parent node for copy node.</param>
        /// <param name="nodeToCopy">Node which must be copied.</param>
        /// <param name="copyInfo">The node copy information.</param>
        protected IndexStreamNode(Diagram diagram, IndexStreamNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(diagram, nodeToCopy, copyInfo)
        {
            StreamSize = nodeToCopy.StreamSize;
        }

        /// <summary>Calls the visit method related to the derived type of this object.</summary>
        /// <param name="visitor">INodeVisitor to accept.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            if (visitor is INodeVisitorDSPDExtensions visitExt)
            {
                visitExt.VisitIndexStreamNode(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>Copy constructor helper to allow copying invariants of the node.</summary>
        /// <param name="newParentNode">Newly created parent node for copy node.</param>
        /// <param name="copyInfo">The node copy information.</param>
        /// <returns>Newly created node copy.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new IndexStreamNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>Contains functionality to create an instance of and initialize an index stream node.</summary>
        /// <param name="diagram">Diagram that will contain index stream node.</param>
        /// <param name="inputStreamSize">Stream size.</param>
        /// <returns>A new node instance.</returns>
        public static IndexStreamNode Create(Diagram diagram, uint inputStreamSize)
        {
            var node = new IndexStreamNode(diagram, inputStreamSize);

            // Mark the input size terminal as a parameter terminal.
            node.InputSizeParameterTerminal.SetIsParameterTerminal(true);

            return node;
        }

        /// <summary>Gets the stream size.</summary>
        public uint StreamSize { get; protected set; }

        /// <summary>Gets the input stream terminal.</summary>
        public Terminal InputStreamTerminal
        {
            get { return Terminals[0]; }
        }

        /// <summary>Gets the input size (parameter) terminal.</summary>
        public Terminal InputSizeParameterTerminal
        {
            get { return Terminals[2]; }
        }

        /// <summary>Gets the index terminal.</summary>
        public Terminal IndexTerminal
        {
            get { return Terminals[1]; }
        }

        /// <summary>
        /// The element output terminal.
        /// </summary>
        public Terminal OutputElementTerminal => OutputTerminals.First();
        #endregion
        #region Typepropagation

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // When values are not available from the input terminal, the inputStreamTerminal uses the default numeric type.
            if (InputStreamTerminal.TestRequiredTerminalConnected() && !InputStreamTerminal.ConnectedTerminal.DataType.IsVoid())
            {
                InputStreamTerminal.DataType = InputStreamTerminal.ConnectedTerminal.DataType;
            }
            else
            {
                InputStreamTerminal.DataType = typePropagationAccessor.Target.GetDefaultNumericType(InputStreamTerminal, PFTypes.Double);
            }

            IndexTerminal.DataType = PFTypes.UInt32;
            InputSizeParameterTerminal.DataType = PFTypes.Int32;
            // The output element always has the same type as the stream.
            OutTerm.DataType = InputStreamTerminal.DataType;
            
            // Check for IndexTerminal connection.
            if (IndexTerminal.TestRequiredTerminalConnected())
            {
                var inputType = IndexTerminal.ConnectedTerminal.DataType;

                // Unlike the mux selector, a non-unsigned index is marked as an error instead of
                // being replaced.
                if (inputType.IsUnsignedInteger())
                {
                    IndexTerminal.DataType = inputType;
                }
                else
                {
                    TypePropHelpers.SetTypeConflictRequiresUnsignedIntegerError(IndexTerminal, inputType);
                }
            }

            // Only the connection errors are marked here; the size range and index bounds are
            // checked in DecomposeParameterTerminal.
            DSPDHelpers.MarkDfirErrorsForParameterTerminalConnections(InputSizeParameterTerminal);

            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }
        #endregion

        #region Analysis Overrides
        /// <inheritdoc />
        public bool IsNotClumpable(ImplementationMode implementationMode)
        {
            // This is a multiple rate node.
            return true;
        }
        #endregion

        #region IParameterizedNodeDecomposer
        /// <inheritdoc />
        public void DecomposeParameterTerminal(bool removeConstants)
        {
            // A working copy is passed by reference, so StreamSize changes only when validation
            // succeeds.
            uint streamSize = StreamSize;
            if (!ParameterTerminalTransform.SetupAndValidateTokenCountAttributes(this,
                InputSizeParameterTerminal, InputStreamTerminal,
                ref streamSize, removeConstants))
            {
                return;
            }

            StreamSize = streamSize;

            var tokenCount = InputStreamTerminal.GetTerminalAttributes().TokenCount;

            // A true result means some size value was below MinimumInputSize and an error was
            // marked, so no timing or patterns are set.
            if (ParameterTerminalTransform.MarkDfirErrorForParameterValues(
                InputSizeParameterTerminal, tokenCount,
                i => i >= MinimumInputSize,
                DspDiagramErrorMessage.InvalidInputSize))
            {
                return;
            }

            // The index counts as constant only when the terminal and its wire have no errors and
            // the immediate source is a Constant node; otherwise the bounds check and the exact
            // output pattern are skipped.
            Constant indexValueConstant = !IndexTerminal.HasAnyErrors() && IndexTerminal.IsConnected &&
                                          !IndexTerminal.GetWireIfConnected().HasAnyErrors()
                ? IndexTerminal.GetImmediateSourceTerminal().ParentNode as Constant
                : null;
            // The 0 is never read when no constant was found, because every use of indexValue
            // below requires one.
            uint indexValue = (uint)(indexValueConstant != null
                ? (int)ParameterTerminalTransform.CalculateParameterValue(indexValueConstant)
                : 0);

            // Every size value must be greater than the index, e.g. a size of 4 allows indices 0
            // to 3.
            if (indexValueConstant != null && ParameterTerminalTransform.MarkDfirErrorForParameterValues(InputSizeParameterTerminal, tokenCount,
                i => i > indexValue,
                DspDiagramErrorMessage.StreamSubsetIndexOutOfBound))
            {
                return;
            }

            // Both timing mappings add two cycles to the token count.
            ParameterTerminalTransform.SetupTimingAttributes(this, tokenCount,
                i => i + 2,
                i => i + 2);

            if (!tokenCount.IsParameterized)
            {
                // All three patterns add up to streamSize + 2, e.g. size 4 and index 1 give 0+1+5
                // for the index, 0+4+2 for the stream and 2+1+3 for the output.
                IndexTerminal.SetAccessPattern(new BlockAccessPattern(0, 1, (int)streamSize + 1));
                InputStreamTerminal.SetAccessPattern(new BlockAccessPattern(0, (int)streamSize, 2));
                if (indexValueConstant != null)
                {
                    // The output offset is 1 + index, so the selected element lines up with where
                    // it sits in the stream.
                    OutputElementTerminal.SetAccessPattern(new BlockAccessPattern(1 + (int)indexValue, 1, (int)(streamSize - indexValue)));
                }
                else
                {
                    // An unconnected index gives the same pattern as index 0; a connected index
                    // that is not a constant gets no output pattern here.
                    if (!IndexTerminal.IsConnected)
                    {
                        OutputElementTerminal.SetAccessPattern(new BlockAccessPattern(1, 1, (int)streamSize));
                    }
                }
            }
        }
        #endregion
    }
}
