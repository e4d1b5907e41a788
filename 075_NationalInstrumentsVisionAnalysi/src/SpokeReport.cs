namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Describes edge components from a spoke analysis.
    /// </summary>
    [System.Serializable]
    public sealed class SpokeReport
    {
        /// <summary>
        /// The three collections are created in the constructor, and the internal setters reject
        /// null, so they are never null. Equals and GetHashCode depend on that and read them
        /// without checks.
        /// </summary>
        private System.Collections.ObjectModel.Collection<EdgeInfo> _firstEdges;
        private System.Collections.ObjectModel.Collection<EdgeInfo> _lastEdges;
        private System.Collections.ObjectModel.Collection<SearchLineInfo> _searchLines;

        /// <summary>
        /// Gets and sets a collection of the edges returned from the search lines.
        /// </summary>
        public System.Collections.ObjectModel.Collection<SearchLineInfo> SearchLines
        {
            get
            {
                return _searchLines;
            }

            // Only the library can replace a collection. Outside callers change a report by
            // editing the returned collection in place.
            internal set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException("value");
                }

                _searchLines = value;
            }
        }

        /// <summary>
        /// Gets and sets a collection of the last edges found in each of the search lines.
        /// </summary>
        public System.Collections.ObjectModel.Collection<EdgeInfo> LastEdges
        {
            get
            {
                return _lastEdges;
            }

            internal set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException("value");
                }

                _lastEdges = value;
            }
        }

        /// <summary>
        /// Gets and sets a collection of the first edges found in each of the search lines.
        /// </summary>
        public System.Collections.ObjectModel.Collection<EdgeInfo> FirstEdges
        {
            get
            {
                return _firstEdges;
            }

            internal set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException("value");
                }

                _firstEdges = value;
            }
        }

        /// <summary>
        /// Initializes a new object of the <see cref="SpokeReport"/> class.
        /// </summary>
        public SpokeReport()
        {
            _firstEdges = new System.Collections.ObjectModel.Collection<EdgeInfo>();
            _lastEdges = new System.Collections.ObjectModel.Collection<EdgeInfo>();
            _searchLines = new System.Collections.ObjectModel.Collection<SearchLineInfo>();
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The value to compare.</param>
        /// <returns>True if the objects are equal; otherwise, false.</returns>
        public bool Equals(SpokeReport other)
        {
            // The null check on other comes first, so its fields are read only when it exists. All
            // three collections must compare equal under CollectionsEqual.
            return other != null
                && NationalInstruments.Vision.Internal.Utilities.CollectionsEqual(_firstEdges, other._firstEdges)
                && NationalInstruments.Vision.Internal.Utilities.CollectionsEqual(_lastEdges, other._lastEdges)
                && NationalInstruments.Vision.Internal.Utilities.CollectionsEqual(_searchLines, other._searchLines);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The value to compare.</param>
        /// <returns>True if the objects are equal; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // The class is sealed, so the exact-type test accepts the same objects a cast would.
            // Any other type returns false, even one with matching fields.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((SpokeReport)obj);
        }

        /// <summary>
        /// Gets the hash code for this object.
        /// </summary>
        /// <returns>Returns the hash code for this object.</returns>
        public override int GetHashCode()
        {
            // Only the counts are hashed. For example, 4 first edges, 4 last edges and 8 search
            // lines give 4 ^ 4 ^ 8 = 8. Adding or removing an item changes the hash, so don't
            // change a report while it is a key in a hash table.
            return _firstEdges.Count.GetHashCode() ^ _lastEdges.Count.GetHashCode() ^ _searchLines.Count.GetHashCode();
        }

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        /// <returns>Returns a string representation of this object.</returns>
        public override string ToString()
        {
            // Collection<T> does not override ToString, so each list prints as its type name, not
            // its items.
            return "SpokeReport: FirstEdges=" + _firstEdges.ToString() + ", LastEdges=" + _lastEdges.ToString();
        }
    }
}
