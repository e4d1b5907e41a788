using System;
using System.Collections.Generic;

namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// Helper class that stores job id to minion id mappings for jobs whose user code might run
    /// past the lifetime of the function call, in order that the tracker may later validate
    /// that file publishing is restricted to only a minion's jobs.
    /// Creating an instance of this class will start tracking and disposing will stop tracking.
    /// </summary>
    class CompletedJobsTracker : IDisposable
    {
        /// <summary>
        /// One lock guards both the tracker list and every tracker's completed-jobs list, because
        /// MarkJobAsComplete writes into other trackers' lists.
        /// </summary>
        static object _lock = new object();
        static List<CompletedJobsTracker> _allTrackers = new List<CompletedJobsTracker>();
        /// <summary>
        /// Each pair is (minionId, jobId); duplicates are kept, since Add never checks for an
        /// existing pair.
        /// </summary>
        List<Tuple<string, string>> _completedJobs = new List<Tuple<string, string>>();
        CompletedJobsTracker()
        {
        }

        /// <summary>
        /// Indicates whether a job completed broadcast has been seen for a given job id and minion id
        /// </summary>
        /// <param name="minionId">minion id</param>
        /// <param name="jobId">job id</param>
        /// <returns>True if completed, false otherwise</returns>
        public bool IsJobCompleted(string minionId, string jobId)
        {
            bool result;
            lock (_lock)
            {
                // Tuple equality compares items by value, so a freshly created pair matches a
                // stored one with equal strings.
                result = _completedJobs.Contains(Tuple.Create(minionId, jobId));
            }

            return result;
        }

        /// <summary>
        /// Only broadcasts marked after this call are recorded; earlier completions are never seen
        /// by the returned tracker.
        /// </summary>
        public static CompletedJobsTracker StartTracking()
        {
            var trackingObj = new CompletedJobsTracker();
            lock (_lock)
            {
                _allTrackers.Add(trackingObj);
            }

            return trackingObj;
        }

        /// <summary>
        /// Notify the tracker for a minion id and job id that a job completed broadcast was seen
        /// </summary>
        /// <param name="minionId">minion id for broadcast</param>
        /// <param name="jobId">job id for broadcast</param>
        public static void MarkJobAsComplete(string minionId, string jobId)
        {
            lock (_lock)
            {
                // Every live tracker gets the pair, so a completion is recorded for all callers
                // tracking at that moment, not just the one that started the job.
                foreach (var tracker in _allTrackers)
                {
                    tracker._completedJobs.Add(Tuple.Create(minionId, jobId));
                }
            }
        }

        public void Dispose()
        {
            lock (_lock)
            {
                // After disposal the tracker stops receiving completions but keeps the pairs it
                // already holds.
                _allTrackers.Remove(this);
            }
        }
    }
}
