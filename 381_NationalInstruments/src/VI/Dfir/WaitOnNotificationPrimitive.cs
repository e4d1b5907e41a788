using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.NativeTarget.Compiler.Dfir;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Primitive node that is a clone of the native QSM Wait on Notification.vim.
    /// </summary>
    public sealed class WaitOnNotificationPrimitive : PluginNode
    {
        /// <summary>
        /// The terminal layout comes from _terminalData, so Terminals holds its eight entries in
        /// list order. The Terminal properties index into that order.
        /// </summary>
        private WaitOnNotificationPrimitive(Diagram diagram) :
            base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        {
        }

        /// <summary>
        /// Only CopyNodeInto calls this. The class declares no instance fields, so the base copy
        /// carries all node state.
        /// </summary>
        private WaitOnNotificationPrimitive(Diagram newParentDiagram, WaitOnNotificationPrimitive nodeToCopy, NodeCopyInfo copyInfo) :
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Static factory method to create a type-specific node, PluginNodeWaitOnNotification.
        /// </summary>
        /// <param name="diagram">The Diagram that contains the node.</param>
        /// <returns>A new type-specific node.</returns>
        public static WaitOnNotificationPrimitive Create(Diagram diagram)
        {
            // Both constructors are private, so only this factory and CopyNodeInto can produce
            // instances.
            return new WaitOnNotificationPrimitive(diagram);
        }

        /// <summary>
        /// Gets the runtime behavior of the node. Any node that can behave in more than one way during execution should implement this property and return an RuntimeBehaviorFlags enumeration that communicates the execution characteristic(s) implemented by the node. If RuntimeBehaviorFlags.Dynamic is set, this node factors into determining a thread's rank. (Dynamic nodes range in cost, but are generally computationally intensive, e.g., numeric nodes.)
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            // Reports ConsumesReentrancy, the same flag as the notifier history variant. Get
            // Notifier Status and Send Notification report None.
            get {return RuntimeBehaviorFlags.ConsumesReentrancy;}
        }

        /// <summary>
        /// Copies this node into the destination diagram.  Diagram.CopyNodesInto invokes this method.  Generally this method calls the private copy constructor, which copies the data members.
        /// </summary>
        /// <param name="newParentNode">The destination diagram</param>
        /// <param name="copyInfo">Data that may be needed by specific copy constructors</param>
        /// <returns>Node - the new node that was created by this operation</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "This is a performance critical function and we depend on the caller enforcing this pre-condition.")]
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws InvalidCastException when newParentNode is not a Diagram. copyInfo
            // goes to the base constructor without a null check here.
            return new WaitOnNotificationPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// List position is the terminal index: entry N must stay at Terminals[N] for the
        /// properties in the Terminals region. Type propagation replaces the Void notifier types
        /// and the String notification type. The Boolean and Int32 terminals keep their declared
        /// types.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
        {
            /* 0 */ new TypeSpecificTerminalData("notifier", 0, 0, true, false, true, false, false, false, false, PFTypes.Void),
            /* 1 */ new TypeSpecificTerminalData("ignore previous (F)", 1, 0, true, true, false, false, false, false, false, PFTypes.Boolean),
            /* 2 */ new TypeSpecificTerminalData("timeout in ms (-1)", 2, 0, true, true, false, false, false, false, false, PFTypes.Int32),
            /* 3 */ new TypeSpecificTerminalData("error in (no error)", 3, 0, true, true, false, false, false, true, false, PFTypes.Error),
            /* 4 */ new TypeSpecificTerminalData("notifier out", 8, 0, false, true, false, false, false, false, false, PFTypes.Void),
            /* 5 */ new TypeSpecificTerminalData("notification", 9, 0, false, true, false, false, false, false, false, PFTypes.String),
            /* 6 */ new TypeSpecificTerminalData("timed out?", 10, 0, false, true, false, false, false, false, false, PFTypes.Boolean),
            /* 7 */ new TypeSpecificTerminalData("error out", 11, 3, false, true, false, false, false, false, false, PFTypes.Error),
            //Changes to the list of TypeSpecificTerminalData objects might require changes in the terminalIndex for properties below.
            //Changes to the properties might require changes in the terminalIndex for this list of TypeSpecificTerminalData objects.
        };

        /// <summary>
        /// Static initializers run in textual order, so this field must stay below _terminalData or
        /// it would capture a null list. The 9105 passed here and StaticResourceId must stay equal.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData((PrimitiveProc)8, 74, "Wait on Notification", 9105, 8, 4, 4, 0x12CF, 15, 0x2, false, _terminalData, false, true, false);

        /// <summary>
        /// Resource ID of the primitive.
        /// </summary>
        public static readonly int StaticResourceId = 9105;

        /// <summary>
        /// Gets the resource ID for the primitive. It is a constant for a specific primitive.
        /// </summary>
        public int ResourceId { get { return StaticResourceId; } }
        /// <summary>
        /// Static property. Gets a TypeSpecificPrimitiveData object. This object is immutable, so use it as a shared object that exists for the life of the class.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData { get { return _primitiveData; } }
        /// <summary>
        /// Gets a TypeSpecificPrimitiveData object. This object is immutable, so use it as a shared object that exists for the life of the class.
        /// </summary>
        public TypeSpecificPrimitiveData TypeSpecificData { get { return StaticTypeSpecificData; } }

        /// <summary>
        /// Convenience method to get a TypeSpecificTerminalData object that does not have to be wrapped in a Terminal and node.
        /// </summary>
        /// <param name="index">Index in the list of property descriptors</param>
        /// <returns>TypeSpecificTerminalData object at position index</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            //Bounds check the parameter
            Verifier.VerifyArgumentInRange(index, _terminalData, "index");
            // Valid indexes are 0 through 7, the same range the Terminal properties use.
            return _terminalData[index];
        }

        /// <summary>
        /// Convenience method to get a TypeSpecificTerminalData object. This is a convenience method if the node was created through CreateTypeSpecificNode
        /// </summary>
        /// <param name="index">Index in the list of property descriptors</param>
        /// <returns>TypeSpecificTerminalData object at position index</returns>
        public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            // All instances share one static list, so every node of this type returns the same
            // object for a given index.
            return GetStaticTypeSpecificTerminalData(index);
        }
        #region Terminals

        /// <summary>
        /// Accesses the notifier terminal of the node.
        /// </summary>
        public Terminal NotifierTerminal { get { return Terminals[0]; } }

        /// <summary>
        /// Accesses the ignore previous (F) terminal of the node.
        /// </summary>
        public Terminal IgnorePreviousTerminal { get { return Terminals[1]; } }

        /// <summary>
        /// Accesses the timeout in ms (-1) terminal of the node.
        /// </summary>
        public Terminal TimeoutInMsTerminal { get { return Terminals[2]; } }

        /// <summary>
        /// Accesses the error in (no error) terminal of the node.
        /// </summary>
        public Terminal ErrorInTerminal { get { return Terminals[3]; } }

        /// <summary>
        /// Accesses the notifier out terminal of the node.
        /// </summary>
        public Terminal NotifierOutTerminal { get { return Terminals[4]; } }

        /// <summary>
        /// Accesses the notification terminal of the node.
        /// </summary>
        public Terminal NotificationTerminal { get { return Terminals[5]; } }

        /// <summary>
        /// Accesses the timed out? terminal of the node.
        /// </summary>
        public Terminal IsTimedOutTerminal { get { return Terminals[6]; } }

        /// <summary>
        /// Accesses the error out terminal of the node.
        /// </summary>
        public Terminal ErrorOutTerminal { get { return Terminals[7]; } }
        #endregion Terminals
        /// <summary>
        /// PluginNodes happen at target compile time. A plugin node can decide when it should be decomposed; early, during propagation, or late
        /// </summary>
        /// <param name="targetInfo">Information including semantic info and host of the target that is being compiled</param>
        /// <returns>DecomposeStrategy that determines early vs. late decomposition</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Late decomposition keeps this node in the diagram during type propagation.
            // DoTypePropagationAsync therefore runs on it before DecomposeAsync replaces it.
            return DecomposeStrategy.Late;
        }

        /// <summary>
        /// Called at the end of compilation, typically done to replace PluginNodes with primitives to do execution.
        /// </summary>
        /// <param name="diagram">Diagram to process, which might be different than the diagram containing this node</param>
        /// <param name="terminalAssociator">To associate terminals on this node and a newly created node or replacement node.</param>
        /// <param name="targetInfo">Information including semantic info and host of the target that is being compiled</param>
        /// <param name="cancellationToken">For long operations that should provide cancellation capability</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Adding parameter checking to do something that is optional doesn't strike me as critical.")]
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // Lowering reuses the _terminalData and ResourceId the node was built from, so the
            // terminal order above is what the associator sees.
            this.CreateLegacyPrimitiveFromPluginPrimitive(diagram, terminalAssociator, TypeSpecificData, _terminalData, ResourceId);
            // The work is synchronous, so an already completed task is returned. The cancellation
            // token is not checked.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Override to supply type propagation behavior for your new node. This method gets called as type propagation progresses through the given Diagram. Implementors will need to deal with a node that has been partially typed.
        /// Propagate datatypes from source to sink. For input side, pull datatype. For output side push datatype.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2007:DoNotDirectlyAwaitATask", Justification = "tasks that don't need awaits shouldn't await")]
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken) 
        {
            // The base pass runs first. The steps below then override the types of the notifier
            // and notification terminals.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            #region Pull DataType
            // We need to pull datatypes from input terminals and then assign the datatype to output terminals
            SemanticAnalysisTools.PullInputType(NotifierTerminal);

            // For native we must do explicit type propagation.
            if (!PFTypes.IsNotifier(NotifierTerminal.DataType))
            {
                // An unwired or non-notifier input falls back to a notifier of String. This keeps
                // the two assignments below from copying a non-notifier type or taking its element
                // type.
                NotifierTerminal.DataType = PFTypes.MakeNotifier(PFTypes.String);
            }
            // This is set after the fallback, so notifier out always carries a notifier type
            // identical to the input's.
            NotifierOutTerminal.DataType = NotifierTerminal.DataType;
            // The notification output takes the notifier's element type: a notifier of Int32 gives
            // Int32, and the String fallback gives String. Timed out? keeps its fixed Boolean
            // type.
            NotificationTerminal.DataType = NotifierTerminal.DataType.GetElementType();
            #endregion
        }
    }
}
