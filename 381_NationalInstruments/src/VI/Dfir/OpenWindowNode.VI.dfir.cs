/*
 * Compiles an open-window operation in the same way as CloseWindowNode, plus an optional Boolean
 * "modal" input. CreateTerminalInfo appends that input after the core terminals, and ModalTerminal
 * reads it back by position. During decomposition the node becomes a call to
 * PanelExecutionWindowProxy.Open. If the modal input is unwired, a constant holding
 * ModalDefaultValue is wired to the call's fifth terminal, and the node's modal terminal is passed
 * to AssociateTerminals as unwired.
 */
namespace NationalInstruments.VI.Dfir
{
    using System.Collections.Generic;
    using System.Reflection;
    using System.Threading.Tasks;
    using NationalInstruments.Compiler;
    using NationalInstruments.Compiler.SemanticAnalysis;
    using NationalInstruments.Core;
    using NationalInstruments.Dfir;
    using NationalInstruments.Dfir.Plugin;
    using DT = NationalInstruments.DataTypes;

    public sealed class OpenWindowNode : ControlDotNetInvokeDfirNode
    {
        /// <summary>
        /// This is the name given to the Boolean input that CreateTerminalInfo appends.
        /// </summary>
        internal const string ModalTerminalName = "modal";

        /// <summary>
        /// This value is wired into the Open call when nothing is connected to the modal terminal,
        /// so an unwired input opens the window non-modally.
        /// </summary>
        internal static readonly bool ModalDefaultValue = false;

        /// <summary>
        /// Creates a new Open Window Dfir node.
        /// </summary>
        public static OpenWindowNode Create(Diagram diagram, DT.ValriTor controlReferenceType)
        {
            return new OpenWindowNode(diagram, CreateTerminalInfo(controlReferenceType));
        }
        
        /// <summary>
        /// Creates a new Open Window Dfir node.
        /// </summary>
        internal static OpenWindowNode Create(Diagram diagram, PluginNodeTerminalInfo terminalInfo)
        {
            // The modal terminal is not added here, so ModalTerminal finds the modal input only if
            // the supplied infos place it at index 4.
            return new OpenWindowNode(diagram, new CommonPluginNodeInfo(terminalInfo.TerminalInfos));
        }
        
        private OpenWindowNode(Node parentNode, OpenWindowNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        
        private OpenWindowNode(Node parentNode, CommonPluginNodeInfo nodeInfo) : base(parentNode, nodeInfo)
        {
        }
        
        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new OpenWindowNode(newParentNode, this, copyInfo);
        }
        
        /// <inheritdoc/>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The reference input must be wired, while the modal input may be left unwired; that
            // case is handled in DecomposeAsync.
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.ReferenceInTerminal);
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            DoTypePropagationForReferenceTerminals(typeof(NationalInstruments.PanelRuntime.PanelExecutionWindowProxy));
        }
        
        /// <inheritdoc/>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            MethodCall openWindowMethod = CreateOpenWindowMethodCall(this.ReferenceInTerminal.DataType, diagram);
            // Collects node terminals that have no wire and whose value is supplied inside the
            // decomposed diagram.
            var unwiredTerminals = new HashSet<Terminal>();
            if (!ModalTerminal.IsConnected)
            {
                // Index 4 of the method call is the slot that receives the modal value, matching
                // the index ModalTerminal uses on the node.
                CreateConstantAndWireWithTerminal(diagram, openWindowMethod.Terminals[4], ModalDefaultValue);
                // The node's modal terminal is recorded here because its value now comes from the
                // constant instead of a wire.
                unwiredTerminals.Add(ModalTerminal);
            }
            // When the modal input is wired, the set is empty and every terminal is associated
            // normally.
            AssociateTerminals(openWindowMethod, terminalAssociator, unwiredTerminals);
            return AsyncHelpers.CompletedTask;
        }
        
        /// <summary>
        /// Creates the CommonPluginNodeInfo for OpenWindowNode with a modal terminal.
        /// </summary>
        public static CommonPluginNodeInfo CreateTerminalInfo(DT.ValriTor windowType)
        {
            CommonPluginNodeInfo nodeInfo = CreateTerminalInfoCore(windowType);
            // The modal input is appended after the core terminals, so its position depends on how
            // many terminals CreateTerminalInfoCore produces.
            nodeInfo.AddTerminal(new CommonPluginNodeTerminalInfo
                {
                    DataType = DT.PFTypes.Boolean,
                    Direction = Direction.Input,
                    Name = ModalTerminalName,
                    Usage = TerminalUsage.Normal,
                });
            return nodeInfo;
        }
        
        /// <summary>
        /// Creates a .NET method call to the Open method of the window proxy.
        /// </summary>
        private static MethodCall CreateOpenWindowMethodCall(DT.ValriTor controlType, Diagram diagram)
        {
            // First, convert the DLL method into an ValriTor.
            MethodInfo openWindowMethodInfo = typeof(NationalInstruments.PanelRuntime.PanelExecutionWindowProxy).GetMethod("Open");
            // The reflected Open method is converted using the control type, so the call's
            // signature is tied to the reference being opened.
            DT.ValriTor openWindowMethodValriTor = DT.DotNetTypeParseHelperDeprecated.ConvertDotNetMethodInfoToValriTorDeprecated(openWindowMethodInfo, controlType);
            
            // DFIR compiler doesn't support reflection-based .NET, so we need to set this flag.
            openWindowMethodValriTor = DT.NIMethodCallTarget.AddDoesNotImplementMocCompilerAttribute(openWindowMethodValriTor);
            
            // Create the method call.
            return MethodCall.CreateWithErrorTerminals(diagram, controlType, openWindowMethodValriTor);
        }
        
        public NationalInstruments.Dfir.Terminal ModalTerminal
        {
            get
            {
                // Index 4 is read as the modal input appended by CreateTerminalInfo, which holds
                // only when the core info has exactly four terminals before it.
                return base.Terminals[4];
            }
        }
    }
}
