/*
 * Defines a diagram node that takes a numeric matrix and a chosen number of row, column and value
 * input groups, and produces an output matrix. Construction lays out the terminals in a fixed
 * order: matrix input, output matrix, then three inputs per group. The index accessors depend on
 * that order. Type propagation first settles the matrix type, forces row and column to Int32, and
 * picks Double or ComplexDouble as the widest element type. It then retypes the matrix and value
 * terminals, and the output copies the matrix type. At compile time the node decomposes into a
 * legacy node with matching terminals and a diag attribute set.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.Core;
namespace NationalInstruments.VI.Dfir
{
  // replace diagonal
  public sealed class SetMatrixDiagonalNode : PluginNode
  {
    #region class level constants

    /// <summary>
    /// Each group of three terminals (a chunk) holds a row index, a column index and a value; these
    /// counts turn a chunk number and a dimension into an input index.
    /// </summary>
    private const int FixedInputTerminalCount = 1;
    private const int FixedOutputTerminalCount = 1;
    private const int NumberOfDimensions = 2;
    private const int ChunkSize = 3; //rowIndex, colIndex, ElementInThatLocation

    #endregion

    #region construction and cloning

    /// <summary>
    /// Builds terminals in the order the accessors assume; numberOfElements must be at least 1, so
    /// 1 chunk gives 5 terminals and 3 chunks give 11. Matrices start as Double 2D and values as
    /// Double until type propagation retypes them.
    /// </summary>
    private static PluginNodeTerminalInfo GetTerminalInfo(int numberOfElements)
    {
      Verifier.Verify(numberOfElements, 0 < numberOfElements, ExceptionGenerator.ArgumentOutOfRange, "numberOfElements");
      List<CommonPluginNodeTerminalInfo> terminalInfoList = new List<CommonPluginNodeTerminalInfo>()
      {
        new CommonPluginNodeTerminalInfo() {DataType = PFTypes.DoubleArray2D, Direction = Direction.Input, Name = "matrix"},
        new CommonPluginNodeTerminalInfo() {DataType = PFTypes.DoubleArray2D, Direction = Direction.Output, Name = "output matrix"}
      };

      for (int elementIdx = 0; elementIdx < numberOfElements; elementIdx++)
      {
        terminalInfoList.Add(new CommonPluginNodeTerminalInfo() {DataType = PFTypes.Int32, Direction = Direction.Input, Name = $"row{elementIdx + 1}"});
        terminalInfoList.Add(new CommonPluginNodeTerminalInfo() {DataType = PFTypes.Int32, Direction = Direction.Input, Name = $"column{elementIdx + 1}"});
        terminalInfoList.Add(new CommonPluginNodeTerminalInfo() {DataType = PFTypes.Double, Direction = Direction.Input, Name = $"new diagonal{elementIdx + 1}"});
      }
      return new PluginNodeTerminalInfo(terminalInfoList);
    }

    private SetMatrixDiagonalNode(Diagram parentDiagram, int numberOfInputs)
      : base(parentDiagram, GetTerminalInfo(numberOfInputs))
    {
    }

    /// <summary>
    /// Used by CopyNodeInto; the terminals come from the base copy, not from GetTerminalInfo.
    /// </summary>
    private SetMatrixDiagonalNode(Diagram newParentDiagram, SetMatrixDiagonalNode nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram, nodeToCopy, copyInfo)
    {
    }

    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      return new SetMatrixDiagonalNode((Diagram)newParentNode, this, copyInfo);
    }

    #endregion

    #region public members

    /// <summary>
    /// The matrix input is the first terminal and the output matrix the second, matching
    /// GetTerminalInfo.
    /// </summary>
    public Terminal MatrixTerminal => Terminals[0];
    public Terminal OutputMatrixTerminal => Terminals[1];

    public Terminal GetIndexTerminal(int chunk, int dimension)
    {
      Verifier.Verify(chunk, (0 <= chunk) && (chunk < NumberOfChunks), ExceptionGenerator.ArgumentOutOfRange, nameof(chunk));
      Verifier.Verify(dimension, (0 <= dimension) && (dimension < NumberOfDimensions), ExceptionGenerator.ArgumentOutOfRange, nameof(dimension));
      // Skips the matrix input, then steps three per chunk, with dimension 0 for row and 1 for
      // column; chunk 2, dimension 1 gives 1 + 6 + 1 = 8.
      return InputTerminals[FixedInputTerminalCount + chunk * ChunkSize + dimension];
    }

    public Terminal GetDiagonalTerminalInChunk(int chunk)
    {
      // Offset 2 picks the value that follows the chunk's row and column; chunk 1 gives 1 + 3 + 2
      // = 6.
      return InputTerminals[FixedInputTerminalCount + chunk * ChunkSize + 2];
    }

    /// <summary>
    /// Both counts leave out the two matrix terminals: with 2 chunks there are 8 terminals, so 6
    /// growable inputs and (7 - 1) / 3 = 2 chunks.
    /// </summary>
    public int NumberOfGrowableInputs => Terminals.Count - FixedInputTerminalCount - FixedOutputTerminalCount;
    public int NumberOfChunks => (InputTerminals.Count - FixedInputTerminalCount) / ChunkSize;

    #endregion

    #region protected members

    protected override string GetTerminalNameByIndex(int index)
    {
      return Terminals[index].Name;
    }

    #endregion

    #region private members

    /// <summary>
    /// Retypes the matrix and every value terminal to the widest element type chosen in type
    /// propagation, which has already made the matrix a numeric 2D array.
    /// </summary>
    private void UpdateNodeTerminalsType(ValriTor widestInputType)
    {
      // Only the element type is compared: a Double 2D matrix stays as is when the widest type is
      // Double, while an Int32 2D matrix becomes Double 2D.
      if (!MatrixTerminal.DataType.GetElementType().Equals(widestInputType))
      {
        MatrixTerminal.DataType = widestInputType.MakeArray(2);
      }
      for (int elementIdx = 0; elementIdx < NumberOfChunks; elementIdx++)
      {
        Terminal diagonalTerminalInChunk = GetDiagonalTerminalInChunk(elementIdx);
        ValriTor elementDataType = diagonalTerminalInChunk.DataType;
        // Non-numeric values, scalars and arrays of rank above 2 become a single widest-typed
        // scalar; only numeric 1D and 2D arrays keep their rank, with the widest element type.
        if (!elementDataType.GetElementTypeIfArray().IsNumeric())
        {
          diagonalTerminalInChunk.DataType = widestInputType;
        }
        else if ((!elementDataType.IsArray()) || (elementDataType.GetRank() > 2))
        {
          diagonalTerminalInChunk.DataType = widestInputType;   // Only replaces one diagonal elment.
        }
        else
        {
          diagonalTerminalInChunk.DataType = widestInputType.MakeArray(diagonalTerminalInChunk.DataType.GetRank());
        }
      }
    }

    #endregion
    #region Public static members

    public static SetMatrixDiagonalNode Create(Diagram parentDiagram, int numberOfInputs)
    {
      return new SetMatrixDiagonalNode(parentDiagram, numberOfInputs);
    }

    #endregion

    #region IHasPluginDecomposer implementation

    public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
    {
      // Decomposition happens at compile time, into the legacy node that DecomposeAsync builds.
      return DecomposeStrategy.OnCompile;
    }

    public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
    {
      Diagram decomposeDiagram = diagram;
      const string opName = "replaceArraySubset";
      const string opIds = "repAry";
      bool addSemantics = RuntimeBehaviorFlagsHelper.IsFunctional(RuntimeBehavior);
      bool showAsFunctionCall = false;
      // The legacy node gets as many terminals as this node, so the loop below can pair them one
      // to one by index.
      LegacyNode node = LegacyNode.Create(decomposeDiagram, opName, opIds, addSemantics, showAsFunctionCall, Terminals.Count);

      // Hook up input
      for (int dfirTerminalIdx = 0; dfirTerminalIdx < Terminals.Count; dfirTerminalIdx++)
      {
        var nodeTerm = node.Terminals[dfirTerminalIdx];
        nodeTerm.DataType = Terminals[dfirTerminalIdx].DataType;
        nodeTerm.Direction = Terminals[dfirTerminalIdx].Direction;
        // Associating by the same index lets wires on this node's terminal carry over to the
        // matching legacy terminal.
        terminalAssociator.AssociateTerminalByIndex(dfirTerminalIdx, nodeTerm);
      }
      // Besides the copied terminals, the only settings given to the legacy node are diag set to
      // true and ele set to false.
      node.Attributes.Add(new KeyValuePair<string, object>("diag", true));
      node.Attributes.Add(new KeyValuePair<string, object>("ele", false));

      return AsyncHelpers.CompletedTask;
    }
    #endregion

    #region ISemanticAnalysisEvaluator

    public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
      // Input types are pulled first because the matrix check below reads them; anything but a
      // numeric 2D array is replaced by Double 2D.
      SemanticAnalysisTools.TestRequiredTerminalConnected(MatrixTerminal);
      SemanticAnalysisTools.PullInputTypes(node);
      if (!MatrixTerminal.DataType.IsArray() || MatrixTerminal.DataType.GetRank() != 2 || !MatrixTerminal.DataType.GetElementType().IsNumeric())
      {
        MatrixTerminal.DataType = PFTypes.DoubleArray2D;
      }

      // The matrix and each connected value terminal can make the result complex; unconnected
      // value terminals are ignored, and row and column are always Int32.
      bool widestIsComplex = MatrixTerminal.DataType.IsOrContains(t => t.IsComplex());
      for (int elementIdx = 0; elementIdx < NumberOfChunks; elementIdx++)
      {
        Terminal rowTerminal = GetIndexTerminal(elementIdx, 0);
        Terminal colTerminal = GetIndexTerminal(elementIdx, 1);
        Terminal diagonalTerminal = GetDiagonalTerminalInChunk(elementIdx);
        SemanticAnalysisTools.TestRecommendedTerminalConnected(rowTerminal);
        SemanticAnalysisTools.TestRecommendedTerminalConnected(colTerminal);
        SemanticAnalysisTools.TestRecommendedTerminalConnected(diagonalTerminal);
        rowTerminal.DataType = PFTypes.Int32;
        colTerminal.DataType = PFTypes.Int32;
        if (diagonalTerminal.IsConnected)
        {
          widestIsComplex |= diagonalTerminal.DataType.IsOrContains(t => t.IsComplex());
        }
      }

      // The widest type is either Double or ComplexDouble: an Int32 matrix with a complex value
      // wired in makes the matrix ComplexDouble 2D.
      ValriTor widestNumericInElementDiagonal = PFTypes.Double;
      if (widestIsComplex) widestNumericInElementDiagonal = PFTypes.ComplexDouble;

      UpdateNodeTerminalsType(widestNumericInElementDiagonal);
      // Set after UpdateNodeTerminalsType because that call may retype the matrix, and the output
      // must match it.
      OutputMatrixTerminal.DataType = MatrixTerminal.DataType;

      return AsyncHelpers.CompletedTask;
    }
    #endregion
  }
}
