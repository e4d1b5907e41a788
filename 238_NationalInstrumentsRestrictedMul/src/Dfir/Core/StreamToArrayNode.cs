using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    using Restricted.MultirateDiagram.Dfir.Operations;
    using Restricted.MultirateDiagram.Interfaces.Analysis;
    using Restricted.MultirateDiagram.Interfaces.Dfir;

    /// <summary>
    /// Node representing a StreamToArray node.
    /// </summary>
    public class StreamToArrayNode : NodeExtension, IElementsPerTokenNode, IAnalysisOverrides
    {
        /// <summary>
        /// Build a StreamToArray Node.
        /// </summary>
        /// <param name="diagram">The diagram on which the node should be created.</param>
        /// <param name="arrayLength">Length of the array on the output of the node.</param>
        /// <returns>The newly created node.</returns>
        public static StreamToArrayNode Create(Diagram diagram, uint arrayLength)
        {
            // Token count and access patterns are set here, not in the constructor. Only nodes
            // built through Create get them from this class.
            var result = new StreamToArrayNode(diagram, arrayLength);

            // The input terminal counts
            DspDiagramDfirUtilities.SetTokenCount(result.StreamInTerminal, arrayLength);

            // Set buffered directions.
            DspDiagramDfirUtilities.SetAccessPattern(result.StreamInTerminal, new BlockAccessPattern(0, (int)arrayLength, 0));
            // Input consumes arrayLength tokens from offset 0. The array leaves once, at the last
            // input position; for length 8, inputs 0..7 give one output at 7.
            DspDiagramDfirUtilities.SetAccessPattern(result.ArrayOutTerminal, new BlockAccessPattern((int)arrayLength - 1, 1, 0));

            return result;
        }

        /// <summary>
        /// Gets the length of the array on the node's output array.
        /// </summary>
        public uint ArrayLength { get; }

        /// <summary>
        /// Gets the stream input terminal.
        /// </summary>
        public Terminal StreamInTerminal { get { return Terminals[0]; } }

        /// <summary>
        /// Gets the array output terminal.
        /// </summary>
        public Terminal ArrayOutTerminal { get { return Terminals[1]; } }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="diagram">The Dfir diagram on which to create the node.</param>
        /// <param name="arrayLength">Length of the array on the output of the node.</param>
        protected StreamToArrayNode(Diagram diagram, uint arrayLength)
            : base(diagram)
        {
            AddSupportForLayer(DefinedLayers.DSPD);

            // One input and one output. StreamInTerminal and ArrayOutTerminal depend on indices 0
            // and 1.
            this.AllocateAllTerminals(1, 1);
            ArrayLength = arrayLength;
        }

        /// <summary>
        /// Deep-copy constructor.
        /// </summary>
        /// <param name="diagram">The Dfir diagram.</param>
        /// <param name="nodeToCopy">The node being copied.</param>
        /// <param name="copyInfo">Info used during copy.</param>
        protected StreamToArrayNode(Diagram diagram, StreamToArrayNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(diagram, nodeToCopy, copyInfo)
        {
            this.ArrayLength = nodeToCopy.ArrayLength;
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            if (visitor is INodeVisitorDSPDExtensions dspdVisitor)
            {
                dspdVisitor.VisitStreamToArrayNode(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new StreamToArrayNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override string GetTerminalAnnotation(Terminal terminal)
        {
            if (terminal == this.StreamInTerminal)
            {
                return "Stream";
            }
            if (terminal == this.ArrayOutTerminal)
            {
                return "Array";
            }

            return base.GetTerminalAnnotation(terminal);
        }

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Recomputed each pass from the target, with Double as the fallback. Used when the
            // input is unconnected, an array, or void.
            var defaultType = typePropagationAccessor.Target.GetDefaultNumericType(this.StreamInTerminal, PFTypes.Double);

            // If is not connected, assume that the type is double.
            var type = defaultType;

            // Get the type of the connected src terminal
            if (SemanticAnalysisTools.TestRequiredTerminalConnected(this.StreamInTerminal))
            {
                // A connected scalar type flows through. Int16 with ArrayLength 4 gives a
                // fixed-size Int16 array of 4.
                var connectedType = this.StreamInTerminal.ConnectedTerminal.DataType;
                // An array input raises an error, and the default element type is kept so the
                // output still gets a type.
                if (connectedType.IsArray())
                {
                    // Error, cannot accept Array type. 
                    TypePropHelpers.SetTypeConflictCannotAcceptArrays(this.StreamInTerminal);
                }
                else
                {
                    type = connectedType;
                }
            }

            // Do not propagate a VoidType
            this.StreamInTerminal.DataType = type.IsVoid() ? defaultType : type;

            // Input is a value, output is an Array.
            this.ArrayOutTerminal.DataType = this.StreamInTerminal.DataType.MakeFixedSizeArray(this.ArrayLength);

            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public uint GetElementsPerTokenForTerminal(Terminal terminal)
        {
            // The output carries ArrayLength elements per token; every other terminal carries 1.
            return terminal == ArrayOutTerminal ? ArrayLength : 1;
        }

        /// <inheritdoc />
        public bool IsNotClumpable(ImplementationMode implementationMode)
        {
            // This node is never clumped, whatever the implementation mode.
            return true;
        }
    }
}
