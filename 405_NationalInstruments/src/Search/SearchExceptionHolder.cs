using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NationalInstruments.Search
{
    /// <summary>
    /// Catches exceptions that occur in searches that are running in the background when called by search proxies in
    /// the Microsoft.Search.Interop.
    /// </summary>
    [Serializable]
    public class SearchExceptionHolder : Exception
    {
        /// <summary>
        /// Holds at most one exception per category; later additions replace earlier ones.
        /// </summary>
        private Dictionary<string, SearchException> _searchExceptions;

        /// <summary>
        /// Gets the count of the dictionary.
        /// </summary>
        public int Count
        {
            // Throws if deserialization left the dictionary null.
            get { return _searchExceptions.Count; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchExceptionHolder"/> class.
        /// </summary>
        public SearchExceptionHolder()
            : this(new Dictionary<string, SearchException>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchExceptionHolder"/> class.
        /// </summary>
        /// <param name="searchExceptions">Collection of search exceptions.</param>
        public SearchExceptionHolder(Dictionary<string, SearchException> searchExceptions)
            : base("Exception in one or more searches. See SearchExceptions property for details.")
        {
            _searchExceptions = searchExceptions;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchExceptionHolder"/> class.
        /// </summary>
        /// <param name="info">Serialization info for holding exceptions.</param>
        /// <param name="context">Streaming context containing serialization info.</param>
        protected SearchExceptionHolder(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The key must match the one written in GetObjectData, or the dictionary comes back
            // null.
            _searchExceptions = info.GetValue("SearchExceptions", typeof(Dictionary<string, SearchException>)) as Dictionary<string, SearchException>;
        }

        /// <summary>
        /// Sets the System.Runtime.Serialization.SerializationInfo with information about the exception.
        /// </summary>
        /// <param name="info">Serialization info for holding exceptions.</param>
        /// <param name="context">Streaming context containing serialization info.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The dictionary is written so deserialized holders keep their per-category
            // exceptions.
            info.AddValue("SearchExceptions", _searchExceptions, typeof(Dictionary<string, SearchException>));
        }

        /// <summary>
        /// Try to get a search exception with a given key.
        /// </summary>
        /// <param name="category">Category of exception in dictionary.</param>
        /// <returns>An exception corresponding to the specified category.</returns>
        public Exception TryGetSearchException(string category)
        {
            // Returns null for an unknown category; a null category throws ArgumentNullException.
            return (_searchExceptions.ContainsKey(category)) ? _searchExceptions[category] : null;
        }

        /// <summary>
        /// Clear all search exceptions that are currently in the dictionary.
        /// </summary>
        public void Clear()
        {
            _searchExceptions.Clear();
        }

        /// <summary>
        /// Adds a search exception to the dictionary.
        /// </summary>
        /// <param name="category">Key to add the exception to.</param>
        /// <param name="searchException">Exception to add.</param>
        public void AddSearchException(string category, SearchException searchException)
        {
            // Adding an existing category overwrites instead of throwing.
            if (_searchExceptions.ContainsKey(category))
            {
                _searchExceptions[category] = searchException;
            }
            else
            {
                _searchExceptions.Add(category, searchException);
            }
        }

        /// <summary>
        /// Merge a given search exception holder into the holder making the call.
        /// </summary>
        /// <param name="searchExceptionHolder">The search exception to merge into this one.</param>
        public void MergeSearchException(SearchExceptionHolder searchExceptionHolder)
        {
            // Entries from the other holder win over existing ones with the same category; the
            // source holder is not changed.
            foreach (string key in searchExceptionHolder._searchExceptions.Keys)
            {
                AddSearchException(key, searchExceptionHolder._searchExceptions[key]);
            }
        }
    }
}
