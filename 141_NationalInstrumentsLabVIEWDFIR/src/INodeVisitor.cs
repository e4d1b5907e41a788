using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.DFIR
{
	/// <summary>
    /// Provides the methods for visiting different category of nodes. Efficient Go-Of-Four visitor pattern.
    /// </summary>
    public interface INodeVisitor
    {
        #region Nodes

        /// <summary>
        /// Visits the ArrayIndexNode passed in.
        /// </summary>
        /// <param name="arrayIndexNode"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitArrayIndexNode(ArrayIndexNode arrayIndexNode);

        /// <summary>
        /// Visits the ArraySubsetNode passed in.
        /// </summary>
        /// <param name="arraySubsetNode"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitArraySubsetNode(ArraySubsetNode arraySubsetNode);

        /// <summary>
        /// Visits the BorderNode passed in.
        /// </summary>
        /// <param name="borderNode"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitBorderNode(BorderNode borderNode);

        /// <summary>
        /// Visits the BuildArrayNode passed in.
        /// </summary>
        /// <param name="buildArrayNode"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitBuildArrayNode(BuildArrayNode buildArrayNode);

        /// <summary>
        /// Visits the CaseSelector passed in.
        /// </summary>
        /// <param name="caseSelector"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitCaseSelector(CaseSelector caseSelector);

        /// <summary>
        /// Visits the CaseStructure passed in.
        /// </summary>
        /// <param name="caseStructure"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitCaseStructure(CaseStructure caseStructure);

        /// <summary>
        /// Visits the ClumpEnd passed in.
        /// </summary>
        /// <param name="clumpEnd"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitClumpEnd(ClumpEnd clumpEnd);

        /// <summary>
        /// Visits the ClumpStart passed in.
        /// </summary>
        /// <param name="clumpStart"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitClumpStart(ClumpStart clumpStart);

        /// <summary>
        /// Visits the ConcatenateNode passed in.
        /// </summary>
        /// <param name="concatenateNode"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitConcatenateNode(ConcatenateNode concatenateNode);

        /// <summary>
        /// Visits the Constant Node passed in.
        /// </summary>
        /// <param name="constant"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitConstant(Constant constant);

        /// <summary>
        /// Visits the DataAccessor passed in.
        /// </summary>
        /// <param name="dataAccessor"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitDataAccessor(DataAccessor dataAccessor);

        /// <summary>
        /// Visits the Decimate1DArrayNode passed in.
        /// </summary>
        /// <param name="decimateArrayNode"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitDecimate1DArrayNode(Decimate1DArrayNode decimateArrayNode);

        /// <summary>
        /// Visits the DeleteFromArrayNode passed in.
        /// </summary>
        /// <param name="deleteFromArrayNode"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitDeleteFromArrayNode(DeleteFromArrayNode deleteFromArrayNode);

        /// <summary>
        /// Visits the Diagram passed in.
        /// </summary>
        /// <param name="diagram"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitDiagram(Diagram diagram);

        /// <summary>
        /// Visits the FlatSequenceFrame passed in.
        /// </summary>
        /// <param name="flatSequenceFrame"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitFlatSequenceFrame(FlatSequenceFrame flatSequenceFrame);

        /// <summary>
        /// Visits the ForLoop passed in.
        /// </summary>
        /// <param name="forLoop"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitForLoop(ForLoop forLoop);

        /// <summary>
        /// Visits the FormatIntoStringNode passed in.
        /// </summary>
        /// <param name="formatIntoStringNode"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitFormatIntoStringNode(FormatIntoStringNode formatIntoStringNode);

        /// <summary>
        /// Visits the Frame passed in.
        /// </summary>
        /// <param name="frame"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitFrame(Frame frame);

        /// <summary>
        /// Visits the InitializeArrayNode passed in.
        /// </summary>
        /// <param name="initializeArrayNode"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitInitializeArrayNode(InitializeArrayNode initializeArrayNode);

        /// <summary>
        /// Visits the InsertIntoArrayNode passed in.
        /// </summary>
        /// <param name="insertIntoArrayNode"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitInsertIntoArrayNode(InsertIntoArrayNode insertIntoArrayNode);

        /// <summary>
        /// Visits the InterleaveArrayNode passed in.
        /// </summary>
        /// <param name="interleaveArrayNode"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitInterleaveArrayNode(InterleaveArrayNode interleaveArrayNode);

        /// <summary>
        /// Visits the LeftShiftRegister passed in.
        /// </summary>
        /// <param name="leftShiftRegister"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitLeftShiftRegister(LeftShiftRegister leftShiftRegister);

        /// <summary>
        /// Visits the Loop passed in.
        /// </summary>
        /// <param name="loop"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Loop", Justification = "TODO")]
        void VisitLoop(Loop loop);

        /// <summary>
        /// Visits the LoopCondition passed in.
        /// </summary>
        /// <param name="loopCondition"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitLoopCondition(LoopCondition loopCondition);

        /// <summary>
        /// Visits the LoopIndex passed in.
        /// </summary>
        /// <param name="loopIndex"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitLoopIndex(LoopIndex loopIndex);

        /// <summary>
        /// Visits the LoopMax passed in.
        /// </summary>
        /// <param name="loopMax"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitLoopMax(LoopMax loopMax);

        /// <summary>
        /// Visits the MethodCall passed in.
        /// </summary>
        /// <param name="methodCall"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitMethodCall(MethodCall methodCall);

        /// <summary>
        /// Visits the Node passed in.
        /// </summary>
        /// <param name="node"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitNode(Node node);

        /// <summary>
        /// Visits the PluginNode passed in.
        /// </summary>
        /// <param name="pluginNode"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitPluginNode(PluginNode pluginNode);

        /// <summary>
        /// Visits the Primitive passed in.
        /// </summary>
        /// <param name="primitive"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitPrimitive(Primitive primitive);

        /// <summary>
        /// Visits the ReshapeArrayNode passed in.
        /// </summary>
        /// <param name="reshapeArrayNode"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitReshapeArrayNode(ReshapeArrayNode reshapeArrayNode);

        /// <summary>
        /// Visits the ReplaceArraySubsetNode passed in.
        /// </summary>
        /// <param name="replaceArraySubsetNode"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitReplaceArraySubsetNode(ReplaceArraySubsetNode replaceArraySubsetNode);

        /// <summary>
        /// Visits the RightShiftRegister passed in.
        /// </summary>
        /// <param name="rightShiftRegister"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitRightShiftRegister(RightShiftRegister rightShiftRegister);

        /// <summary>
        /// Visits the ScanFromStringNode passed in.
        /// </summary>
        /// <param name="scanFromStringNode"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitScanFromStringNode(ScanFromStringNode scanFromStringNode);

        /// <summary>
        /// Visits the SiblingTunnel passed in.
        /// </summary>
        /// <param name="siblingTunnel"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitSiblingTunnel(SiblingTunnel siblingTunnel);

        /// <summary>
        /// Visits the Structure passed in.
        /// </summary>
        /// <param name="structure"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Structure", Justification = "TODO")]
        void VisitStructure(Structure structure);

        /// <summary>
        /// Visits the Tunnel passed in.
        /// </summary>
        /// <param name="tunnel"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitTunnel(Tunnel tunnel);

        /// <summary>
        /// Visits the VirtualInstrument passed in.
        /// </summary>
        /// <param name="virtualInstrument"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitVirtualInstrument(VirtualInstrument virtualInstrument);

        /// <summary>
        /// Visits the WhileLoop passed in.
        /// </summary>
        /// <param name="whileLoop"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitWhileLoop(WhileLoop whileLoop);

        /// <summary>
        /// Visits the Wire passed in.
        /// </summary>
        /// <param name="wire"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitWire(Wire wire);

        /// <summary>
        /// Visits the ConfigurableGlobal passed in.
        /// </summary>
        /// <param name="configurableGlobal"> The traversing logic will pass the node as the visit is moving through the graph.</param>
        void VisitConfigurableGlobal(ConfigurableGlobal configurableGlobal);

        #endregion
    } 
}
