/*
 * An analysis status with string units that gives an iteration period, per-channel results, and
 * whether the result is conservative.
 */
using System.Collections.Generic;

namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis
{
    public interface IThroughputResult<TChannel> : IStatus, IUnits<string>
    {
        int IterationPeriod { get; }

        IDictionary<TChannel, int> Result { get; }

        bool IsConservative { get; }
    }
}
