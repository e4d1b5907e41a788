#pragma warning disable BC40008
#pragma warning disable BC42304

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// DFIR node that corresponds to the Release Notifier primitive.
    /// </summary>
    public sealed class ReleaseNotifierPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Terminals come from the static table, so indices 0 to 5 follow its order.
        /// </summary>
        private ReleaseNotifierPrimitive(global::NationalInstruments.Dfir.Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// Copy constructor used by CopyNodeInto; terminals are copied from the source node.
        /// </summary>
        private ReleaseNotifierPrimitive(global::NationalInstruments.Dfir.Diagram newParentDiagram, ReleaseNotifierPrimitive nodeToCopy, global::NationalInstruments.Dfir.NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Call this method to create an instance of <see cref="ReleaseNotifierPrimitive"/>.
        /// </summary>
        public static ReleaseNotifierPrimitive Create(global::NationalInstruments.Dfir.Diagram diagram)
        {
            // The constructors are private, so this factory is the only way to create a fresh
            // node.
            return new ReleaseNotifierPrimitive(diagram);
        }

        /// <inheritdoc />
        public override global::NationalInstruments.Dfir.RuntimeBehaviorFlags RuntimeBehavior => global::NationalInstruments.Dfir.RuntimeBehaviorFlags.ExpandsTerminalSideEffects
            | global::NationalInstruments.Dfir.RuntimeBehaviorFlags.NotEditorSafe;

        /// <summary>
        /// Gets the reference in terminal (notifier).
        /// </summary>
        /// <remarks>
        /// <para>
        /// Notifier
        /// </para>
        /// <para>
        /// Direction: Input
        /// </para>
        /// <para>
        /// Suggested terminal usage: <see cref="global::NationalInstruments.CommonModel.TerminalUsage.Connection"/>
        /// </para>
        /// <para>
        /// Suggested data type: notifier&lt;$(T)&gt;
        /// </para>
        /// </remarks>
        public global::NationalInstruments.Dfir.Terminal ReferenceInTerminal => base.Terminals[0];

        /// <summary>
        /// Gets the force destroy terminal.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Force destroy?
        /// </para>
        /// <para>
        /// Direction: Input
        /// </para>
        /// <para>
        /// Suggested terminal usage: <see cref="global::NationalInstruments.CommonModel.TerminalUsage.Data"/>
        /// </para>
        /// <para>
        /// Suggested data type: <see cref="global::NationalInstruments.DataTypes.SolvaNia.Boolean"/>
        /// </para>
        /// </remarks>
        public global::NationalInstruments.Dfir.Terminal ForceDestroyTerminal => base.Terminals[1];

        /// <summary>
        /// Gets the error in terminal.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Error in
        /// </para>
        /// <para>
        /// Direction: Input
        /// </para>
        /// <para>
        /// Suggested terminal usage: <see cref="global::NationalInstruments.CommonModel.TerminalUsage.Control"/>
        /// </para>
        /// <para>
        /// Suggested data type: <see cref="global::NationalInstruments.DataTypes.SolvaNia.Error"/>
        /// </para>
        /// </remarks>
        public global::NationalInstruments.Dfir.Terminal ErrorInTerminal => base.Terminals[2];

        /// <summary>
        /// Gets the name terminal (notifier name).
        /// </summary>
        /// <remarks>
        /// <para>
        /// Notifier name
        /// </para>
        /// <para>
        /// Direction: Output
        /// </para>
        /// <para>
        /// Suggested terminal usage: <see cref="global::NationalInstruments.CommonModel.TerminalUsage.Control"/>
        /// </para>
        /// <para>
        /// Suggested data type: <see cref="global::NationalInstruments.DataTypes.SolvaNia.String"/>
        /// </para>
        /// </remarks>
        public global::NationalInstruments.Dfir.Terminal NameTerminal => base.Terminals[3];

        /// <summary>
        /// Gets the value out terminal.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Last notification
        /// </para>
        /// <para>
        /// Direction: Output
        /// </para>
        /// <para>
        /// Suggested terminal usage: <see cref="global::NationalInstruments.CommonModel.TerminalUsage.Control"/>
        /// </para>
        /// <para>
        /// Suggested data type: $(T)
        /// </para>
        /// </remarks>
        public global::NationalInstruments.Dfir.Terminal ValueOutTerminal => base.Terminals[4];

        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Error out
        /// </para>
        /// <para>
        /// Direction: Output
        /// </para>
        /// <para>
        /// Suggested terminal usage: <see cref="global::NationalInstruments.CommonModel.TerminalUsage.Control"/>
        /// </para>
        /// <para>
        /// Suggested data type: <see cref="global::NationalInstruments.DataTypes.SolvaNia.Error"/>
        /// </para>
        /// </remarks>
        public global::NationalInstruments.Dfir.Terminal ErrorOutTerminal => base.Terminals[5];

        /// <summary>
        /// The table order fixes the accessor indices, with notifier at 0 through error out at 5.
        /// Keep the table and the properties in step.
        /// </summary>
        private static readonly global::System.Collections.Generic.IReadOnlyList<global::NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo> _terminalData = new global::NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[] {
            new global::NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
            {
              // The notifier of String is only a default; propagation replaces it with the wired
              // notifier type.
              Name = "notifier",
              Direction = global::NationalInstruments.Dfir.Direction.Input,
              Usage = global::NationalInstruments.Dfir.TerminalUsage.Connection,
              DataType = global::NationalInstruments.DataTypes.PFTypes.MakeNotifier(global::NationalInstruments.DataTypes.SolvaNia.String),
            },
            new global::NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
            {
              Name = "force destroy",
              Direction = global::NationalInstruments.Dfir.Direction.Input,
              Usage = global::NationalInstruments.Dfir.TerminalUsage.Data,
              DataType = global::NationalInstruments.DataTypes.SolvaNia.Boolean,
            },
            new global::NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
            {
              Name = "error in",
              Direction = global::NationalInstruments.Dfir.Direction.Input,
              Usage = global::NationalInstruments.Dfir.TerminalUsage.Control,
              DataType = global::NationalInstruments.DataTypes.SolvaNia.Error,
            },
            new global::NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
            {
              Name = "notifier name",
              Direction = global::NationalInstruments.Dfir.Direction.Output,
              Usage = global::NationalInstruments.Dfir.TerminalUsage.Control,
              DataType = global::NationalInstruments.DataTypes.SolvaNia.String,
            },
            new global::NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
            {
              // String is a default. ValueOutTerminal is reset to the element type of the notifier
              // that is actually wired, so a notifier of Double yields a Double here.
              Name = "last notification",
              Direction = global::NationalInstruments.Dfir.Direction.Output,
              Usage = global::NationalInstruments.Dfir.TerminalUsage.Control,
              DataType = global::NationalInstruments.DataTypes.SolvaNia.String,
            },
            new global::NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
            {
              Name = "error out",
              Direction = global::NationalInstruments.Dfir.Direction.Output,
              Usage = global::NationalInstruments.Dfir.TerminalUsage.Control,
              DataType = global::NationalInstruments.DataTypes.SolvaNia.Error,
            },
        };

        /// <summary>
        /// Clone this node into a new parent diagram.
        /// </summary>
        protected override global::NationalInstruments.Dfir.Node CopyNodeInto(global::NationalInstruments.Dfir.Node newParentNode, global::NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is a Diagram; any other node type throws.
            return new ReleaseNotifierPrimitive((global::NationalInstruments.Dfir.Diagram)newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override async global::System.Threading.Tasks.Task DoTypePropagationAsync(global::NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, global::NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            // The base pass must come first so the reference input holds its propagated type
            // before it is inspected.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
            // Only notifier types are accepted on the reference input; a queue or any other type
            // wired here fails this check.
            global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.PullCompatibleInputType(this.ReferenceInTerminal, new global::NationalInstruments.Compiler.SemanticAnalysis.IsSpecificType(t => global::NationalInstruments.DataTypes.PFTypes.IsNotifier(t)));
            // The last notification takes the element type of the notifier, so the output follows
            // the generic T of whatever is wired in.
            this.ValueOutTerminal.DataType = global::NationalInstruments.DataTypes.ValriTorExtensions.GetElementType(this.ReferenceInTerminal.DataType);
        }
    }
}
#pragma warning restore BC40008
#pragma warning restore BC42304
