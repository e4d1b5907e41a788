using System;
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// A dataflow node for the set matrix diagonals 
    /// </summary>
    public sealed class SetMatrixDiagonalNode : PluginNode
    {
        /// <summary>
        /// The number of inputs that are always present
        /// </summary>
        private const int FixedInputTerminalCount = 1;
        /// <summary>
        /// The number of output terminals that are always present
        /// </summary>
        private const int FixedOutputTerminalCount = 1;
        /// <summary>
        /// The number of dimensions we use on the matrix
        /// </summary>
        private const int NumberOfDimensions = 2;
        /// <summary>
        /// Used to calculate where a group of terminals start/end.
        /// </summary>
        /// <remarks>
        /// See <see cref="GetIndexTerminal"/> for more details.
        /// </remarks>
        private const int ChunkSize = NumberOfDimensions + 1;

        /// <summary>
        /// Builds the two fixed matrix terminals, then one row/column/diagonal triple per element.
        /// For example, 2 elements give 2 + 3 * 2 = 8 terminals.
        /// </summary>
        private static IReadOnlyList<CommonPluginNodeTerminalInfo> CreateTerminalInfo(int numberOfElements)
        {
            // Zero or a negative count throws, so every node has at least one chunk.
            Verifier.Verify(numberOfElements, numberOfElements > 0, ExceptionGenerator.ArgumentOutOfRange, nameof(numberOfElements));

            // Create the base terminals
            List<CommonPluginNodeTerminalInfo> commonTerminalInfo = new List<CommonPluginNodeTerminalInfo>
            {
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.DoubleArray2D,
                    Direction = Direction.Input,
                    Name = "matrix",
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.DoubleArray2D,
                    Direction = Direction.Output,
                    Name = "output matrix",
                }
            };

            // Create the input terminals needed to do the function
            for (int c = 0; c < numberOfElements; c++)
            {
                // Row, column and diagonal must stay in this order inside each chunk, because
                // GetIndexTerminal and GetDiagonalTerminalInChunk compute positions from it.
                commonTerminalInfo.Add(
                   new CommonPluginNodeTerminalInfo
                   {
                       DataType = SolvaNia.Int32,
                       Direction = Direction.Input,
                       Name = "row" + (c + 1),
                   });
                commonTerminalInfo.Add(
                   new CommonPluginNodeTerminalInfo
                   {
                       DataType = SolvaNia.Int32,
                       Direction = Direction.Input,
                       Name = "column" + (c + 1),
                   });
                commonTerminalInfo.Add(
                   new CommonPluginNodeTerminalInfo
                   {
                       DataType = SolvaNia.Double,
                       Direction = Direction.Input,
                       Name = "new diagonal" + (c + 1),
                   });
            }
            return commonTerminalInfo;
        }

        private SetMatrixDiagonalNode(
            Diagram parentDiagram,
            int numberOfInputs)
            : base(
                  parentDiagram,
                  CreateTerminalInfo(numberOfInputs))
        { }

        private SetMatrixDiagonalNode(
            Diagram newParentDiagram,
            SetMatrixDiagonalNode nodeToCopy,
            NodeCopyInfo copyInfo)
            : base(
                  newParentDiagram,
                  nodeToCopy,
                  copyInfo)
        { }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(
            Node newParentNode,
            NodeCopyInfo copyInfo)
        {
            return new SetMatrixDiagonalNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Gets the input matrix terminal
        /// </summary>
        public Terminal MatrixInTerminal => Terminals[0];

        /// <summary>
        /// Gets the output matrix terminal
        /// </summary>
        public Terminal MatrixOutTerminal => Terminals[1];

        /// <summary>
        /// Gets the terminal for the specified chunk and dimension
        /// </summary>
        /// <param name="chunk">The chunk to retrieve the terminal for.</param>
        /// <param name="dimension">The dimension to retrieve the terminal for.</param>
        /// <returns>The <see cref="Terminal"/> that contains the requested chunk/dimension data.</returns>
        public Terminal GetIndexTerminal(int chunk, int dimension)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < this.NumberOfChunks, ExceptionGenerator.ArgumentOutOfRange, nameof(chunk));
            Verifier.Verify(dimension, dimension >= 0 && dimension < NumberOfDimensions, ExceptionGenerator.ArgumentOutOfRange, nameof(dimension));
            // This indexes InputTerminals, which excludes the output matrix, so chunk 1, dimension
            // 1 maps to 1 + 3 * 1 + 1 = 5, which is the "column2" input.
            return InputTerminals[FixedInputTerminalCount + (ChunkSize * chunk) + dimension];
        }

        /// <summary>
        /// Gets the diagonal terminal that belongs to the specified chunk
        /// </summary>
        /// <param name="chunk">The chunk to retrieve the terminal for.</param>
        /// <returns>The <see cref="Terminal"/> that contains the diagonal values used in the specified chunk.</returns>
        /// <remarks>
        /// This shouldn't use <see cref="GetIndexTerminal"/> and specify index because diagonal terminals aren't dimensions.
        /// </remarks>
        public Terminal GetDiagonalTerminalInChunk(int chunk)
        {
            // Unlike GetIndexTerminal, the chunk is not range-checked here, so an out-of-range
            // chunk fails only in the list indexer.
            return InputTerminals[FixedInputTerminalCount + (ChunkSize * chunk) + NumberOfDimensions];
        }

        /// <summary>
        /// The total number of inputs that are unique to each instance of this node.
        /// </summary>
        public int NumberOfGrowableInputs => Terminals.Count - 2;

        /// <summary>
        /// The total number of chunk terminal groups that make up each instance of this node.
        /// </summary>
        public int NumberOfChunks => (InputTerminals.Count - FixedInputTerminalCount) / ChunkSize;

        private void UpdateNodeTerminalsType(ValriTor widestInputType)
        {
            // Update the data types all the inputs.
            if (!MatrixInTerminal.DataType.GetElementType().Equals(widestInputType))
            {
                // Any change to the element type rebuilds the matrix as a 2D array of the widest
                // type.
                MatrixInTerminal.DataType = widestInputType.MakeArray(NumberOfDimensions);
            }

            for (int c = 0; c < this.NumberOfChunks; c++)
            {
                Terminal diagCurrentInput = GetDiagonalTerminalInChunk(c);
                var diagCurrentInputType = diagCurrentInput.DataType;
                // Non-numeric diagonal inputs fall back to the scalar widest type. Numeric arrays
                // of rank 2 or less keep their rank and only widen the element type, and anything
                // else becomes scalar.
                if (!diagCurrentInputType.GetElementTypeIfArray().IsNumeric())
                {
                    diagCurrentInput.DataType = widestInputType;
                }
                else if (diagCurrentInputType.IsArray() && diagCurrentInputType.GetRank() <= NumberOfDimensions)
                {
                    diagCurrentInput.DataType = widestInputType.MakeArray(diagCurrentInputType.GetRank());
                }
                else
                {
                    diagCurrentInput.DataType = widestInputType;
                }
            }
        }

        public static SetMatrixDiagonalNode Create(Diagram parentDiagram, int numberOfInputs)
        {
            return new SetMatrixDiagonalNode(parentDiagram, numberOfInputs);
        }

        /// <inheritdoc/>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        /// <inheritdoc/>
        public override System.Threading.Tasks.Task DecomposeAsync(
            Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            // The Normal strategy is expected to avoid decomposing this node, and calling this
            // method throws.
            throw new NotSupportedException();
        }

        /// <inheritdoc/>
        public override System.Threading.Tasks.Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Verify that the main input is connected
            SemanticAnalysisTools.TestRequiredTerminalConnected(MatrixInTerminal);

            // This will make sure the connected types flow into the current terminals
            SemanticAnalysisTools.PullInputTypes(this);

            // Verify and adjust the array terminal type.
            if (!MatrixInTerminal.DataType.IsArray() ||
                !MatrixInTerminal.DataType.GetRank().Equals(NumberOfDimensions) || // For this version of ToA we can know at compile time what dimension the array will be
                !MatrixInTerminal.DataType.GetElementType().IsNumeric())
            {
                // A wrong rank, a non-array or a non-numeric element type is coerced to a 2D
                // double array, so the type checks below always see a numeric rank-2 array.
                MatrixInTerminal.DataType = SolvaNia.DoubleArray2D;
            }

            // We can set the output type the same as the input type any time.
            bool isWidestTypeComplex = MatrixInTerminal.DataType.IsOrContains(t => t.IsComplex());

            // Examine all the terminals to see if they are connected, using the recommended terminals
            // Determine if any of the data types are complex
            for (int c = 0; c < this.NumberOfChunks; c++)
            {
                // Row and column are forced to Int32 whatever is wired to them.
                var rowTerminal = this.GetIndexTerminal(c, 0);
                var columnTerminal = this.GetIndexTerminal(c, 1);
                var diagTerminal = this.GetDiagonalTerminalInChunk(c);

                SemanticAnalysisTools.TestRecommendedTerminalConnected(rowTerminal);
                SemanticAnalysisTools.TestRecommendedTerminalConnected(columnTerminal);
                SemanticAnalysisTools.TestRecommendedTerminalConnected(diagTerminal);

                rowTerminal.DataType = SolvaNia.Int32;
                columnTerminal.DataType = SolvaNia.Int32;
                if (diagTerminal.IsConnected)
                {
                    // Only wired diagonals can make the result complex, since an unwired
                    // terminal's type does not come from a connection.
                    isWidestTypeComplex = isWidestTypeComplex || diagTerminal.DataType.IsOrContains(t => t.IsComplex());
                }
            }

            // The widest type is only ever Double or ComplexDouble, so integer and single matrices
            // are widened to double.
            ValriTor widestInputType = SolvaNia.Double;
            if (isWidestTypeComplex)
            {
                widestInputType = SolvaNia.ComplexDouble;
            }

            // Update the terminals that we can
            this.UpdateNodeTerminalsType(widestInputType);

            // Set the calculated type for the output types
            this.MatrixOutTerminal.DataType = this.MatrixInTerminal.DataType;
            return Core.AsyncHelpers.CompletedTask;
        }
    }
}
