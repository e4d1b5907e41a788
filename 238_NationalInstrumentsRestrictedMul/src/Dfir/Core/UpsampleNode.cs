using IParameterizedNodeDecomposer = NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir.IParameterizedNodeDecomposer;
using DspDiagramErrorMessage = NationalInstruments.Restricted.MultirateDiagram.UserMessages.DspDiagramErrorMessage;
using DspDiagramDfirUtilities = NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations.DspDiagramDfirUtilities;
using ParameterTerminalTransform = NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms.ParameterTerminalTransform;
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using System.Runtime.Serialization;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// A node that represents a basic single rate upsampler. It adds zeros or repeated values after each input sample to produce an output sequence of the required size.
    /// The number of samples in the output sequence will be <c>inputSamples * Factor</c>.
    /// </summary>
    [DataContract(IsReference = true)]
    public class UpsampleNode : SampleBaseNode, IParameterizedNodeDecomposer
    {
        /// <summary>
        /// Allocates an Upsample node with the given terminals.
        /// </summary>
        /// <param name="diagram">The diagram to allocate this node in.</param>
        /// <param name="factor">The scalar to upsample to decompose.</param>
        /// <param name="useZeroValue">The helper that defines what value this samples will use.</param>
        /// <returns>A upsample node allocated in the specified <paramref name="diagram"/>.</returns>
        public static UpsampleNode Create(Diagram diagram, uint factor, bool useZeroValue)
        {
            UpsampleNode node = new UpsampleNode(diagram, factor, useZeroValue);
            node.SamplingFactorParameterTerminal.SetIsParameterTerminal(true);

            return node;
        }

        /// <summary>
        /// Gets a helper that defines what value this sample will use when necessary to create the
        /// upsampled value.
        /// </summary>
        public bool UseZeroValue { get; }

        #region Overrides of Node

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            var visitorx = visitor as INodeVisitorDSPDExtensions;
            if (visitorx != null)
            {
                // The node-specific visit replaces the base visit rather than adding to it.
                visitorx.VisitUpsampleNode(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new UpsampleNode((Diagram)newParentNode, this, copyInfo);
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UpsampleNode"/> class.
        /// </summary>
        /// <param name="diagram">The parent diagram of this node.</param>
        /// <param name="factor">The scalar to upsample to decompose.</param>
        /// <param name="useZeroValue">The helper that defines what value this samples will use.</param>
        private UpsampleNode(Diagram diagram, uint factor, bool useZeroValue) : 
            base(diagram, factor)
        {
            // The choice between a zero value and a repeated value is fixed at creation and
            // carried across copies.
            UseZeroValue = useZeroValue;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpsampleNode"/> class.
        /// </summary>
        /// <param name="newParentDiagram">The target diagram to copy into.</param>
        /// <param name="nodeToCopy">The instance to copy from.</param>
        /// <param name="copyInfo">Copying context.</param>
        private UpsampleNode(Diagram newParentDiagram, UpsampleNode nodeToCopy, NodeCopyInfo copyInfo) 
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            UseZeroValue = nodeToCopy.UseZeroValue;
        }

        #endregion

        #region Decomposition

        /// <inheritdoc />
        public void DecomposeParameterTerminal(bool removeConstants)
        {
            uint inputFactor = Factor;
            // The factor is validated against the output terminal's token count. If validation
            // fails, Factor keeps its previous value.
            if (!ParameterTerminalTransform.SetupAndValidateTokenCountAttributes(this, SamplingFactorParameterTerminal, OutTerm, ref inputFactor, removeConstants))
            {
                return;
            }
            Factor = inputFactor;
            var outTokenCount = DspDiagramDfirUtilities.GetTerminalAttributes(OutTerm).TokenCount;

            // The factor must be at least 1 in every configuration. Otherwise decomposition stops
            // before any timing is set.
            if (ParameterTerminalTransform.MarkDfirErrorForParameterValues(SamplingFactorParameterTerminal, outTokenCount, i => i >= 1,
                DspDiagramErrorMessage.InvalidSamplingFactor))
            {
                return;
            }

            // Individual conditions of the factor input are shifted by one.
            ParameterTerminalTransform.SetupTimingAttributes(
                this, outTokenCount, i => i + 1, i => i + 1);

            // If the output token count is not parameterized then we can replace it with an access pattern.
            if (!outTokenCount.IsParameterized)
            {
                // SingleValue is only read when the count is not parameterized. An output count of
                // 12 gives input (0, 1, 12) and output (0, 12, 1), both totalling 13 to match the
                // timing.
                int outputTokenCount = (int)outTokenCount.SingleValue;
                InTerm.SetAccessPattern(new BlockAccessPattern(0, 1, outputTokenCount));
                OutTerm.SetAccessPattern(new BlockAccessPattern(0, outputTokenCount, 1));
            }
        }
        #endregion
    }
}
