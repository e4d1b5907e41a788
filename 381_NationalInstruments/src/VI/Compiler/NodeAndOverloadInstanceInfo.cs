/*
 * Pairs a source model node and its overload instance info with an optional Dfir node in one
 * read-only value, with the Dfir node left null when only the first two are known.
 */
namespace NationalInstruments.VI.Compiler
{
    internal struct NodeAndOverloadInstanceInfo
    {
        public NationalInstruments.SourceModel.Node SourceModelNode { get; }
        /// <summary>
        /// Null whenever the two-argument constructor was used, so readers must check it before
        /// use.
        /// </summary>
        public NationalInstruments.Dfir.Node Node { get; }
        public NationalInstruments.SourceModel.IOverloadInstanceInfo OverloadInstanceInfo { get; }

        public NodeAndOverloadInstanceInfo(NationalInstruments.SourceModel.Node sourceModelNode, NationalInstruments.Dfir.Node node, NationalInstruments.SourceModel.IOverloadInstanceInfo overloadInstanceInfo)
        {
            this.SourceModelNode = sourceModelNode;
            this.Node = node;
            this.OverloadInstanceInfo = overloadInstanceInfo;
        }

        /// <summary>
        /// Chains to the full constructor, passing null for the Dfir node.
        /// </summary>
        public NodeAndOverloadInstanceInfo(NationalInstruments.SourceModel.Node sourceModelNode, NationalInstruments.SourceModel.IOverloadInstanceInfo overloadInstanceInfo)
            : this(sourceModelNode, null, overloadInstanceInfo)
        {
        }
    }
}
