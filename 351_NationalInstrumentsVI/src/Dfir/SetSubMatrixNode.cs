/*
 * Defines a dataflow node with one 2D matrix input, one matrix output and a repeating set of
 * five-terminal groups called chunks. Each chunk holds four Int32 index inputs and one
 * replacement-value input. DefaultTerminalInfo lays out the terminals once, and the accessor
 * methods find chunk terminals by arithmetic on that layout, so the layout order and the constants
 * must stay in step. During type propagation the node checks connections and fixes the index
 * inputs to Int32. It then chooses Double or ComplexDouble from the matrix and the connected
 * replacement inputs, and UpdateNodeTerminalsType applies that choice before the output copies the
 * input matrix type.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.Dfir;
using static NationalInstruments.Verifier;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// ViaPlugin Dfir Node: PluginNode
    /// </summary>
    public sealed class SetSubMatrixNode : PluginNode
    {
        /// <summary>
        /// Only the matrix input comes before the chunks among the inputs, so chunk offsets start
        /// at input position 1.
        /// </summary>
        private const int FixedInputTerminalCount = 1;
        /// <summary>
        /// The single output matrix, subtracted together with the fixed input when counting
        /// growable terminals.
        /// </summary>
        private const int FixedOutputTerminalCount = 1;
        /// <summary>
        /// Index inputs per chunk, ordered initial and final for dimension 0, then initial and
        /// final for dimension 1; halving it gives the offset between dimensions.
        /// </summary>
        private const int NumberOfIndicesPerChunk = 4;

        /// <summary>
        /// Four index inputs plus one replacement input; it must match the five terminals added per
        /// iteration in DefaultTerminalInfo.
        /// </summary>
        private const int ChunkSize = 5;
        /// <summary>
        /// Both the dimension-argument range check and the rank of the arrays built in type
        /// propagation use this value.
        /// </summary>
        private const int NumberOfDimensions = 2;

        /// <summary>
        /// Returns the inital TerminalInfo 
        /// </summary>
        private static IReadOnlyList<CommonPluginNodeTerminalInfo> DefaultTerminalInfo(int numberOfElements)
        {
            // A node needs at least one chunk, so a count of zero or below raises an
            // ArgumentOutOfRange error.
            Verify(numberOfElements, numberOfElements > 0, ExceptionGenerator.ArgumentOutOfRange, nameof(numberOfElements));
            var terminals = new List<CommonPluginNodeTerminalInfo>
            {
                new CommonPluginNodeTerminalInfo
                {
                    // The two fixed terminals come first, which is why the matrix accessors read
                    // Terminals[0] and Terminals[1].
                    DataType = SolvaNia.DoubleArray2D,
                    Direction = Direction.Input,
                    Name = "matrix"
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.DoubleArray2D,
                    Direction = Direction.Output,
                    Name = "output matrix"
                }
            };

            // Each iteration appends one chunk in the order the accessors assume. The index is
            // appended to the name text directly, so the first chunk's first terminal is named
            // "row 11".
            for (int i = 0; i < numberOfElements; ++i)
            {
                terminals.Add(new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Int32,
                    Direction = Direction.Input,
                    Name = "row 1" + (i + 1)
                });
                terminals.Add(new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Int32,
                    Direction = Direction.Input,
                    Name = "row N" + (i + 1)
                });
                terminals.Add(new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Int32,
                    Direction = Direction.Input,
                    Name = "column 1" + (i + 1)
                });
                terminals.Add(new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Int32,
                    Direction = Direction.Input,
                    Name = "column N" + (i + 1)
                });
                terminals.Add(new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Double,
                    Direction = Direction.Input,
                    Name = "new submatrix" + (i + 1)
                });
            }

            // For n chunks the list holds 2 + 5n terminals, for example 12 when n is 2.
            return terminals;
        }
        /// <summary>
        /// Private node constructor -- see Create below
        /// </summary>
        SetSubMatrixNode(Diagram parentDiagram, int numberOfInputs)
            : base(parentDiagram, DefaultTerminalInfo(numberOfInputs))
        {
        }

        /// <summary>
        /// Private node constructor -- see CopyNodeInto below
        /// </summary>
        SetSubMatrixNode(Diagram newParentDiagram, SetSubMatrixNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new SetSubMatrixNode((Diagram)newParentNode, this, copyInfo);
        }

        #region Public Terminal Accessors
        /// <summary>
        /// Returns the Input Matrix Terminal
        /// </summary>
        public Terminal MatrixInTerminal
        {
            get { return Terminals[0]; }
        }

        /// <summary>
        /// Returns the Output Matrix Terminal
        /// </summary>
        public Terminal MatrixOutTerminal
        {
            get { return Terminals[1]; }
        }

        /// <summary>
        /// Returns the given Initial Index terminal for the specified chunk and dimension
        /// </summary>
        public Terminal GetInitialIndexTerminal(int chunk, int dimension)
        {
            Verify(chunk, chunk >= 0 && chunk < NumberOfChunks, ExceptionGenerator.ArgumentOutOfRange, nameof(chunk));
            Verify(dimension, dimension >= 0 && dimension < NumberOfDimensions, ExceptionGenerator.ArgumentOutOfRange, nameof(dimension));

            // The offset is 1 + chunk*5 + dimension*2, because (dimension*4)/2 is evaluated left
            // to right. For chunk 1 and dimension 1 this gives input position 8, the chunk's
            // "column 1" terminal.
            return InputTerminals[FixedInputTerminalCount + chunk * ChunkSize + dimension * NumberOfIndicesPerChunk / 2];
        }

        /// <summary>
        /// Returns the given Final Index terminal for the specified chunk and dimension
        /// </summary>
        public Terminal GetFinalIndexTerminal(int chunk, int dimension)
        {
            Verify(chunk, chunk >= 0 && chunk < NumberOfChunks, ExceptionGenerator.ArgumentOutOfRange, nameof(chunk));
            Verify(dimension, dimension >= 0 && dimension < NumberOfDimensions, ExceptionGenerator.ArgumentOutOfRange, nameof(dimension));


            // This is one past the matching initial index. For chunk 0 and dimension 0 it gives
            // position 2, "row N".
            return InputTerminals[FixedInputTerminalCount + chunk * ChunkSize + dimension * NumberOfIndicesPerChunk / 2 + 1];
        }

        /// <summary>
        /// Returns the given New matrix terminal for the specified chunk
        /// </summary>
        public Terminal GetNewSubMatrixTerminal(int chunk)
        {
            // The fifth terminal of the chunk; for chunk 0 it is at input position 5.
            return InputTerminals[FixedInputTerminalCount + chunk * ChunkSize + NumberOfIndicesPerChunk];
        }

        #endregion

        /// <summary>
        /// Counts terminals, not chunks: with two chunks it returns 12 - 1 - 1 = 10.
        /// </summary>
        public int NumberOfGrowableInputs
        {
            get
            {
                return Terminals.Count - FixedOutputTerminalCount - FixedInputTerminalCount;
            }
        }

        public int NumberOfChunks
        {
            get
            {
                // Integer division of the inputs after the matrix. With two chunks, 11 inputs give
                // (11 - 1) / 5 = 2.
                return (InputTerminals.Count - FixedInputTerminalCount ) / ChunkSize;
            }
        }

        /// <summary>
        /// Retypes the matrix and every replacement input to use the chosen element type, keeping
        /// rank 2 where an array is required.
        /// </summary>
        void UpdateNodeTerminalsType(ValriTor widestInputType)
        {
            if (!MatrixInTerminal.DataType.GetElementType().Equals(widestInputType))
            {
                // This replaces the whole type with a 2D array of the chosen element, not just its
                // element.
                MatrixInTerminal.DataType = widestInputType.MakeArray(NumberOfDimensions);
            }

            for (int chunk = 0; chunk < NumberOfChunks; ++chunk)
            {
                Terminal newSubmatrixTerminal = GetNewSubMatrixTerminal(chunk);
                ValriTor terminalType = newSubmatrixTerminal.DataType;
                // A numeric scalar replacement stays a scalar but takes the chosen element type.
                if (terminalType.IsNumeric())
                {
                    newSubmatrixTerminal.DataType = widestInputType;
                }
                else if (terminalType.IsArray())
                {
                    // An array that is not a 2D numeric array is reset to a scalar of the chosen
                    // type. Only a 2D numeric array remains an array.
                    if (terminalType.GetRank() != 2 || ! terminalType.GetElementType().IsNumeric())
                    {
                        newSubmatrixTerminal.DataType = widestInputType;
                    }
                    else
                    {
                        newSubmatrixTerminal.DataType = widestInputType.MakeArray(NumberOfDimensions); ;
                    }
                }
                else
                {
                    newSubmatrixTerminal.DataType = widestInputType;
                }
            }
        }
        /// <summary>
        /// Creates an instance of the SetSubMatrixNode node and adds it to the given diagram
        /// </summary>
        public static SetSubMatrixNode Create(Diagram parentDiagram, int numberOfInputs)
        {
            var node = new SetSubMatrixNode(parentDiagram, numberOfInputs);
            return node;
        }

        /// <summary>
        /// Decomposition is requested only after semantic analysis has finished.
        /// </summary>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            //When In doubt, decompose.
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Unlike the chunk inputs, which are only recommended, the matrix input is required to
            // be connected.
            SemanticAnalysisTools.TestRequiredTerminalConnected(MatrixInTerminal);

            SemanticAnalysisTools.PullInputTypes(this);
            //At the moment this node only supports 2D arrays or singleton numerics as source
            if (!MatrixInTerminal.DataType.IsArrayOfType(t => t.IsNumeric(), NumberOfDimensions)
                || !MatrixInTerminal.IsConnected)
            {
                // A non-numeric, non-2D or unconnected source falls back to a 2D Double array, so
                // the following steps always see a 2D numeric array.
                MatrixInTerminal.DataType = SolvaNia.DoubleArray2D;
            }
            // If any part of the matrix type is complex, the starting element type is
            // ComplexDouble; otherwise it is Double.
            ValriTor widestInputType = MatrixInTerminal.DataType.IsOrContains(t => t.IsComplex()) ? SolvaNia.ComplexDouble : SolvaNia.Double;

            for (int chunk = 0; chunk < NumberOfChunks; ++chunk)
            {
                Terminal initialIndex1Terminal       = GetInitialIndexTerminal(chunk, 0);
                Terminal finalIndex1Terminal         = GetFinalIndexTerminal(chunk, 0);
                Terminal initialIndex2Terminal       = GetInitialIndexTerminal(chunk, 1);
                Terminal finalIndex2Terminal         = GetFinalIndexTerminal(chunk, 1);
                Terminal newSubmatrixTerminal        = GetNewSubMatrixTerminal(chunk);

                // Missing chunk inputs are tested as recommended, not required, so they do not
                // block the required-input check on the matrix.
                SemanticAnalysisTools.TestRecommendedTerminalConnected(initialIndex1Terminal);
                SemanticAnalysisTools.TestRecommendedTerminalConnected(finalIndex1Terminal);
                SemanticAnalysisTools.TestRecommendedTerminalConnected(initialIndex2Terminal);
                SemanticAnalysisTools.TestRecommendedTerminalConnected(finalIndex2Terminal);
                SemanticAnalysisTools.TestRecommendedTerminalConnected(newSubmatrixTerminal);

                // Index inputs are set to Int32 whatever type was wired to them.
                initialIndex1Terminal.DataType = SolvaNia.Int32;
                finalIndex1Terminal.DataType   = SolvaNia.Int32;
                initialIndex2Terminal.DataType = SolvaNia.Int32;
                finalIndex2Terminal.DataType   = SolvaNia.Int32;

                if (newSubmatrixTerminal.IsConnected)
                {
                    // The widening only goes one way: once any source is complex the result stays
                    // ComplexDouble, and unconnected replacement inputs cannot change it.
                    widestInputType = widestInputType.IsOrContains(t => t.IsComplex()) || newSubmatrixTerminal.DataType.IsOrContains(t => t.IsComplex()) ? SolvaNia.ComplexDouble : SolvaNia.Double;
                }

            }

            // This must run after the loop, so every chunk is retyped with the type chosen from
            // all chunks together.
            UpdateNodeTerminalsType(widestInputType);
            // The output is copied after the input matrix has been retyped, so both carry the
            // final element type.
            MatrixOutTerminal.DataType = MatrixInTerminal.DataType;

            return Core.AsyncHelpers.CompletedTask;
        }

    }
}
