using IParameterizedNodeDecomposer = NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir.IParameterizedNodeDecomposer;
using DspDiagramDfirUtilities = NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations.DspDiagramDfirUtilities;
using DspDiagramErrorMessage = NationalInstruments.Restricted.MultirateDiagram.UserMessages.DspDiagramErrorMessage;
using DspDiagramMessages = NationalInstruments.Restricted.MultirateDiagram.UserMessages.DspDiagramMessages;
using ParameterTerminalTransform = NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms.ParameterTerminalTransform;
using IAnalysisOverrides = NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir.IAnalysisOverrides;
using TypePropHelpers = NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations.TypePropHelpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Runtime.Serialization;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// This is a node used to get the samples of the input signal that fit within a window. It will output the first sample if it is clipped.
    /// </summary>
    [DataContract(IsReference = true)]
    public class StreamSubsetNode : NodeExtension, IAnalysisOverrides, IParameterizedNodeDecomposer
    {
        /// <summary>
        /// Indicies for use in accessing the terminals.
        /// This is needed to assign the serialization indicies correctly.
        /// </summary>
        private enum TerminalIndex
        {
            /// <summary>
            /// The enum values are both the terminal indices and the serialization indices.
            /// Reordering them breaks saved diagrams as well as the properties below.
            /// </summary>
            InputStream,
            StartingIndex,
            InputCountParameter,
            OutputCountParameter,
            StreamSubset
        }

        #region Constructors

        /// <summary>
        /// The minimum data size for any terminal that has a data size.
        /// </summary>
        private const uint MinimumStreamSize = 1;

        /// <summary>
        /// Allocates a stream subset node with the given terminals.
        /// </summary>
        /// <param name="diagram">The diagram to allocate this node in.</param>
        /// <param name="inputCount">The input count to decompose.</param>
        /// <param name="outputCount">The output count to decompose.</param>
        /// <returns>A stream subset node allocated in the specified <paramref name="diagram"/></returns>
        public static StreamSubsetNode Create(Diagram diagram, uint inputCount, uint outputCount)
        {
            StreamSubsetNode node = new StreamSubsetNode(diagram, inputCount, outputCount);
            // Both count terminals are marked as parameter terminals so that
            // DecomposeParameterTerminal can fold their values into InputCount and OutputCount.
            node.InputCountParameterTerminal.SetIsParameterTerminal(true);
            node.OutputCountParameterTerminal.SetIsParameterTerminal(true);

            return node;
        }
        #endregion

        #region Properties and Documentation Keywords

        /// <summary>
        /// Gets the input terminal of this node, a stream to subset.
        /// </summary>
        public Terminal InputStreamTerminal => Terminals[(int)TerminalIndex.InputStream];

        /// <summary>
        /// Gets the terminal that defines the beginning index of the subset.
        /// </summary>
        public Terminal StartingIndexTerminal => Terminals[(int)TerminalIndex.StartingIndex];

        /// <summary>
        /// Gets the parameter for the subset to be decomposed off the node.
        /// The decompose mechanism will validate that the size is less than the orignal input size.
        /// </summary>
        public Terminal InputCountParameterTerminal => Terminals[(int)TerminalIndex.InputCountParameter];

        /// <summary>
        /// Gets the parameter for the subset to be decomposed off the node.
        /// </summary>
        public Terminal OutputCountParameterTerminal => Terminals[(int)TerminalIndex.OutputCountParameter];

        /// <summary>
        /// Gets the terminal for the decomposed stream.
        /// </summary>
        public Terminal StreamSubsetTerminal => Terminals[(int)TerminalIndex.StreamSubset];
        #endregion

        /// <inheritdoc/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            var visitorX = visitor as INodeVisitorDSPDExtensions;
            if (visitorX != null)
            {
                visitorX.VisitStreamSubsetNode(this);
                return;
            }
            base.AcceptVisitor(visitor);
        }

        /// <inheritdoc/>
        public override string GetTerminalName(Terminal terminal)
        {
            if (terminal == InputStreamTerminal)
            {
                return "stream";
            }

            if (terminal == StartingIndexTerminal)
            {
                return "starting index";
            }

            if (terminal == InputCountParameterTerminal)
            {
                return "input size";
            }

            if (terminal == OutputCountParameterTerminal)
            {
                return "output size";
            }

            if (terminal == StreamSubsetTerminal)
            {
                return "stream subset";
            }
            return base.GetTerminalName(terminal);
        }

        /// <inheritdoc/>
        public override string GetNodeAnnotation()
        {
            return base.GetNodeAnnotation() + "InputCount: " + InputCount + ", OutputCount:" + OutputCount;
        }

        #region designtime properties

        /// <summary>
        /// Gets or sets the input count for this node.
        /// </summary>
        public uint InputCount { get; private set; }

        /// <summary>
        /// Gets or sets the output count for this node.
        /// </summary>
        public uint OutputCount { get; private set; }
        #endregion

        #region Node copying support

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new StreamSubsetNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        protected StreamSubsetNode(Diagram diagram, uint inputCount, uint outputCount)
            : base(diagram)
        {
            AddSupportForLayer(DefinedLayers.Diagram);

            // StreamSubset is 4, so four terminals precede the single output that is allocated
            // last.
            AllocateAllTerminals((uint)TerminalIndex.StreamSubset, 1);

            InputCount = inputCount;
            OutputCount = outputCount;
        }

        /// <summary>
        /// Constructor used by copying.
        /// </summary>
        protected StreamSubsetNode(Diagram diagram, StreamSubsetNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(diagram, nodeToCopy, copyInfo)
        {
            InputCount = nodeToCopy.InputCount;
            OutputCount = nodeToCopy.OutputCount;
        }
        #endregion

        /// <inheritdoc/>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // input terminal
            if (InputStreamTerminal.TestRequiredTerminalConnected() && !InputStreamTerminal.ConnectedTerminal.DataType.IsVoid())
            {
                // A void connected type is treated like no connection and falls through to the
                // default numeric type.
                InputStreamTerminal.DataType = InputStreamTerminal.ConnectedTerminal.DataType;
            }
            else
            {
                InputStreamTerminal.DataType = typePropagationAccessor.Target.GetDefaultNumericType(InputStreamTerminal, PFTypes.Double);
            }

            // starting index
            StartingIndexTerminal.DataType = PFTypes.UInt32;

            // input and output counts
            InputCountParameterTerminal.DataType = PFTypes.Int32;
            // Both counts are typed Int32, unlike the starting index, which is unsigned.
            OutputCountParameterTerminal.DataType = PFTypes.Int32;

            // stream subset
            StreamSubsetTerminal.DataType = InputStreamTerminal.DataType;

            // The starting index first defaults to UInt32 and then adopts any unsigned width that
            // is connected. A signed or floating type gets an error. A void type keeps UInt32
            // without raising an error.
            if (StartingIndexTerminal.TestRequiredTerminalConnected())
            {
                ValriTor individualCondsType = StartingIndexTerminal.ConnectedTerminal.DataType;
                // Error if it is not unsigned integer
                if (individualCondsType.IsUnsignedInteger())
                {
                    StartingIndexTerminal.DataType = individualCondsType;
                }
                else if (!individualCondsType.IsVoid())
                {
                    StartingIndexTerminal.SetTypeConflictRequiresUnsignedIntegerError(individualCondsType);
                }
            }

            DSPDHelpers.MarkDfirErrorsForParameterTerminalConnections(InputCountParameterTerminal);
            DSPDHelpers.MarkDfirErrorsForParameterTerminalConnections(OutputCountParameterTerminal);

            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc/>
        /// <remarks> This implementation of the node is not faster than a plumbing equivalent. </remarks>
        public bool IsNotClumpable(Interfaces.Analysis.ImplementationMode implementationMode)
        {
            return true;
        }

        #region  Decomposition

        /// <inheritdoc />
        public void DecomposeParameterTerminal(bool removeConstants)
        {
            // The work is done on local copies so that InputCount and OutputCount change only
            // after both parameter terminals have validated.
            uint inputCountAttribute = InputCount;
            if (!ParameterTerminalTransform.SetupAndValidateTokenCountAttributes(this, InputCountParameterTerminal, InputStreamTerminal, ref inputCountAttribute, removeConstants))
            {
                return;
            }
            uint outputCountAttribute = OutputCount;
            if (!ParameterTerminalTransform.SetupAndValidateTokenCountAttributes(this, OutputCountParameterTerminal, StreamSubsetTerminal, ref outputCountAttribute, removeConstants))
            {
                return;
            }

            InputCount = inputCountAttribute;
            OutputCount = outputCountAttribute;
            var tokenCount = DspDiagramDfirUtilities.GetTerminalAttributes(InputStreamTerminal).TokenCount;
            var outTokenCount = DspDiagramDfirUtilities.GetTerminalAttributes(StreamSubsetTerminal).TokenCount;

            // Every configuration needs at least MinimumStreamSize tokens on each side. Because of
            // the short-circuit, the output size is only checked once the input size passes.
            if (ParameterTerminalTransform.MarkDfirErrorForParameterValues(InputCountParameterTerminal, tokenCount, input => input >= MinimumStreamSize,
                DspDiagramErrorMessage.InvalidInputSize)
                || ParameterTerminalTransform.MarkDfirErrorForParameterValues(OutputCountParameterTerminal, outTokenCount, output => output >= MinimumStreamSize,
                DspDiagramErrorMessage.InvalidOutputSize))
            {
                return;
            }

            // validate the output count is less than the input count
            for (int configurationIndex = 0; configurationIndex < DspDiagramDfirUtilities.GetDiagramAttributes(DfirRoot).ParameterConfigurations.AllConfigurations.Count;
                configurationIndex++)
            {
                // The output count may equal the input count but not exceed it. The first
                // configuration that fails sets the error and stops decomposition.
                if (outTokenCount.ForConfigurationIndex(configurationIndex) > tokenCount.ForConfigurationIndex(configurationIndex))
                {
                    DfirMessageHelper.SetDfirMessage(OutputCountParameterTerminal,
                        new DfirMessage(NationalInstruments.SourceModel.MessageSeverity.Error, DspDiagramMessages.ParameterTerminalTransformCategory, DspDiagramErrorMessage.StreamSubsetOutputCountMoreThanInputCount));
                    return;
                }
            }

            // if has connection check if it is a constant, others mark dfir error
            var startIndex = !StartingIndexTerminal.HasAnyErrors() && StartingIndexTerminal.IsConnected && !StartingIndexTerminal.GetWireIfConnected().HasAnyErrors() ?
                StartingIndexTerminal.GetImmediateSourceTerminal().ParentNode as Constant : null;
            // A start value is taken only when an error-free wire leads straight to a Constant.
            // Otherwise startIndex is null and the start is treated as unknown, with 0 used only
            // as a placeholder.
            uint startIndexValue = (uint)(startIndex != null ? ParameterTerminalTransform.CalculateParameterValue(startIndex) : 0);

            // Every configuration's input count must be greater than the start index. With 10
            // input tokens, a start of 9 is accepted and a start of 10 is an error.
            if (startIndex != null && ParameterTerminalTransform.MarkDfirErrorForParameterValues(StartingIndexTerminal, tokenCount,
                index => index > startIndexValue,
                DspDiagramErrorMessage.StreamSubsetIndexOutOfBound))
            {
                return;
            }


            Func<IList<int>, int> timingFunc;
            // if connected to a constant, then the timing is the input count when starting index is within the range of input count
            if (startIndex != null)
            {
                // With input 10, output 4 and start 3 this gives max(10, 7) + 1 = 11. With start 8
                // it gives max(10, 12) + 1 = 13, so the window can extend past the input count.
                timingFunc = sizes => (int)Math.Max(sizes[0], sizes[1] + startIndexValue) + 1;
            }
            else
            {
                // if starting index is not connected or connected to a non constant, then the node consumes all the input in the worst case
                timingFunc = sizes => sizes[0] + sizes[1] + 1;
            }

            // The same function is supplied for both timing arguments.
            ParameterTerminalTransform.SetupTimingAttributes(
                this, new[] { tokenCount, outTokenCount }, timingFunc, timingFunc);

            // If the token count is not parameterized then we can replace it with an access pattern.
            if (!tokenCount.IsParameterized && !outTokenCount.IsParameterized)
            {
                // With fixed counts the timing function gives the total token window. Each access
                // pattern below adds up to exactly this value.
                int inputTokenCount = timingFunc(new[] { (int)inputCountAttribute, (int)outputCountAttribute });
                // The starting index is read once, at the front of the window, followed by window
                // - 1 idle tokens.
                StartingIndexTerminal.SetAccessPattern(new BlockAccessPattern(0, 1, inputTokenCount - 1));
                // The input is read at the front and padded out to the window. For example, input
                // 10 in a window of 11 gives (0, 10, 1).
                InputStreamTerminal.SetAccessPattern(new BlockAccessPattern(0, (int)inputCountAttribute, inputTokenCount - (int)inputCountAttribute));
                // If the starting index is a Constant, we can instead use a general access pattern
                // to produce code with static indexing (better performance than dynamic indexing)
                if (startIndex != null)
                {
                    // With input 10, output 4 and start 3 the window is 11 and this gives (4, 4,
                    // 3), which adds up to 11.
                    StreamSubsetTerminal.SetAccessPattern(new BlockAccessPattern((int)startIndexValue + 1, (int)outputCountAttribute, inputTokenCount - (int)startIndexValue - (int)outputCountAttribute - 1));
                }
                else if (!StartingIndexTerminal.IsConnected)
                {
                    // if starting index is not connected, it is the same as start index is 0
                    // if starting index is connected to a non constant, the node uses dynamic indexing for reading output terminal
                    StreamSubsetTerminal.SetAccessPattern(new BlockAccessPattern(1, (int)outputCountAttribute, inputTokenCount - (int)outputCountAttribute - 1));
                }
            }
        }
        #endregion
    }
}
