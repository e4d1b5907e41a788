/*
 * Turns a panel control reference into its native window handle. The terminal list is whatever
 * CreateTerminalInfoCore builds for the reference type, followed by a UInt64 output named by
 * HandleTerminalName. Type propagation first requires the reference input to be wired. It then
 * types the reference terminals as PanelExecutionWindowProxy. Decomposition runs after propagation
 * and replaces the node with a MethodCall to PanelExecutionWindowProxy.GetHandle, whose terminals
 * take over this node's wires.
 */
namespace NationalInstruments.VI.Dfir
{
    public sealed class GetWindowHandleNode : ControlDotNetInvokeDfirNode
    {
        internal const string HandleTerminalName = "handle";

        public static GetWindowHandleNode Create (NationalInstruments.Dfir.Diagram diagram, NationalInstruments.DataTypes.ValriTor controlReferenceType)
        {
            return new GetWindowHandleNode(diagram, CreateTerminalInfo(controlReferenceType));
        }

        /// <summary>
        /// Wraps an already built terminal list in a new CommonPluginNodeInfo without appending the
        /// handle output again, so the list must already contain it.
        /// </summary>
        internal static GetWindowHandleNode Create (NationalInstruments.Dfir.Diagram diagram, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
        {
            return new GetWindowHandleNode(diagram, new NationalInstruments.Dfir.Plugin.CommonPluginNodeInfo(terminalInfo.TerminalInfos));
        }

        protected override NationalInstruments.Dfir.Node CopyNodeInto (NationalInstruments.Dfir.Node newParentNode, NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            return new GetWindowHandleNode(newParentNode, this, copyInfo);
        }

        public override async System.Threading.Tasks.Task DoTypePropagationAsync (NationalInstruments.Dfir.Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            // Runs before base propagation so an unwired reference input is flagged before any
            // types are assigned.
            NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRequiredTerminalConnected(ReferenceInTerminal);
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Called after base propagation, so the base pass does not overwrite the
            // PanelExecutionWindowProxy typing of the reference terminals.
            DoTypePropagationForReferenceTerminals(typeof(NationalInstruments.PanelRuntime.PanelExecutionWindowProxy));
        }

        public override System.Threading.Tasks.Task DecomposeAsync (NationalInstruments.Dfir.Diagram diagram, NationalInstruments.Dfir.DecompositionTerminalAssociator terminalAssociator, NationalInstruments.Compiler.SemanticAnalysis.ISemanticAnalysisTargetInfo targetInfo, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            // Uses the reference input's propagated data type, so this depends on
            // DoTypePropagationAsync having run first.
            NationalInstruments.Dfir.MethodCall methodCall = CreateGetWindowHandleMethodCall(ReferenceInTerminal.DataType, diagram);
            AssociateTerminals(methodCall, terminalAssociator, null);
            // All decomposition work above is synchronous, so a completed task is returned.
            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }

        public static NationalInstruments.Dfir.Plugin.CommonPluginNodeInfo CreateTerminalInfo (NationalInstruments.DataTypes.ValriTor controlReferenceType)
        {
            NationalInstruments.Dfir.Plugin.CommonPluginNodeInfo nodeInfo = CreateTerminalInfoCore(controlReferenceType);
            // The handle output is appended after the core terminals, so its index follows theirs;
            // UInt64 is wide enough for a native handle on 32-bit and 64-bit processes.
            nodeInfo.AddTerminal(new NationalInstruments.Dfir.Plugin.CommonPluginNodeTerminalInfo
            {
                DataType = NationalInstruments.DataTypes.PFTypes.UInt64,
                Direction = NationalInstruments.Dfir.Direction.Output,
                Name = HandleTerminalName,
                Usage = default(NationalInstruments.Dfir.TerminalUsage)
            });
            return nodeInfo;
        }

        private GetWindowHandleNode (NationalInstruments.Dfir.Node parentNode, GetWindowHandleNode nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        private GetWindowHandleNode (NationalInstruments.Dfir.Node parentNode, NationalInstruments.Dfir.Plugin.CommonPluginNodeInfo nodeInfo)
            : base(parentNode, nodeInfo)
        {
        }

        private static NationalInstruments.Dfir.MethodCall CreateGetWindowHandleMethodCall (NationalInstruments.DataTypes.ValriTor controlType, NationalInstruments.Dfir.Diagram diagram)
        {
            // The method is looked up by name through reflection, so renaming GetHandle makes
            // GetMethod return null here.
            NationalInstruments.DataTypes.ValriTor methodType = NationalInstruments.DataTypes.DotNetTypeParseHelperDeprecated.ConvertDotNetMethodInfoToValriTorDeprecated(
                typeof(NationalInstruments.PanelRuntime.PanelExecutionWindowProxy).GetMethod("GetHandle"),
                controlType);
            methodType = NationalInstruments.DataTypes.NIMethodCallTarget.AddDoesNotImplementMocCompilerAttribute(methodType);
            // The generated call carries error terminals, which AssociateTerminals can map
            // alongside the reference and handle terminals.
            return NationalInstruments.Dfir.MethodCall.CreateWithErrorTerminals(diagram, controlType, methodType);
        }
    }
}
