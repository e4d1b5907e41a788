/*
 * Keeps, for each left id, an in-memory list of right ids for one intersection table, with all
 * access guarded by a single lock on the dictionary. It is filled either all at once by
 * PreLoadAllIntersections, which also sets HasPreLoaded, or one left id at a time through GetOrAdd
 * with a loader supplied by the caller. InsertAndSort adds single pairs and Remove drops whole
 * left ids. Lists built by preloading or by InsertAndSort are kept in ascending order.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.Compiler.Database
{
    internal sealed class IntersectionCache
    {
        internal IntersectionCache() { }

        internal void PreLoadAllIntersections(IEnumerable<KeyValuePair<long, long>> intersections)
        {
            lock (m_intersections)
            {
                // Clearing first makes a preload replace any lists gathered earlier instead of
                // merging with them.
                m_intersections.Clear();

                foreach (var intersection in intersections)
                {
                    Insert(intersection.Key, intersection.Value);
                }

                // Sorting once after every pair is added avoids sorting per insert; for pairs
                // (5,9) and (5,2) the list for 5 ends as [2, 9].
                foreach (var list in m_intersections.Values)
                {
                    list.Sort();
                }

                m_hasPreLoaded = true;
            }
        }

        internal void InsertAndSort(long leftId, long rightId)
        {
            lock (m_intersections)
            {
                if (m_intersections.TryGetValue(leftId, out List<long> existing) && existing.Contains(rightId))
                {
                    return;
                }

                List<long> ids = Insert(leftId, rightId);
                // Sorts the whole list again on every single insert. A pair already present is
                // skipped, so each right id is stored once.
                ids.Sort();
            }
        }

        internal IReadOnlyList<long> GetOrAdd(long leftId, Func<List<long>> rightIdsFactory)
        {
            List<long> rightIds;

            lock (m_intersections)
            {
                if (m_intersections.TryGetValue(leftId, out rightIds))
                {
                    return rightIds;
                }
            }

            // The loader runs outside the lock, so a slow load does not block other callers; two
            // threads may both run it for the same left id.
            rightIds = rightIdsFactory();

            lock (m_intersections)
            {
                // If another thread stored a list meanwhile, that list wins and this load is
                // discarded, so all callers for a left id get the same list object.
                if (m_intersections.TryGetValue(leftId, out List<long> ids))
                {
                    return ids;
                }

                m_intersections[leftId] = rightIds;
            }

            return rightIds;
        }

        internal void Remove(long leftId)
        {
            lock (m_intersections)
            {
                m_intersections.Remove(leftId);
            }
        }

        internal void Remove(IReadOnlyList<long> leftEntryIds)
        {
            lock (m_intersections)
            {
                for (int i = 0; i < leftEntryIds.Count; ++i)
                {
                    m_intersections.Remove(leftEntryIds[i]);
                }
            }
        }

        internal bool HasPreLoaded
        {
            get
            {
                lock (m_intersections)
                {
                    return m_hasPreLoaded;
                }
            }
        }

        /// <summary>
        /// Callers must already hold the lock; the id is appended without any check for duplicates
        /// or order.
        /// </summary>
        private List<long> Insert(long leftId, long rightId)
        {
            if (!m_intersections.TryGetValue(leftId, out List<long> ids))
            {
                ids = new List<long>();
                m_intersections[leftId] = ids;
            }

            ids.Add(rightId);

            return ids;
        }

        private bool m_hasPreLoaded = false;
        private readonly Dictionary<long, List<long>> m_intersections = new Dictionary<long, List<long>>();
    }
}
