#pragma warning disable BC40008
#pragma warning disable BC42304

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// DFIR node that corresponds to the Resize Matrix primitive.
    /// </summary>
    public sealed class ResizeMatrixPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Terminals come from the static table, so indices 0 to 3 follow its order.
        /// </summary>
        private ResizeMatrixPrimitive(global::NationalInstruments.Dfir.Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// Copy constructor used by CopyNodeInto; terminals are copied from the source node.
        /// </summary>
        private ResizeMatrixPrimitive(global::NationalInstruments.Dfir.Diagram newParentDiagram, ResizeMatrixPrimitive nodeToCopy, global::NationalInstruments.Dfir.NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Call this method to create an instance of <see cref="ResizeMatrixPrimitive"/>.
        /// </summary>
        public static ResizeMatrixPrimitive Create(global::NationalInstruments.Dfir.Diagram diagram)
        {
            // The constructors are private, so this factory is the only way to create a fresh
            // node.
            return new ResizeMatrixPrimitive(diagram);
        }

        /// <summary>
        /// Gets the matrix out terminal (resized matrix).
        /// </summary>
        /// <remarks>
        /// <para>
        /// Resized matrix
        /// </para>
        /// <para>
        /// Direction: Output
        /// </para>
        /// <para>
        /// Suggested terminal usage: <see cref="global::NationalInstruments.CommonModel.TerminalUsage.Control"/>
        /// </para>
        /// <para>
        /// Suggested data type: 2D array of <see cref="global::NationalInstruments.DataTypes.SolvaNia.Double"/>
        /// </para>
        /// </remarks>
        public global::NationalInstruments.Dfir.Terminal MatrixOutTerminal => base.Terminals[0];

        /// <summary>
        /// Gets the number of columns in terminal (number of columns).
        /// </summary>
        /// <remarks>
        /// <para>
        /// Number of columns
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
        public global::NationalInstruments.Dfir.Terminal NumberOfColumnsTerminal => base.Terminals[1];

        /// <summary>
        /// Gets the number of rows in terminal (number of rows).
        /// </summary>
        /// <remarks>
        /// <para>
        /// Number of rows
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
        public global::NationalInstruments.Dfir.Terminal NumberOfRowsTerminal => base.Terminals[2];

        /// <summary>
        /// Gets the matrix in terminal (matrix).
        /// </summary>
        /// <remarks>
        /// <para>
        /// Matrix
        /// </para>
        /// <para>
        /// Direction: Input
        /// </para>
        /// <para>
        /// Suggested terminal usage: <see cref="global::NationalInstruments.CommonModel.TerminalUsage.Connection"/>
        /// </para>
        /// <para>
        /// Suggested data type: 2D array of <see cref="global::NationalInstruments.DataTypes.SolvaNia.Double"/>
        /// </para>
        /// </remarks>
        public global::NationalInstruments.Dfir.Terminal MatrixInTerminal => base.Terminals[3];

        /// <summary>
        /// The table order fixes the accessor indices, with resized matrix at 0 and matrix at 3.
        /// Keep the table and the properties in step.
        /// </summary>
        private static readonly global::System.Collections.Generic.IReadOnlyList<global::NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo> _terminalData = new global::NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[] {
            new global::NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
            {
              // A 2D Double array is the default. Propagation replaces it with the input matrix
              // type.
              Name = "resized matrix",
              Direction = global::NationalInstruments.Dfir.Direction.Output,
              Usage = global::NationalInstruments.Dfir.TerminalUsage.Control,
              DataType = global::NationalInstruments.DataTypes.ValriTorExtensions.MakeArray(global::NationalInstruments.DataTypes.SolvaNia.Double, 2),
            },
            new global::NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
            {
              Name = "number of columns",
              Direction = global::NationalInstruments.Dfir.Direction.Input,
              Usage = global::NationalInstruments.Dfir.TerminalUsage.Control,
              DataType = global::NationalInstruments.DataTypes.SolvaNia.Int32,
            },
            new global::NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
            {
              Name = "number of rows",
              Direction = global::NationalInstruments.Dfir.Direction.Input,
              Usage = global::NationalInstruments.Dfir.TerminalUsage.Control,
              DataType = global::NationalInstruments.DataTypes.SolvaNia.Int32,
            },
            new global::NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
            {
              // Any 2D numeric array may be wired here despite the Double default.
              Name = "matrix",
              Direction = global::NationalInstruments.Dfir.Direction.Input,
              Usage = global::NationalInstruments.Dfir.TerminalUsage.Connection,
              DataType = global::NationalInstruments.DataTypes.ValriTorExtensions.MakeArray(global::NationalInstruments.DataTypes.SolvaNia.Double, 2),
            },
        };

        /// <summary>
        /// Clone this node into a new parent diagram.
        /// </summary>
        protected override global::NationalInstruments.Dfir.Node CopyNodeInto(global::NationalInstruments.Dfir.Node newParentNode, global::NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is a Diagram; any other node type throws.
            return new ResizeMatrixPrimitive((global::NationalInstruments.Dfir.Diagram)newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override async global::System.Threading.Tasks.Task DoTypePropagationAsync(global::NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, global::NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            // The base pass must come first so the matrix input holds its propagated type.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
            // The input must be a two-dimensional array of a numeric element type. A 1D array, a
            // 3D array or a 2D string array is rejected, while a 2D Int32 array is accepted.
            global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.PullCompatibleInputType(this.MatrixInTerminal, new global::NationalInstruments.Compiler.SemanticAnalysis.IsSpecificType(t => global::NationalInstruments.DataTypes.ValriTorExtensions.IsArrayOfType(t, e => global::NationalInstruments.DataTypes.ValriTorExtensions.IsNumeric(e), 2)));
            // The output copies the input type exactly, so resizing keeps both the element type
            // and the dimension count; a 2D Int32 input gives a 2D Int32 output.
            this.MatrixOutTerminal.DataType = this.MatrixInTerminal.DataType;
        }
    }
}
#pragma warning restore BC40008
#pragma warning restore BC42304
