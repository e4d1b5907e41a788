/*
 * An analysis status carrying per-channel buffer depths together with the throughput result that
 * goes with them.
 */
using System.Collections.Generic;

namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis
{
    public interface IBufferDepthResult<TChannel> : IStatus
    {
        IDictionary<TChannel, int> Result { get; }

        IThroughputResult<TChannel> ThroughputResult { get; }
    }
}
