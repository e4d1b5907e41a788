/*
 * Defines a dataflow node that takes a 2-D double array and reports its row and column counts as
 * two Int32 outputs. A shared static terminal table sets the terminal layout, and the accessor
 * properties read the terminals by position, so they depend on that table's order. New nodes come
 * from Create, and copies come from CopyNodeInto. Type propagation first pulls in the wired input
 * types and checks terminal usage. It then forces a non-matrix input to a 2-D double array and
 * fixes both outputs to Int32.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Node that computes the sizes of a matrix.
    /// </summary>
    public sealed class MatrixSizePrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// The entries' order sets terminal indices 0 to 2, which the accessor properties below
        /// rely on, so reordering them breaks those properties.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
            {
                new CommonPluginNodeTerminalInfo
                {
                    Name = "matrix",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.RequiredInput,
                    DataType = SolvaNia.Double.MakeArray(arrayRank: 2),
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "number of rows",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.Required | TerminalUsage.Data,
                    DataType = SolvaNia.Int32,
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "number of columns",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.Required | TerminalUsage.Data,
                    DataType = SolvaNia.Int32,
                },
            };

        private MatrixSizePrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// The class declares no instance fields, so the base copy carries the whole node state.
        /// </summary>
        private MatrixSizePrimitive(Diagram newParentDiagram, MatrixSizePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="MatrixSizePrimitive"/> class.
        /// </summary>
        /// <param name="diagram">The DFIR diagram where the new <see cref="MatrixSizePrimitive"/> node will be created.</param>
        /// <returns>A new node of type <see cref="MatrixSizePrimitive"/>.</returns>
        public static MatrixSizePrimitive Create(Diagram diagram)
        {
            return new MatrixSizePrimitive(diagram);
        }

        /// <summary>
        /// The Matrix input terminal.
        /// </summary>
        public Terminal MatrixInTerminal => Terminals[0];

        /// <summary>
        /// The number of rows output terminal.
        /// </summary>
        public Terminal NumberOfRowsTerminal => Terminals[1];

        /// <summary>
        /// The number of columns output terminal.
        /// </summary>
        public Terminal NumberOfColumnsTerminal => Terminals[2];

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo) => new MatrixSizePrimitive((Diagram)newParentNode, this, copyInfo);

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // This must run before the rank check, so that the check sees the type actually wired
            // to the input.
            SemanticAnalysisTools.PullInputTypes(this);

            this.TestTerminalUsage();

            // Only arrayness and rank are tested, so a 2-D Int32 array passes and keeps its
            // element type, while a 1-D array or a scalar is replaced.
            if (!MatrixInTerminal.DataType.IsArray() || MatrixInTerminal.DataType.GetRank() != 2)
            {
                MatrixInTerminal.DataType = SolvaNia.DoubleArray2D;
            }

            // The outputs are set on every pass, whatever element type the input ends up with.
            NumberOfRowsTerminal.DataType = SolvaNia.Int32;
            NumberOfColumnsTerminal.DataType = SolvaNia.Int32;

            // Propagation does no asynchronous work, so it returns an already completed task.
            return AsyncHelpers.CompletedTask;
        }
    }
}
