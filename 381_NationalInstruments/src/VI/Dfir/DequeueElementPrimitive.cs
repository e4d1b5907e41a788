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
    /// Plugin node for the Dequeue Element primitive
    /// </summary>
    public sealed class DequeueElementPrimitive : PluginNode
    {
        /// <summary>
        /// Defines the static resource id for Dequeue Element primitives
        /// </summary>
        public static readonly int StaticResourceId = 9113;

        /// <summary>
        /// The order of entries fixes the Terminals indices. The accessors below read queue at 0,
        /// timeout 1, error in 2, queue out 3, element 4, timed out? 5 and error out 6. Here the
        /// element is an output, so reordering entries means updating those accessors.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
        {
                new TypeSpecificTerminalData("queue", 0, 0, true, false, true, false, false, false, false, PFTypes.Void),
                new TypeSpecificTerminalData("timeout in ms (-1)", 2, 0, true, true, false, false, false, false, false, PFTypes.Int32),
                new TypeSpecificTerminalData("error in (no error)", 3, 0, true, true, false, false, false, true, false, PFTypes.Error),
                new TypeSpecificTerminalData("queue out", 8, 0, false, false, false, false, false, false, false, PFTypes.Void),
                new TypeSpecificTerminalData("element", 9, 0, false, false, false, false, false, false, false, PFTypes.String),
                new TypeSpecificTerminalData("timed out?", 10, 0, false, false, false, false, false, false, false, PFTypes.Boolean),
                new TypeSpecificTerminalData("error out", 11, 2, false, false, false, false, false, false, false, PFTypes.Error),
        };

        /// <summary>
        /// One object shared by every instance through StaticTypeSpecificData and passed to
        /// decomposition. Its resource id argument is StaticResourceId, matching ResourceId.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData =
            new TypeSpecificPrimitiveData(
                PrimitiveProc.TakeAction,
                82,
                "Dequeue Element",
                StaticResourceId,
                7,
                3,
                4,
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
        private DequeueElementPrimitive(Diagram diagram)
            : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        {
        }

        /// <summary>
        /// Reached only through CopyNodeInto.
        /// </summary>
        private DequeueElementPrimitive(Diagram newParentDiagram, DequeueElementPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a Dequeue Element
        /// </summary>
        /// <param name="diagram">The diagram to put it in</param>
        /// <returns>The created prim</returns>
        public static DequeueElementPrimitive Create(Diagram diagram)
        {
            return new DequeueElementPrimitive(diagram);
        }

        /// <summary>
        /// The behavior flags for this type of node
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get
            {
                // Declared as able to suspend and block, like Enqueue and Preview Queue Element,
                // which also take a timeout input.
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
            return new DequeueElementPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The queue terminal on this VI prim
        /// </summary>
        public Terminal QueueTerminal
        {
            get { return Terminals[0]; }
        }

        /// <summary>
        /// The timeout terminal on this VI prim
        /// </summary>
        public Terminal TimeoutInMsTerminal
        {
            get { return Terminals[1]; }
        }

        /// <summary>
        /// The error in terminal on this vi prim
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get { return Terminals[2]; }
        }

        /// <summary>
        /// The queue out terminal on this VI prim
        /// </summary>
        public Terminal QueueOutTerminal
        {
            get { return Terminals[3]; }
        }

        /// <summary>
        /// The element terminal on this vi prim
        /// </summary>
        public Terminal ElementTerminal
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
            // DecomposeAsync.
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
            // Uses the same terminal list that created this node's terminals, so the legacy
            // primitive's terminals match them by position. The work is synchronous, hence the
            // completed task.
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
                // The same value for every instance, and the one passed to decomposition.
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
                // Dequeue Element nodes.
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
            // Base propagation runs first, so the explicit typing below has the last word on these
            // terminals.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // We generally use the VIRG string queue terminal as the base terminal, but that doesn't always pull properly 
            // when re-compiling an exiting VI
            SemanticAnalysisTools.PullInputType(QueueTerminal);
            // Anything pulled that is not a queue type is replaced by a queue of String. That way
            // queue out and element below always receive a queue type and an element type.
            if (!PFTypes.IsQueue(QueueTerminal.DataType))
            {
                QueueTerminal.DataType = PFTypes.MakeQueue(PFTypes.String);
            }

            // This runs after the replacement above, so queue out always matches the input. A
            // queue of Int32 gives an Int32 queue out, and an input that is not a queue gives a
            // String queue.
            QueueOutTerminal.DataType = QueueTerminal.DataType;
            // Reads queue out rather than queue, so it must stay after the line above. The result
            // equals the input's element type, for example Int32 for a queue of Int32, or String
            // after the replacement.
            ElementTerminal.DataType = QueueOutTerminal.DataType.GetElementType();
        }
    }
}
