/*
 * Keeps the live execution strategies grouped by minion id, with every read and write done under a
 * lock on the dictionary so callers on different threads see a consistent set. Strategies are
 * added per job and removed by job, by batch or by whole minion. A minion's entry is dropped once
 * its list is empty.
 */
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;

namespace NationalInstruments.Skyline.Salt.Core.Jobs.Execution
{
    public class StrategyCache
    {
        /// <summary>
        /// minionId -> list of strategies
        /// </summary>
        private readonly Dictionary<string, List<IJobExecuteStrategy<JobEntry>>> _strategies;

        public StrategyCache()
        {
            _strategies = new Dictionary<string, List<IJobExecuteStrategy<JobEntry>>>();
        }

        /// <summary>
        /// There is no duplicate check: adding the same job twice stores it twice, and removal then
        /// takes both because it matches by Jid.
        /// </summary>
        public void AddStrategy(IJobExecuteStrategy<JobEntry> strategy)
        {
            lock (_strategies)
            {
                if (_strategies.TryGetValue(strategy.Job.Id, out var strategiesList))
                {
                    strategiesList.Add(strategy);
                }
                else
                {
                    _strategies.Add(strategy.Job.Id, new List<IJobExecuteStrategy<JobEntry>> { strategy });
                }
            }
        }

        public void RemoveStrategy(SaltJobResourceId resourceId)
        {
            lock (_strategies)
            {
                RemoveStrategyWorker(resourceId);
            }
        }

        /// <summary>
        /// The lock is held for the whole batch, so no reader sees it half applied.
        /// </summary>
        public void RemoveStrategies(IEnumerable<SaltJobResourceId> resourceIds)
        {
            lock (_strategies)
            {
                foreach (var resourceId in resourceIds)
                {
                    RemoveStrategyWorker(resourceId);
                }
            }
        }

        /// <summary>
        /// Ids with no entry are ignored; every strategy of a listed minion is removed at once.
        /// </summary>
        public void RemoveStrategiesForMinions(IEnumerable<string> minionIds)
        {
            lock (_strategies)
            {
                foreach (var minionId in minionIds)
                {
                    _strategies.Remove(minionId);
                }
            }
        }

        /// <summary>
        /// The caller must hold the lock. Every strategy of the minion with the given Jid is
        /// removed, and an emptied list is removed with its key.
        /// </summary>
        private void RemoveStrategyWorker(SaltJobResourceId resourceId)
        {
            var foundStrategies = _strategies.TryGetValue(resourceId.MinionId, out var strategies);
            if (foundStrategies)
            {
                strategies.RemoveAll(item => item.Job.Jid == resourceId.JobId);
                if (strategies.Count == 0)
                {
                    _strategies.Remove(resourceId.MinionId);
                }
            }
        }

        /// <summary>
        /// Returns the first match by minion id and Jid, or null when there is none.
        /// </summary>
        public IJobExecuteStrategy<JobEntry> GetStrategy(SaltJobResourceId resourceId)
        {
            lock (_strategies)
            {
                if (_strategies.TryGetValue(resourceId.MinionId, out var strategies))
                {
                    return strategies.FirstOrDefault(item => item.Job.Jid == resourceId.JobId);
                }
            }
            return null;
        }

        public bool AnyPendingQueuedJobsForMinion(string minionId)
        {
            lock (_strategies)
            {
                // True only if the given minion has at least one strategy whose job is a queued
                // job.
                return _strategies.Where(item => item.Key == minionId).
                    Any(item => item.Value.Where(strategy => strategy.Job.IsQueuedJob()).Any());
            }
        }

        /// <summary>
        /// Returns a list copied under the lock, so callers can enumerate it without holding the
        /// lock while the cache changes.
        /// </summary>
        public IEnumerable<IJobExecuteStrategy<JobEntry>> Strategies { get
            {
                lock (_strategies)
                {
                    return _strategies.SelectMany(item => item.Value).ToList();
                }
            } }
    }
}
