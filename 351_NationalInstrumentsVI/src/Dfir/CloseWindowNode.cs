using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.PanelCommon.Common;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Dfir;
using NationalInstruments.PanelRuntime;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.VI.Dfir
{
    #region CloseWindowNode

    /// <summary>
    /// Closes a panel execution window. The reference type is chosen by the caller rather than
    /// being fixed by the node.
    /// </summary>
    public sealed class CloseWindowNode : ControlMethodNodeBase
    {
        #region Construction
        /// <summary>
        /// Constructs a <see cref="CloseWindowNode"/>.
        /// </summary>
        /// <param name="diagram">The diagram hosting the method call.</param>
        /// <param name="controlReferenceType">The kind of control reference used for the close method.</param>
        /// <returns>The constructed node.</returns>
        public static CloseWindowNode Create(Diagram diagram, ValriTor controlReferenceType)
        {
            // Uses only the base control method terminals and adds nothing of its own.
            return new CloseWindowNode(diagram, CreateTerminalInfo(controlReferenceType));
        }

        /// <summary>
        /// Creates the node from the given terminal info.
        /// </summary>
        /// <param name="diagram">The dfir diagram.</param>
        /// <param name="terminalInfo">The terminal info.</param>
        /// <returns>The created node.</returns>
        internal static CloseWindowNode Create(Diagram diagram, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
        {
            return new CloseWindowNode(diagram, terminalInfo);
        }

        /// <summary>
        /// Constructs a <see cref="CloseWindowNode"/> from its constituent parts.
        /// </summary>
        /// <param name="parentNode">The parent node that owns the node.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">The mapping of terminals, elements, and labels between the newly created
        /// node and the original node being copied.</param>
        private CloseWindowNode(Node parentNode, CloseWindowNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Constructs a <see cref="CloseWindowNode"/> from its constituent parts.
        /// </summary>
        /// <param name="parentNode">The parent node that owns the node.</param>
        /// <param name="terminalInfo">Terminal data for the new node.</param>
        private CloseWindowNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }
        #endregion

        #region PrimitiveNode
        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new CloseWindowNode(newParentNode, this, copyInfo);
        }
        #endregion

        /// <inheritdoc/>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.NodeProvidesBehaviorForClassicErrorHandling | RuntimeBehaviorFlags.NodeProvidesAbortStatus;

        /// <inheritdoc/>
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // This check runs before base propagation, unlike ClearDataNode, so a missing
            // reference is reported whatever the base does.
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.ReferenceInTerminal);

            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
            // Narrows the reference terminals to PanelExecutionWindowProxy after base propagation
            // has run.
            DoTypePropagationForReferenceTerminals(typeof(PanelExecutionWindowProxy));
        }

        /// <summary>
        /// Creates the <see cref="CommonPluginNodeTerminalInfo" /> that defines the CloseWindowNode.
        /// </summary>
        public static IReadOnlyList<CommonPluginNodeTerminalInfo> CreateTerminalInfo(ValriTor controlReferenceType)
        {
            return CreateTerminalInfoCore(controlReferenceType);
        }
    }

    #endregion
}
