using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using NationalInstruments;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.LvData;
using NationalInstruments.LvData.ErrorHandling;
using NationalInstruments.LvData.ErrorHandling.Plugin;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.NativeTarget.Compiler.Semantics;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.Serialization;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Serialization;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Represents FlushQueuePrimitive
    /// </summary>
    public sealed class FlushQueuePrimitive : PluginNode
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="diagram">The containing diagram</param>
        private FlushQueuePrimitive(Diagram diagram) : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        {
            
        }

        /// <summary>
        /// Copy constructor used only by CopyNodeInto. The node has no state of its own, so the
        /// base class copies everything.
        /// </summary>
        private FlushQueuePrimitive(Diagram newParentDiagram, FlushQueuePrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            
        }

        /// <summary>
        /// Creates a FlushQueuePrimitive (following the Roslyn Red/Green paradigm)
        /// </summary>
        /// <param name="diagram">The diagram this node will reside on</param>
        /// <returns>A FlushQueuePrimitive on the provided diagram</returns>
        public static FlushQueuePrimitive Create(Diagram diagram)
        {
            // Both constructors are private, so this factory is the only way to create the node
            // outside a copy.
            return new FlushQueuePrimitive(diagram);
        }

        /// <summary>
        /// Returns the runtime behavior of the primitive
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get
            {
                // Flush reports no runtime behavior flags, unlike Enqueue Element At Opposite End,
                // which reports PossiblyAllocates.
                return RuntimeBehaviorFlags.None;
            }
        }

        /// <summary>
        /// Copies node into the provided copy parent .
        /// </summary>
        /// <param name="newParentNode">The copy parent into which to copy.</param>
        /// <param name="copyInfo">The node copy data.</param>
        /// <returns>The copied node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy parent must be a Diagram. Any other node type makes this cast throw
            // InvalidCastException.
            return new FlushQueuePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The queue input terminal on FlushQueuePrimitive. 
        /// Distributes to QueueOut
        /// </summary>
        public Terminal QueueTerminal
        {
            // Terminal accessors index by position in _terminalData. Reordering or inserting table
            // entries changes which terminal each property returns.
            get { return Terminals[0]; }
        }

        /// <summary>
        /// The error in input terminal on FlushQueuePrimitive. 
        /// Distributes to ErrorOut
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get { return Terminals[1]; }
        }

        /// <summary>
        /// The queue output terminal on FlushQueuePrimitive. 
        /// Collects from QueueTerminal
        /// </summary>
        public Terminal QueueOutTerminal
        {
            get { return Terminals[2]; }
        }

        /// <summary>
        /// The remaining elements (dot) output terminal on FlushQueuePrimitive. 
        /// Collects from QueueTerminal
        /// </summary>
        public Terminal RemainingElementsTerminal
        {
            // Its type is set during type propagation: an array built from the queue's element
            // type.
            get { return Terminals[3]; }
        }

        /// <summary>
        /// The error out output terminal on FlushQueuePrimitive. 
        /// Collects from ErrorIn
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get { return Terminals[4]; }
        }

        /// <summary>
        /// Returns the DecomposeStrategy of the node which determines if a node is decomposed early or late based on if it has any clients.
        /// </summary>
        /// <param name="targetInfo">The ISemanticAnalysisTargetInfo containing target information for compiling.</param>
        /// <returns>The DecomposeStrategy of the node</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Always late, whatever targetInfo holds, so the plugin node stays on the diagram
            // until the late decomposition pass.
            return DecomposeStrategy.DecomposeLate;
        }

        /// <summary>
        /// Decompose method creates the legacy primitive node for this PluginNode.
        /// </summary>
        /// <param name="diagram">The diagram on which to decompose.</param>
        /// <param name="terminalAssociator">The terminal associator.</param>
        /// <param name="targetInfo">The ISemanticAnalysisTargetInfo containing target information for compiling.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // Lowers the node to the legacy primitive. The same static table and resource id that
            // built the terminals describe it, so the terminal positions line up. The work is
            // synchronous, so a completed task is returned.
            this.CreateLegacyPrimitiveFromPluginPrimitive(diagram, terminalAssociator, this.TypeSpecificData, _terminalData, ResourceId);
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// The LabVIEW resource ID for this primitive.
        /// </summary>
        public int ResourceId
        {
            get { return StaticResourceId; }
        }

        /// <summary>
        /// The static instance of the Type Specific Data.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get { return _primitiveData; }
        }

        /// <summary>
        /// The instance Type Specific Data.
        /// </summary>
        public TypeSpecificPrimitiveData TypeSpecificData
        {
            get { return StaticTypeSpecificData; }
        }

        /// <summary>
        /// Gets the Type Specific Data for the given static terminal.
        /// </summary>
        /// <param name="index">The index of the static terminal for which to retrieve Type Specific Data.</param>
        /// <returns>The Type Specific Terminal Data for the static terminal at position index.</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // The index is checked against the bounds of _terminalData before lookup. Valid values
            // run from 0 to 4, one per terminal.
            Verifier.VerifyArgumentInRange(index, _terminalData, "index");
            return _terminalData[index];
        }

        /// <summary>
        /// Gets the Type Specific Data for the given terminal.
        /// </summary>
        /// <param name="index">The index of the terminal for which to retrieve Type Specific Data.</param>
        /// <returns>The Type Specific Terminal Data for the terminal at position index.</returns>
        public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// The static resource Id.
        /// </summary>
        public static readonly int StaticResourceId = 9114;

        /// <summary>
        /// Order here fixes the terminal indices used by the accessors above. Queue and queue out
        /// are declared Void and only get real types during type propagation. Remaining elements
        /// starts as a 1D string array, which matches the default queue of String.
        /// </summary>
        static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
        {
            new TypeSpecificTerminalData("queue", 0, 0, true, false, true, false, false, false, false, PFTypes.Void),
            new TypeSpecificTerminalData("error in (no error)", 3, 0, true, true, false, false, false, true, false, PFTypes.Error),
            new TypeSpecificTerminalData("queue out", 8, 0, false, false, false, false, false, false, false, PFTypes.Void),
            new TypeSpecificTerminalData("remaining elements", 9, 0, false, false, false, false, false, false, false, PFTypes.StringArray1D),			
            new TypeSpecificTerminalData("error out", 11, 1, false, false, false, false, false, false, false, PFTypes.Error),			
        };
        /// <summary>
        /// Built from the same _terminalData list passed to the base constructor, so the primitive
        /// description and the node's terminals never diverge.
        /// </summary>
        static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.UninlinableLvb, 83, "Flush Queue", StaticResourceId, 5, 2, 3, 4815, 15, 2, false, _terminalData, false, false, false);
        /// <summary>
        /// Does type propagation for the specific node type
        /// </summary>
        /// <param name="node">The node on which type propagation is being completed.</param>
        /// <param name="typePropagationAccessor">The interface which provides access to type propagation associated operations</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Base propagation runs first. The queue input then pulls its type from the wire, so
            // the checks below see the wired type.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            SemanticAnalysisTools.PullInputType(QueueTerminal);

            // An unwired terminal, or one carrying a non-queue type, falls back to a queue of
            // String. Later steps can then always ask for an element type.
            if (!PFTypes.IsQueue(QueueTerminal.DataType))
            {
                QueueTerminal.DataType = PFTypes.MakeQueue(PFTypes.String);
            }
            // Queue out mirrors the input exactly, including the fallback type.
            QueueOutTerminal.DataType = QueueTerminal.DataType;
            // Derived from the queue's element type by the helper. For the default queue of String
            // this is an array built from String, in line with the table's StringArray1D default.
            RemainingElementsTerminal.DataType = PluginTypePropagationHelper.MakeArrayWithClusterIfNeeded(QueueTerminal.DataType.GetElementType());
        }
    }
}
