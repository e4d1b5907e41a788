/*
 * Declares five node types for a dataflow diagram. Four of them get their terminals from a static
 * table handed to a plugin base class, and one creates its two terminals by hand. Each node is
 * built through a static Create factory, since its constructors are private. Each is duplicated
 * through CopyNodeInto, which calls a private copy constructor that passes the copy information on
 * to the base class. Most terminal properties read Terminals by position, so the order of entries
 * in each table fixes what every property returns. During type propagation, each override runs the
 * base pass first, then pulls a wired type onto its reference or matrix input, and then copies or
 * derives output types from that input.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;
using Terminal = NationalInstruments.Dfir.Terminal;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Autogeneration example for the Get Submatrix function
    /// </summary>
    public sealed class GetSubMatrixPrimitive : PluginNode
    {
        /// <summary>
        /// Hands the static terminal table to the base constructor, and the accessor properties
        /// below read Terminals by the same positions the table uses. Static field initializers run
        /// before any instance is constructed, so declaring the table after this constructor does
        /// not leave it null here.
        /// </summary>
        private GetSubMatrixPrimitive(Diagram parentDiagram)
                : base(parentDiagram, _defaultTerminalInfo)
        {
        }

        /// <summary>
        /// Used only by CopyNodeInto. The class has no instance fields, so everything carried into
        /// the copy goes through the base constructor together with copyInfo.
        /// </summary>
        private GetSubMatrixPrimitive(Diagram newParentDiagram, GetSubMatrixPrimitive nodeToCopy, NodeCopyInfo copyInfo)
               : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is a Diagram. A parent node of any other kind would
            // throw InvalidCastException at this point.
            return new GetSubMatrixPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Entry order defines the terminal indices: matrix 0, submatrix 1, row 1 2, row N 3,
        /// column 1 4, column N 5. Inserting or reordering an entry shifts which terminal each
        /// property returns, so the table and the properties must change together.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _defaultTerminalInfo = new[]
        {
            new CommonPluginNodeTerminalInfo
            {
                // The declared 2D double array is only the starting type. DoTypePropagationAsync
                // accepts any two-dimensional numeric array on this input and copies its type to
                // the output.
                DataType = SolvaNia.DoubleArray2D,
                Direction = Direction.Input,
                Name = "matrix",
            },
            new CommonPluginNodeTerminalInfo
            {
                DataType = SolvaNia.DoubleArray2D,
                Direction = Direction.Output,
                Name = "submatrix",
            },
            new CommonPluginNodeTerminalInfo
            {
                DataType = SolvaNia.Int32,
                Direction = Direction.Input,
                Name = "row 1",
            },
            new CommonPluginNodeTerminalInfo
            {
                DataType = SolvaNia.Int32,
                Direction = Direction.Input,
                Name = "row N",
            },
            new CommonPluginNodeTerminalInfo
            {
                DataType = SolvaNia.Int32,
                Direction = Direction.Input,
                Name = "column 1",
            },
            new CommonPluginNodeTerminalInfo
            {
                DataType = SolvaNia.Int32,
                Direction = Direction.Input,
                Name = "column N",
            },
        };

        #region Public Properties

        /// <summary>Gets input terminal "matrix".</summary>
        public Terminal MatrixInTerminal => Terminals[0];

        /// <summary>Gets output terminal "submatrix".</summary>
        public Terminal MatrixOutTerminal => Terminals[1];

        /// <summary>Gets input terminal "row 1".</summary>
        public Terminal FirstRowTerminal => Terminals[2];

        /// <summary>Gets input terminal "row N".</summary>
        public Terminal LastRowTerminal => Terminals[3];

        /// <summary>Gets input terminal "column 1".</summary>
        public Terminal FirstColumnTerminal => Terminals[4];

        /// <summary>Gets input terminal "column N".</summary>
        public Terminal LastColumnTerminal => Terminals[5];

        #endregion Public Properties

        /// <summary>Creates an instance of this primitive.</summary>
        public static GetSubMatrixPrimitive Create(Diagram parentDiagram)
        {
            // Both constructors are private, so this factory is the only way to create a fresh
            // node from outside the class. Unlike GetRuntimeTypeIdentifierNode.Create, it does not
            // check the diagram argument first.
            return new GetSubMatrixPrimitive(parentDiagram);
        }

        /// <inheritdoc/>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo) => DecomposeStrategy.AfterSemanticAnalysis;

        /// <inheritdoc/>
#pragma warning disable CS0672
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken) => throw new NotSupportedException();
#pragma warning restore CS0672

        /// <inheritdoc/>
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass must finish before the adjustments below. The output type is copied
            // from the input afterwards, so reversing the last two steps would give the output the
            // input's type from before the pull.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
            // Pulls the wired type onto the matrix input when the predicate holds: the type must
            // be an array of rank 2 whose element type is numeric. For example, a 2D Int32 array
            // qualifies, while a 1D double array or a 2D string array does not.
            MatrixInTerminal.PullCompatibleInputType(t => t.IsArrayOfType(e => e.IsNumeric(), 2));
            // The output mirrors the input, so a wired 2D Int32 matrix yields a 2D Int32
            // submatrix. The four index terminals keep their Int32 table type, because nothing
            // here changes them.
            MatrixOutTerminal.DataType = MatrixInTerminal.DataType;
        }
    }

    /// <summary>
    /// Gets queue status.
    /// </summary>
    public sealed class GetQueueStatusPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Builds the node from _terminalData. The eleven properties above index Terminals in that
        /// table's order: queue at 0, then the two optional inputs at 1 and 2, then the eight
        /// outputs from 3 to 10.
        /// </summary>
        private GetQueueStatusPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// Copy constructor reached only through CopyNodeInto. The node keeps no fields of its own,
        /// so the copy depends entirely on the base constructor.
        /// </summary>
        private GetQueueStatusPrimitive(Diagram newParentDiagram, GetQueueStatusPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>Creates an instance of this primitive.</summary>
        public static GetQueueStatusPrimitive Create(Diagram diagram)
        {
            // Public entry point for new instances. No null check is made on the diagram here
            // before the base constructor receives it.
            return new GetQueueStatusPrimitive(diagram);
        }

        /// <inheritdoc />
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.QueryDeloopability;

        #region Predefined Terminals

        /// <summary>Gets input terminal "queue".</summary>
        public Terminal ReferenceInTerminal => Terminals[0];

        /// <summary>Gets input terminal "return elements? (F)".</summary>
        public Terminal ShouldReturnElementsTerminal => Terminals[1];

        /// <summary>Gets input terminal "error in (no error)".</summary>
        public Terminal ErrorInTerminal => Terminals[2];

        /// <summary>Gets output terminal "max queue size".</summary>
        public Terminal MaxNumberOfElementsTerminal => Terminals[3];

        /// <summary>Gets output terminal "elements".</summary>
        public Terminal ValuesOutTerminal => Terminals[4];

        /// <summary>Gets output terminal "queue name".</summary>
        public Terminal NameTerminal => Terminals[5];

        /// <summary>Gets output terminal "# elements in queue".</summary>
        public Terminal NumberOfElementsTerminal => Terminals[6];

        /// <summary>Gets output terminal "queue out".</summary>
        public Terminal ReferenceOutTerminal => Terminals[7];

        /// <summary>Gets output terminal "# pending remove".</summary>
        public Terminal NumberOfPendingRemovesTerminal => Terminals[8];

        /// <summary>Gets output terminal "# pending insert".</summary>
        public Terminal NumberOfPendingInsertsTerminal => Terminals[9];

        /// <summary>Gets output terminal "error out".</summary>
        public Terminal ErrorOutTerminal => Terminals[10];

        #endregion Predefined Terminals

        /// <summary>Reads the static plugin data, if exists.</summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo
            {
                // The queue input is typed as a queue of String only by default. Type propagation
                // pulls the wired queue's actual type onto this terminal and then derives
                // "elements" and "queue out" from it. The count, name and error outputs keep the
                // fixed types listed in this table.
                Name = "queue",
                Direction = Direction.Input,
                Usage = TerminalUsage.SourceVariable,
                DataType = PFTypes.MakeQueue(SolvaNia.String),
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "return elements? (F)",
                Direction = Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Boolean,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "error in (no error)",
                Direction = Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Error,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "max queue size",
                Direction = Direction.Output,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.Int32,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "elements",
                Direction = Direction.Output,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.StringArray1D,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "queue name",
                Direction = Direction.Output,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.String,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "# elements in queue",
                Direction = Direction.Output,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.Int32,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "queue out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Recommended,
                DataType = PFTypes.MakeQueue(SolvaNia.String),
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "# pending remove",
                Direction = Direction.Output,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.Int32,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "# pending insert",
                Direction = Direction.Output,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.Int32,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "error out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.Error,
            },
        };

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Casts the new parent to Diagram, so copying into a parent of any other node kind
            // throws InvalidCastException.
            return new GetQueueStatusPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// DoTypePropagationAsync method.
        /// </summary>
        public async override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass runs first. The queue input then pulls any type that IsQueue accepts.
            // The elements output is built from that queue's element type by
            // MakeArrayWithClusterIfNeeded. A queue whose element type changes therefore changes
            // the type of "elements" as well.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
            // Pull from new style terminals onto inline node (pull again with source terminal).            
            ReferenceInTerminal.PullCompatibleInputType(t => t.IsQueue());
            // Propagate types.
            ValuesOutTerminal.DataType = PluginTypePropagationHelper.MakeArrayWithClusterIfNeeded(
                    ReferenceInTerminal.DataType.GetElementType());
            // "queue out" carries exactly the input's queue type, so a reference wired through
            // this node keeps its element type for nodes further downstream.
            ReferenceOutTerminal.DataType = ReferenceInTerminal.DataType;
        }
    }

    /// <summary>
    /// Gets information about the latest notification and how many asynchronous readers are currently waiting for the next notification from a single notifier or rendezvous.
    /// </summary>
    public sealed class GetNotifierStatusPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Builds the node from _terminalData. The seven properties above index Terminals in table
        /// order: notifier 0, error in 1, name 2, notifier out 3, latest notification 4, number
        /// waiting 5, error out 6.
        /// </summary>
        private GetNotifierStatusPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// Copy constructor reached only through CopyNodeInto, and it adds no state of its own to
        /// the base copy.
        /// </summary>
        private GetNotifierStatusPrimitive(Diagram newParentDiagram, GetNotifierStatusPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>Creates an instance of this primitive.</summary>
        public static GetNotifierStatusPrimitive Create(Diagram diagram)
        {
            // The only public way to create a new instance, because both constructors are private.
            return new GetNotifierStatusPrimitive(diagram);
        }

        /// <inheritdoc />
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.QueryDeloopability;

        #region Predefined Terminals
        /// <summary>Gets input terminal "notifier".</summary>
        public Terminal ReferenceInTerminal => Terminals[0];

        /// <summary>Gets input terminal "error in (no error)".</summary>
        public Terminal ErrorInTerminal => Terminals[1];

        /// <summary>Gets output terminal "notifier name".</summary>
        public Terminal NameTerminal => Terminals[2];

        /// <summary>Gets output terminal "notifier out".</summary>
        public Terminal ReferenceOutTerminal => Terminals[3];

        /// <summary>Gets output terminal "latest notification".</summary>
        public Terminal ValueOutTerminal => Terminals[4];

        /// <summary>Gets output terminal "number waiting".</summary>
        public Terminal NumberOfPendingWaitsTerminal => Terminals[5];

        /// <summary>Gets output terminal "error out".</summary>
        public Terminal ErrorOutTerminal => Terminals[6];
        #endregion Predefined Terminals

        /// <summary>Reads the static plugin data, if exists.</summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo
            {
                // The notifier of String type is a default. DoTypePropagationAsync pulls the wired
                // notifier's type and then retypes "notifier out" and "latest notification" to
                // match it. In this table every output is marked Optional, while in the queue
                // status table the outputs are marked Recommended.
                Name = "notifier",
                Direction = Direction.Input,
                Usage = TerminalUsage.SourceVariable,
                DataType = PFTypes.MakeNotifier(SolvaNia.String),
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "error in (no error)",
                Direction = Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Error,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "notifier name",
                Direction = Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.String,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "notifier out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = PFTypes.MakeNotifier(SolvaNia.String),
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "latest notification",
                Direction = Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.String,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "number waiting",
                Direction = Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Int32,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "error out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Error,
            },
        };

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Casts the new parent to Diagram, so a parent of any other node kind throws
            // InvalidCastException.
            return new GetNotifierStatusPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// DoTypePropagationAsync method.
        /// </summary>
        public async override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass runs before the pull, and the pull must happen before the two
            // assignments below, because both of them read ReferenceInTerminal.DataType.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
            // Pull from new style terminals onto inline node (pull again with source terminal).            
            ReferenceInTerminal.PullCompatibleInputType(t => t.IsNotifier());
            // Propagate child datatypes onto outputs.
            ReferenceOutTerminal.DataType = ReferenceInTerminal.DataType;
            // The latest-notification output takes the notifier's element type. For example, a
            // notifier of Double makes this output Double, and the default notifier of String
            // leaves it String, which matches its table entry.
            ValueOutTerminal.DataType = ReferenceInTerminal.DataType.GetElementType();
        }
    }

    /// <summary>
    /// Returns the permissions or attributes assigned to the path.
    /// </summary>
    public sealed class GetPermissionsPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Builds the node from _terminalData. Unlike the other tables in this file, this one lists
        /// the outputs first (indices 0 to 4) and the inputs last (error in 5, path 6), and the
        /// properties above follow that order.
        /// </summary>
        private GetPermissionsPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// Copy constructor reached only through CopyNodeInto. The class holds no fields, so the
        /// base constructor carries over everything.
        /// </summary>
        private GetPermissionsPrimitive(Diagram newParentDiagram, GetPermissionsPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>Creates an instance of this primitive.</summary>
        public static GetPermissionsPrimitive Create(Diagram diagram)
        {
            // The only public way to create an instance. Like the other plugin factories, it
            // passes the diagram through without a null check.
            return new GetPermissionsPrimitive(diagram);
        }

        #region Predefined Terminals

        /// <summary>Gets output terminal "error out".</summary>
        public Terminal ErrorOutTerminal => Terminals[0];

        /// <summary>Gets output terminal "group".</summary>
        public Terminal GroupTerminal => Terminals[1];

        /// <summary>Gets output terminal "owner".</summary>
        public Terminal OwnerTerminal => Terminals[2];

        /// <summary>Gets output terminal "path out".</summary>
        public Terminal PathOutTerminal => Terminals[3];

        /// <summary>Gets output terminal "permissions".</summary>
        public Terminal PermissionsTerminal => Terminals[4];

        /// <summary>Gets input terminal "error in".</summary>
        public Terminal ErrorInTerminal => Terminals[5];

        /// <summary>Gets input terminal "path".</summary>
        public Terminal PathInTerminal => Terminals[6];
        #endregion Predefined Terminals

        /// <inheritdoc />
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.SpecifyTarget | RuntimeBehaviorFlags.QueryDeloopability;

        /// <summary>Reads the static plugin data, if exists.</summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo
            {
                // Every type in this table is fixed. The class does not override
                // DoTypePropagationAsync, so all type work for this node is left to the base
                // class. The path input at index 6 is the one terminal marked SourceVariable, and
                // every other terminal is Optional.
                Name = "error out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Error,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "group",
                Direction = Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.String,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "owner",
                Direction = Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.String,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "path out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Path,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "permissions",
                Direction = Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Int16,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "error in",
                Direction = Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Error,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "path",
                Direction = Direction.Input,
                Usage = TerminalUsage.SourceVariable,
                DataType = SolvaNia.Path,
            },
        };

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Casts the new parent to Diagram, so copying into a parent of any other node kind
            // throws InvalidCastException.
            return new GetPermissionsPrimitive((Diagram)newParentNode, this, copyInfo);
        }
    }

    /// <summary>
    /// Returns the runtime type identifier of the type wired to the node.
    /// </summary>
    public sealed class GetRuntimeTypeIdentifierNode : Node, ITypePropagationImplementation
    {
        /// <summary>
        /// These two constants are both the names given to the terminals in the constructor and the
        /// keys GetTerminal uses to find them. Keeping both uses on the same constant means
        /// changing a name cannot separate creation from lookup.
        /// </summary>
        private const string TypeTerminalName = "Type";
        private const string RuntimeTypeIdentifierTerminalName = "RuntimeType";

        #region User Code Methods and Fields

        /// <summary>
        /// Type
        /// </summary>
        public NationalInstruments.Dfir.Terminal TypeTerminal => GetTerminal(TypeTerminalName);

        /// <summary>
        /// RuntimeTypeIdentifier
        /// </summary>
        public NationalInstruments.Dfir.Terminal RuntimeTypeIdentifierTerminal => GetTerminal(RuntimeTypeIdentifierTerminalName);

        /// <summary>
        /// Unlike the plugin primitives, this node creates its terminals directly, and the
        /// properties find them by name rather than by index.
        /// </summary>
        private GetRuntimeTypeIdentifierNode(Diagram parentDiagram)
            : base(parentDiagram)
        {
            // The input is created without a data type. Its type arrives from the wire when
            // DoTypePropagationAsync calls PullInputTypes.
            CreateTerminal(Direction.Input, TypeTerminalName);
            // The output is typed UInt32 when it is created, and type propagation sets it to
            // UInt32 again.
            CreateTerminal(Direction.Output, SolvaNia.UInt32, RuntimeTypeIdentifierTerminalName);
        }

        /// <summary>
        /// Copy constructor reached only through CopyNodeInto. The class has no instance fields
        /// beyond its two name constants, so the base constructor handles the copy.
        /// </summary>
        private GetRuntimeTypeIdentifierNode(Diagram newParentDiagram, GetRuntimeTypeIdentifierNode nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Casts the new parent to Diagram, so a parent of any other node kind throws
            // InvalidCastException.
            return new GetRuntimeTypeIdentifierNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.OperationsLockQueue | RuntimeBehaviorFlags.SynchronizeData;

        #endregion

        #region Autogenerated Code

        /// <summary>Creates an instance of this primitive.</summary>
        public static GetRuntimeTypeIdentifierNode Create(Diagram parentDiagram)
        {
            // This is the only factory in this file that verifies its argument. A null diagram is
            // rejected here, before the constructor starts creating terminals on it.
            Verifier.VerifyArgumentIsNotNull(parentDiagram, nameof(parentDiagram));

            return new GetRuntimeTypeIdentifierNode(parentDiagram);
        }

        /// <inheritdoc/>
        public Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // This method implements ITypePropagationImplementation directly rather than
            // overriding a base method. PullInputTypes runs first, so the Type terminal holds its
            // wired type before the connection check that follows.
            this.PullInputTypes();
            TypeTerminal.TestRequiredTerminalConnected();
            // The result type does not depend on the input. A wired string, array or cluster still
            // produces a UInt32 identifier output.
            RuntimeTypeIdentifierTerminal.DataType = SolvaNia.UInt32;
            // Nothing in this method awaits, so it returns an already completed task instead of
            // being declared async.
            return AsyncHelpers.CompletedTask;
        }

        #endregion Autogenerated Code
    }
}
