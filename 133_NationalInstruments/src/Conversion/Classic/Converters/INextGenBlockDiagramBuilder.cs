using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.SourceModel;
using NI = NationalInstruments;
using NationalInstruments.VI.SourceModel;
using Loop = NationalInstruments.VI.SourceModel.Loop;
using LoopTunnel = NationalInstruments.VI.SourceModel.LoopTunnel;
using IRankAdaptiveNode = NationalInstruments.VI.SourceModel.IRankAdaptiveNode;
using CommonModel = NationalInstruments.CommonModel;
using SourceModel = NationalInstruments.SourceModel;
using NationalInstruments.Core;
using System.Drawing;
using Microsoft.Win32;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.MocCommon.SourceModel;
using RightShiftRegister = NationalInstruments.VI.SourceModel.RightShiftRegister;
using LeftShiftRegister = NationalInstruments.VI.SourceModel.LeftShiftRegister;

namespace NationalInstruments.Conversion.Classic.Converters
{
    #region Interfaces
    /// <summary>
    /// Transformation to next gen blockdiagram content.
    /// </summary>
    public interface INextGenBlockDiagramBuilder
    {
        /// <summary>
        /// Sets the concatenateInputs property of the specified 
        /// build array
        /// </summary>
        /// <param name="buildArray">build array to update</param>
        /// <param name="concatenateInputs">value to use</param>
        void SetArrayBuilderConcatenateInputs(BuildArray buildArray, bool concatenateInputs);

        /// <summary>
        /// Called by the code gen lab after the nodes are first created.
        /// </summary>
        /// <param name="currentGenCompoundArithmetic">Classic compound arithmetic node</param>
        /// <param name="nextGenGrowableArithmeticNode">Growable Arithmetic version of the function to translate the inverted terminal list to</param>
        void SetCompoundArithmeticInvertedTerminals(ICompoundArithmetic currentGenCompoundArithmetic,
          GrowableArithmeticNode nextGenGrowableArithmeticNode);

        /// <summary>
        /// Called by the code gen lab after the nodes are first created allowing the setting of
        /// growable terminals that default to 2. ie ConcatenateArrays
        /// </summary>
        /// <param name="growableNode">Node that supports a variable number of chunks</param>
        /// <param name="chunkCount">chunkCount in new guy</param>
        void SetGrowableNodeChunkCount(IVerticalGrowNode growableNode, int chunkCount);

        /// <summary>
        /// Called by the code gen lab after the nodes are first created allowing the setting of
        /// rank adaptive terminals that default to 2. ie BundleArrayElements
        /// </summary>
        /// <param name="rankAdaptiveNode">Node that supports a variable number of chunks</param>
        /// <param name="rank">rank in new guy</param>
        void SetRankAdaptiveNodeRank(IRankAdaptiveNode rankAdaptiveNode, int rank);

        /// <summary>
        /// Set the position on the specified diagram element
        /// and potentially adjust terminals
        /// </summary>
        /// <param name="node">element to set position on</param>
        /// <param name="position">position to use</param>
        void SetNodePosition(NationalInstruments.SourceModel.Node node, Rectangle position);

        /// <summary>
        /// Set the size on the specified diagram element
        /// </summary>
        /// <param name="node">element to set position on</param>
        /// <param name="bounds">bounds to use for the size</param>
        void SetNodeSize(NationalInstruments.SourceModel.Node node, Rectangle bounds);

        /// <summary>
        /// Sets the stop if true property of the next gen loop condition
        /// </summary>
        /// <param name="condition">Condition to set it on</param>
        /// <param name="stopIfTrue">Whether the condition should stop if it's true</param>
        void SetLoopConditionStopIfTrue(LoopCondition condition, bool stopIfTrue);

        /// <summary>
        /// Adds a Right Shift Register to the next-gen loop borders.
        /// </summary>
        /// <returns>A TerminalPair (input and output space) for this shiftregister</returns>
        RightShiftRegister MakeLoopShiftRegisters(Loop ngloop);

        /// <summary>
        /// Sets the top coordinate of the right shift register
        /// </summary>
        /// <param name="rightShiftRegister">Shift register to set the top on</param>
        /// <param name="top">Top coordinate</param>
        void SetShiftRegisterTop(RightShiftRegister rightShiftRegister, int top);

