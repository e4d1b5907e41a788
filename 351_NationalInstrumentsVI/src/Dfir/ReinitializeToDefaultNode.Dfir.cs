/*
 * Defines a compiler graph node for the Re-initialize to Default control method, built on
 * ControlMethodNodeBase. Create gets its terminal list from CreateTerminalInfo, which passes the
 * shared control proxy ValriTor to CreateTerminalInfoCore, so a new node's reference terminals are
 * laid out for ControlProxy. During type propagation the base pass runs first, and then the
 * reference terminals are resolved against the ControlProxy type. CopyNodeInto clones a node
 * through a private copy constructor instead of building the terminals again. The node reports
 * RequiresFrontEndIndicator as its runtime behavior.
 */
#pragma warning disable BC40009
#pragma warning disable BC42304

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// DFIR node that corresponds to the Re-initialize to Default node.
    /// </summary>
    public sealed class ReinitializeToDefaultNode : global::NationalInstruments.MocCommon.Dfir.ControlMethodNodeBase
    {
        /// <summary>
        /// Call this method to create an instance of <see cref="ReinitializeToDefaultNode"/>.
        /// </summary>
        public static ReinitializeToDefaultNode Create(global::NationalInstruments.Dfir.Diagram diagram)
        {
            // The terminal info comes from CreateTerminalInfo on each call, so new nodes follow
            // the ControlProxy ValriTor; the diagram is passed where the constructor accepts any
            // Node.
            return new ReinitializeToDefaultNode(diagram, CreateTerminalInfo());
        }

        /// <summary>
        /// Private, so nodes are made only through Create or CopyNodeInto; the terminal list goes
        /// straight to the base class.
        /// </summary>
        private ReinitializeToDefaultNode(global::NationalInstruments.Dfir.Node parentNode, global::System.Collections.Generic.IReadOnlyList<global::NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Used only by CopyNodeInto; it takes the existing node and copy info instead of a
        /// terminal list, so CreateTerminalInfo is not called when copying.
        /// </summary>
        private ReinitializeToDefaultNode(global::NationalInstruments.Dfir.Node parentNode, ReinitializeToDefaultNode nodeToCopy, global::NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Creates the terminals for the node.
        /// </summary>
        public static global::System.Collections.Generic.IReadOnlyList<global::NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo> CreateTerminalInfo()
        {
            // Public and static, so the terminal layout can be had without a node;
            // ControlProxyValriTor is set by a static initializer and so is ready before this
            // runs.
            return CreateTerminalInfoCore(ControlProxyValriTor);
        }

        /// <summary>
        /// Gets the <see cref="global::NationalInstruments.DataTypes.ValriTor"/> representing a control proxy reference.
        /// </summary>
        public static global::NationalInstruments.DataTypes.ValriTor ControlProxyValriTor { get; } = global::NationalInstruments.DataTypes.DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(typeof(global::NationalInstruments.PanelRuntime.ControlProxy), null, null, new global::NationalInstruments.PanelCommon.DataTypes.ControlProxyPropertyTypeResolver());

        /// <inheritdoc />
        public override global::NationalInstruments.Dfir.RuntimeBehaviorFlags RuntimeBehavior => global::NationalInstruments.Dfir.RuntimeBehaviorFlags.RequiresFrontEndIndicator;

        /// <inheritdoc />
        public override async System.Threading.Tasks.Task DoTypePropagationAsync(global::NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, global::NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            // The base pass must finish first, because the reference terminal step below runs
            // after it.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
            // Uses ControlProxy, the same .NET type that built ControlProxyValriTor, so propagated
            // reference types match the terminal layout made at creation.
            base.DoTypePropagationForReferenceTerminals(typeof(global::NationalInstruments.PanelRuntime.ControlProxy));
        }

        /// <summary>
        /// Clone this node into a new parent diagram.
        /// </summary>
        protected override global::NationalInstruments.Dfir.Node CopyNodeInto(global::NationalInstruments.Dfir.Node newParentNode, global::NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            // newParentNode is passed on as a Node, with no cast to Diagram.
            return new ReinitializeToDefaultNode(newParentNode, this, copyInfo);
        }
    }
}
#pragma warning restore BC40009
#pragma warning restore BC42304
