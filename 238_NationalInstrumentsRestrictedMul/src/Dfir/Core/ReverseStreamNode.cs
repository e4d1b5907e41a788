using System.Threading.Tasks;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.UserMessages;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// Provides node implementation to reverse a stream using a Dfir diagram.
    /// </summary>
    public class ReverseStreamNode : NodeExtension, IAnalysisOverrides, IParameterizedNodeDecomposer
    {
        /// <summary>
        /// This is the smallest valid stream length. DecomposeParameterTerminal reports an error
        /// for any configuration below it.
        /// </summary>
        private const uint MinimumStreamLength = 1;

        /// <summary>
        /// Creates a reverse stream with a given stream length such that every element of the 
        /// stream is outputted in reverse order.
        /// </summary>
        /// <param name="diagram">the Diagram that owns this node</param>
        /// <param name="streamLength">length of the stream being reversed</param>
        /// <returns>the newly-created node</returns>
        public static ReverseStreamNode Create(Diagram diagram, uint streamLength)
        {
            // Construction goes only through Create so that the length terminal is always marked
            // as a parameter terminal. The plain constructor does not mark it.
            ReverseStreamNode newNode = new ReverseStreamNode(diagram, streamLength);

            DspDiagramDfirUtilities.SetIsParameterTerminal(newNode.StreamLengthParameterTerminal, true);

            return newNode;
        }

        /// <summary>
        /// Gets or sets length of the stream being reversed
        /// </summary>
        public uint StreamLength { get; private set; }

        ///<summary>
        /// Protected constructor. Use the static <see cref="Create"/> method above to create instances of this class.
        ///</summary>
        protected ReverseStreamNode(Diagram diagram, uint streamLength)
            : base(diagram)
        {
            // There are two inputs and one output, in a fixed order: 0 is the stream, 1 is the
            // length parameter, 2 is the reversed stream. The terminal accessors depend on this
            // order.
            AddSupportForLayer(DefinedLayers.DataFlow);
            AllocateAllTerminals(2, 1);

            // StreamLength starts at 2, one above the minimum, until DecomposeParameterTerminal
            // stores the validated length.
            StreamLength = MinimumStreamLength + 1;
        }

        /// <summary>
        /// Creates a duplicate copy of this node inside <paramref name="newParentNode"/>.
        /// </summary>
        /// <param name="newParentNode">The new node's parent.</param>
        /// <param name="copyInfo">Copy info object containing a table of old items and new items that have been already
        /// copied so far, along with a reference to the top level copy context. To copy-construct the items
        /// owned by this node use this top level copy context.</param>
        /// <returns>New node that is a copy of this node, except it is contained in <paramref name="newParentNode"/>.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new parent must be a Diagram, or the cast throws InvalidCastException.
            return new ReverseStreamNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Constructor for copying
        /// </summary>
        /// <param name="newParentDiagram">New parent diagram</param>
        /// <param name="nodeToCopy">Node to copy from</param>
        /// <param name="copyInfo">see <see cref="NodeExtension.NodeExtension(NationalInstruments.Dfir.Diagram,NationalInstruments.Dfir.NodeExtension,NationalInstruments.Dfir.NodeCopyInfo)"/></param>
        protected ReverseStreamNode(Diagram newParentDiagram, ReverseStreamNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {

            // StreamLength is the only state this class adds on top of the base copy, so it is
            // copied here.
            StreamLength = nodeToCopy.StreamLength;
        }
        #region Accessors for terminals in a consistent order

        /// <summary>
        /// Input stream to this node that will be reversed and output from the node
        /// </summary>
        public Terminal StreamTerminal => Terminals[0];

        /// <summary>
        /// Stream length parameter input terminal
        /// </summary>
        public Terminal StreamLengthParameterTerminal => Terminals[1];

        /// <summary>
        /// Reversed output stream from this node
        /// </summary>
        public Terminal ReversedStreamTerminal => Terminals[2];

        #endregion

        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor,
            CompileCancellationToken cancellationToken)
        {
            // An unconnected stream input falls back to the target's default numeric type,
            // preferring Double.
            ValriTor defaultType = typePropagationAccessor.Target.GetDefaultNumericType(StreamTerminal, PFTypes.Double);

            ValriTor commonType = defaultType;
            if (StreamTerminal.TestRequiredTerminalConnected())
            {
                ValriTor connectedType = StreamTerminal.ConnectedTerminal.DataType;
                // Only scalar streams are accepted. An array input is flagged as a type conflict
                // and the default type is kept.
                if (connectedType.IsArray())
                {
                    StreamTerminal.SetTypeConflictCannotAcceptArrays();
                }
                else
                {
                    commonType = connectedType;
                }
            }

            // A void connected type also falls back to the default, so the terminal never ends up
            // void.
            StreamTerminal.DataType = commonType.IsVoid() ? defaultType : commonType;

            // Reversing keeps the element type, so the output mirrors the input type.
            ReversedStreamTerminal.DataType = StreamTerminal.DataType;

            StreamLengthParameterTerminal.DataType = PFTypes.Int32;
            StreamLengthParameterTerminal.MarkDfirErrorsForParameterTerminalConnections();

            return AsyncHelpers.CompletedTask;
        }

        /// Cannot clump this node with any other node.
        public bool IsNotClumpable(ImplementationMode implementationMode) => true;

        public void DecomposeParameterTerminal(bool removeConstants)
        {
            // A property cannot be passed by ref, so a local carries the length through
            // validation.
            uint modifiablestreamLength = StreamLength;
            // If setup or validation fails, StreamLength and the timing attributes stay unchanged.
            if (!ParameterTerminalTransform.SetupAndValidateTokenCountAttributes(this, StreamLengthParameterTerminal,
                new [] { StreamTerminal, ReversedStreamTerminal }, ref modifiablestreamLength, removeConstants))
                return;

            StreamLength = modifiablestreamLength;

            ITokenCount tokenCount = StreamTerminal.GetTerminalAttributes().TokenCount;
            // Any configuration with a length below 1 is marked as an error and stops
            // decomposition.
            if(ParameterTerminalTransform.MarkDfirErrorForParameterValues(StreamLengthParameterTerminal, tokenCount, (i) => i >= MinimumStreamLength, DspDiagramErrorMessage.InvalidStreamLength))
                return;

            if (this.GetActorAttributes().IsParameterized)
            {
                // In the parameterized case both timing functions are 2n + 1. For n = 4 each gives
                // 9.
                ParameterTerminalTransform.SetupTimingAttributes(this, tokenCount,
                    i => 2*i + 1, i => 2*i + 1);
            }
            else
            {
                // In the static case the timing functions are 2n and n. For n = 4 they give 8 and
                // 4.
                ParameterTerminalTransform.SetupTimingAttributes(this, tokenCount, i => 2 * i, i => i);
                // Access patterns are set only for a fixed length. The output pattern swaps the
                // first and third values of the input one: for n = 4, input (0, 4, 4) and output
                // (4, 4, 0).
                StreamTerminal.SetAccessPattern(new BlockAccessPattern(0, (int)modifiablestreamLength, (int)modifiablestreamLength));
                ReversedStreamTerminal.SetAccessPattern(new BlockAccessPattern((int)modifiablestreamLength, (int)modifiablestreamLength, 0));
            }
        }
    }
}
