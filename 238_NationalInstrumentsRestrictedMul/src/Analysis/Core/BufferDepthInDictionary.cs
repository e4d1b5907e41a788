using System.Collections.Generic;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// A class that implement Dictionary of analysis edge to buffer depths. This is used when complete analysis is not possible.
    /// </summary>
    internal class BufferDepthInDictionary : Dictionary<IAnalysisEdge, int>, IBufferDepth
    {
        /// <summary>
        /// Keeps depths apart from the edges, so ChannelBufferDepth stays untouched until the
        /// results are written.
        /// </summary>
        public BufferDepthInDictionary(int capacity) : base(capacity)
        {
        }
    }
}
