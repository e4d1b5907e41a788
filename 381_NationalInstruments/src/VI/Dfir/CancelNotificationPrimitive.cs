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
    /// This primitive cancels the notification held by the provided notifier.
    /// </summary>
    public sealed class CancelNotificationPrimitive : PluginNode
    {
        /// <summary>
        /// Terminals follow the order of _terminalData, so the accessors below rely on notifier at
        /// 0, error in at 1 and the three outputs at 2 to 4.
        /// </summary>
        private CancelNotificationPrimitive(Diagram diagram)
            : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        { }

        /// <summary>
        /// Called only by CopyNodeInto, after its cast of the new parent to Diagram.
        /// </summary>
        private CancelNotificationPrimitive(Diagram newParentDiagram, CancelNotificationPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        { }

        /// <summary>
        /// Creates and adds the node to the diagram
        /// </summary>
        /// <param name="diagram">Diagram to create and add node to</param>
        /// <returns>Created node</returns>
        public static CancelNotificationPrimitive Create(Diagram diagram)
        {
            return new CancelNotificationPrimitive(diagram);
        }

        /// <summary>
        /// Gets the description of the type and amount of actions this node will take on RT or FPGA.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior { get { return RuntimeBehaviorFlags.None; } }

        /// <summary>
        /// Copies the plugin node into a new place.
        /// </summary>
        /// <param name="newParentNode">New parent node</param>
        /// <param name="copyInfo">Copy information</param>
        /// <returns>New node</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Throws InvalidCastException if the new parent is not a Diagram.
            return new CancelNotificationPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        #region terminals
        /// <summary>
        /// Returns the notifier input terminal
        /// </summary>
        public Terminal NotifierTerminal { get { return this.Terminals[0]; } }

        /// <summary>
        /// Returns the error in input terminal
        /// </summary>
        public Terminal ErrorInTerminal { get { return this.Terminals[1]; } }

        /// <summary>
        /// Returns the notifier out output terminal
        /// </summary>
        public Terminal NotifierOutTerminal { get { return this.Terminals[2]; } }

        /// <summary>
        /// Returns the canceled notification output terminal
        /// </summary>
        public Terminal CanceledNotificationTerminal { get { return this.Terminals[3]; } }

        /// <summary>
        /// Returns the error out output terminal
        /// </summary>
        public Terminal ErrorOutTerminal { get { return this.Terminals[4]; } }

        #endregion

        #region decomposition

        /// <summary>
        /// Decomposes the node in the specified diagram
        /// </summary>
        /// <param name="targetInfo">Compilation target information</param>
        /// <returns>DecomposeStrategy.ConvertToStaticPrimitive</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Always converted to the static legacy primitive, independent of target.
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
            // Reuses the _terminalData that built this node's terminals, so the lowered primitive
            // is described by the same layout.
            this.CreateLegacyPrimitiveFromPluginPrimitive(diagram, terminalAssociator, TypeSpecificData, _terminalData, ResourceId);
            // Lowering finishes synchronously; the returned task is already complete and the token
            // is ignored.
            return AsyncHelpers.CompletedTask;
        }

        #endregion

        #region metadata

        #region Resource Id

        /// <summary>
        /// Duplicated as the literal 9107 in _primitiveData; keep the two equal.
        /// </summary>
        public static readonly int StaticResourceId = 9107;

        /// <summary>
        /// Resource Id of the primitive
        /// </summary>
        public int ResourceId { get { return StaticResourceId; } }

        #endregion

        #region Type Specific Data

        /// <summary>
        /// Two inputs, then three outputs. The declared Void and String types are starting points
        /// only. Propagation always rewrites the notifier out and canceled notification types, and
        /// rewrites the notifier type when it is not a notifier.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
        {
            new TypeSpecificTerminalData(@"notifier", 0, 0, isInputTerminal:true, isRequired:false, isSettingReflectsOutputTerminal:true, isHidden:false, isDynamic:false, isIndicating:false, isOuter:false, dataType:PFTypes.Void),
            new TypeSpecificTerminalData(@"error in (no error)", 3, 0, isInputTerminal:true, isRequired:true, isSettingReflectsOutputTerminal:false, isHidden:false, isDynamic:false, isIndicating:true, isOuter:false, dataType:PFTypes.Error),
            
            new TypeSpecificTerminalData(@"notifier out", 8, 0, isInputTerminal:false, isRequired:true, isSettingReflectsOutputTerminal:false, isHidden:false, isDynamic:false, isIndicating:false, isOuter:false, dataType:PFTypes.Void),
            new TypeSpecificTerminalData(@"canceled notification", 9, 0, isInputTerminal:false, isRequired:true, isSettingReflectsOutputTerminal:false, isHidden:false, isDynamic:false, isIndicating:false, isOuter:false, dataType:PFTypes.String),
            new TypeSpecificTerminalData(@"error out", 11, 1, isInputTerminal:false, isRequired:true, isSettingReflectsOutputTerminal:false, isHidden:false, isDynamic:false, isIndicating:false, isOuter:false, dataType:PFTypes.Error),
        };

        /// <summary>
        /// 9107 repeats StaticResourceId, and 5, 2 and 3 equal the entry, input and output counts
        /// of _terminalData, so these arguments change whenever the terminal list does.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Notifier, 76, @"Cancel Notification", 9107, 5, 2, 3, 4815, 0x0F, 2, false, _terminalData, false, false, false);

        /// <summary>
        /// Gets the type specific primitive data for this node
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData { get { return _primitiveData; } }

        /// <summary>
        /// Gets the type specific data for this node.
        /// </summary>
        public TypeSpecificPrimitiveData TypeSpecificData { get { return CancelNotificationPrimitive.StaticTypeSpecificData; } }

        /// <summary>
        /// Returns the type specific terminal data for the terminal in the specified position.
        /// </summary>
        /// <param name="index">The index of the terminal.</param>
        /// <returns>The type specific terminal data.</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Rejects an index outside 0..4 before the list is read.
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

            //notifier in, make sure they are concrete of type notifier of string
            SemanticAnalysisTools.PullInputType(NotifierTerminal);
            // The pulled input type is what is tested, so PullInputType must precede this check.
            // Anything that is not a notifier, such as the declared Void, is replaced.
            if (!NotifierTerminal.DataType.IsNotifier())
            {
                // Defaults to a notifier of strings. Only one element level is taken for the
                // canceled notification below: a notifier of Int32 gives Int32, and this default
                // gives String, matching the declared type.
                NotifierTerminal.DataType = PFTypes.MakeNotifier(PFTypes.String);
            }
           
            //notifier out, same as notifier in
            NotifierOutTerminal.DataType = NotifierTerminal.DataType;

             //notification canceled, same as inner type of notifier
            CanceledNotificationTerminal.DataType = NotifierTerminal.DataType.GetElementType();

        }


    }

}
