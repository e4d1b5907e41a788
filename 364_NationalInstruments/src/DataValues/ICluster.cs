using System.Collections.Generic;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// This interface represents a cluster of heterogeneous data values. A cluster is a collection of possibly
    /// different data values, each of which is identified by its position in the cluster.
    /// </summary>
    public interface ICluster : System.Collections.Generic.IEnumerable<object>, System.Collections.IEnumerable, IDeepCopyData
    {
        /// <summary>
        /// Gets or sets the element with the specified index.
        /// </summary>
        /// <value>The element at the specified index.</value>
        object this[int index]
        {
            // Elements are addressed by position, from 0 to Count - 1.
            get;

            // The setter replaces an element in place; this interface has no member to add or
            // remove one.
            set;
        }

        /// <summary>
        /// Gets the names of the individual members in the cluster.
        /// </summary>
        IList<string> Names
        {
            get;
        }

        /// <summary>
        /// The number of data elements in the cluster.  Read-only.
        /// </summary>
        int Count { get; }
    }
}
