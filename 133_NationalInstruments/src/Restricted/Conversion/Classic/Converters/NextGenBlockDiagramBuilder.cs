using System.Drawing;
using System.Linq;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using IRankAdaptiveNode = NationalInstruments.VI.SourceModel.IRankAdaptiveNode;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters;

/// <summary>
/// This class has no Conversion Intelligence. It is literally a 1:1 map between Conversion calls and NextGen API calls.
/// </summary>
internal class NextGenBlockDiagramBuilder : INextGenBlockDiagramBuilder
{
    #region VI Node Methods

    /// <summary>
    /// Sets the ConcatenateInputsIsRequested property on a VI.SourceModel.BuildAarray.
    /// </summary>
    /// <remarks>NOT in sync with the NextGen SourceModel.</remarks>
    /// <param name="buildArray">the target VI.SourceModel.BuildAarray</param>
    /// <param name="concatenateInputs">the value to set ConcatenateInputsIsRequested to</param>
    public void SetArrayBuilderConcatenateInputs(BuildArray buildArray, bool concatenateInputs)
    {
        buildArray.ConcatenateInputsIsRequested = concatenateInputs;
    }

    /// <summary>
    /// Sets the slot invert properties on a GrowableArithmeticNode.
    /// </summary>
    /// <param name="currentGenCompoundArithmetic">The ICompoundArithmetic currently being converted.</param>
    /// <param name="nextGenGrowableArithmeticNode">The GrowableArithmeticNode that is being configured to match currentGenCompoundArithmetic</param>
    public void SetCompoundArithmeticInvertedTerminals(ICompoundArithmetic currentGenCompoundArithmetic,
        GrowableArithmeticNode nextGenGrowableArithmeticNode)
    {
        // The output invert flag is copied first; the inputs follow below.
        nextGenGrowableArithmeticNode.OutputTerminal.Inverted = currentGenCompoundArithmetic.InvertedOutput;

        // Inputs pair by position; an index outside the classic array throws if the new node has
        // more invertible inputs.
        bool[] invertedInputs = currentGenCompoundArithmetic.InvertedInputs.ToArray();
        int inputIndex = 0;
        foreach (var terminal in nextGenGrowableArithmeticNode.InvertibleInputTerminals)
        {
            terminal.Inverted = invertedInputs[inputIndex];
            ++inputIndex;
        }
    }

    /// <summary>
    /// Sets the number of chunks for a growable node
    /// </summary>
    /// <param name="growableNode">The IVerticalGrowNode to configure</param>
    /// <param name="chunkCount">The value to set the number of vertical chunks to.</param>
    public void SetGrowableNodeChunkCount(IVerticalGrowNode growableNode, int chunkCount)
    {
        growableNode.SetVerticalChunkCount(chunkCount);
    }

    /// <summary>
    /// Sets the number of dimensions for a rank adaptive node
    /// </summary>
    /// <param name="rankAdaptiveNode">The IRankAdaptiveNode to configure</param>
    /// <param name="rank">The value to set the ranks to.</param>
    public void SetRankAdaptiveNodeRank(IRankAdaptiveNode rankAdaptiveNode, int rank)
    {
        rankAdaptiveNode.Rank = rank;
    }

    public void SetNodePosition(Node node, Rectangle position)
    {
        // Positions snap to the diagram grid; sizes below do not.
        node.Top = StockDiagramGeometries.CoerceToGrid(position.Top);
        node.Left = StockDiagramGeometries.CoerceToGrid(position.Left);
    }

    public void SetNodeSize(Node node, Rectangle bounds)
    {
        // Each dimension is clamped to at least the node's minimum size.
        node.Width = bounds.Width > node.MinimumSize.Width ?
            bounds.Width : node.MinimumSize.Width;
        node.Height = bounds.Height > node.MinimumSize.Height ?
            bounds.Height : node.MinimumSize.Height;
    }

    #endregion

    #region Loop Node Methods

    public void SetLoopConditionStopIfTrue(LoopCondition condition, bool stopIfTrue)
    {
        // True maps to stop, false to continue.
        condition.LoopConditionMode = stopIfTrue ? LoopConditionMode.StopIfTrue : LoopConditionMode.ContinueIfTrue;
    }

    public RightShiftRegister MakeLoopShiftRegisters(Loop loop)
    {
        return loop.MakeShiftRegisters();
    }

    public void SetShiftRegisterTop(RightShiftRegister rightShiftRegister, int top)
    {
        rightShiftRegister.Top = StockDiagramGeometries.CoerceToGrid(top);
    }

    public TerminalPair AddShiftRegisterHistory(LeftShiftRegister leftShiftRegister)
    {
        return leftShiftRegister.AddHistory();
    }

    #endregion

    public DataValueReferenceWritePoser MakeDataValueReferencePosers(InPlaceElementStructure
                                                                      inPlaceElementStructure)
    {
        return inPlaceElementStructure.MakeDataValueReferenceReadWritePosers();
    }

    public ArrayIndexReplaceWritePoser MakeArrayIndexReplacePosers(InPlaceElementStructure
                                                                      inPlaceElementStructure)
    {
        return inPlaceElementStructure.MakeArrayIndexReplaceReadWritePosers();
    }

    public UnbundleBundleWritePoser MakeUnbundleBundlePosers(InPlaceElementStructure inPlaceElementStructure)
    {
        return inPlaceElementStructure.MakeUnbundleBundleReadWritePosers();
    }

    public void SetPoserTop(IWritePoser writePoser, int top)
    {
        BorderNode borderNode;
        // Read and write posers move together to one top so the pair stays aligned. Neither is
        // snapped to the grid, unlike shift registers.
        if ((borderNode = writePoser as BorderNode) != null)
        {
            borderNode.Top = top;
            ((BorderNode)writePoser.ReadPoser).Top = top;
        }
        else
        {
            // A poser that is neither a BorderNode nor a Node gives null here, and the next line
            // throws.
            Node poserNode = writePoser as Node;
            poserNode.Top = top;
            ((Node)writePoser.ReadPoser).Top = top;
        }
    }

    #region Tunnel Methods

    public void SetCaseTunnelUseDefaultIfUnwired(CaseTunnel caseTunnel, bool useDefaultIfUnwired)
    {
        // Only the default false is supported; asking for use-default throws.
        if (useDefaultIfUnwired)
        {
            throw new System.NotImplementedException("Conditional terminal not implemented.");
        }
    }

    public void SetDisableTunnelUseDefaultIfUnwired(DisableTunnel disableTunnel, bool useDefaultIfUnwired)
    {
        if (useDefaultIfUnwired)
        {
            throw new System.NotImplementedException("Conditional terminal not implemented.");
        }
    }

    public void SetLoopTunnelAutoIndexing(LoopTunnel loopTunnel, bool autoIndexing)
    {
        loopTunnel.AutoIndex = autoIndexing;
    }

    public void SetLoopTunnelConditional(LoopTunnel loopTunnel, bool isConditional)
    {
        loopTunnel.IsConditional = isConditional;
    }

    public void SetLoopTunnelConcatenating(LoopTunnel loopTunnel, bool isConcatenating)
    {
        loopTunnel.Concatenating = isConcatenating;
    }

    #endregion

    public void SetComparisonNodeCompareAggregates(IComparisonModeProperty comparisonModeNode, ComparisonMode mode)
    {
        comparisonModeNode.ComparisonMode = mode;
    }
}
