using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Compiler.Dfir;


namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Plugin node for the Enqueue Element primitive
    /// </summary>
    public sealed class EnqueueElementPrimitive : PluginNode
    {
        /// <summary>
        /// Defines the static resource id for Enqueue Element primitives
        /// </summary>
        public static readonly int StaticResourceId = 9111;

        /// <summary>
        /// The order of entries fixes the Terminals indices. The accessors below read queue at 0,
        /// element 1, timeout 2, error in 3, queue out 4, timed out? 5 and error out 6, so
        /// inserting or reordering an entry means updating them too. The constructor and
        /// DecomposeAsync both read this same list.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
        {
                new TypeSpecificTerminalData("queue", 0, 0, true, false, true, false, false, false, false, PFTypes.Void),
                new TypeSpecificTerminalData("element", 1, 0, true, false, true, false, false, true, false, PFTypes.String),
                new TypeSpecificTerminalData("timeout in ms (-1)", 2, 0, true, true, false, false, false, false, false, PFTypes.Int32),
                new TypeSpecificTerminalData("error in (no error)", 3, 0, true, true, false, false, false, true, false, PFTypes.Error),
                new TypeSpecificTerminalData("queue out", 8, 0, false, false, false, false, false, false, false, PFTypes.Void),
                new TypeSpecificTerminalData("timed out?", 10, 0, false, false, false, false, false, false, false, PFTypes.Boolean),
                new TypeSpecificTerminalData("error out", 11, 3, false, false, false, false, false, false, false, PFTypes.Error),
        };

        /// <summary>
        /// One object shared by every instance through StaticTypeSpecificData and handed to
        /// decomposition. The resource id argument is StaticResourceId, so it agrees with
        /// ResourceId.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData =
            new TypeSpecificPrimitiveData(
                PrimitiveProc.TakeAction,
                80,
                "Enqueue Element",
                StaticResourceId,
                7,
                4,
                3,
                4815,
                15,
                2, 
                false, 
                _terminalData, 
                false, 
                true, 
                false);

        /// <summary>
        /// Private, so instances come from Create, with terminals built from _terminalData.
        /// </summary>
        private EnqueueElementPrimitive(Diagram diagram)
            : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        {
        }

        /// <summary>
        /// Reached only through CopyNodeInto.
        /// </summary>
        private EnqueueElementPrimitive(Diagram newParentDiagram, EnqueueElementPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a Enqueue Element
        /// </summary>
        /// <param name="diagram">The diagram to put it in</param>
        /// <returns>The created prim</returns>
        public static EnqueueElementPrimitive Create(Diagram diagram)
        {
            return new EnqueueElementPrimitive(diagram);
        }

        /// <summary>
        /// The behavior flags for this type of node
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get
            {
                // Declared as able to suspend and block, in line with its timeout input. Lossy
                // Enqueue Element, which has no timeout input, declares None.
                return RuntimeBehaviorFlags.SuspendsExecution |
                       RuntimeBehaviorFlags.Blocking;
            }
        }

        /// <summary>
        /// Partial copy constructor
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // newParentNode must be a Diagram; any other node type throws InvalidCastException
            // here.
            return new EnqueueElementPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The queue terminal on this VI prim
        /// </summary>
        public Terminal QueueTerminal
        {
            get { return Terminals[0]; }
        }

        /// <summary>
        /// The element terminal on this VI prim
        /// </summary>
        public Terminal ElementTerminal
        {
            get { return Terminals[1]; }
        }

        /// <summary>
        /// The timeout terminal on this VI prim
        /// </summary>
        public Terminal TimeoutInMsTerminal
        {
            get { return Terminals[2]; }
        }

        /// <summary>
        /// The error in terminal on this vi prim
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get { return Terminals[3]; }
        }

        /// <summary>
        /// The queue out terminal on this VI prim
        /// </summary>
        public Terminal QueueOutTerminal
        {
            get { return Terminals[4]; }
        }

        /// <summary>
        /// The timed out? terminal on this VI prim
        /// </summary>
        public Terminal IsTimedOutTerminal
        {
            get { return Terminals[5]; }
        }

        /// <summary>
        /// The error out terminal on this vi prim
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get { return Terminals[6]; }
        }

        /// <summary>
        /// The decomposition strategy for this primitive
        /// </summary>
        /// <param name="targetInfo">Cached static information about each node that is extracted from its definition.</param>
        /// <returns>The decompose strategy</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Always expanded, so later compiler stages see only the legacy primitive built in
            // DecomposeAsync, never this node.
            return DecomposeStrategy.Always;
        }

        /// <summary>
        /// Decompose the VI into DFIR nodes again
        /// </summary>
        /// <param name="diagram">What to decompose into</param>
        /// <param name="terminalAssociator">What terminals within the Diagram to decompose the Node into</param>
        /// <param name="targetInfo">Cached static information about each node that is extracted from its definition</param>
        /// <param name="cancellationToken">Cancellation token for aborting compilates.</param>
        /// <returns>A task that represents the decomposition.</returns>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // Passes the same terminal list that created this node's terminals, so the legacy
            // primitive's terminals line up with them by position. The work is synchronous, hence
            // the completed task.
            this.CreateLegacyPrimitiveFromPluginPrimitive(diagram, terminalAssociator, TypeSpecificData, _terminalData, ResourceId);
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Get the resourceId of this primitive
        /// </summary>
        public int ResourceId
        {
            get
            {
                // The same value for every instance, and the one handed to decomposition.
                return StaticResourceId;
            }
        }

        /// <summary>
        /// Gets the type-specific data for this plugin node to be used with 
        /// other primitives in the compilation system, class-level accessor.
        /// </summary>
        /// <returns>The primitive data.</returns>
        /// <seealso cref="TypeSpecificData"/>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get
            {
                return _primitiveData;
            }
        }

        /// <summary>
        /// Gets the type-specific data for this plugin node to be used with 
        /// other primitives in the compilation system, instance-level accessor.
        /// </summary>
        /// <returns>The primitive data.</returns>
        /// <seealso cref="StaticTypeSpecificData"/>
        public TypeSpecificPrimitiveData TypeSpecificData
        {
            get
            {
                // Every instance returns the same shared object, so a change to it would reach all
                // Enqueue Element nodes.
                return StaticTypeSpecificData;
            }
        }

        /// <summary>
        /// Gets the type-specific terminal data for a terminal by index, class-level accessor.
        /// </summary>
        /// <param name="index">The index of the terminal</param>
        /// <returns>The terminal data.</returns>
        /// <seealso cref="GetTypeSpecificTerminalData"/>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // The index must be 0 to 6, one per entry in _terminalData.
            Verifier.VerifyArgumentInRange(index, _terminalData, "index");
            return _terminalData[index];
        }

        /// <summary>
        /// Gets the type-specific terminal data for a terminal by index, instance-level accessor.
        /// </summary>
        /// <param name="index">The index of the terminal</param>
        /// <returns>The terminal data.</returns>
        /// <seealso cref="GetStaticTypeSpecificTerminalData"/>
        public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// A hook for custom type propagation behavior.  It's assumed that the input nodes have
        /// been successfully type propagated when this method is called.
        /// </summary>
        /// <param name="node">The node that we are type propagating.</param>
        /// <param name="typePropagationAccessor">The accessor to access node information during type propagation.</param>
        /// <param name="cancellationToken">Cancellation token for aborting compilates.</param>
        /// <returns>Task for type propagation.</returns>
        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Base propagation runs first, so the queue typing below is applied last to these
            // terminals.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            GetReferenceTypeFromElementType getReferenceType = PFTypes.MakeQueue;

            // Queue, queue out and element types are settled in one call. MakeQueue builds a queue
            // type from an element type, IsQueue tests for one, GetElementType reads the element
            // back, and a queue of String is the default passed in. For example, a queue of Int32
            // goes with an Int32 element.
            ReferenceNodeTypePropagation.SetReferenceAndElementTerminalTypes(
                QueueTerminal,
                QueueOutTerminal,
                ElementTerminal,
                getReferenceType,
                PFTypes.IsQueue,
                PFTypes.MakeQueue(PFTypes.String),
                ValriTorExtensions.GetElementType);
        }
    }
}
