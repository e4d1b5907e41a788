using System.Collections.Generic;
using NationalInstruments.Dfir;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// Interface used to specify all the options available to customers when performing profiling.
    /// </summary>
    public interface INumericProfilingOptions
    {
        /// <summary>
        /// Whether inputs of interesting nodes are profiled.
        /// </summary>
        bool ProfileInputsOfInterestingNodes { get; }
        /// <summary>
        /// Used to specify nodes to include within focus area. Most often, this is null and the
        /// focus area contains the Front Panel wires. Profiling uses this field to mark this
        /// portion of the block diagram as interesting.
        /// </summary>
        IEnumerable<Node> FocusAreaIncludes { get; }
        /// <summary>
        /// Used to specify nodes that should never appear within focus area. Most often, this is null.
        /// Profiling uses this field to filter portion of the block diagram out from focus area.
        /// </summary>
        IEnumerable<Node> FocusAreaExcludes { get; }
        /// <summary>
        /// Same as FocusAreaIncludes except a selection is not driven by traversal analysis.
        /// </summary>
        IEnumerable<Node> ForceSelectNodes { get; }
        /// <summary>
        /// Same as ForceSelectNodes except a selection is not driven by any algorithms.
        /// </summary>
        IEnumerable<Terminal> ForceSelectTerminals { get; }
    }
}
