using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// Represents an Array to Stream DFIR Node used within AnyRate diagrams.
    /// </summary>
    public class ArrayToStreamNode : NodeExtension, IElementsPerTokenNode, IAnalysisOverrides
    {
        /// <summary>
        /// Gets the length of the array on the ArrayTerminal. This is determined during type propagation.
        /// </summary>
        public uint ArrayLength { get; private set; }

        /// <summary>
        /// Gets the Array terminal.
        /// </summary>
        public Terminal ArrayInTerminal => Terminals[0];

        /// <summary>
        /// Gets the Stream terminal.
        /// </summary>
        public Terminal StreamOutTerminal => Terminals[1];

        /// <summary>
        /// Creates a new <see cref="ArrayToStreamNode"/>.
        /// </summary>
        /// <param name="diagram">The diagram in which to place the new node.</param>
        /// <returns>A new ArrayToStreamNode.</returns>
        public static ArrayToStreamNode Create(Diagram diagram)
        {
            return new ArrayToStreamNode(diagram);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrayToStreamNode"/> class.
        /// </summary>
        protected ArrayToStreamNode(Diagram diagram)
            : base(diagram)
        {
            AddSupportForLayer(DefinedLayers.DSPD);
            AllocateAllTerminals(1, 1);
            // A length of 1 holds until type propagation sees a one-dimensional fixed-size input.
            ArrayLength = 1;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrayToStreamNode"/> class, copying from an existing Node.
        /// </summary>
        /// <param name="diagram">The new parent diagram.</param>
        /// <param name="nodeToCopy">The node to copy from.</param>
        /// <param name="copyInfo">Information about the copy.</param>
        protected ArrayToStreamNode(Diagram diagram, ArrayToStreamNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(diagram, nodeToCopy, copyInfo)
        {
            // The copy keeps the propagated length.
            ArrayLength = nodeToCopy.ArrayLength;
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // DSP diagram visitors get a dedicated visit. Any other visitor falls back to the base
            // behaviour.
            if (visitor is INodeVisitorDSPDExtensions dspDVisitor)
            {
                dspDVisitor.VisitArrayToStreamNode(this);
                return;
            }

            base.AcceptVisitor(visitor);
        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ArrayToStreamNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <inheritdoc/>
        public override string GetTerminalAnnotation(Terminal terminal)
        {
            if (terminal == ArrayInTerminal)
            {
                return "Array";
            }

            if (terminal == StreamOutTerminal)
            {
                return "Stream";
            }

            return base.GetTerminalAnnotation(terminal);
        }

        ///<inheritdoc/>    
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor,
            CompileCancellationToken cancellationToken)
        {
            // The input always needs to be an array
            ValriTor defaultNumeric =
                typePropagationAccessor.Target.GetDefaultNumericType(ArrayInTerminal, PFTypes.Double);
            // The defaults are set before the connection check. An unconnected input shows a
            // fixed-size array of 2 of the default numeric type, and the output shows the scalar.
            ArrayInTerminal.DataType = defaultNumeric.MakeFixedSizeArray(2);
            StreamOutTerminal.DataType = defaultNumeric;

            if (!ArrayInTerminal.TestRequiredTerminalConnected())
            {
                return AsyncHelpers.CompletedTask;
            }

            var actualType = ArrayInTerminal.ConnectedTerminal.DataType;

            // Only one-dimensional fixed-size arrays are accepted. Any other connected type keeps
            // the defaults and gets a type conflict message.
            if (actualType.IsOneDimFixedSizeArray())
            {
                ArrayLength = actualType.GetOneDimFixedSize();
                ArrayInTerminal.DataType = actualType;
                StreamOutTerminal.DataType = actualType.GetElementType();
                // Example: a fixed-size array of 8 gives 8 output tokens per input array. The
                // count is also stored in the compile info as a static token count.
                StreamOutTerminal.SetTokenCount(ArrayLength);
                DspDiagramCompileInfoAttributeHelper.GetCompileInfo(DfirRoot).CalculatedTokenCounts[StreamOutTerminal] = StaticTokenCount.Create(ArrayLength);
                // For length 8 these patterns are (0, 1, 7) on the input and (0, 8, 0) on the
                // output.
                ArrayInTerminal.SetAccessPattern(new BlockAccessPattern(0, 1, ((int) ArrayLength)-1));
                StreamOutTerminal.SetAccessPattern(new BlockAccessPattern(0, ((int) ArrayLength), 0));

                var actorAttrs = this.GetActorAttributes();
                // Execution time and initiation interval both equal the array length, so length 8
                // gives 8 for each.
                actorAttrs.ExecutionTime = StaticExecutionTime.Create((int)ArrayLength);
                actorAttrs.InitiationInterval = StaticInitiationInterval.Create((int)ArrayLength);
            }
            else
            {
                ArrayInTerminal.SetDfirMessage(TerminalUserMessages.CreateTypeConflictMessage(actualType, ArrayInTerminal.DataType));
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Only the array input carries ArrayLength elements per token. Every other terminal
        /// carries one.
        /// </summary>
        public uint GetElementsPerTokenForTerminal(Terminal terminal)
        {
            return terminal == ArrayInTerminal ? ArrayLength : 1;
        }

        /// <summary>
        /// Always true, whatever the implementation mode.
        /// </summary>
        public bool IsNotClumpable(ImplementationMode implementationMode)
        {
            return true;
        }
    }
}
