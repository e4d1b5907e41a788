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
    /// Represents EnqueueElementAtOppositeEndPrimitive
    /// </summary>
    public sealed class EnqueueElementAtOppositeEndPrimitive : PluginNode
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="diagram">The containing diagram</param>
        private EnqueueElementAtOppositeEndPrimitive(Diagram diagram) : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        {
            
        }

        /// <summary>
        /// Copy constructor used only by CopyNodeInto. The node holds no state beyond what the base
        /// class copies.
        /// </summary>
        private EnqueueElementAtOppositeEndPrimitive(Diagram newParentDiagram, EnqueueElementAtOppositeEndPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            
        }

        /// <summary>
        /// Creates a EnqueueElementAtOppositeEndPrimitive (following the Roslyn Red/Green paradigm)
        /// </summary>
        /// <param name="diagram">The diagram this node will reside on</param>
        /// <returns>A EnqueueElementAtOppositeEndPrimitive on the provided diagram</returns>
        public static EnqueueElementAtOppositeEndPrimitive Create(Diagram diagram)
        {
            // Both constructors are private, so diagrams obtain instances only through this
            // factory or a copy.
            return new EnqueueElementAtOppositeEndPrimitive(diagram);
        }

        /// <summary>
        /// Returns the runtime behavior of the primitive
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get
            {
                // Reports PossiblyAllocates, unlike Flush Queue, which reports None. Runtime
                // handling that depends on these flags treats this node as one that may allocate.
                return RuntimeBehaviorFlags.PossiblyAllocates;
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
            // The copy parent must be a Diagram. Other node types make this cast throw
            // InvalidCastException.
            return new EnqueueElementAtOppositeEndPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The queue input terminal on EnqueueElementAtOppositeEndPrimitive. 
        /// Distributes to QueueOut
        /// </summary>
        public Terminal QueueTerminal
        {
            // Terminal accessors index by position in _terminalData. Reordering or inserting
            // entries in that table changes what every accessor returns.
            get { return Terminals[0]; }
        }

        /// <summary>
        /// The element input terminal on EnqueueElementAtOppositeEndPrimitive. 
        /// Distributes to QueueOut
        /// </summary>
        public Terminal ElementTerminal
        {
            get { return Terminals[1]; }
        }

        /// <summary>
        /// The timeout in ms (-1) input terminal on EnqueueElementAtOppositeEndPrimitive. 
        /// Distributes to null
        /// </summary>
        public Terminal TimeoutInMsTerminal
        {
            // Its type stays the Int32 declared in the table, because type propagation below never
            // assigns it.
            get { return Terminals[2]; }
        }

        /// <summary>
        /// The error in input terminal on EnqueueElementAtOppositeEndPrimitive. 
        /// Distributes to ErrorOut
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get { return Terminals[3]; }
        }

        /// <summary>
        /// The queue output terminal on EnqueueElementAtOppositeEndPrimitive. 
        /// Collects from QueueTerminal
        /// </summary>
        public Terminal QueueOutTerminal
        {
            get { return Terminals[4]; }
        }

        /// <summary>
        /// The timed out? output terminal on EnqueueElementAtOppositeEndPrimitive. 
        /// Collects from TimeoutInMs
        /// </summary>
        public Terminal IsTimedOutTerminal
        {
            // Its type stays the Boolean declared in the table, because type propagation never
            // touches it.
            get { return Terminals[5]; }
        }

        /// <summary>
        /// The error out output terminal on EnqueueElementAtOppositeEndPrimitive. 
        /// Collects from ErrorIn
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get { return Terminals[6]; }
        }

        /// <summary>
        /// Returns the DecomposeStrategy of the node which determines if a node is decomposed early or late based on if it has any clients.
        /// </summary>
        /// <param name="targetInfo">The ISemanticAnalysisTargetInfo containing target information for compiling.</param>
        /// <returns>The DecomposeStrategy of the node</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Always late, ignoring targetInfo, so lowering to the legacy primitive waits for the
            // late pass.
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
            // Lowers to the legacy primitive from the same static table used to build the
            // terminals, keeping positions aligned. No asynchronous work is done, so a completed
            // task is returned.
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
            // run from 0 to 6.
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
        public static readonly int StaticResourceId = 9129;

        /// <summary>
        /// Table order defines terminal indices. Queue and queue out are Void placeholders until
        /// type propagation. The element default of String matches the default queue of String
        /// passed in DoTypePropagationAsync.
        /// </summary>
        static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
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
        /// Shares _terminalData with the base constructor, so this description and the node's
        /// terminals stay in step.
        /// </summary>
        static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.UninlinableLvb, 84, "Enqueue Element At Opposite End", StaticResourceId, 7, 4, 3, 4815, 15, 2, false, _terminalData, false, true, false);
        /// <summary>
        /// Does type propagation for the specific node type
        /// </summary>
        /// <param name="node">The node on which type propagation is being completed.</param>
        /// <param name="typePropagationAccessor">The interface which provides access to type propagation associated operations</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Base propagation must finish before the reference and element terminals are typed
            // below.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // Types queue, queue out and element together. MakeQueue and IsQueue build and
            // recognise queue types. A queue of String is the fallback for an unusable queue
            // input. GetElementType relates the element terminal to the queue's element type.
            ReferenceNodeTypePropagation.SetReferenceAndElementTerminalTypes(
                QueueTerminal, 
                QueueOutTerminal, 
                ElementTerminal, 
                PFTypes.MakeQueue, 
                PFTypes.IsQueue,
                PFTypes.MakeQueue(PFTypes.String),
                ValriTorExtensions.GetElementType);
        }
    }
}
