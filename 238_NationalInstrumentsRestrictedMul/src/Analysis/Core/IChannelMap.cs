using System.Collections.Generic;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// The edge of each of the model's channels (ChannelMap).
    /// </summary>
    public interface IChannelMap<TChannel> : IDictionary<TChannel, IAnalysisEdge>
    {
    }
}
