namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// Abstracts the buffer depth of each edges, to decouple the buffer sizing computation from the input- and output APIs.
    /// </summary>
    internal class BufferDepthInEdge : IBufferDepth
    {
        /// <summary>
        /// A shared stateless instance. Every read and write goes straight to ChannelBufferDepth on
        /// the edge.
        /// </summary>
        public static readonly BufferDepthInEdge Instance = new BufferDepthInEdge();

        public int this[IAnalysisEdge edge]
        {
            get { return edge.ChannelBufferDepth; }
            set { edge.ChannelBufferDepth = value; }
        }
    }
}
