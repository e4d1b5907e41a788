using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Restricted.DataComms.Compiler;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// DFIR plugin node base property class for Network Streams nodes.
    /// </summary>
    internal class NetworkStreamsBaseNode : PluginNode
    {
        /// <summary>
        /// Data type used for element in Network Streams Create Endpoint Elements.
        /// </summary>
        public static readonly ValriTor ElementDataType = PFTypes.Double;

        /// <summary>
        /// Network Streams Reference Data Type. Will not have any methods associated with it.
        /// </summary>
        public static readonly ValriTor NetworkStreamsReferenceType = NetworkStreamsRefnumDataType.DefineNetworkStreamsType().CreateType();

        /// <summary>
        /// Generic Network Streams Reference Data Type.
        /// </summary>
        public static readonly ValriTor NetworkStreamsGenericReferenceType = NetworkStreamsRefnumDataType.DefineNetworkStreamsGenericType().SetGenericParameter(DefaultDataType).CreateType();

        /// <summary>
        /// Network Streams Reference Data Type with read access. Will not have any methods associated with it.
        /// </summary>
        public static readonly ValriTor ReadNetworkStreamsReferenceType = NetworkStreamsRefnumDataType.DefineNetworkStreamsType().AddReadAccess().CreateType();

        /// <summary>
        /// Generic Network Streams Reference Data Type with read access.
        /// </summary>
        public static readonly ValriTor ReadNetworkStreamsGenericReferenceType = NetworkStreamsRefnumDataType.DefineNetworkStreamsGenericType().SetGenericParameter(DefaultDataType).AddReadAccess().CreateType();

        /// <summary>
        /// Network Streams Reference Data Type with write access. Will not have any methods associated with it.
        /// </summary>
        public static readonly ValriTor WriteNetworkStreamsReferenceType = NetworkStreamsRefnumDataType.DefineNetworkStreamsType().AddWriteAccess().CreateType();

        /// <summary>
        /// Generic Network Streams Reference Data Type with write access.
        /// </summary>
        public static readonly ValriTor WriteNetworkStreamsGenericReferenceType = NetworkStreamsRefnumDataType.DefineNetworkStreamsGenericType().SetGenericParameter(DefaultDataType).AddWriteAccess().CreateType();

        /// <summary>
        /// This holds a private copy of the dependencies, or null when none were given.
        /// Dependencies reports null as an empty sequence.
        /// </summary>
        private IReadOnlyList<DfirDependency> _dependencies;

        /// <summary>
        /// Network Streams Element Allocation Mode Data Type for destroy endpoint node.
        /// </summary>
        protected ValriTor NetworkStreamsElementAllocationModeDataType { get; private set; }

        /// <summary>
        /// Network Streams Flush And Wait Data Type for the flush node.
        /// </summary>
        protected ValriTor NetworkStreamsFlushAndWaitDataType { get; private set; }

        /// <summary>
        /// Indicates whether this node has a data type terminal.
        /// </summary>
        public bool HasDataTypeTerminal
        {
            get
            {
                // This reflects whether a terminal named DataTypeTerminalName is found on this
                // node.
                return DataTypeTerminal != null;
            }
        }

        /// <summary>
        /// Reference input terminal name.
        /// </summary>
        public static string ReferenceInTerminalName
        {
            // These names must match the names used when a subclass builds its terminal info.
            // Every terminal accessor below looks up by these exact strings.
            get { return "Reference In Terminal"; }
        }

        /// <summary>
        /// Reference output terminal name.
        /// </summary>
        public static string ReferenceOutTerminalName
        {
            get { return "Reference Out Terminal"; }
        }

        /// <summary>
        /// Error input terminal name.
        /// </summary>
        public static string ErrorInTerminalName
        {
            get { return "error in"; }
        }

        /// <summary>
        /// Error output terminal name.
        /// </summary>
        public static string ErrorOutTerminalName
        {
            get { return "error out"; }
        }

        /// <summary>
        /// The DataType terminal name.
        /// </summary>
        public static string DataTypeTerminalName
        {
            get { return "DataType"; }
        }

        /// <summary>
        /// The Timed Out terminal name.
        /// </summary>
        public static string TimedOutTerminalName
        {
            get { return "Timed Out?"; }
        }

        /// <summary>
        /// The Data terminal name.
        /// </summary>
        public static string DataOutTerminalName
        {
            get { return "Data"; }
        }

        /// <summary>
        /// The Timeout terminal name.
        /// </summary>
        public static string TimeoutTerminalName
        {
            get { return "Timeout"; }
        }

        /// <summary>
        /// The Number of Elements terminal name.
        /// </summary>
        public static string NumberOfElementsTerminalName
        {
            get { return "Number of Elements"; }
        }

        /// <summary>
        /// The Allocation Mode terminal name.
        /// </summary>
        public static string AllocationModeTerminalName
        {
            get { return "Allocation Mode"; }
        }

        /// <summary>
        /// The Buffer Size terminal name.
        /// </summary>
        public static string BufferSizeTerminalName
        {
            get { return "Buffer Size"; }
        }

        /// <summary>
        /// The Writer URL terminal name.
        /// </summary>
        public static string WriterTerminalName
        {
            get { return "Writer URL"; }
        }

        /// <summary>
        /// The Reader Name terminal name.
        /// </summary>
        public static string ReaderNameTerminalName
        {
            get { return "Reader Name"; }
        }

        /// <summary>
        /// The Reader URL terminal name.
        /// </summary>
        public static string ReaderTerminalName
        {
            get { return "Reader URL"; }
        }

        /// <summary>
        /// The Writer Name terminal name.
        /// </summary>
        public static string WriterNameTerminalName
        {
            get { return "Writer Name"; }
        }

        /// <summary>
        /// The Wait Condition input terminal name.
        /// </summary>
        public static string WaitConditionInTerminalName
        {
            get { return "Wait Condition"; }
        }

        /// <summary>
        /// Indicates whether the node should be synchronized with on its boundaries.
        /// </summary>
        public override bool SynchronizeAtNodeBoundaries
        {
            // Nodes of this family always ask to be synchronized at their boundaries.
            get { return true; }
        }

        /// <summary>
        /// Gets the node's signature dependencies.
        /// </summary>
        [Obsolete("Dependency Rearchitecture", true)]
        public IEnumerable<SignatureDependency> SignatureDependencies => _dependencies?.OfType<SignatureDependency>() ?? Enumerable.Empty<SignatureDependency>();

        /// <summary>
        /// Gets the node's all node depncies.
        /// </summary>
        public override IEnumerable<DfirDependency> Dependencies => _dependencies ?? Enumerable.Empty<DfirDependency>();

        /// <summary>
        /// Default datatype.
        /// </summary>
        public static ValriTor DefaultDataType
        {
            // This is a property, not a static field. The static readonly generic reference types
            // above read it during type initialization, and a property returns Double regardless
            // of field initialization order.
            get
            {
                return PFTypes.Double;
            }
        }

        /// <summary>
        /// Reference input terminal.
        /// </summary>
        public Terminal RefInTerminal
        {
            // Each accessor looks up by name on every call rather than caching a terminal. That
            // keeps them correct on copies, which get their own terminals.
            get { return GetTerminalByName(ReferenceInTerminalName); }
        }

        /// <summary>
        /// Reference output terminal.
        /// </summary>
        public Terminal RefOutTerminal
        {
            get { return GetTerminalByName(ReferenceOutTerminalName); }
        }

        /// <summary>
        /// Error input terminal.
        /// </summary>
        public Terminal ErrInTerminal
        {
            get { return GetTerminalByName(ErrorInTerminalName); }
        }

        /// <summary>
        /// Error output terminal.
        /// </summary>
        public Terminal ErrOutTerminal
        {
            get { return GetTerminalByName(ErrorOutTerminalName); }
        }

        /// <summary>
        /// The data type input terminal.
        /// </summary>
        public Terminal DataTypeTerminal
        {
            get { return GetTerminalByName(DataTypeTerminalName); }
        }

        /// <summary>
        /// Timeout input terminal.
        /// </summary>
        public Terminal TimeoutTerminal
        {
            get { return GetTerminalByName(TimeoutTerminalName); }
        }

        /// <summary>
        /// Timed Out output terminal.
        /// </summary>
        public Terminal TimedOutTerminal
        {
            get { return GetTerminalByName(TimedOutTerminalName); }
        }

        /// <summary>
        /// Data output terminal.
        /// </summary>
        public Terminal DataOutTerminal
        {
            get { return GetTerminalByName(DataOutTerminalName); }
        }

        /// <summary>
        /// Number of Elements input terminal.
        /// </summary>
        public Terminal NumberOfElementsTerminal
        {
            get { return GetTerminalByName(NumberOfElementsTerminalName); }
        }


        /// <summary>
        /// Creates a new NetworkStreamsReferenceBaseNode.
        /// </summary>
        /// <param name="parentNode">The node's parent.</param>
        /// <param name="terminalInfo">Terminal information for the node.</param>
        /// <param name="networkStreamsElementAllocationModeDataType">Allocation mode datatype.</param>
        /// <param name="networkStreamsFlushAndWaitDataType">Flush and wait datatype.</param>
        /// <param name="dependencies">This node's dependencies.</param>      
        protected NetworkStreamsBaseNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, ValriTor networkStreamsElementAllocationModeDataType, ValriTor networkStreamsFlushAndWaitDataType, IEnumerable<DfirDependency> dependencies)
            : base(parentNode, terminalInfo, dependencies)
        {
            // These types come from the creator. Subclasses read them for their own terminals; the
            // flush node uses the flush-and-wait type for its wait condition and primitive.
            NetworkStreamsElementAllocationModeDataType = networkStreamsElementAllocationModeDataType;
            NetworkStreamsFlushAndWaitDataType = networkStreamsFlushAndWaitDataType;
            // ToList takes a snapshot, so a lazy or later-changed sequence from the caller is
            // enumerated once and cannot change this node.
            _dependencies = dependencies != null ? dependencies.ToList() : null;
        }

        /// <summary>
        /// Constructor that allows you to copy a node over.
        /// </summary>
        /// <param name="parentNode">The node that should become the copied node's parent.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">Information about the copy process, such as a dictionary linking the old and new terminals. This parameter is optional - if you don't need it, don't pass it in.</param>
        protected NetworkStreamsBaseNode(Node parentNode, NetworkStreamsBaseNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            NetworkStreamsElementAllocationModeDataType = nodeToCopy.NetworkStreamsElementAllocationModeDataType;
            NetworkStreamsFlushAndWaitDataType = nodeToCopy.NetworkStreamsFlushAndWaitDataType;
            // The list is copied, so the copy and the original never share one list.
            _dependencies = nodeToCopy._dependencies?.ToList();
        }

        /// <summary>
        /// Create a new instance of this type that's associated with the given parent node.
        /// </summary>
        /// <param name="newParentNode">The new parent node.</param>
        /// <param name="copyInfo">Information about the reparenting operation.</param>
        /// <returns></returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The base class is concrete. A subclass that does not override this would be copied
            // as a plain base node, losing its propagation and decomposition.
            return new NetworkStreamsBaseNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Decomposes the node when it is being compiled.
        /// </summary>
        /// <param name="diagram">Diagram that will contain the primitives used to decompose this node.</param>
        /// <param name="terminalAssociator">The terminal associator.</param>
        /// <param name="targetInfo">Provides information about the compile target.</param>
        /// <param name="cancellationToken">Canellation token.</param>
        /// <returns>A task that represents the asynchronous operation.</returns>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The base node decomposes to nothing. Subclasses supply the primitives and terminal
            // associations.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Performs type inference on a node, if the node requires type inference.
        /// </summary>
        /// <param name="node">Node, that needs to perform type inference.</param>
        /// <param name="typePropagationAccessor">The type propagation accessor.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>A task that represents the asynchronous operation.</returns>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base node assigns no types. Each subclass does its own propagation.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Specifies when a plugin node should be decomposed when compiling.
        /// </summary>
        /// <param name="targetInfo">The target for which decomposition is being queried.</param>
        /// <returns>A <see cref="DecomposeStrategy"/> indicating when a plugin node should be decomposed.</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Decomposition happens for every target, so every concrete subclass must map its
            // terminals in DecomposeAsync.
            return DecomposeStrategy.Always;
        }
    }
}
