using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Dfir.Plugin.DataTypes;
using NationalInstruments.NativeTarget.Compiler.Dfir;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Get Queue Status, asynchronous primitive
    /// </summary>
    public sealed class GetQueueStatusPrimitive : PluginNode
    {
        /// <summary>
        /// PluginNode constructor.
        /// </summary>
        /// <param name="diagram">The Dfir diagram that will own this node.</param>
        private GetQueueStatusPrimitive(Diagram diagram)
            : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        {
        }

        /// <summary>
        /// Copy constructor, reached only through CopyNodeInto, because both constructors are
        /// private.
        /// </summary>
        private GetQueueStatusPrimitive(Diagram newParentDiagram, GetQueueStatusPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates instance of GetQueueStatus
        /// </summary>
        /// <param name="diagram">The Dfir diagram that will own this node.</param>
        /// <returns>Created GetQueueStatus</returns>
        public static GetQueueStatusPrimitive Create(Diagram diagram)
        {
            // The only way to make a new node. Its terminals are built from _terminalData in row
            // order, which fixes the Terminals[n] indexes below.
            return new GetQueueStatusPrimitive(diagram);
        }

        /// <summary>
        /// Indicates whether the object is not a simple primitive
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.None;

        /// <summary>
        /// CopyNodeInto is called to produce a copy of this node.
        /// </summary>
        /// <param name="newParentNode">The new Dfir Node that will own the copy of this node.</param>
        /// <param name="copyInfo">NodeCopyInfo instance.</param>
        /// <returns>A new Dfir Node that is a copy of this node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is a Diagram. Any other node type throws
            // InvalidCastException here.
            return new GetQueueStatusPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        ///  queue terminal
        /// </summary>
        public Terminal QueueTerminal => Terminals[0];

        /// <summary>
        ///  return elements? (F) terminal
        /// </summary>
        public Terminal IsReturnElementsTerminal => Terminals[1];

        /// <summary>
        ///  error in (no error) terminal
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[2];

        /// <summary>
        ///  max queue size terminal
        /// </summary>
        public Terminal MaxQueueSizeTerminal => Terminals[3];

        /// <summary>
        ///  elements terminal
        /// </summary>
        public Terminal ElementsTerminal => Terminals[4];

        /// <summary>
        ///  queue name terminal
        /// </summary>
        public Terminal QueueNameTerminal => Terminals[5];

        /// <summary>
        ///  # elements in queue terminal
        /// </summary>
        public Terminal NumberOfElementsInQueueTerminal => Terminals[6];

        /// <summary>
        ///  queue out terminal
        /// </summary>
        public Terminal QueueOutTerminal => Terminals[7];

        /// <summary>
        ///  # pending remove terminal
        /// </summary>
        public Terminal NumberOfPendingRemoveTerminal => Terminals[8];

        /// <summary>
        ///  # pending insert terminal
        /// </summary>
        public Terminal NumberOfPendingInsertTerminal => Terminals[9];

        /// <summary>
        ///  error out terminal
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[10];

        /// <summary>
        /// Default mode for DecomposeWhen.
        /// </summary>
        /// <param name="targetInfo">The target which we are compiling to.</param>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Decomposition waits until semantic analysis has run, so the queue, elements and
            // queue out types set in DoTypePropagationAsync are in place for lowering.
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        /// <summary>
        /// Returns a task to decompose this node into its implementation.
        /// </summary>
        /// <param name="diagram">The Dfir diagram that owns this node.</param>
        /// <param name="terminalAssociator">Terminal associators.</param>
        /// <param name="targetInfo">IHardwareTargetInfo with target/architecture/OS information used for decomposition of nodes.</param>
        /// <param name="cancellationToken">Compile cancellation token.</param>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // Builds the built-in operation from the same _terminalData rows, with ResourceId
            // matching the 9110 in _primitiveData. The work is synchronous, and the completed task
            // only satisfies the async signature.
            this.CreateLegacyPrimitiveFromPluginPrimitive(diagram, terminalAssociator, TypeSpecificData, _terminalData, ResourceId);

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Gets the resource Id.
        /// </summary>
        public int ResourceId => StaticResourceId;

        /// <summary>
        /// Gets static type specific data for this Dfir node.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData => _primitiveData;

        /// <summary>
        /// Gets type specific data for this Dfir node.
        /// </summary>
        public TypeSpecificPrimitiveData TypeSpecificData => StaticTypeSpecificData;

        /// <summary>
        /// Gets static type specific data for this node's terminal at the given index.
        /// </summary>
        /// <param name="index">Index of the terminal to get data for.</param>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Checks the index against the eleven rows of _terminalData before the list is read.
            Verifier.VerifyArgumentInRange(index, _terminalData, nameof(index));
            return _terminalData[index];
        }

        /// <summary>
        /// Gets static type specific data for this node's terminal at the given index.
        /// </summary>
        /// <param name="index">Index of the terminal to get data for.</param>
        public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// Indicates that the input terminal types will be inferred manually and do not immediately propagate to the output terminals.
        /// </summary>
        /// <param name="node">The Dfir node to do type propagation.</param>
        /// <param name="typePropagationAccessor">provides access to the Type Propagation context.</param>
        /// <param name="cancellationToken">Compile cancellation token.</param>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Base propagation runs first, so the assignments below have the last word on these
            // terminals.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // Any pulled type that is not a queue is replaced by a queue of String. After this
            // step, QueueTerminal always holds a queue type, so the two outputs below can be
            // derived from it.
            QueueTerminal.PullInputType();
            if (!NationalInstruments.DataTypes.PFTypes.IsQueue(QueueTerminal.DataType))
            {
                QueueTerminal.DataType = NationalInstruments.DataTypes.PFTypes.MakeQueue(DataTypes.PFTypes.String);
            }

            // Elements follows the queue's element type, so this line has to stay after the
            // fallback above. It replaces the StringArray1D declared in _terminalData.
            ElementsTerminal.DataType = PluginTypePropagationHelper.MakeArrayWithClusterIfNeeded(QueueTerminal.DataType.GetElementType());
            // Queue out passes on the exact queue type of the input, so nodes downstream see the
            // same element type. Unlike Obtain Queue, no sized array is turned into a variable
            // array here.
            QueueOutTerminal.DataType = QueueTerminal.DataType;
        }

        /// <summary>
        /// The resource Id of this primitive.
        /// </summary>
        public static readonly int StaticResourceId = 9110;

        /// <summary>
        /// Row order must match the Terminals[n] indexes in the accessors above. The declared Void
        /// types of queue and queue out and the StringArray1D type of elements are replaced in
        /// DoTypePropagationAsync. The Int32, String and Error outputs keep their declared types.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
        {
            new TypeSpecificTerminalData("queue", 0, 0, true, false, true, false, false, false, false, PFTypes.Void),
            new TypeSpecificTerminalData("return elements? (F)", 1, 0, true, true, false, false, false, false, false, PFTypes.Boolean),
            new TypeSpecificTerminalData("error in (no error)", 3, 0, true, true, false, false, false, true, false, PFTypes.Error),
            new TypeSpecificTerminalData("max queue size", 4, 0, false, false, false, false, false, false, false, PFTypes.Int32),
            new TypeSpecificTerminalData("elements", 5, 0, false, false, false, false, false, false, false, PFTypes.StringArray1D),
            new TypeSpecificTerminalData("queue name", 6, 0, false, false, false, false, false, false, false, PFTypes.String),
            new TypeSpecificTerminalData("# elements in queue", 7, 0, false, false, false, false, false, false, false, PFTypes.Int32),
            new TypeSpecificTerminalData("queue out", 8, 0, false, false, false, false, false, false, false, PFTypes.Void),
            new TypeSpecificTerminalData("# pending remove", 9, 0, false, false, false, false, false, false, false, PFTypes.Int32),
            new TypeSpecificTerminalData("# pending insert", 10, 0, false, false, false, false, false, false, false, PFTypes.Int32),
            new TypeSpecificTerminalData("error out", 11, 2, false, false, false, false, false, false, false, PFTypes.Error)
        };

        /// <summary>
        /// 9110 repeats StaticResourceId. 11, 3 and 8 equal the number of rows in _terminalData and
        /// the counts of rows whose fourth argument is true and false, so adding or removing a row
        /// leaves them out of step unless they change with it.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Async, 79, "Get Queue Status", 9110, 11, 3, 8, 4815, 15, 2, false, _terminalData, false, false, false);
    }
}
