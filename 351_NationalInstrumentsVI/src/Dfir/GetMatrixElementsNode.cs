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
    /// Represents Get Matrix Elements
    /// </summary>
    public sealed class GetMatrixElementsNode : PluginNode
    {
        /// <summary>
        /// Only the matrix input is fixed. Row, column and element terminals are added per chunk.
        /// </summary>
        private const int FixedInputTerminalCount = 1; //Matrix
        private const int FixedOutputTerminalCount = 0; // none
        private const int NumberOfDimensions = 2;

        /// <summary>
        /// Layout per chunk: a row input, a column input, then an element output, all after the
        /// matrix. For example, 1 chunk gives matrix, row 1, column 1, element 1.
        /// </summary>
        private static IReadOnlyList<CommonPluginNodeTerminalInfo> DefaultTerminalInfo(int numberOfElements)
        {
            // Zero or negative counts throw, so the node always has at least one chunk.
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
                    Name = "element " + (chunk + 1).ToString()
                });
            }

            return terminalInfo;
        }

        /// <summary>
        /// numberOfInputs is the chunk count. Each chunk contributes three terminals.
        /// </summary>
        private GetMatrixElementsNode(Diagram parentDiagram, int numberOfInputs)
            : base(parentDiagram, DefaultTerminalInfo(numberOfInputs))
        { }

        private GetMatrixElementsNode(Diagram newParentDiagram, GetMatrixElementsNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        { }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new GetMatrixElementsNode(newParentNode as Diagram, this, copyInfo);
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

            // Among the inputs, chunk c holds its row at 1 + 2c and its column at 2 + 2c. For
            // example, chunk 2, column gives input index 6.
            return InputTerminals[(1 + (chunk * 2)) + dimension];
        }

        /// <summary>
        /// Gets the Element1D output terminal for a given chunk.
        /// </summary>
        public Terminal GetElementOutTerminal(int chunk)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < NumberOfChunks, ExceptionGenerator.ArgumentOutOfRange, nameof(chunk));

            // The outputs are only element terminals, in chunk order.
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
        public static GetMatrixElementsNode Create(Diagram parentDiagram, int numberOfInputs)
        {
            // Fails through DefaultTerminalInfo when numberOfInputs is not positive.
            return new GetMatrixElementsNode(parentDiagram, numberOfInputs);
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
            SemanticAnalysisTools.TestRequiredTerminalConnected(MatrixInTerminal);
            // Unlike the diagonal node, this pulls the types of all inputs. The index checks below
            // depend on the wired index types, not just the matrix type.
            SemanticAnalysisTools.PullInputTypes(this);

            // if the matrix is not an array, or it is, but not a number array, make it a double array 2D
            if (!MatrixInTerminal.DataType.IsArray() || MatrixInTerminal.DataType.GetRank() != 2 || !MatrixInTerminal.DataType.GetElementType().IsNumeric())
                MatrixInTerminal.DataType = SolvaNia.DoubleArray2D;

            // Each chunk is typed on its own, so one chunk can output a scalar element while
            // another outputs an array.
            for (var chunk = 0; chunk < NumberOfChunks; chunk++)
            {
                for (var dimension = 0; dimension < NumberOfDimensions; dimension++)
                {
                    var currentTerminal = GetIndexTerminal(chunk, dimension);
                    SemanticAnalysisTools.TestRecommendedTerminalConnected(currentTerminal);

                    // This is the type pulled from the wire. It decides between scalar and array
                    // indexing before it is overwritten below.
                    var currentDataType = currentTerminal.DataType;

                    //If the index is a numeric 1D array, make it an int32 array. Otherwise, it is an int32
                    if (currentDataType.IsArray() && currentDataType.GetRank() == 1 && currentDataType.GetElementType().IsNumeric())
                        GetIndexTerminal(chunk, dimension).DataType = SolvaNia.Int32Array1D;
                    else
                        GetIndexTerminal(chunk, dimension).DataType = SolvaNia.Int32;
                }

                // If both indexes are connected and numeric, then set the element type according to the matrix type
                if (GetIndexTerminal(chunk, 0).IsConnected && GetIndexTerminal(chunk, 0).DataType.IsNumeric()
                    && GetIndexTerminal(chunk, 1).IsConnected && GetIndexTerminal(chunk, 1).DataType.IsNumeric())
                {
                    // Example: a matrix of Int16 with two wired scalar indexes gives an Int16
                    // element.
                    GetElementOutTerminal(chunk).DataType = MatrixInTerminal.DataType.GetElementType();
                }
                else
                {
                    // This covers an unconnected index and also an index whose final type does not
                    // satisfy IsNumeric.
                    GetElementOutTerminal(chunk).DataType = MatrixInTerminal.DataType;
                }
            }

            return AsyncHelpers.CompletedTask;
        }
    }
}
