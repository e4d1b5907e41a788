using NationalInstruments.Core;
using System.Collections.Generic;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Holds the result of grouping backboard slots inside a larger set of backboard slots. 
    /// Groups can be identified by a key or anonymously.
    /// </summary>
    /// <typeparam name="T">The type of the group key, if any.</typeparam>
    internal struct GraphGroupingResult<T> where T : class
    {
        /// <summary>
        /// The struct stores both collections as given, with no copy and no null check, so callers
        /// must not mutate them afterwards and a default instance has both properties null.
        /// </summary>
        public GraphGroupingResult(
            IReadOnlyDictionary<T, IEnumerable<IGraphMatchingNode<T>>> keyedGroups,
            IEnumerable<IEnumerable<IGraphMatchingNode<T>>> keylessGroups)
        {
            KeyedGroups = keyedGroups;
            KeylessGroups = keylessGroups;
        }

        /// <summary>
        /// The groups identified by a key.
        /// </summary>
        public IReadOnlyDictionary<T, IEnumerable<IGraphMatchingNode<T>>> KeyedGroups
        {
            get;
        }

        /// <summary>
        /// The groups that are not identified by a key.
        /// </summary>
        public IEnumerable<IEnumerable<IGraphMatchingNode<T>>> KeylessGroups
        {
            get;
        }
    }
}
