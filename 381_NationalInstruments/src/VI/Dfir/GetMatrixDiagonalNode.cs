/*
 * Defines a plugin node that takes one 2D matrix plus one or more row/column index pairs, each
 * pair with its own diagonal output. At code generation it becomes a legacy index-array node
 * flagged for diagonal extraction. The constructor lays the terminals out in interleaved order,
 * and the index and diagonal accessors depend on that order to find each chunk's terminals. Type
 * propagation coerces the matrix to a numeric 2D array, falling back to a 2D double array, and
 * gives every diagonal output the matrix's type.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System.Collections.Generic;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.DataTypes;

using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.VI.Dfir
{
    sealed public class GetMatrixDiagonalNode : PluginNode
    {
        /// <summary>
        /// Only the matrix terminal comes before the growable row/column inputs, so
        /// GetIndexTerminal offsets by this count.
        /// </summary>
        private const int FixedInputTerminalCount = 1;
        private const int FixedOutputTerminalCount = 0;

        /// <summary>
        /// Each chunk has two index inputs, row then column, so the inputs of consecutive chunks
        /// are spaced by this stride.
        /// </summary>
        private const int NumberOfDimensions = 2;

        /// <summary>
        /// Builds the matrix terminal first, then for each element a row input, a column input and
        /// a diagonal output. Terminals therefore interleaves inputs and outputs, while the
        /// input-only and output-only views stay in chunk order. For 2 elements: matrix, row 1,
        /// column 1, diagonal 1, row 2, column 2, diagonal 2. A count of zero or less fails
        /// verification.
        /// </summary>
        static private PluginNodeTerminalInfo TerminalInfo(int numberOfElements)
        {
            Verifier.Verify(numberOfElements, numberOfElements > 0, ExceptionGenerator.ArgumentOutOfRange, nameof(numberOfElements));
            var terminalInfos = new List<CommonPluginNodeTerminalInfo>()
            {
                new CommonPluginNodeTerminalInfo{DataType = PFTypes.DoubleArray2D, Direction = Direction.Input, Name = "matrix"}
            };
            for (int i = 0; i < numberOfElements; i++)
            {
                terminalInfos.Add(new CommonPluginNodeTerminalInfo { DataType = PFTypes.Int32, Direction = Direction.Input, Name = "row " + (i + 1) });
                terminalInfos.Add(new CommonPluginNodeTerminalInfo { DataType = PFTypes.Int32, Direction = Direction.Input, Name = "column " + (i + 1) });
                terminalInfos.Add(new CommonPluginNodeTerminalInfo { DataType = PFTypes.DoubleArray2D, Direction = Direction.Output, Name = "diagonal " + (i + 1) });
            }
            return new PluginNodeTerminalInfo(terminalInfos);
        }

        private GetMatrixDiagonalNode(Diagram parentDiagram, int numberOfInputs)
            : base(parentDiagram, TerminalInfo(numberOfInputs)) { }

        private GetMatrixDiagonalNode(Diagram newParentDiagram, GetMatrixDiagonalNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo) { }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new GetMatrixDiagonalNode((Diagram)newParentNode, this, copyInfo);
        }

        public Terminal MatrixTerminal { get { return Terminals[0]; } }

        /// <summary>
        /// Maps a chunk and dimension (0 row, 1 column) into the input-only list past the matrix.
        /// Chunk 1, dimension 1 gives 1 + 1*2 + 1 = 4, which is column 2.
        /// </summary>
        public Terminal GetIndexTerminal(int chunk, int dimension)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < this.NumberOfChunks, ExceptionGenerator.ArgumentOutOfRange, nameof(chunk));
            Verifier.Verify(dimension, dimension >= 0 && dimension < NumberOfDimensions, ExceptionGenerator.ArgumentOutOfRange, nameof(dimension));
            return InputTerminals[FixedInputTerminalCount + chunk * NumberOfDimensions + dimension];
        }

        public Terminal GetDiagonalTerminal(int chunk)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < this.NumberOfChunks, ExceptionGenerator.ArgumentOutOfRange, nameof(chunk));
            // The only outputs are diagonal terminals, so the chunk number is directly the output
            // position.
            return OutputTerminals.ElementAt(chunk);
        }

        /// <summary>
        /// Counts every terminal except the matrix, outputs included: 2 chunks give 7 - 1 = 6.
        /// </summary>
        public int NumberOfGrowableInputs { get { return Terminals.Count - 1; } }

        public int NumberOfChunks
        {
            get
            {
                // Drops the matrix input and halves the remaining row/column inputs: 5 inputs give
                // 2 chunks.
                return (InputTerminals.Count - 1) / 2;
            }
        }

        protected override string GetTerminalNameByIndex(int index)
        {
            return this.Terminals[index].Name;
        }

        public static GetMatrixDiagonalNode Create(Diagram parentDiagram, int numberOfInputs)
        {
            return new GetMatrixDiagonalNode(parentDiagram, numberOfInputs);
        }

        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.WhenGeneratingCode;
        }

        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The legacy node gets the same terminal count. The loop copies type and direction
            // index by index, so each terminal here maps positionally onto the legacy one.
            var legacyNode = LegacyNode.Create(diagram, "indexArray", "idxAry", RuntimeBehaviorFlagsHelper.IsFunctional(RuntimeBehavior), false, Terminals.Count);
            for (int i = 0; i < Terminals.Count; i++)
            {
                var newTerminal = legacyNode.Terminals[i];
                newTerminal.DataType = Terminals[i].DataType;
                newTerminal.Direction = Terminals[i].Direction;
                terminalAssociator.AssociateTerminalByIndex(i, newTerminal);
            }
            ((ICollection<KeyValuePair<string, object>>)legacyNode.Attributes).Add(new KeyValuePair<string, object>("diag", true));
            ((ICollection<KeyValuePair<string, object>>)legacyNode.Attributes).Add(new KeyValuePair<string, object>("ele", false));
            return AsyncHelpers.CompletedTask;
        }

        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The matrix must be wired; its type is then pulled from the incoming wire.
            SemanticAnalysisTools.TestRequiredTerminalConnected(MatrixTerminal);
            SemanticAnalysisTools.PullInputType(MatrixTerminal);

            // Anything other than a rank-2 numeric array, such as a 1D array or a 2D string array,
            // is replaced with a 2D double array so the outputs still get a usable type.
            if (!MatrixTerminal.DataType.IsArray() ||
                    MatrixTerminal.DataType.GetRank() != 2 ||
                    !MatrixTerminal.DataType.GetElementType().IsNumeric())
            {
                MatrixTerminal.DataType = PFTypes.DoubleArray2D;
            }

            for (int i = 0; i < NumberOfChunks; i++)
            {
                var indexRow = GetIndexTerminal(i, 0);
                var indexColumn = GetIndexTerminal(i, 1);
                var diagonal = GetDiagonalTerminal(i);

                indexRow.DataType = PFTypes.Int32;
                indexColumn.DataType = PFTypes.Int32;
                // Diagonal outputs copy the matrix type, so a 2D Int32 matrix yields 2D Int32
                // diagonal outputs.
                diagonal.DataType = MatrixTerminal.DataType;

                // An unwired index only draws a recommendation, unlike the matrix, which must be
                // connected.
                SemanticAnalysisTools.TestRecommendedTerminalConnected(indexRow);
                SemanticAnalysisTools.TestRecommendedTerminalConnected(indexColumn);
            }
            return AsyncHelpers.CompletedTask;
        }
    }
}
