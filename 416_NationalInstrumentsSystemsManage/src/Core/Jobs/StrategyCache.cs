/*
 * Keeps job execute strategies grouped in hash sets under a string key. Later callers can find a
 * strategy by minion and Salt job id, or drop strategies per job or per minion within an
 * organization. Every read and write locks the one dictionary, so the cache can be shared between
 * threads. Strategies hands back a copied list, so callers enumerate it outside the lock.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Jobs
{
    public class StrategyCache
    {
        /// <summary>
        /// Maps a key to its set of strategies; removal paths delete a key once its set is empty,
        /// so no key is left holding an empty set.
        /// </summary>
        private readonly Dictionary<string, HashSet<IJobExecuteStrategy<JobEntry>>> _strategies;

        public StrategyCache()
        {
            _strategies = new Dictionary<string, HashSet<IJobExecuteStrategy<JobEntry>>>();
        }

        public bool AddStrategy(IJobExecuteStrategy<JobEntry> strategy)
        {
            lock (_strategies)
            {
                // New strategies are filed under their job's Id; the hash set rejects a strategy
                // already present, which makes this return false.
                if (_strategies.TryGetValue(strategy.Job.Id, out HashSet<IJobExecuteStrategy<JobEntry>> jobStrategies))
                {
                    return jobStrategies.Add(strategy);
                }
                else
                {
                    _strategies.Add(strategy.Job.Id, new HashSet<IJobExecuteStrategy<JobEntry>>() { strategy });
                    return true;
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
        /// Remove any strategies for the specified orgId and minions
        /// </summary>
        public void RemoveStrategiesForMinions(string orgId, IEnumerable<string> minionIds)
        {
            lock (_strategies)
            {
                foreach (var minionId in minionIds)
                {
                    if (_strategies.TryGetValue(minionId, out HashSet<IJobExecuteStrategy<JobEntry>> jobStrategies))
                    {
                        // Only strategies whose job belongs to orgId are removed; other
                        // organizations' strategies under the same key stay.
                        jobStrategies.RemoveWhere(strategy => orgId == strategy.Job.GetOrgId());
                        if (jobStrategies.Count == 0)
                        {
                            _strategies.Remove(minionId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Callers must already hold the lock on _strategies; RemoveStrategies takes it once around
        /// the whole batch.
        /// </summary>
        private void RemoveStrategyWorker(SaltJobResourceId resourceId)
        {
            if (_strategies.TryGetValue(resourceId.MinionId, out HashSet<IJobExecuteStrategy<JobEntry>> jobStrategies))
            {
                // Removes every strategy under the minion key whose Salt job id matches, not just
                // the first one.
                jobStrategies.RemoveWhere(item => item.Job.Jid == resourceId.JobId);
                if (jobStrategies.Count == 0)
                {
                    _strategies.Remove(resourceId.MinionId);
                }
            }
        }

        public IJobExecuteStrategy<JobEntry> GetStrategy(SaltJobResourceId resourceId)
        {
            IJobExecuteStrategy<JobEntry> result = null;
            lock (_strategies)
            {
                if (_strategies.TryGetValue(resourceId.MinionId, out HashSet<IJobExecuteStrategy<JobEntry>> jobStrategies))
                {
                    // Result stays null when the minion key or the job id is absent.
                    result = jobStrategies.FirstOrDefault(item => item.Job.Jid == resourceId.JobId);
                }
            }

            return result;
        }

        public bool AnyPendingQueuedJobsForMinion(string orgId, string minionId)
        {
            lock(_strategies)
            {
                // True only if a strategy under minionId belongs to orgId and its job is queued; a
                // missing key gives false.
                return _strategies.Where(item => item.Key == minionId)
                                  .Any(item => item.Value.Where(strategy => orgId == strategy.Job.GetOrgId() && strategy.Job.IsQueuedJob())
                                                         .Any());
            }
        }

        public IEnumerable<IJobExecuteStrategy<JobEntry>> Strategies
        {
            get
            {
                lock (_strategies)
                {
                    // Flattens all sets into a new list while holding the lock, so later changes
                    // to the cache do not affect the returned snapshot.
                    return _strategies.SelectMany(item => item.Value).ToList();
                }
            }
        }
    }
}
