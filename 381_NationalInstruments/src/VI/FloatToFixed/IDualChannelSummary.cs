using System.Collections.Generic;
using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;
using NationalInstruments.VI.FloatToFixed;

namespace NationalInstruments.VI.FloatToFixed
{
    /// <summary>
    /// Summarizes all the datums from 2 hit count (Probe) into one RMSE, percentage, average, and best fit slope
    /// </summary>
    public interface IDualChannelSummary
    {
        /// <summary>
        /// Add a set of values from 2 hit counts (Probes).
        /// </summary>
        /// <param name="valuesVariance">Set of values from a hit count (Probe).</param>
        /// <param name="valuesGolden">Set of values from a hit count (Probe).</param>
        void Add(IEnumerable<Datum> valuesVariance, IEnumerable<Datum> valuesGolden);
        /// <summary>
        /// Add a single datum from 2 hit counts (Probes)
        /// </summary>
        /// <param name="valueVariance">A single value from a hit count (Probe).</param>
        /// <param name="valueGolden">A single value from a hit count (Probe).</param>
        void Add(Datum valueVariance, Datum valueGolden);
        /// <summary>
        /// We expect this many values to be analyzed from the run data
        /// Used to create RMSE collection of correct length
        /// </summary>
        long ExpectedNumberOfValues { get; set; }
    }
}
