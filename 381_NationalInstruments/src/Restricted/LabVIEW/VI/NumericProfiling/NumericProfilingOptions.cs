using NationalInstruments.Dfir;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// Provides options for numeric profiling.
    /// </summary>
    public class NumericProfilingOptions : INumericProfilingOptions
    {
        /// <summary>
        /// Gets the value indicating whether inputs of all nodes of interest are profiled.
        /// </summary>
        public bool ProfileInputsOfInterestingNodes { get; private set; }

        /// <summary>
        /// Gets the nodes that are included (focus area) when numeric profiling.
        /// </summary>
        public IEnumerable<Node> FocusAreaIncludes { get; private set; }

        /// <summary>
        /// Gets the nodes that are excluded from numeric profiling.
        /// </summary>
        public IEnumerable<Node> FocusAreaExcludes { get; private set; }

        /// <summary>
        /// Gets the nodes where outputs should always be profiled.
        /// </summary>
        public IEnumerable<Node> ForceSelectNodes { get; private set; }

        /// <summary>
        /// Gets the terminals that should always be profiled.
        /// </summary>
        public IEnumerable<Terminal> ForceSelectTerminals { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericProfilingOptions"/> class.
        /// </summary>
        public NumericProfilingOptions()
            : this(false, System.Linq.Enumerable.Empty<Node>(), System.Linq.Enumerable.Empty<Node>(), System.Linq.Enumerable.Empty<Node>(), System.Linq.Enumerable.Empty<Terminal>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericProfilingOptions"/> class.
        /// </summary>
        /// <param name="profileInputsOfInterestingNodes">Whether to profile inputs of interesting nodes, e.g. to find overflow causes.</param>
        public NumericProfilingOptions(bool profileInputsOfInterestingNodes)
            : this(profileInputsOfInterestingNodes, System.Linq.Enumerable.Empty<Node>(), System.Linq.Enumerable.Empty<Node>(), System.Linq.Enumerable.Empty<Node>(), System.Linq.Enumerable.Empty<Terminal>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericProfilingOptions"/> class.
        /// </summary>
        /// <param name="profileInputsOfInterestingNodes">Whether to profile inputs of interesting nodes, e.g. to find overflow causes.</param>
        /// <param name="focusAreaIncludes">The nodes to use as the focus area. Pass an empty sequence, e.g. <see cref="System.Linq.Enumerable.Empty{TResult}"/>,
        /// to use all nodes.</param>
        /// <param name="focusAreaExcludes">The nodes to explicitly exclude from numeric profiling.</param>
        /// <param name="forceSelectNodes">Nodes where outputs should always be profiled.</param>
        /// <param name="forceSelectTerminals">Terminals that should always be profiled.</param>
        public NumericProfilingOptions(
            bool profileInputsOfInterestingNodes,
            IEnumerable<Node> focusAreaIncludes,
            IEnumerable<Node> focusAreaExcludes,
            IEnumerable<Node> forceSelectNodes,
            IEnumerable<Terminal> forceSelectTerminals)
        {
            // The sequences are kept by reference and not copied. The selector enumerates each of
            // them again for every visited root, so lazy sequences are re-evaluated each time.
            // Pass empty sequences rather than null.
            ProfileInputsOfInterestingNodes = profileInputsOfInterestingNodes;
            // An empty include sequence means the whole root is profiled.
            FocusAreaIncludes = focusAreaIncludes;
            FocusAreaExcludes = focusAreaExcludes;
            ForceSelectNodes = forceSelectNodes;
            ForceSelectTerminals = forceSelectTerminals;
        }

        /// <summary>
        /// One shared instance. Its properties cannot be reassigned from outside, and all of its
        /// sequences are empty.
        /// </summary>
        public static readonly NumericProfilingOptions Default = new NumericProfilingOptions();
    }
}
