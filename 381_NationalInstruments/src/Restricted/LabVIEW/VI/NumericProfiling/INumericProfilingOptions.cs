using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.VI.FloatToFixed;
using NationalInstruments.VI.FloatRangeAnalysis;
using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Restricted.VI.Warnings;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// Options to select data for numeric profiling
    /// </summary>
    public interface INumericProfilingOptions
    {
        /// <summary>
        /// Should by default profile inputs of interesting nodes
        /// </summary>
        bool ProfileInputsOfInterestingNodes { get; }

        /// <summary>
        /// Nodes whose outputs are to be considered
        /// </summary>
        IEnumerable<Node> FocusAreaIncludes { get;}

        /// <summary>
        /// Nodes whose outputs are not to be considered
        /// </summary>
        IEnumerable<Node> FocusAreaExcludes { get; }

        /// <summary>
        /// Any nodes to always consider
        /// </summary>
        IEnumerable<Node> ForceSelectNodes { get; }

        /// <summary>
        /// Any terminals to always consider
        /// </summary>
        IEnumerable<Terminal> ForceSelectTerminals { get; }
    }
}
