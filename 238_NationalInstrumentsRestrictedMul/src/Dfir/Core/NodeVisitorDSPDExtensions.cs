/*
 * Gives every multirate node kind a virtual visit method whose default forwards to
 * VisitNodeExtension and from there to the general VisitNode. A node's AcceptVisitor calls the
 * matching method only when the visitor implements INodeVisitorDSPDExtensions. A subclass
 * therefore overrides just the node kinds it handles, and the rest fall back to generic node
 * handling.
 */
using NationalInstruments.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
  public abstract class NodeVisitorDSPDExtensions : NodeVisitor, INodeVisitorDSPDExtensions, INodeVisitor
  {
    /// <summary>
    /// Like each method below, the cast to NodeExtension selects the shared fallback rather than a
    /// node-specific path.
    /// </summary>
    public virtual void VisitUpsampleNode(UpsampleNode upsampleNode)
    {
      this.VisitNodeExtension((NodeExtension) upsampleNode);
    }

    public virtual void VisitStreamToArrayNode(StreamToArrayNode streamToArrayNode)
    {
      this.VisitNodeExtension((NodeExtension) streamToArrayNode);
    }

    public virtual void VisitArrayToStreamNode(ArrayToStreamNode arrayToStreamNode)
    {
      this.VisitNodeExtension((NodeExtension) arrayToStreamNode);
    }

    public virtual void VisitDownsampleNode(DownsampleNode downsampleNode)
    {
      this.VisitNodeExtension((NodeExtension) downsampleNode);
    }

    public virtual void VisitDistributeStreamNode(DistributeStreamNode distributeStreamNode)
    {
      this.VisitNodeExtension((NodeExtension) distributeStreamNode);
    }

    public virtual void VisitInterleaveStreamNode(InterleaveStreamNode interleaveStreamNode)
    {
      this.VisitNodeExtension((NodeExtension) interleaveStreamNode);
    }

    public virtual void VisitStreamSubsetNode(StreamSubsetNode streamSubsetNode)
    {
      this.VisitNodeExtension((NodeExtension) streamSubsetNode);
    }

    public virtual void VisitStreamMaxAndMinNode(StreamMaxAndMinNode streamMaxAndMinNode)
    {
      this.VisitNodeExtension((NodeExtension) streamMaxAndMinNode);
    }

    public virtual void VisitCounterNode(CounterNode counterNode)
    {
      this.VisitNodeExtension((NodeExtension) counterNode);
    }

    public virtual void VisitLookupTableNode(LookupTableNode lookupTableNode)
    {
      this.VisitNodeExtension((NodeExtension) lookupTableNode);
    }

    public virtual void VisitMuxNode(MuxNode muxNode) => this.VisitNodeExtension((NodeExtension) muxNode);

    public virtual void VisitDisaggregateNode(DisaggregateNode disaggregateNode)
    {
      this.VisitNodeExtension((NodeExtension) disaggregateNode);
    }

    public virtual void VisitAggregateNode(AggregateNode aggregateNode)
    {
      this.VisitNodeExtension((NodeExtension) aggregateNode);
    }

    public virtual void VisitIndexStreamNode(IndexStreamNode indexStreamNode)
    {
      this.VisitNodeExtension((NodeExtension) indexStreamNode);
    }

    public virtual void VisitBranchNode(BranchNode branchNode)
    {
      this.VisitNodeExtension((NodeExtension) branchNode);
    }

    public virtual void VisitDataProbeNode(DataProbeNode dataProbeNode)
    {
      this.VisitNodeExtension((NodeExtension) dataProbeNode);
    }

    public virtual void VisitBitSliceNode(BitSliceNode bitSliceNode)
    {
      this.VisitNodeExtension((NodeExtension) bitSliceNode);
    }

    /// <summary>
    /// The method name is spelled VisitXilinxIpNode while the node type is XilinxIPNode; overrides
    /// must use the method's spelling.
    /// </summary>
    public virtual void VisitXilinxIpNode(XilinxIPNode xilinxIpNode)
    {
      this.VisitNodeExtension((NodeExtension) xilinxIpNode);
    }

    /// <summary>
    /// Shared end point of every specific visit method above; overriding it changes the default for
    /// all node kinds that lack their own override.
    /// </summary>
    public virtual void VisitNodeExtension(NodeExtension nodeExtension)
    {
      this.VisitNode((Node) nodeExtension);
    }
  }
}
