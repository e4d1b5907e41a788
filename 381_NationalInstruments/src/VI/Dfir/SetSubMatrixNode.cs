/*
 * Describes a dataflow node that writes one or more submatrices into a 2D numeric matrix. It has
 * one required matrix input, one output matrix and a growable run of five-input chunks: row start,
 * row end, column start, column end and new value. Index getters turn a chunk number and a
 * dimension into a position in that run. Type propagation pulls upstream types, normalizes the
 * matrix to a 2D double or complex-double array, fixes the indices to Int32, widens each new-value
 * input, and then copies the matrix type to the output. Decomposition maps the node terminal by
 * terminal onto a legacy replaceArraySubset node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

#pragma warning disable 1591

namespace NationalInstruments.VI.Dfir
{
public sealed class SetSubMatrixNode : PluginNode
{
    private const int FixedInputTerminalCount = 1;
    private const int FixedOutputTerminalCount = 1;
    private const int NumberOfIndicesPerChunk = 4;
    /// <summary>
    /// Each chunk holds four index inputs plus the new-value input, so chunk k starts at input
    /// position 1 + 5k.
    /// </summary>
    private const int ChunkSize = NumberOfIndicesPerChunk + 1;
    private const int NumberOfDimensions = 2;

    /// <summary>
    /// Builds the terminal list in the order the getters assume: matrix input at 0, output at 1,
    /// then five inputs per chunk. numberOfElements is the chunk count and must be positive.
    /// </summary>
    private static PluginNodeTerminalInfo TerminalInfo(int numberOfElements)
    {
        Verifier.Verify(numberOfElements, numberOfElements > 0, ExceptionGenerator.ArgumentOutOfRange, nameof(numberOfElements));
        var terminalInfoList = new List<CommonPluginNodeTerminalInfo>()
            {
                new CommonPluginNodeTerminalInfo() {DataType = PFTypes.DoubleArray2D, Direction = Direction.Input, Name = "matrix"},
                new CommonPluginNodeTerminalInfo() {DataType = PFTypes.DoubleArray2D, Direction = Direction.Output, Name = "output matrix"}
            };
        for (var index = 0; index < numberOfElements; index++)
        {
            // The chunk number is appended directly after the label, so the first chunk yields
            // names such as "row 11" and "column N1".
            terminalInfoList.Add(new CommonPluginNodeTerminalInfo() {DataType = PFTypes.Int32, Direction = Direction.Input, Name = "row 1" + (index + 1)});
            terminalInfoList.Add(new CommonPluginNodeTerminalInfo() {DataType = PFTypes.Int32, Direction = Direction.Input, Name = "row N" + (index + 1)});
            terminalInfoList.Add(new CommonPluginNodeTerminalInfo() {DataType = PFTypes.Int32, Direction = Direction.Input, Name = "column 1" + (index + 1)});
            terminalInfoList.Add(new CommonPluginNodeTerminalInfo() {DataType = PFTypes.Int32, Direction = Direction.Input, Name = "column N" + (index + 1)});
            terminalInfoList.Add(new CommonPluginNodeTerminalInfo() {DataType = PFTypes.Double, Direction = Direction.Input, Name = "new submatrix" + (index + 1)});
        }

        return new PluginNodeTerminalInfo(terminalInfoList);
    }

#region Constructor

    private SetSubMatrixNode(NationalInstruments.Dfir.Diagram parentDiagram, int numberOfInputs)
        : base(parentDiagram, TerminalInfo(numberOfInputs))
    {
    }

#endregion

#region Node Copying

    private SetSubMatrixNode(NationalInstruments.Dfir.Diagram newParentDiagram, SetSubMatrixNode nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
    {
    }

    /// <inheritdoc />
    protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NodeCopyInfo copyInfo)
    {
        // The class declares no fields of its own, so nothing beyond the base copy is set here.
        return new SetSubMatrixNode((NationalInstruments.Dfir.Diagram)newParentNode, this, copyInfo) { };
    }

#endregion

#region Terminals

    public Terminal MatrixTerminal
    {
        get { return Terminals[0]; }
    }

    public Terminal OutputMatrixTerminal
    {
        get { return Terminals[1]; }
    }

    public Terminal GetInitialIndexTerminal(int chunk, int dimension)
    {
        Verifier.Verify(chunk, chunk >= 0 && chunk < NumberOfChunks, ExceptionGenerator.ArgumentOutOfRange, "chunk");
        Verifier.Verify(dimension, dimension >= 0 && dimension < NumberOfDimensions, ExceptionGenerator.ArgumentOutOfRange, "dimension");
        // A stride of two per dimension picks row start (offset 0) or column start (offset 2)
        // within the chunk. For example, chunk 1 with dimension 1 gives 1 + 5 + 2 = 8.
        return InputTerminals[FixedInputTerminalCount + (chunk * ChunkSize) + (dimension * NumberOfDimensions)];
    }

    public Terminal GetFinalIndexTerminal(int chunk, int dimension)
    {
        Verifier.Verify(chunk, chunk >= 0 && chunk < NumberOfChunks, ExceptionGenerator.ArgumentOutOfRange, "chunk");
        Verifier.Verify(dimension, dimension >= 0 && dimension < NumberOfDimensions, ExceptionGenerator.ArgumentOutOfRange, "dimension");
        // The end index sits right after its start, so the same example gives position 9, which is
        // the second chunk's column end.
        return InputTerminals[FixedInputTerminalCount + (chunk * ChunkSize) + (dimension * NumberOfDimensions) + 1];
    }

    public Terminal GetNewSubMatrixTerminal(int chunk)
    {
        // Offset 4 within the chunk is the new-value input, so chunk 0 maps to input position 5.
        return InputTerminals[FixedInputTerminalCount + (chunk * ChunkSize) + NumberOfIndicesPerChunk];
    }

    public int NumberOfGrowableInputs
    {
        // Counts every chunk terminal rather than chunks: one chunk gives 7 terminals and a result
        // of 5.
        get { return Terminals.Count - (FixedInputTerminalCount + FixedOutputTerminalCount); }
    }

    public int NumberOfChunks
    {
        // Uses integer division by the chunk size. With one chunk there are 6 inputs, giving (6 -
        // 1) / 5 = 1.
        get { return (InputTerminals.Count - FixedInputTerminalCount) / ChunkSize; }
    }

    protected override string GetTerminalNameByIndex(int index)
    {
        return Terminals[index].Name;
    }

#endregion

    /// <summary>
    /// Set the element type of the matrix and inputs to match the widest input.
    /// </summary>
    /// <param name="widestInputType">The widest of the input types.</param>
    private void UpdateNodeTerminalsType(ValriTor widestInputType)
    {
        // Update the type of the matrix terminal
        if (!MatrixTerminal.DataType.GetElementType().Equals(widestInputType))
        {
            // The matrix is rebuilt only when its element type differs, so a matching type is kept
            // as it is. The rebuilt type is always rank 2.
            MatrixTerminal.DataType = widestInputType.MakeArray(NumberOfDimensions);
        }

        // Only the new-value input of each chunk is retyped here, because DoTypePropagationAsync
        // has already fixed the index inputs to Int32.
        for (int index = 0; index < NumberOfChunks; index++)
        {
            Terminal subMatrixTerminal = GetNewSubMatrixTerminal(index);

            var terminalType = subMatrixTerminal.DataType;
            // Type Matching: If the input terminal is numeric, set the element type of the input terminal to the element type of the matrix.
            if (terminalType.IsNumeric())
            {
                subMatrixTerminal.DataType = widestInputType;
            }
            // Type Matching: If the input terminal is an array, change the element type of the array to
            // the element type of the matrix if it's a numeric 2D array, otherwise set the input terminal
            // to the element type of the matrix.
            else if (terminalType.IsArray())
            {
                // A 1D double array, for instance, fails the rank test and becomes a scalar of the
                // widest type.
                if ((terminalType.GetRank() != NumberOfDimensions) || !terminalType.GetElementType().IsNumeric())
                {
                    subMatrixTerminal.DataType = widestInputType;
                }
                else
                {
                    subMatrixTerminal.DataType = widestInputType.MakeArray(NumberOfDimensions);
                }
            }
            // Otherwise, the connected terminal is a cluster or cluster array, it's invalid, set the 
            // input terminal's element type to the element type of the matrix.
            else
            {
                subMatrixTerminal.DataType = widestInputType;
            }
        }
    }

#region Factory

    /// <summary>
    /// Creates a new instance of SetSubMatrixNode.
    /// </summary>
    /// <param name="parentDiagram">The diagram to contain the new node.</param>
    public static SetSubMatrixNode Create(NationalInstruments.Dfir.Diagram parentDiagram, int numberOfInputs)
    {
        return new SetSubMatrixNode(parentDiagram, numberOfInputs);
    }

#endregion

#region Decomposition

    /// <inheritdoc />
    public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
    {
        return DecomposeStrategy.Execution;
    }

    /// <inheritdoc />
    public override Task DecomposeAsync(NationalInstruments.Dfir.Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
    {
        // The legacy node gets exactly as many terminals as this node, so the loop below can pair
        // them by position.
        NationalInstruments.NativeTarget.Compiler.Dfir.LegacyNode lvNode = NationalInstruments.NativeTarget.Compiler.Dfir.LegacyNode.Create(
            diagram,
            "replaceArraySubset",
            "repAry",
            RuntimeBehavior.IsFunctional(),
            false,
            Terminals.Count);
        for (int i = 0; i < Terminals.Count; i++)
        {
            Terminal iTerm = lvNode.Terminals[i];
            iTerm.DataType = Terminals[i].DataType;
            iTerm.Direction = Terminals[i].Direction;
            // Records that terminal i of this node corresponds to terminal i of the legacy node,
            // after copying its type and direction.
            terminalAssociator.AssociateTerminalByIndex(i, iTerm);
        }

        // Both attributes are set to true on every decomposition, because nothing in this node
        // varies them.
        lvNode.Attributes.Add(new KeyValuePair<string, object>("diag", true));
        lvNode.Attributes.Add(new KeyValuePair<string, object>("ele", true));

        return AsyncHelpers.CompletedTask;
    }

#endregion

#region Type Propagation

    /// <inheritdoc />
    public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
        // Check first input terminal
        SemanticAnalysisTools.TestRequiredTerminalConnected(MatrixTerminal);
        // Types are pulled after the required-connection check, so the matrix type tested below
        // comes from the wired source.
        SemanticAnalysisTools.PullInputTypes(node);

        // An unconnected matrix, or one that is not a rank-2 numeric array, is reset to a 2D
        // double array. This means later steps always see a 2D matrix.
        if (!(MatrixTerminal.DataType.IsArrayOfType(t => t.IsNumeric(), NumberOfDimensions) && MatrixTerminal.IsConnected))
        {
            MatrixTerminal.DataType = PFTypes.DoubleArray2D;
        }

        // Complex detection starts from the matrix and is then widened by each connected new-value
        // input. Unconnected new-value inputs do not count.
        bool containsComplex = MatrixTerminal.DataType.IsOrContains(t => t.IsComplex());

        for (int index = 0; index < NumberOfChunks; index++)
        {
            Terminal initRowIndex = GetInitialIndexTerminal(index, 0);
            Terminal endRowIndex = GetFinalIndexTerminal(index, 0);
            Terminal initColIndex = GetInitialIndexTerminal(index, 1);
            Terminal endColIndex = GetFinalIndexTerminal(index, 1);
            Terminal newSubMatrix = GetNewSubMatrixTerminal(index);

            SemanticAnalysisTools.TestRecommendedTerminalConnected(initRowIndex);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(endRowIndex);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(initColIndex);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(endColIndex);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(newSubMatrix);

            // The index inputs are forced to Int32, whatever type was wired to them.
            initRowIndex.DataType = PFTypes.Int32;
            endRowIndex.DataType = PFTypes.Int32;
            initColIndex.DataType = PFTypes.Int32;
            endColIndex.DataType = PFTypes.Int32;
            if (newSubMatrix.IsConnected)
            {
                containsComplex |= newSubMatrix.DataType.IsOrContains(t => t.IsComplex());
            }
        }

        // There are only two outcomes: complex-double if any complex type was found, otherwise
        // double.
        ValriTor widestInputType = containsComplex ? PFTypes.ComplexDouble : PFTypes.Double;
        UpdateNodeTerminalsType(widestInputType);
        // This must follow UpdateNodeTerminalsType, which may replace the matrix type, so that the
        // output mirrors the final input type.
        OutputMatrixTerminal.DataType = MatrixTerminal.DataType;

        return AsyncHelpers.CompletedTask;
    }

#endregion
}
}
