/*
 * Compiles a close-window operation: during type propagation the node checks that its reference
 * input is wired, then types its reference terminals as PanelExecutionWindowProxy. During
 * decomposition it replaces itself with a .NET method call to that proxy's Close method, aimed at
 * the reference input's data type. Nodes are built through the two Create factories or through
 * copying; the private constructors are used nowhere else.
 */
namespace NationalInstruments.VI.Dfir
{
    using System.Reflection;
    using System.Threading.Tasks;
    using NationalInstruments.Compiler;
    using NationalInstruments.Compiler.SemanticAnalysis;
    using NationalInstruments.Core;
    using NationalInstruments.Dfir;
    using NationalInstruments.Dfir.Plugin;
    using DT = NationalInstruments.DataTypes;

    public sealed class CloseWindowNode : ControlDotNetInvokeDfirNode
    {
        /// <summary>
        /// Creates a new Close Window Dfir node.
        /// </summary>
        public static CloseWindowNode Create(Diagram diagram, DT.ValriTor controlReferenceType)
        {
            // The terminal layout comes from CreateTerminalInfo, so a node built here has the same
            // terminals as the ones that DecomposeAsync associates with the method call.
            return new CloseWindowNode(diagram, CreateTerminalInfo(controlReferenceType));
        }
        
        /// <summary>
        /// Creates a new Close Window Dfir node.
        /// </summary>
        internal static CloseWindowNode Create(Diagram diagram, PluginNodeTerminalInfo terminalInfo)
        {
            // Uses the plugin's terminal descriptions as given, with nothing added, so the caller
            // must supply the layout this node expects.
            return new CloseWindowNode(diagram, new CommonPluginNodeInfo(terminalInfo.TerminalInfos));
        }
        
        private CloseWindowNode(Node parentNode, CloseWindowNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        
        private CloseWindowNode(Node parentNode, CommonPluginNodeInfo nodeInfo) : base(parentNode, nodeInfo)
        {
        }
        
        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Copying goes through the private copy constructor, so the copy keeps the
            // CloseWindowNode type.
            return new CloseWindowNode(newParentNode, this, copyInfo);
        }
        
        /// <inheritdoc/>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The reference input must be wired before the base propagation and the proxy typing
            // run.
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.ReferenceInTerminal);
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Runs after the base pass and names the same proxy type whose Close method
            // DecomposeAsync calls.
            DoTypePropagationForReferenceTerminals(typeof(NationalInstruments.PanelRuntime.PanelExecutionWindowProxy));
        }
        
        /// <inheritdoc/>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The method call's target type is the data type now on the reference input.
            MethodCall closeWindowMethod = CreateCloseWindowMethodCall(this.ReferenceInTerminal.DataType, diagram);
            // Passing null marks no terminal as unwired, because this node has no optional input
            // that needs a default constant.
            AssociateTerminals(closeWindowMethod, terminalAssociator, null);
            // All the work is synchronous, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }
        
        /// <summary>
        /// Creates the CommonPluginNodeInfo for CloseWindowNode.
        /// </summary>
        public static CommonPluginNodeInfo CreateTerminalInfo(DT.ValriTor controlReferenceType)
        {
            // Returns the base terminal set unchanged; OpenWindowNode builds on the same core info
            // and appends its own input.
            return CreateTerminalInfoCore(controlReferenceType);
        }
        
        /// <summary>
        /// Creates a .NET method call to the Close method of the window proxy.
        /// </summary>
        private static MethodCall CreateCloseWindowMethodCall(DT.ValriTor controlType, Diagram diagram)
        {
            // First, convert the DLL method into an ValriTor.
            MethodInfo closeWindowMethodInfo = typeof(NationalInstruments.PanelRuntime.PanelExecutionWindowProxy).GetMethod("Close");
            // The reflected Close method is converted using the control type, so the call's
            // signature is tied to the reference being closed.
            DT.ValriTor closeWindowMethodValriTor = DT.DotNetTypeParseHelperDeprecated.ConvertDotNetMethodInfoToValriTorDeprecated(closeWindowMethodInfo, controlType);
            
            // DFIR compiler doesn't support reflection-based .NET, so we need to set this flag.
            closeWindowMethodValriTor = DT.NIMethodCallTarget.AddDoesNotImplementMocCompilerAttribute(closeWindowMethodValriTor);
            
            // Create the method call.
            return MethodCall.CreateWithErrorTerminals(diagram, controlType, closeWindowMethodValriTor);
        }
    }
}
