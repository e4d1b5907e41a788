using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Compiler.Utilities;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.NativeTarget.Compiler.Dfir;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// This primitive's runtime behavior blocks until a message from one of the provided
    /// notifiers is available or timeout.
    /// </summary>
    public sealed class WaitOnNotificationFromMultipleWithNotifierHistoryPrimitive : PluginNode
    {
        /// <summary>
        /// The entry order of _terminalData fixes the Terminals indexes used by the accessors
        /// below, from notifiers at 0 to error out at 7. Nodes are constructed only through Create
        /// or CopyNodeInto.
        /// </summary>
        private WaitOnNotificationFromMultipleWithNotifierHistoryPrimitive(Diagram diagram)
            : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        { }

        /// <summary>
        /// Reached only from CopyNodeInto, which casts the new parent to Diagram before calling.
        /// </summary>
        private WaitOnNotificationFromMultipleWithNotifierHistoryPrimitive(Diagram newParentDiagram, WaitOnNotificationFromMultipleWithNotifierHistoryPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        { }

        /// <summary>
        /// Creates and adds the node to the diagram
        /// </summary>
        /// <param name="diagram">Diagram to create and add node to</param>
        /// <returns>Created node</returns>
        public static WaitOnNotificationFromMultipleWithNotifierHistoryPrimitive Create(Diagram diagram)
        {
            return new WaitOnNotificationFromMultipleWithNotifierHistoryPrimitive(diagram);
        }

        /// <summary>
        /// Gets the description of the type and amount of actions this node will take on RT or FPGA.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior { get { return RuntimeBehaviorFlags.AffectsRT; } }

        /// <summary>
        /// Copies the plugin node into a new place.
        /// </summary>
        /// <param name="newParentNode">New parent node</param>
        /// <param name="copyInfo">Copy information</param>
        /// <returns>New node</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Copying into a parent that is not a Diagram fails here with InvalidCastException.
            return new WaitOnNotificationFromMultipleWithNotifierHistoryPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        #region terminals
        /// <summary>
        /// Returns the notifiers input terminal
        /// </summary>
        public Terminal NotifiersTerminal { get { return this.Terminals[0]; } }

        /// <summary>
        /// Returns the ignore previous input terminal
        /// </summary>
        public Terminal IgnorePreviousTerminal { get { return this.Terminals[1]; } }

        /// <summary>
        /// Returns the timeout in ms input terminal
        /// </summary>
        public Terminal TimeoutInMsTerminal { get { return this.Terminals[2]; } }

        /// <summary>
        /// Returns the error in input terminal
        /// </summary>
        public Terminal ErrorInTerminal { get { return this.Terminals[3]; } }

        /// <summary>
        /// Returns the notifiers out output terminal
        /// </summary>
        public Terminal NotifiersOutTerminal { get { return this.Terminals[4]; } }

        /// <summary>
        /// Returns the notifications output terminal
        /// </summary>
        public Terminal NotificationsTerminal { get { return this.Terminals[5]; } }

        /// <summary>
        /// Returns the timed out? output terminal
        /// </summary>
        public Terminal IsTimedOutTerminal { get { return this.Terminals[6]; } }

        /// <summary>
        /// Returns the error out output terminal
        /// </summary>
        public Terminal ErrorOutTerminal { get { return this.Terminals[7]; } }

        #endregion

        #region decomposition

        /// <summary>
        /// Decomposes the node in the specified diagram
        /// </summary>
        /// <param name="targetInfo">Compilation target information</param>
        /// <returns>DecomposeStrategy.ConvertToStaticPrimitive</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // No target-dependent choice is made: the node always becomes the static legacy
            // primitive from _primitiveData.
            return DecomposeStrategy.ConvertToStaticPrimitive;
        }

        /// <summary>
        /// Converts to a static primitive
        /// </summary>
        /// <param name="diagram">Destination diagram the node should be decomposed in</param>
        /// <param name="terminalAssociator">Mapping from source terminals to destination terminals</param>
        /// <param name="targetInfo">Compile-time target information</param>
        /// <param name="cancellationToken">Compile cancellation token</param>
        [SuppressMessage("NationalInstruments.Analyzers", "NI1306:MethodCallingDecomposeShouldImplementCorresponding", Justification = ProjectDiagnostics.NI1306MethodDecomposeShouldImplementTypeProp)]
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The terminal list given here is the same one the constructor used, keeping the
            // lowered primitive's terminal description aligned with this node's terminals.
            this.CreateLegacyPrimitiveFromPluginPrimitive(diagram, terminalAssociator, TypeSpecificData, _terminalData, ResourceId);
            // Nothing is awaited, so the task is already complete and cancellation is never
            // checked.
            return AsyncHelpers.CompletedTask;
        }

        #endregion

        #region metadata

        #region Resource Id

        /// <summary>
        /// Must agree with the literal 9132 passed to _primitiveData.
        /// </summary>
        public static readonly int StaticResourceId = 9132;

        /// <summary>
        /// Resource Id of the primitive
        /// </summary>
        public int ResourceId { get { return StaticResourceId; } }

        #endregion

        #region Type Specific Data

        /// <summary>
        /// Inputs occupy the first four entries and outputs the last four. The Void and
        /// StringArray1D types declared here are what type propagation starts from. The notifiers
        /// out and notifications types are always replaced during propagation, and the notifiers
        /// type is replaced unless it is already an array of notifiers.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
        {
            new TypeSpecificTerminalData(@"notifiers", 0, 0, isInputTerminal:true, isRequired:false, isSettingReflectsOutputTerminal:true, isHidden:false, isDynamic:false, isIndicating:false, isOuter:false, dataType:PFTypes.Void),
            new TypeSpecificTerminalData(@"ignore previous (F)", 1, 0, isInputTerminal:true, isRequired:true, isSettingReflectsOutputTerminal:false, isHidden:false, isDynamic:false, isIndicating:false, isOuter:false, dataType:PFTypes.Boolean),
            new TypeSpecificTerminalData(@"timeout in ms (-1)", 2, 0, isInputTerminal:true, isRequired:true, isSettingReflectsOutputTerminal:false, isHidden:false, isDynamic:false, isIndicating:false, isOuter:false, dataType:PFTypes.Int32),
            new TypeSpecificTerminalData(@"error in (no error)", 3, 0, isInputTerminal:true, isRequired:true, isSettingReflectsOutputTerminal:false, isHidden:false, isDynamic:false, isIndicating:true, isOuter:false, dataType:PFTypes.Error),
            
            new TypeSpecificTerminalData(@"notifiers out", 8, 0, isInputTerminal:false, isRequired:true, isSettingReflectsOutputTerminal:false, isHidden:false, isDynamic:false, isIndicating:false, isOuter:false, dataType:PFTypes.Void),
            new TypeSpecificTerminalData(@"notifications", 9, 0, isInputTerminal:false, isRequired:true, isSettingReflectsOutputTerminal:false, isHidden:false, isDynamic:false, isIndicating:false, isOuter:false, dataType:PFTypes.StringArray1D),
            new TypeSpecificTerminalData(@"timed out?", 10, 0, isInputTerminal:false, isRequired:true, isSettingReflectsOutputTerminal:false, isHidden:false, isDynamic:false, isIndicating:false, isOuter:false, dataType:PFTypes.Boolean),
            new TypeSpecificTerminalData(@"error out", 11, 3, isInputTerminal:false, isRequired:true, isSettingReflectsOutputTerminal:false, isHidden:false, isDynamic:false, isIndicating:false, isOuter:false, dataType:PFTypes.Error),
        };

        /// <summary>
        /// 9132 duplicates StaticResourceId. The 8, 4 and 4 match how many entries, inputs and
        /// outputs _terminalData holds, so they need revising whenever a terminal is added or
        /// removed.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Notifier, 107, @"Wait on Notification from Multiple with Notifier History", 9132, 8, 4, 4, 4815, 0x0F, 2, false, _terminalData, false, true, false);

        /// <summary>
        /// Gets the type specific primitive data for this node
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData { get { return _primitiveData; } }

        /// <summary>
        /// Gets the type specific data for this node.
        /// </summary>
        public TypeSpecificPrimitiveData TypeSpecificData { get { return WaitOnNotificationFromMultipleWithNotifierHistoryPrimitive.StaticTypeSpecificData; } }

        /// <summary>
        /// Returns the type specific terminal data for the terminal in the specified position.
        /// </summary>
        /// <param name="index">The index of the terminal.</param>
        /// <returns>The type specific terminal data.</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Indexes outside 0..7 are rejected here instead of reaching the list indexer.
            Verifier.VerifyArgumentInRange(index, _terminalData, "index");

            return _terminalData[index];
        }

        /// <summary>
        /// Returns the type specific terminal data for the terminal in the specified position.
        /// </summary>
        /// <param name="index">The index of the terminal.</param>
        /// <returns>The type specific terminal data.</returns>
        public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }
        #endregion
        #endregion

        /// <summary>
        /// Type propagation callback method
        /// </summary>
        /// <param name="node">Node on the diagram being typepropagated</param>
        /// <param name="typePropagationAccessor">Accessor interface to node inputs/outputs</param>
        /// <param name="cancellationToken">Cancellation support</param>
        /// <returns>Task representing completion</returns>
        [SuppressMessage("NationalInstruments.Analyzers", "NI1304:MethodCallingTypeBaseTypePropagateDataTypes", Justification = ProjectDiagnostics.NI1304MethodTypePropagateDataTypesShouldBeCalled)]
        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            //Base Type propagation first
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            //In US, VI will check to see if LV can read the wire information. In order to do this, description, description IDs are required.
            //In museum, since we do not have that information, we have to assume that the wires will be successfully read on load. The following
            //is a hack to allow the Silver Build and Stackvi for this primitive, so that developers can design with the described.

            //notifiers in, make sure they are concrete of type same as notification
            SemanticAnalysisTools.PullInputType(NotifiersTerminal);
            // The type pulled from the wire is what this test inspects, so the pull must come
            // first. A non-array, or an array whose elements are not notifiers, is replaced below.
            if(!NotifiersTerminal.DataType.IsArray() ||
                !NotifiersTerminal.DataType.GetElementType().IsNotifier())
            {
                // The fallback is an array of notifiers of strings. After this, the notifiers type
                // always has two element levels, array then notifier. So for an array of notifiers
                // of Boolean, notifications becomes a Boolean array, and for the fallback it
                // becomes a string array, matching the declared type.
                NotifiersTerminal.DataType = PFTypes.MakeNotifier(PFTypes.String).MakeArray();
            }
           
            //notifiers out, same as notifiers in
            NotifiersOutTerminal.DataType = NotifiersTerminal.DataType;
           
            //notifications out, notifications, array of same types
            NotificationsTerminal.DataType = NotifiersTerminal.DataType.GetElementType().GetElementType().MakeArray();

        }


    }

}
