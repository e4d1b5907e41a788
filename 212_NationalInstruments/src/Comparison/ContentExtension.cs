using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison
{
    /// <summary>
    /// Class to hold common content related functions
    /// </summary>
    public static class ContentExtension
    {
        /// <summary>
        /// Gets the first element of deisred type T
        /// </summary>
        /// <typeparam name="T">Expected return type</typeparam>
        /// <param name="content">content to search</param>
        /// <returns>Content of type T</returns>
        public static T GetFirstElement<T>(this Content content) where T : Content
        {
            // Breadth-first order means the content itself is checked first, then the shallowest
            // match. First throws InvalidOperationException when no element of type T exists.
            return content.GetSelfAndDescendantsBreadthFirst(e => true).Where(element => element is T).First() as T;
        }

        /// <summary>
        /// Searches for all the elements with the given type T in the content
        /// </summary>
        /// <typeparam name="T">Type to be look for</typeparam>
        /// <param name="content">Content for which search is to be performed</param>
        /// <param name="lockManager">Lock manager for lock element before accessing</param>
        /// <returns>List of matching elements</returns>
        public static IEnumerable<T> GetElements<T>(this Content content, SourceModelHierarchyLockingManager lockManager) where T : Content
        {
            // The walk is deferred, so the lock manager is used when the result is enumerated, not
            // when this method returns.
            return content.GetSelfAndDescendantsBreadthFirst(lockManager, element => true)
                .Where(element => element is T)
                .Select(element => element as T);
        }
    }
}
