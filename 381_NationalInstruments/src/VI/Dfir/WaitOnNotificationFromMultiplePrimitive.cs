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
    public sealed class WaitOnNotificationFromMultiplePrimitive : PluginNode
    {
        /// <summary>
        /// Terminals are built from _terminalData, so its entry order fixes the Terminals indexes
        /// the accessors below read: notifiers at 0 through error out at 7. Reordering the list
        /// silently remaps every accessor.
        /// </summary>
        private WaitOnNotificationFromMultiplePrimitive(Diagram diagram)
            : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        { }

        /// <summary>
        /// Used only by CopyNodeInto, which supplies the new parent already cast to Diagram.
        /// </summary>
        private WaitOnNotificationFromMultiplePrimitive(Diagram newParentDiagram, WaitOnNotificationFromMultiplePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        { }

        /// <summary>
        /// Creates and adds the node to the diagram
        /// </summary>
        /// <param name="diagram">Diagram to create and add node to</param>
        /// <returns>Created node</returns>
        public static WaitOnNotificationFromMultiplePrimitive Create(Diagram diagram)
        {
            return new WaitOnNotificationFromMultiplePrimitive(diagram);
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
            // The cast throws InvalidCastException when the new parent is not a Diagram, so this
            // node can only be copied into a diagram.
            return new WaitOnNotificationFromMultiplePrimitive((Diagram)newParentNode, this, copyInfo);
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
            // Lowered the same way for every target, into the legacy primitive described by
            // _primitiveData.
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
            // Passes the same _terminalData that built this node's terminals, so the lowered
            // primitive is described with the same terminal layout the associator maps from.
            this.CreateLegacyPrimitiveFromPluginPrimitive(diagram, terminalAssociator, TypeSpecificData, _terminalData, ResourceId);
            // Lowering is synchronous, so an already completed task is returned and the
            // cancellation token is never consulted.
            return AsyncHelpers.CompletedTask;
        }

        #endregion

        #region metadata

        #region Resource Id

        /// <summary>
        /// Repeated as a literal in _primitiveData; change both together.
        /// </summary>
        public static readonly int StaticResourceId = 9106;

        /// <summary>
        /// Resource Id of the primitive
        /// </summary>
        public int ResourceId { get { return StaticResourceId; } }

        #endregion

        #region Type Specific Data

        /// <summary>
        /// Four inputs, then four outputs. DoTypePropagationAsync always overwrites the declared
        /// types of notifiers out and notifications. It also overwrites the type of notifiers
        /// whenever that type is not an array of notifiers.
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
        /// 9106 repeats StaticResourceId, and 8, 4 and 4 equal the entry, input and output counts
        /// of _terminalData, so adding or removing a terminal means revising these arguments as
        /// well.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Notifier, 75, @"Wait on Notification from Multiple", 9106, 8, 4, 4, 4815, 0x0F, 2, false, _terminalData, false, true, false);

        /// <summary>
        /// Gets the type specific primitive data for this node
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData { get { return _primitiveData; } }

        /// <summary>
        /// Gets the type specific data for this node.
        /// </summary>
        public TypeSpecificPrimitiveData TypeSpecificData { get { return WaitOnNotificationFromMultiplePrimitive.StaticTypeSpecificData; } }

        /// <summary>
        /// Returns the type specific terminal data for the terminal in the specified position.
        /// </summary>
        /// <param name="index">The index of the terminal.</param>
        /// <returns>The type specific terminal data.</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Rejects an index outside 0..7 before the list is read.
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
            // PullInputType has to run first because this check reads the type it brings in. Any
            // type that is not an array of notifiers, such as the declared Void, is replaced
            // below.
            if(!NotifiersTerminal.DataType.IsArray() ||
                !NotifiersTerminal.DataType.GetElementType().IsNotifier())
            {
                // Defaults to an array of notifiers of strings. The guard guarantees that two
                // element levels exist for the notifications type derived below. For example, an
                // array of notifiers of Int32 gives an Int32 array, and this default gives a
                // string array, which matches the declared StringArray1D.
                NotifiersTerminal.DataType = PFTypes.MakeNotifier(PFTypes.String).MakeArray();
            }
           
            //notifiers out, same as notifiers in
            NotifiersOutTerminal.DataType = NotifiersTerminal.DataType;
           
            //notifications out, notifications, array of same types
            NotificationsTerminal.DataType = NotifiersTerminal.DataType.GetElementType().GetElementType().MakeArray();

        }


    }

}
