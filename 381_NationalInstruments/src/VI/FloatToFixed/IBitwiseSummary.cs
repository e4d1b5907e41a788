using System.Collections.Generic;
using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;
using NationalInstruments.VI.FloatToFixed;

namespace NationalInstruments.VI.FloatToFixed
{
    /// <summary>
    /// Summarizes all the datums from a hit count (Probe) into one Description structure
    /// </summary>
    public interface IBitwiseSummary
    {
        /// <summary>
        /// Add a set of values from a hit count (Probe).
        /// </summary>
        /// <param name="data">Set of values from a hit count (Probe).</param>
        void Add(IEnumerable<Datum> data);
        /// <summary>
        /// Add a single datum from a hit count (Probe).
        /// </summary>
        /// <param name="datum">A single value from a hit count (Probe).</param>
        void Add(Datum datum);
        /// <summary>
        /// We expect this many values to be analyzed from the run data
        /// Used to create bit cluster collection of correct length
        /// </summary>
        long ExpectedNumberOfValues { get; set; }
    }
}
