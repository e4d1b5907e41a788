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
    /// Obtain Queue, asynchronous primitive
    /// </summary>
    public sealed class ObtainQueuePrimitive : PluginNode
    {
        /// <summary>
        /// PluginNode constructor.
        /// </summary>
        /// <param name="diagram">The Dfir diagram that will own this node.</param>
        private ObtainQueuePrimitive(Diagram diagram)
            : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        {
        }

        /// <summary>
        /// Copy constructor, reached only through CopyNodeInto, because both constructors are
        /// private.
        /// </summary>
        private ObtainQueuePrimitive(Diagram newParentDiagram, ObtainQueuePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates instance of ObtainQueuePrimitive
        /// </summary>
        /// <param name="diagram">The Dfir diagram that will own this node.</param>
        /// <returns>Created ObtainQueuePrimitive</returns>
        public static ObtainQueuePrimitive Create(Diagram diagram)
        {
            // The constructors are private, so this factory is the only way to make a new node.
            // Its terminals are built from _terminalData in row order, and that order fixes the
            // Terminals[n] indexes used by the accessors below.
            return new ObtainQueuePrimitive(diagram);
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
            return new ObtainQueuePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        ///  Name (unnamed) terminal
        /// </summary>
        public Terminal NameUnnamedTerminal => Terminals[0];

        /// <summary>
        ///  element data type terminal
        /// </summary>
        public Terminal ElementDataTypeTerminal => Terminals[1];

        /// <summary>
        ///  create if not found? (T) terminal
        /// </summary>
        public Terminal IsCreateIfNotFoundTerminal => Terminals[2];

        /// <summary>
        ///  error in (no error) terminal
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[3];

        /// <summary>
        ///  max queue size (-1, unlimited) terminal
        /// </summary>
        public Terminal MaxQueueSizeTerminal => Terminals[4];

        /// <summary>
        ///  queue out terminal
        /// </summary>
        public Terminal QueueOutTerminal => Terminals[5];

        /// <summary>
        ///  created new? terminal
        /// </summary>
        public Terminal IsCreatedNewTerminal => Terminals[6];

        /// <summary>
        ///  error out terminal
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[7];

        /// <summary>
        /// Default mode for DecomposeWhen.
        /// </summary>
        /// <param name="targetInfo">The target which we are compiling to.</param>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Decomposition waits until semantic analysis has run. By then, the types set in
            // DoTypePropagationAsync are on the terminals when DecomposeAsync builds the built-in
            // operation.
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
            // Lowering builds the built-in operation from TypeSpecificData and the same
            // _terminalData rows, so terminal positions carry over unchanged. ResourceId must
            // equal the 9108 inside _primitiveData.
            this.CreateLegacyPrimitiveFromPluginPrimitive(diagram, terminalAssociator, TypeSpecificData, _terminalData, ResourceId);

            // The work above is synchronous. The completed task only satisfies the async
            // signature.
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
            // Checks the index against the eight rows of _terminalData before the list is read.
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

            // A wired element data type is taken from its source. An unwired one falls back to
            // String, so queue out is then a queue of strings. Sized arrays in the element type
            // become variable arrays before wrapping, so wiring a fixed-size array still yields a
            // queue whose element is a variable array.
            if (ElementDataTypeTerminal.IsConnected)
            {
                ElementDataTypeTerminal.PullInputType();
            }
            else
            {
                ElementDataTypeTerminal.DataType = NationalInstruments.DataTypes.PFTypes.String;
            }

            // maintain VariableArray data types on our outputs
            QueueOutTerminal.DataType = NationalInstruments.DataTypes.PFTypes.MakeQueue(ElementDataTypeTerminal.DataType.ReplaceSizedArrayWithVariableArray());
        }

        /// <summary>
        /// The resource Id of this primitive.
        /// </summary>
        public static readonly int StaticResourceId = 9108;

        /// <summary>
        /// Row order must match the Terminals[n] indexes in the accessors above. The declared
        /// Variant type of element data type and the Void type of queue out are replaced in
        /// DoTypePropagationAsync. The other rows keep their declared types.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
        {
            new TypeSpecificTerminalData("name (unnamed)", 0, 0, true, true, false, false, false, false, false, PFTypes.String),
            new TypeSpecificTerminalData("element data type", 1, 0, true, false, true, false, false, false, false, PFTypes.Variant),
            new TypeSpecificTerminalData("create if not found? (T)", 2, 0, true, true, false, false, false, true, false, PFTypes.Boolean),
            new TypeSpecificTerminalData("error in (no error)", 3, 0, true, true, false, false, false, true, false, PFTypes.Error),
            new TypeSpecificTerminalData("max queue size (-1, unlimited)", 4, 0, true, true, false, false, false, true, false, PFTypes.Int32),
            new TypeSpecificTerminalData("queue out", 8, 0, false, false, false, false, false, false, false, PFTypes.Void),
            new TypeSpecificTerminalData("created new?", 10, 2, false, false, false, false, false, false, false, PFTypes.Boolean),
            new TypeSpecificTerminalData("error out", 11, 3, false, false, false, false, false, false, false, PFTypes.Error)
        };

        /// <summary>
        /// 9108 repeats StaticResourceId. 8, 5 and 3 equal the number of rows in _terminalData and
        /// the counts of rows whose fourth argument is true and false, so adding or removing a row
        /// leaves them out of step unless they change with it.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Async, 77, "Obtain Queue", 9108, 8, 5, 3, 4815, 15, 2, false, _terminalData, false, false, false);
    }
}
