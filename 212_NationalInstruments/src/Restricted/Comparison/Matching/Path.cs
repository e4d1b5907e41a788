using System;
using System.Collections.Generic;

using NationalInstruments.Comparison.CompareEngine.ElementWrappers;

namespace NationalInstruments.Restricted.Comparison.Matching
{
    /// <summary>
    /// Describes a path through a LabVIEW block diagram via dataflow. 
    /// </summary>
    public class Path
    {
        /// <summary>
        /// Gets the wires in this path.  The order represents how the path flows.
        /// If upstream is false, the order starts with the first path endpoint and goes to the last path endpoint.
        ///		If the path is upstream, the order is reversed.
        /// </summary>
        public IList<WireableWrapper> WireablesInPath { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the PathEndpoints are upstream of each other.  If true, the order of the PathEndpoints in the path is reversed.
        /// </summary>
        public bool Upstream { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Path"/> class.
        /// </summary>
        /// <param name="wireables">The WireableWrappers in the path.</param>
        /// <param name="upstream">If True, the order is reversed.</param>
        public Path(IList<WireableWrapper> wireables, bool upstream)
        {
            // The caller's list is stored by reference, not copied, so later Add calls also change
            // that list. A null list is accepted here and replaced on the first Add.
            WireablesInPath = wireables;
            Upstream = upstream;
        }

        /// <summary>
        /// Makes a copy of this path.
        /// </summary>
        /// <returns>A path.</returns>
        public Path CopyPath()
        {
            // The new list keeps the copy's Add calls out of this path. This needs WireablesInPath
            // to be non-null, because the List constructor throws on a null source.
            return new Path(new List<WireableWrapper>(WireablesInPath), Upstream);
        }

        /// <summary>
        /// Adds a wirable to this path.
        /// </summary>
        /// <param name="wireable">The wireable to add.</param>
        public void Add(WireableWrapper wireable)
        {
            // Covers a path built with a null list, so Add always has a list to append to.
            if (WireablesInPath == null)
            {
                WireablesInPath = new List<WireableWrapper>();
            }

            // Appends at the end whatever Upstream is, so the caller adds in the order the path
            // should read.
            WireablesInPath.Add(wireable);
        }
    }
}
