/*
 * Holds the wire routing algorithm name as an internal const that is visible only inside this
 * assembly and is inlined at each use.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    internal static class VirtualInstrumentWiringHelpers
    {
        internal const string VirtualInstrumentWireRoutingAlgorithmName = "VirtualInstrumentManhattanRoutingAlgorithm";
    }
}
