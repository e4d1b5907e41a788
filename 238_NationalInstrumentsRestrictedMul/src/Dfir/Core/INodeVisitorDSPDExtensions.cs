/*
 * Extends the DFIR node visitor with one visit method for each multirate diagram node kind. A
 * visitor implementing it can then handle stream, sampling, Xilinx IP, lookup table, mux and
 * bit-level nodes alongside the base node types.
 */
using NationalInstruments.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// Implementers must supply every member of the base INodeVisitor as well as each visit method
    /// declared here.
    /// </summary>
    public interface INodeVisitorDSPDExtensions  : NationalInstruments.Dfir.INodeVisitor
    {
        void VisitUpsampleNode(UpsampleNode upsampleNode);

        void VisitStreamToArrayNode(StreamToArrayNode streamToArrayNode);

        void VisitArrayToStreamNode(ArrayToStreamNode arrayToStreamNode);

        void VisitDownsampleNode(DownsampleNode downsampleNode);

        void VisitDistributeStreamNode(DistributeStreamNode distributeStreamNode);

        void VisitInterleaveStreamNode(InterleaveStreamNode interleaveStreamNode);

        void VisitStreamSubsetNode(StreamSubsetNode streamSubsetNode);

        void VisitStreamMaxAndMinNode(StreamMaxAndMinNode streamMaxAndMinNode);

        void VisitBranchNode(BranchNode branchNode);

        void VisitDataProbeNode(DataProbeNode dataProbeNode);

        void VisitXilinxIpNode(XilinxIPNode xilinxIpNode);

        void VisitCounterNode(CounterNode counterNode);

        void VisitIndexStreamNode(IndexStreamNode indexStreamNode);

        void VisitLookupTableNode(LookupTableNode lookupTableNode);

        void VisitMuxNode(MuxNode muxNode);

        void VisitDisaggregateNode(DisaggregateNode disaggregateNode);

        void VisitAggregateNode(AggregateNode aggregateNode);

        void VisitBitSliceNode(BitSliceNode bitSliceNode);

        /// <summary>
        /// Unlike the other members, this takes the general NodeExtension type rather than one
        /// specific node class.
        /// </summary>
        void VisitNodeExtension(NodeExtension nodeExtension);
    }
}
