using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Jobs
{
    using System.Collections.Generic;

    /// <summary>
    /// Helper class for creating job entries.
    /// </summary>
    internal class JobsHelpers
    {
        /// <summary>
        /// How many times to retry if salt refresh pillar fails for various reasons.
        /// </summary>
        private const int MaxExecuteRetries = 5;

        /// <summary>
        /// Creates the refresh job for the given minion.
        /// </summary>
        /// <param name="minionId">The minion.</param>
        /// <param name="orgId">organization id.</param>
        /// <param name="attemptCount">An integer value representing the current execution attempt.</param>
        /// <returns>A hidden job entry that performs a refresh_pillar for the specified minion.</returns>
        internal static JobEntry CreateRefreshJob(string orgId, string minionId, int attemptCount = 1)
        {
            // Wraps a single minion in a list so it shares the multi-minion path.
            return CreateRefreshJobEntryImpl(orgId, new List<string> { minionId }, true, attemptCount);
        }

        /// <summary>
        /// Creates the refresh job for the given minions.
        /// </summary>
        /// <param name="minionIds">The minions.</param>
        /// <param name="orgId">organization id.</param>
        /// <param name="attemptCount">An integer value representing the current execution attempt.</param>
        /// <returns>A hidden job entry that performs a refresh_pillar for the specified minion.</returns>
        internal static JobEntry CreateRefreshJob(string orgId, List<string> minionIds, int attemptCount = 1)
        {
            return CreateRefreshJobEntryImpl(orgId, minionIds, true, attemptCount);
        }

        /// <summary>
        /// Creates the refresh pillar job for the given minions.
        /// </summary>
        /// <param name="minionIds">The minions.</param>
        /// <param name="orgId">organization id.</param>
        /// <returns>A hidden job entry that performs a refresh_pillar for the specified minion.</returns>
        internal static JobEntry CreateRefreshPillarJob(string orgId, List<string> minionIds)
        {
            return CreateRefreshPillarJobEntryImpl(orgId, minionIds);
        }

        /// <summary>
        /// Hidden jobs deleted on success, run on connect and retried up to MaxExecuteRetries
        /// times; the attempt count lets a retry carry its position.
        /// </summary>
        private static JobEntry CreateRefreshJobEntryImpl(string orgId, List<string> minionIds, bool hidden, int attemptCount)
        {
            var metadata = new Dictionary<string, object>
            {
                { "_delete_on_success", true },
                { "_on_connect", true },
                { "timeout", 60 },
                {
                    "refresh_minion_cache",
                    new Dictionary<string, object>() { { "all", true } }
                },
                { "_attempt_count", attemptCount },
                { "_retry_attempts", MaxExecuteRetries },
                { "_hidden", hidden },
                { "orgId", orgId }
            };

            // The pillar refresh comes first so the state apply runs with current pillar data.
            List<string> fun = new List<string> { "saltutil.refresh_pillar", "lansatec.state_apply" };
            // Arguments are null, which validation allows; this job is not marked queued, so the
            // hidden flag passes validation.
            return JobFactory.CreateJobEntry(user: "System", minionIds, function: fun, null, metadata: metadata);
        }

        /// <summary>
        /// Unlike the refresh job, this one has no cache refresh, on-connect or retry metadata, so
        /// only the two listed functions run.
        /// </summary>
        private static JobEntry CreateRefreshPillarJobEntryImpl(string orgId, List<string> minionIds)
        {
            var metadata = new Dictionary<string, object>
            {
                { "_delete_on_success", true },
                { "timeout", 60 },
                { "_hidden", true },
                { "orgId", orgId }
            };
            List<string> fun = new List<string> { "saltutil.refresh_pillar", "lansatec.state_apply" };
            return JobFactory.CreateJobEntry(user: "System", minionIds, function: fun, arguments: null, metadata: metadata);
        }
    }
}
