/*
 * Maps each channel to an integer throughput constraint, with units given as a string.
 */
using System.Collections.Generic;


namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis
{
    public interface IThroughputConstraint<TChannel> : IUnits<string>
    {
        IDictionary<TChannel, int> Constraints { get; }
    }
}