        /// <summary>
        /// Adds a shift register history to the left input as a Shift Register (prior iteration value).
        /// This is intended to be added to existing Right shift registers having History greater than 1.
        /// i.e. you would have a leftInput and an OutputSpace and RightShiftRegister. For each History
        /// you add here would be one more LeftShiftRegister. Note: This function will set History for you.
        /// ie. History = 1 means there's one LeftShiftRegister.
        /// </summary>
        /// <param name="leftShiftRegister">Left shift register to create history for</param>
        /// <returns>A TerminalPair (input and output space) for this shiftregister</returns>
        TerminalPair AddShiftRegisterHistory(LeftShiftRegister leftShiftRegister);

        /// <summary>
        /// Alters the vertical position given the specified value
        /// for a poser.
        /// </summary>
        /// <param name="writePoser">element to resize</param>
        /// <param name="top">value to use as the top coordinate</param>
        void SetPoserTop(IWritePoser writePoser, int top);

        /// <summary>
        /// Creates a post-3rd gen DataValueReferenceWritePosers.
        /// </summary>
        /// <param name="inPlaceElementStructure">Structure to add two poser to(for write)</param>
        /// <returns>New DataValueReferenceWritePoser.</returns>
        DataValueReferenceWritePoser MakeDataValueReferencePosers(InPlaceElementStructure inPlaceElementStructure);

        /// <summary>
        /// Creates a post-3rd gen ArrayIndexReplaceWritePosers.
        /// </summary>
        /// <param name="inPlaceElementStructure">Structure to add two poser to(for write)</param>
        /// <returns>New ArrayIndexReplaceWritePoser.</returns>
        ArrayIndexReplaceWritePoser MakeArrayIndexReplacePosers(InPlaceElementStructure inPlaceElementStructure);

        /// <summary>
        /// Creates a post-3rd gen UnbundleBundleWritePosers.
        /// </summary>
        /// <param name="inPlaceElementStructure">Structure to add two poser to(for write)</param>
        /// <returns>New UnbundleBundleWritePoser.</returns>
        UnbundleBundleWritePoser MakeUnbundleBundlePosers(InPlaceElementStructure inPlaceElementStructure);

        /// <summary>
        /// Sets the UseDefaultIfUnwired property on the given caseTunnel element
        /// </summary>
        /// <param name="caseTunnel">case tunnel to set the property on</param>
        /// <param name="useDefaultIfUnwired">value to use</param>
        void SetCaseTunnelUseDefaultIfUnwired(CaseTunnel caseTunnel, bool useDefaultIfUnwired);

        /// <summary>
        /// Sets the UseDefaultIfUnwired property on the given disableTunnel element
        /// </summary>
        /// <param name="disableTunnel">disable tunnel to set the property on</param>
        /// <param name="useDefaultIfUnwired">value to use</param>
        void SetDisableTunnelUseDefaultIfUnwired(DisableTunnel disableTunnel, bool useDefaultIfUnwired);

        /// <summary>
        /// Sets the AutoIndexing property on the given loop tunnel element
        /// </summary>
        /// <param name="loopTunnel">Loop tunnel to set the property on</param>
        /// <param name="autoIndexing">value to use</param>
        void SetLoopTunnelAutoIndexing(LoopTunnel loopTunnel, bool autoIndexing);

        /// <summary>
        /// Sets the Conditional property on the given loop tunnel element
        /// </summary>
        /// <param name="nextGenTunnel">Loop tunnel to set the property on</param>
        /// <param name="isConditional">value to use</param>
        void SetLoopTunnelConditional(LoopTunnel nextGenTunnel, bool isConditional);

        /// <summary>
        /// Sets the Concatenating property on the given loop tunnel element
        /// </summary>
        /// <param name="nextGenTunnel">Loop tunnel to set the property on</param>
        /// <param name="isConcatenating">value to use</param>
        void SetLoopTunnelConcatenating(LoopTunnel nextGenTunnel, bool isConcatenating);

        /// <summary>
        /// Set the compare aggregates on the NG node
        /// </summary>
        /// <param name="comparisonModeNode">The NG node to set the property on</param>
        /// <param name="mode">The mode as defined by the classic compare aggregates</param>
        void SetComparisonNodeCompareAggregates(IComparisonModeProperty comparisonModeNode, ComparisonMode mode);
    }
    #endregion
}
