/*
 * Builds and dispatches refresh jobs. Each one applies nisysmgmt.state_apply to the given minions
 * as user "System", with metadata asking to refresh all minion caches, delete the result on
 * success, run on connect and time out after 60 seconds. The metadata also carries the attempt
 * count and the hidden flag. PostRefreshJob hands such a job to an IJobsFacade, while
 * SendJobToExecutor pushes any job to an executor with bounded retries.
 */
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.Salt.Core.Client;
using NationalInstruments.Skyline.Salt.Core.Minions;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Minions;
using NationalInstruments.Skyline.Shared.Helper;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.Skyline.Salt.Core.Jobs
{
    /// <summary>
    /// Common Static Jobs Helpers shared across various Jobs operations.
    /// </summary>
    internal class JobsHelpers
    {
        /// <summary>
        /// Set to 5 as this is for internal communication.
        /// </summary>
        private const int MaxExecuteRetries = 5;

        /// <summary>
        /// Retries a job after a random ms amount of time given by this value.
        /// </summary>
        private const int MaxDelayBetweenRetries = 1000;

        /// <summary>
        /// The single-minion overload always creates a visible job, with the hidden flag false.
        /// </summary>
        internal static JobEntry CreateRefreshJob(string minionId, int attemptCount)
        {
            return CreateRefreshJobEntryImpl(
                new List<string> { minionId },
                false,
                attemptCount
            );
        }

        internal static JobEntry CreateRefreshJob(List<string> minionIds, bool hidden, int attemptCount)
        {
            return CreateRefreshJobEntryImpl(minionIds, hidden, attemptCount);
        }

        /// <summary>
        /// attemptCount defaults to 1 for a first post; the value is stored under the attempt count
        /// metadata key.
        /// </summary>
        internal static void PostRefreshJob(IJobsFacade jobsFacade, string minionId, int attemptCount = 1)
        {
            jobsFacade.PostJob(
                CreateRefreshJob(minionId, attemptCount)
            );
        }

        private static JobEntry CreateRefreshJobEntryImpl(List<string> minionIds, bool hidden, int attemptCount)
        {
            var metadata = new Dictionary<string, object>()
            {
                { JobMetadataConstants.DeleteOnSuccessMetadataKey, true },
                { JobMetadataConstants.OnConnectMetadataKey, true },
                { JobMetadataConstants.TimeoutMetadataKey, JobMetadataConstants.RefreshJobTimeout },
                {
                    JobMetadataConstants.RefreshMinionCacheMetadataKey, new Dictionary<string, object>
                    {
                        { JobMetadataConstants.RefreshAllMinionCachesKey, true }
                    }
                },
                { JobMetadataConstants.AttemptCountMetadataKey, attemptCount },
                { JobMetadataConstants.HiddenMetadataKey, hidden }
            };

            var functions = new List<string>()
            {
                JobMetadataConstants.NisysmgmtStateApplyFunctionName
            };

            // The job carries no arguments; everything beyond the function name travels in the
            // metadata dictionary.
            return JobFactory.CreateJobEntry(
                "System",
                minionIds,
                functions,
                arguments: null,
                metadata: metadata
            );
        }

        internal static async Task SendJobToExecutor(JobEntry job, IExecutor<JobEntry> executor, ITraceLogger logger)
        {
            // Makes at most MaxExecuteRetries (5) attempts. When attempts 1 to 4 throw
            // SkylineRuntimeException, the method waits a random delay bounded by
            // MaxDelayBetweenRetries and tries again. A fifth failure is logged and swallowed, so
            // the method returns normally even if the job was never executed. Other exception
            // types are not caught and propagate to the caller.
            int retry = 1;
            while (retry <= MaxExecuteRetries)
            {
                try
                {
                    await executor.ExecuteAsync(job).ConfigureAwait(false);
                    // Success leaves the loop at once, skipping the counter increment.
                    break;
                }
                catch (SkylineRuntimeException e)
                {
                    if (retry == MaxExecuteRetries)
                    {
                        logger.Error(
                            "Exception caught while trying to execute job: {0}. Exception details: {1}",
                            job,
                            e
                        );
                    }
                    else
                    {
                        await Task.Delay(ThreadLocalRandom.NextInteger(MaxDelayBetweenRetries))
                            .ConfigureAwait(false);
                    }
                }
                // Incremented after each failed attempt; after the fifth failure it reaches 6 and
                // the loop ends.
                retry++;
            }
        }
    }
}
