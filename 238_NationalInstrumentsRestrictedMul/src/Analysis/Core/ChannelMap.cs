/*
 * Maps each TChannel key to its analysis edge through a plain dictionary with no added behavior.
 */
using System.Collections.Generic;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    public class ChannelMap<TChannel> : Dictionary<TChannel, IAnalysisEdge>, IChannelMap<TChannel>
    {
        public ChannelMap()
        {
        }
    }
}
