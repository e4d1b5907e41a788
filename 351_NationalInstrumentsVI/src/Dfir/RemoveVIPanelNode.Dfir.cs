/*
 * Defines a compiler graph node for the Remove VI Panel control method, built on
 * ControlMethodNodeBase. Create gets its terminal list from CreateTerminalInfo, which passes a
 * private static sub panel proxy ValriTor to CreateTerminalInfoCore, so a new node's reference
 * terminals are laid out for SubPanelProxy. During type propagation the base pass runs first, and
 * then the reference terminals are resolved against SubPanelProxy. CopyNodeInto clones a node
 * through a private copy constructor. The node reports ExpandsTerminalSideEffects and
 * NotEditorSafe together as its runtime behavior.
 */
#pragma warning disable BC40009
#pragma warning disable BC42304

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// DFIR node that corresponds to the Remove VI Panel node.
    /// </summary>
    public sealed class RemoveVIPanelNode : global::NationalInstruments.MocCommon.Dfir.ControlMethodNodeBase
    {
        /// <summary>
        /// Call this method to create an instance of <see cref="RemoveVIPanelNode"/>.
        /// </summary>
        public static RemoveVIPanelNode Create(global::NationalInstruments.Dfir.Diagram diagram)
        {
            // The terminal info comes from CreateTerminalInfo on each call, so new nodes follow
            // the sub panel proxy ValriTor; the diagram is passed where the constructor accepts
            // any Node.
            return new RemoveVIPanelNode(diagram, CreateTerminalInfo());
        }

        /// <summary>
        /// Private, so nodes are made only through Create or CopyNodeInto; the terminal list goes
        /// straight to the base class.
        /// </summary>
        private RemoveVIPanelNode(global::NationalInstruments.Dfir.Node parentNode, global::System.Collections.Generic.IReadOnlyList<global::NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Used only by CopyNodeInto; it takes the existing node and copy info instead of a
        /// terminal list, so CreateTerminalInfo is not called when copying.
        /// </summary>
        private RemoveVIPanelNode(global::NationalInstruments.Dfir.Node parentNode, RemoveVIPanelNode nodeToCopy, global::NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// The <see cref="global::NationalInstruments.DataTypes.ValriTor"/> representing a sub panel proxy reference.
        /// </summary>
        private static readonly global::NationalInstruments.DataTypes.ValriTor _subPanelProxyValriTor = global::NationalInstruments.DataTypes.DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(typeof(global::NationalInstruments.Controls.Runtime.SubPanelProxy), null, null, new global::NationalInstruments.PanelCommon.DataTypes.ControlProxyPropertyTypeResolver());

        /// <summary>
        /// Creates the terminals for the node.
        /// </summary>
        public static global::System.Collections.Generic.IReadOnlyList<global::NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo> CreateTerminalInfo()
        {
            // Public and static, so the terminal layout can be had without a node;
            // _subPanelProxyValriTor is a static readonly field, set during type initialization
            // before this runs.
            return CreateTerminalInfoCore(_subPanelProxyValriTor);
        }

        /// <inheritdoc />
        public override global::NationalInstruments.Dfir.RuntimeBehaviorFlags RuntimeBehavior => global::NationalInstruments.Dfir.RuntimeBehaviorFlags.ExpandsTerminalSideEffects
            | global::NationalInstruments.Dfir.RuntimeBehaviorFlags.NotEditorSafe;

        /// <inheritdoc />
        public override async System.Threading.Tasks.Task DoTypePropagationAsync(global::NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, global::NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            // The base pass must finish first, because the reference terminal step below runs
            // after it.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
            // Uses SubPanelProxy, the same .NET type that built _subPanelProxyValriTor; changing
            // one without the other would make propagated types disagree with the terminal layout.
            base.DoTypePropagationForReferenceTerminals(typeof(global::NationalInstruments.Controls.Runtime.SubPanelProxy));
        }

        /// <summary>
        /// Clone this node into a new parent diagram.
        /// </summary>
        protected override global::NationalInstruments.Dfir.Node CopyNodeInto(global::NationalInstruments.Dfir.Node newParentNode, global::NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            // newParentNode is passed on as a Node, with no cast to Diagram.
            return new RemoveVIPanelNode(newParentNode, this, copyInfo);
        }
    }
}
#pragma warning restore BC40009
#pragma warning restore BC42304
