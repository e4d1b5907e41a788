#pragma warning disable BC40008
#pragma warning disable BC42304

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// DFIR node that corresponds to the Register Session primitive.
    /// </summary>
    public sealed class RegisterSessionPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Terminals are built from the static terminal table, so every instance has the same seven
        /// terminals in the same order as the table.
        /// </summary>
        private RegisterSessionPrimitive(global::NationalInstruments.Dfir.Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// Copy constructor used by CopyNodeInto; the base copies the terminals from the source
        /// node rather than rebuilding them from the table.
        /// </summary>
        private RegisterSessionPrimitive(global::NationalInstruments.Dfir.Diagram newParentDiagram, RegisterSessionPrimitive nodeToCopy, global::NationalInstruments.Dfir.NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Call this method to create an instance of <see cref="RegisterSessionPrimitive"/>.
        /// </summary>
        public static RegisterSessionPrimitive Create(global::NationalInstruments.Dfir.Diagram diagram)
        {
            // The constructors are private, so this factory is the only way to make a fresh node
            // outside the class.
            return new RegisterSessionPrimitive(diagram);
        }

        /// <inheritdoc />
        public override global::NationalInstruments.Dfir.RuntimeBehaviorFlags RuntimeBehavior => global::NationalInstruments.Dfir.RuntimeBehaviorFlags.ExpandsTerminalSideEffects
            | global::NationalInstruments.Dfir.RuntimeBehaviorFlags.NotEditorSafe;

        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        /// <remarks>
        /// <para>
        /// An error out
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
        public global::NationalInstruments.Dfir.Terminal ErrorOutTerminal => base.Terminals[0];

        /// <summary>
        /// Gets the reference out terminal (Duplicate Refnum).
        /// </summary>
        /// <remarks>
        /// <para>
        /// Duplicate refnum
        /// </para>
        /// <para>
        /// Direction: Output
        /// </para>
        /// <para>
        /// Suggested terminal usage: <see cref="global::NationalInstruments.CommonModel.TerminalUsage.Control"/>
        /// </para>
        /// <para>
        /// Suggested data type: <see cref="global::NationalInstruments.DataTypes.SolvaNia.Void"/>
        /// </para>
        /// </remarks>
        public global::NationalInstruments.Dfir.Terminal ReferenceOutTerminal => base.Terminals[1];

        /// <summary>
        /// Gets the cleanup mode (default to class = 0) terminal (Cleanup Mode).
        /// </summary>
        /// <remarks>
        /// <para>
        /// Cleanup mode (default to class = 0)
        /// </para>
        /// <para>
        /// Direction: Input
        /// </para>
        /// <para>
        /// Suggested terminal usage: <see cref="global::NationalInstruments.CommonModel.TerminalUsage.Control"/>
        /// </para>
        /// <para>
        /// Suggested data type: <see cref="global::NationalInstruments.DataTypes.SolvaNia.Int32"/>
        /// </para>
        /// </remarks>
        public global::NationalInstruments.Dfir.Terminal CleanupModeTerminal => base.Terminals[2];

        /// <summary>
        /// Gets the error in terminal.
        /// </summary>
        /// <remarks>
        /// <para>
        /// An error in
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
        public global::NationalInstruments.Dfir.Terminal ErrorInTerminal => base.Terminals[3];

        /// <summary>
        /// Gets the session in terminal (session).
        /// </summary>
        /// <remarks>
        /// <para>
        /// session
        /// </para>
        /// <para>
        /// Direction: Input
        /// </para>
        /// <para>
        /// Suggested terminal usage: <see cref="global::NationalInstruments.CommonModel.TerminalUsage.Connection"/>
        /// </para>
        /// <para>
        /// Suggested data type: <see cref="global::NationalInstruments.DataTypes.SolvaNia.UInt64"/>
        /// </para>
        /// </remarks>
        public global::NationalInstruments.Dfir.Terminal SessionInTerminal => base.Terminals[4];

        /// <summary>
        /// Gets the resource name terminal.
        /// </summary>
        /// <remarks>
        /// <para>
        /// A component of a resource
        /// </para>
        /// <para>
        /// Direction: Input
        /// </para>
        /// <para>
        /// Suggested terminal usage: <see cref="global::NationalInstruments.CommonModel.TerminalUsage.Control"/>
        /// </para>
        /// <para>
        /// Suggested data type: <see cref="global::NationalInstruments.DataTypes.SolvaNia.String"/>
        /// </para>
        /// </remarks>
        public global::NationalInstruments.Dfir.Terminal ResourceNameTerminal => base.Terminals[5];

        /// <summary>
        /// Gets the reference in terminal (refnum).
        /// </summary>
        /// <remarks>
        /// <para>
        /// A refnum
        /// </para>
        /// <para>
        /// Direction: Input
        /// </para>
        /// <para>
        /// Suggested terminal usage: <see cref="global::NationalInstruments.CommonModel.TerminalUsage.Connection"/>
        /// </para>
        /// <para>
        /// Suggested data type: <see cref="global::NationalInstruments.DataTypes.SolvaNia.Void"/>
        /// </para>
        /// </remarks>
        public global::NationalInstruments.Dfir.Terminal ReferenceInTerminal => base.Terminals[6];

        /// <summary>
        /// The order of this table fixes the terminal indices used by the accessor properties
        /// above: error out is 0 and refnum is 6. Reordering, inserting or removing an entry
        /// silently shifts every accessor after it, so the table and the accessors must change
        /// together.
        /// </summary>
        private static readonly global::System.Collections.Generic.IReadOnlyList<global::NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo> _terminalData = new global::NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[] {
            new global::NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
            {
              // The names here are the terminal names in the table, and some differ from the
              // summaries on the accessors, such as "error in (no error)" against "error in".
              Name = "error out",
              Direction = global::NationalInstruments.Dfir.Direction.Output,
              Usage = global::NationalInstruments.Dfir.TerminalUsage.Control,
              DataType = global::NationalInstruments.DataTypes.SolvaNia.Error,
            },
            new global::NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
            {
              // The data type is Void only as a placeholder; type propagation overwrites it with
              // whatever type arrives at the refnum input.
              Name = "duplicate refnum",
              Direction = global::NationalInstruments.Dfir.Direction.Output,
              Usage = global::NationalInstruments.Dfir.TerminalUsage.Control,
              DataType = global::NationalInstruments.DataTypes.SolvaNia.Void,
            },
            new global::NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
            {
              // The name records that zero selects the class default cleanup behaviour.
              Name = "cleanup mode (default to class = 0)",
              Direction = global::NationalInstruments.Dfir.Direction.Input,
              Usage = global::NationalInstruments.Dfir.TerminalUsage.Control,
              DataType = global::NationalInstruments.DataTypes.SolvaNia.Int32,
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
              // The session is a 64-bit unsigned handle, wired as a connection rather than a
              // control.
              Name = "session",
              Direction = global::NationalInstruments.Dfir.Direction.Input,
              Usage = global::NationalInstruments.Dfir.TerminalUsage.Connection,
              DataType = global::NationalInstruments.DataTypes.SolvaNia.UInt64,
            },
            new global::NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
            {
              Name = "resource name",
              Direction = global::NationalInstruments.Dfir.Direction.Input,
              Usage = global::NationalInstruments.Dfir.TerminalUsage.Control,
              DataType = global::NationalInstruments.DataTypes.SolvaNia.String,
            },
            new global::NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
            {
              // Void here means any reference type may be wired; the check in type propagation
              // narrows it.
              Name = "refnum",
              Direction = global::NationalInstruments.Dfir.Direction.Input,
              Usage = global::NationalInstruments.Dfir.TerminalUsage.Connection,
              DataType = global::NationalInstruments.DataTypes.SolvaNia.Void,
            },
        };

        /// <summary>
        /// Clone this node into a new parent diagram.
        /// </summary>
        protected override global::NationalInstruments.Dfir.Node CopyNodeInto(global::NationalInstruments.Dfir.Node newParentNode, global::NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is always a Diagram; any other node type makes it
            // throw InvalidCastException.
            return new RegisterSessionPrimitive((global::NationalInstruments.Dfir.Diagram)newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override async global::System.Threading.Tasks.Task DoTypePropagationAsync(global::NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, global::NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            // The base pass runs first so the input terminals carry their propagated types before
            // the reference checks read them.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
            // The refnum input is validated before its type is copied, so a bad wire is reported
            // on this node instead of flowing on downstream.
            global::NationalInstruments.Dfir.Plugin.PluginNodeExtensions.VerifyReferenceInTerminal(this, this.ReferenceInTerminal);
            // The duplicate refnum output mirrors the input type exactly, so the output keeps the
            // specific reference type that was wired rather than Void.
            this.ReferenceOutTerminal.DataType = this.ReferenceInTerminal.DataType;
        }
    }
}
#pragma warning restore BC40008
#pragma warning restore BC42304
