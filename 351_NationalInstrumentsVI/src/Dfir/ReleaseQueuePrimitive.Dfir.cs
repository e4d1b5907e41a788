#pragma warning disable BC40008
#pragma warning disable BC42304

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// DFIR node that corresponds to the Release Queue primitive.
    /// </summary>
    public sealed class ReleaseQueuePrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Terminals come from the static table, so indices 0 to 5 follow its order.
        /// </summary>
        private ReleaseQueuePrimitive(global::NationalInstruments.Dfir.Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// Copy constructor used by CopyNodeInto; terminals are copied from the source node.
        /// </summary>
        private ReleaseQueuePrimitive(global::NationalInstruments.Dfir.Diagram newParentDiagram, ReleaseQueuePrimitive nodeToCopy, global::NationalInstruments.Dfir.NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Call this method to create an instance of <see cref="ReleaseQueuePrimitive"/>.
        /// </summary>
        public static ReleaseQueuePrimitive Create(global::NationalInstruments.Dfir.Diagram diagram)
        {
            // The constructors are private, so this factory is the only way to create a fresh
            // node.
            return new ReleaseQueuePrimitive(diagram);
        }

        /// <inheritdoc />
        public override global::NationalInstruments.Dfir.RuntimeBehaviorFlags RuntimeBehavior => global::NationalInstruments.Dfir.RuntimeBehaviorFlags.ExpandsTerminalSideEffects
            | global::NationalInstruments.Dfir.RuntimeBehaviorFlags.NotEditorSafe;

        /// <summary>
        /// Gets the reference in terminal.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Queue
        /// </para>
        /// <para>
        /// Direction: Input
        /// </para>
        /// <para>
        /// Suggested terminal usage: <see cref="global::NationalInstruments.CommonModel.TerminalUsage.Connection"/>
        /// </para>
        /// <para>
        /// Suggested data type: queue&lt;$(T)&gt;
        /// </para>
        /// </remarks>
        public global::NationalInstruments.Dfir.Terminal ReferenceInTerminal => base.Terminals[0];

        /// <summary>
        /// Gets the force destroy terminal.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Force destroy? (F)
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
        /// Error in (no error)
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
        /// Gets the name terminal (queue name).
        /// </summary>
        /// <remarks>
        /// <para>
        /// Queue name
        /// </para>
        /// <para>
        /// Direction: Output
        /// </para>
        /// <para>
        /// Suggested terminal usage: <see cref="global::NationalInstruments.CommonModel.TerminalUsage.Data"/>
        /// </para>
        /// <para>
        /// Suggested data type: <see cref="global::NationalInstruments.DataTypes.SolvaNia.String"/>
        /// </para>
        /// </remarks>
        public global::NationalInstruments.Dfir.Terminal NameTerminal => base.Terminals[3];

        /// <summary>
        /// Gets the values out terminal (remaining elements).
        /// </summary>
        /// <remarks>
        /// <para>
        /// Remaining elements
        /// </para>
        /// <para>
        /// Direction: Output
        /// </para>
        /// <para>
        /// Suggested terminal usage: <see cref="global::NationalInstruments.CommonModel.TerminalUsage.Data"/>
        /// </para>
        /// <para>
        /// Suggested data type: <see cref="global::NationalInstruments.DataTypes.SolvaNia.StringArray1D"/>
        /// </para>
        /// </remarks>
        public global::NationalInstruments.Dfir.Terminal ValuesOutTerminal => base.Terminals[4];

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
        /// Suggested terminal usage: <see cref="global::NationalInstruments.CommonModel.TerminalUsage.Data"/>
        /// </para>
        /// <para>
        /// Suggested data type: <see cref="global::NationalInstruments.DataTypes.SolvaNia.Error"/>
        /// </para>
        /// </remarks>
        public global::NationalInstruments.Dfir.Terminal ErrorOutTerminal => base.Terminals[5];

        /// <summary>
        /// The table order fixes the accessor indices, with queue at 0 through error out at 5. Keep
        /// the table and the properties in step.
        /// </summary>
        private static readonly global::System.Collections.Generic.IReadOnlyList<global::NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo> _terminalData = new global::NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[] {
            new global::NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
            {
              // The queue of String is a default that propagation replaces with the wired queue
              // type.
              Name = "queue",
              Direction = global::NationalInstruments.Dfir.Direction.Input,
              Usage = global::NationalInstruments.Dfir.TerminalUsage.Connection,
              DataType = global::NationalInstruments.DataTypes.PFTypes.MakeQueue(global::NationalInstruments.DataTypes.SolvaNia.String),
            },
            new global::NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
            {
              Name = "force destroy? (F)",
              Direction = global::NationalInstruments.Dfir.Direction.Input,
              Usage = global::NationalInstruments.Dfir.TerminalUsage.Data,
              DataType = global::NationalInstruments.DataTypes.SolvaNia.Boolean,
            },
            new global::NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
            {
              Name = "error in (no error)",
              Direction = global::NationalInstruments.Dfir.Direction.Input,
              Usage = global::NationalInstruments.Dfir.TerminalUsage.Control,
              DataType = global::NationalInstruments.DataTypes.SolvaNia.Error,
            },
            new global::NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
            {
              Name = "queue name",
              Direction = global::NationalInstruments.Dfir.Direction.Output,
              Usage = global::NationalInstruments.Dfir.TerminalUsage.Data,
              DataType = global::NationalInstruments.DataTypes.SolvaNia.String,
            },
            new global::NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
            {
              // A 1D string array is a default. Type propagation rebuilds it from the element type
              // of the wired queue.
              Name = "remaining elements",
              Direction = global::NationalInstruments.Dfir.Direction.Output,
              Usage = global::NationalInstruments.Dfir.TerminalUsage.Data,
              DataType = global::NationalInstruments.DataTypes.SolvaNia.StringArray1D,
            },
            new global::NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
            {
              Name = "error out",
              Direction = global::NationalInstruments.Dfir.Direction.Output,
              Usage = global::NationalInstruments.Dfir.TerminalUsage.Data,
              DataType = global::NationalInstruments.DataTypes.SolvaNia.Error,
            },
        };

        /// <summary>
        /// Clone this node into a new parent diagram.
        /// </summary>
        protected override global::NationalInstruments.Dfir.Node CopyNodeInto(global::NationalInstruments.Dfir.Node newParentNode, global::NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is a Diagram; any other node type throws.
            return new ReleaseQueuePrimitive((global::NationalInstruments.Dfir.Diagram)newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override async global::System.Threading.Tasks.Task DoTypePropagationAsync(global::NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, global::NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            // The base pass must come first so the queue input carries its propagated type.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
            // Only queue types are accepted on the reference input; notifiers and other types are
            // rejected.
            global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.PullCompatibleInputType(this.ReferenceInTerminal, new global::NationalInstruments.Compiler.SemanticAnalysis.IsSpecificType(t => global::NationalInstruments.DataTypes.PFTypes.IsQueue(t)));
            // The remaining elements become an array of the element type of the queue. The helper
            // name says a cluster is added where needed, so the element type is not always used
            // directly, for example when the element type could not itself be an array element.
            this.ValuesOutTerminal.DataType = global::NationalInstruments.VI.Dfir.PluginTypePropagationHelper.MakeArrayWithClusterIfNeeded(global::NationalInstruments.DataTypes.ValriTorExtensions.GetElementType(this.ReferenceInTerminal.DataType));
        }
    }
}
#pragma warning restore BC40008
#pragma warning restore BC42304
