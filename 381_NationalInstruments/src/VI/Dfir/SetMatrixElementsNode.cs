/*
 * Defines a diagram node that replaces matrix elements, given a matrix input and a chosen number
 * of row, column and value input groups. The terminals follow the same fixed order as the diagonal
 * node: matrix, output matrix, then three inputs per group. Type propagation settles the matrix as
 * a numeric 2D array and lets each index be an Int32 scalar or a 1D Int32 array. It then chooses
 * Double or ComplexDouble as the widest element type and retypes the matrix and value terminals.
 * The output matrix copies the final matrix type.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Dfir
{
  // replace elements
  public sealed class SetMatrixElementsNode : PluginNode
  {
    #region class level constants

    /// <summary>
    /// Each chunk of three input terminals holds a row index, a column index and a new element; the
    /// index helpers use these counts.
    /// </summary>
    private const int FixedInputTerminalCount = 1;
    private const int FixedOutputTerminalCount = 1;
    private const int ChunkSize = 3;
    private const int NumberOfDimensions = 2;
    #endregion

    #region construction and cloning

    /// <summary>
    /// Terminal order must match the accessors; at least one chunk is required, so 2 chunks give 2
    /// + 6 = 8 terminals.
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
        terminalInfoList.Add(new CommonPluginNodeTerminalInfo() {DataType = PFTypes.Double, Direction = Direction.Input, Name = $"new element{elementIdx + 1}"});
      }
      return new PluginNodeTerminalInfo(terminalInfoList);
    }

    private SetMatrixElementsNode(Diagram parentDiagram, int numberOfInputs)
      : base(parentDiagram, GetTerminalInfo(numberOfInputs))
    {
    }

    /// <summary>
    /// Used by CopyNodeInto; the terminals come from the base copy rather than from
    /// GetTerminalInfo.
    /// </summary>
    private SetMatrixElementsNode(Diagram newParentDiagram, SetMatrixElementsNode nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram, nodeToCopy, copyInfo)
    {
    }

    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      return new SetMatrixElementsNode((Diagram)newParentNode, this, copyInfo);
    }

    #endregion

    #region public members

    public Terminal MatrixTerminal => Terminals[0];
    public Terminal OutputMatrixTerminal => Terminals[1];

    public Terminal GetIndexTerminal(int chunk, int dimension)
    {
      Verifier.Verify(chunk, (0 <= chunk) && (chunk < NumberOfChunks), ExceptionGenerator.ArgumentOutOfRange, nameof(chunk));
      Verifier.Verify(dimension, (0 <= dimension) && (dimension < NumberOfDimensions), ExceptionGenerator.ArgumentOutOfRange, nameof(dimension));
      // Skips the matrix input and steps three per chunk, with dimension 0 for row and 1 for
      // column; chunk 1, dimension 0 gives 1 + 3 + 0 = 4.
      return InputTerminals[FixedInputTerminalCount + chunk * ChunkSize + dimension];
    }

    public Terminal GetNewElementTerminal(int chunk)
    {
      Verifier.Verify(chunk, (0 <= chunk) && (chunk < NumberOfChunks), ExceptionGenerator.ArgumentOutOfRange, nameof(chunk));
      // The new element sits after the chunk's two indexes, so chunk 0 gives input 3.
      return InputTerminals[FixedInputTerminalCount + chunk * ChunkSize + 2];
    }

    public int NumberOfGrowableInputs => Terminals.Count - FixedInputTerminalCount - FixedOutputTerminalCount;
    /// <summary>
    /// Counts exclude the two matrix terminals; with 3 chunks, 11 terminals give 9 growable inputs
    /// and (10 - 1) / 3 = 3 chunks.
    /// </summary>
    public int NumberOfChunks => (InputTerminals.Count - FixedInputTerminalCount) / ChunkSize;

    #endregion

    #region private members

    /// <summary>
    /// Called after type propagation has made the matrix a numeric 2D array; the matrix element
    /// type is switched to the widest type only when it differs.
    /// </summary>
    private void UpdateNodeTerminalsType(ValriTor widestInputType)
    {
      if (!MatrixTerminal.DataType.GetElementType().Equals(widestInputType))
      {
        MatrixTerminal.DataType = widestInputType.MakeArray(2);
      }
      for (int elementIdx = 0; elementIdx < NumberOfChunks; elementIdx++)
      {
        Terminal newElementTerminal = GetNewElementTerminal(elementIdx);
        ValriTor elementDataType = newElementTerminal.DataType;
        // Only a numeric 2D array input keeps its shape, as a 2D array of the widest type;
        // non-numeric inputs, scalars, 1D arrays and higher ranks all become a widest-typed
        // scalar.
        if (!elementDataType.GetElementTypeIfArray().IsNumeric())
        {
          newElementTerminal.DataType = widestInputType;   // Only replaces one element.
        }
        else if ((elementDataType.IsArray()) && (elementDataType.GetRank() == 2))
        {
          newElementTerminal.DataType = widestInputType.MakeArray(newElementTerminal.DataType.GetRank());
        }
        else
        {
          newElementTerminal.DataType = widestInputType;   // Only replaces one element.
        }
      }
    }
    #endregion

    #region Public static members

    public static SetMatrixElementsNode Create(Diagram parentDiagram, int numberOfInputs)
    {
      return new SetMatrixElementsNode(parentDiagram, numberOfInputs);
    }
    #endregion

    #region IHasPluginDecomposer implementation

    public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
    {
      return DecomposeStrategy.AfterSemanticAnalysis;
    }

    public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
    {
      throw new NotSupportedException();
    }
    #endregion

    #region ISemanticAnalysisEvaluator

    public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
      SemanticAnalysisTools.TestRequiredTerminalConnected(MatrixTerminal);
      // Input types are pulled before the matrix check reads them; anything other than a numeric
      // 2D array becomes Double 2D.
      SemanticAnalysisTools.PullInputTypes(node);
      if (!MatrixTerminal.DataType.IsArray() || MatrixTerminal.DataType.GetRank() != 2 || !MatrixTerminal.DataType.GetElementType().IsNumeric())
      {
        MatrixTerminal.DataType = PFTypes.DoubleArray2D;
      }

      bool widestIsComplex = MatrixTerminal.DataType.IsOrContains(t => t.IsComplex());
      for (int elementIdx = 0; elementIdx < NumberOfChunks; elementIdx++)
      {
        for (int dimensionIdx = 0; dimensionIdx < NumberOfDimensions; dimensionIdx++)
        {
          Terminal indexTerminal = GetIndexTerminal(elementIdx, dimensionIdx);
          SemanticAnalysisTools.TestRecommendedTerminalConnected(indexTerminal);
          // A numeric 1D array index becomes an Int32 1D array; every other index type, including
          // a scalar or an unwired terminal, becomes an Int32 scalar.
          if (indexTerminal.DataType.IsArray() && indexTerminal.DataType.GetRank() == 1 && indexTerminal.DataType.GetElementType().IsNumeric())
          {
            indexTerminal.DataType = PFTypes.Int32Array1D;
          }
          else
          {
            indexTerminal.DataType = PFTypes.Int32;
          }
        }
        Terminal newElementTerminal = GetNewElementTerminal(elementIdx);
        SemanticAnalysisTools.TestRecommendedTerminalConnected(newElementTerminal);
        // Only connected new-element terminals can make the result complex, along with the matrix
        // itself.
        if (newElementTerminal.IsConnected)
        {
          widestIsComplex |= newElementTerminal.DataType.IsOrContains(t => t.IsComplex());
        }
      }

      // The widest type is Double unless something is complex: a Double matrix with a
      // ComplexDouble element wired in becomes ComplexDouble 2D.
      ValriTor widestNumericInElementTerminals = PFTypes.Double;
      if (widestIsComplex) widestNumericInElementTerminals = PFTypes.ComplexDouble;
      UpdateNodeTerminalsType(widestNumericInElementTerminals);
      // Set after UpdateNodeTerminalsType because that call may retype the matrix, and the output
      // has to mirror it.
      OutputMatrixTerminal.DataType = MatrixTerminal.DataType;

      return AsyncHelpers.CompletedTask;
    }
    #endregion
  }
}
