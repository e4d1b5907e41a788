using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Represents Get Matrix Diagonal
    /// </summary>
    public sealed class GetMatrixDiagonalNode : PluginNode
    {
        /// <summary>
        /// Only the matrix input is fixed. Every other terminal is added in repeating chunks by
        /// DefaultTerminalInfo.
        /// </summary>
        private const int FixedInputTerminalCount = 1; //Matrix
        private const int FixedOutputTerminalCount = 0; // none
        /// <summary>
        /// Each chunk has one index input per dimension: row is 0 and column is 1. GetIndexTerminal
        /// rejects any other dimension.
        /// </summary>
        private const int NumberOfDimensions = 2;

        /// <summary>
        /// Layout: the matrix first, then for each chunk a row input, a column input and a diagonal
        /// output. For 2 chunks that is 7 terminals: matrix, row 1, column 1, diagonal 1, row 2,
        /// column 2, diagonal 2.
        /// </summary>
        private static IReadOnlyList<CommonPluginNodeTerminalInfo> DefaultTerminalInfo(int numberOfElements)
        {
            // A count of zero or less throws, so a node always has at least one chunk.
            Verifier.Verify(numberOfElements, numberOfElements > 0, ExceptionGenerator.ArgumentOutOfRange, nameof(numberOfElements));

            var terminalInfo = new List<CommonPluginNodeTerminalInfo>
            {
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.DoubleArray2D,
                    Direction = Direction.Input,
                    Name = "matrix"
                }
            };

            // Terminal names are 1-based ("row 1"), while the chunk indexes used by the accessors
            // are 0-based.
            for (var chunk = 0; chunk < numberOfElements; chunk++)
            {
                terminalInfo.Add(new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Int32,
                    Direction = Direction.Input,
                    Name = "row " + (chunk + 1).ToString(),
                });

                terminalInfo.Add(new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Int32,
                    Direction = Direction.Input,
                    Name = "column " + (chunk + 1).ToString(),
                });

                terminalInfo.Add(new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.DoubleArray2D,
                    Direction = Direction.Output,
                    Name = "diagonal " + (chunk + 1).ToString()
                });
            }

            return terminalInfo;
        }

        /// <summary>
        /// numberOfInputs is the chunk count, not a terminal count. Each chunk adds three
        /// terminals.
        /// </summary>
        private GetMatrixDiagonalNode(Diagram parentDiagram, int numberOfInputs)
            : base(parentDiagram, DefaultTerminalInfo(numberOfInputs))
        { }

        private GetMatrixDiagonalNode(Diagram newParentDiagram, GetMatrixDiagonalNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        { }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new GetMatrixDiagonalNode(newParentNode as Diagram, this, copyInfo);
        }

        /// <summary>
        /// Gets the 2D Matrix input terminal.
        /// </summary>
        public Terminal MatrixInTerminal => Terminals[0];

        /// <summary>
        /// Gets the specific terminal for a given chunk and dimension.
        /// </summary>
        public Terminal GetIndexTerminal(int chunk, int dimension)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < NumberOfChunks, ExceptionGenerator.ArgumentOutOfRange, nameof(chunk));
            Verifier.Verify(dimension, dimension >= 0 && dimension < NumberOfDimensions, ExceptionGenerator.ArgumentOutOfRange, nameof(dimension));

            // Among the inputs only, the matrix is at 0 and chunk c holds 1 + 2c (row) and 2 + 2c
            // (column). For example, chunk 1, dimension 1 gives input index 4.
            return InputTerminals[(1 + (chunk * 2)) + dimension];
        }

        /// <summary>
        /// Gets the Diagonal1D output terminal for a given chunk.
        /// </summary>
        public Terminal GetDiagonalTerminal(int chunk)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < NumberOfChunks, ExceptionGenerator.ArgumentOutOfRange, nameof(chunk));

            // The outputs are all diagonals, in chunk order, so output index equals chunk index.
            return OutputTerminals.ElementAt(chunk);
        }

        /// <summary>
        /// Gets the number of row, col, and array1D terminals.
        /// </summary>
        public int NumberOfGrowableInputs => Terminals.Count - FixedInputTerminalCount;

        /// <summary>
        /// Gets the number of chunks of the input, which are number of of row, col, array1d terminal places.
        /// </summary>
        public int NumberOfChunks => (InputTerminals.Count - 1) / 2;

        /// <summary>
        /// Creates a new node.
        /// </summary>
        public static GetMatrixDiagonalNode Create(Diagram parentDiagram, int numberOfInputs)
        {
            // Fails through DefaultTerminalInfo when numberOfInputs is not positive.
            return new GetMatrixDiagonalNode(parentDiagram, numberOfInputs);
        }

        /// <inheritdoc />
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Compiled code code generator does not understand how to lower this node, it
            // is up to the plugin to lower themselves into something that the compiled code
            // code generator can handle.
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The matrix must be wired. Only its type is pulled from the wire here; the index
            // inputs are typed explicitly below.
            SemanticAnalysisTools.TestRequiredTerminalConnected(MatrixInTerminal);
            // Pulling only the matrix type is enough because the index inputs are always forced to
            // Int32 further down, whatever is wired to them.
            SemanticAnalysisTools.PullInputType(MatrixInTerminal);

            // if the matrix is not an array, or it is, but not a number array, make it a double array 2D
            if (!MatrixInTerminal.DataType.IsArray() || MatrixInTerminal.DataType.GetRank() != 2 || !MatrixInTerminal.DataType.GetElementType().IsNumeric())
            {
                // Anything that is not a rank-2 numeric array falls back to a 2D double array.
                // This gives every later step a valid matrix type to work from.
                MatrixInTerminal.DataType = SolvaNia.DoubleArray2D;
            }

            // NumberOfChunks is (inputs − 1) / 2. For 3 chunks, 7 inputs give 3.
            for (var chunk = 0; chunk < NumberOfChunks; chunk++)
            {
                var rowIndex = GetIndexTerminal(chunk, 0);
                var colIndex = GetIndexTerminal(chunk, 1);
                var diagonalTerminal = GetDiagonalTerminal(chunk);

                // row and column indexes are int32s
                rowIndex.DataType = SolvaNia.Int32;
                // Row and column indexes are always scalar Int32 here. Unlike Get Matrix Elements,
                // this node has no array-index form.
                colIndex.DataType = SolvaNia.Int32;

                // The output diagonal array will adopt the type of the input matrix
                diagonalTerminal.DataType = MatrixInTerminal.DataType;

                // Recommend connecting inputs.
                SemanticAnalysisTools.TestRecommendedTerminalConnected(rowIndex);
                // Unwired indexes only raise a recommendation, not an error, so the node still
                // compiles without them.
                SemanticAnalysisTools.TestRecommendedTerminalConnected(colIndex);
            }

            return AsyncHelpers.CompletedTask;
        }
    }
}
