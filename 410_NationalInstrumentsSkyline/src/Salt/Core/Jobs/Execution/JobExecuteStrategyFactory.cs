/*
 * Picks the execution strategy for a job by running an ordered series of checks and returning the
 * first match, falling back to GenericJobExecuteStrategy. The order decides overlaps. A system
 * image upgrade job that also calls nisysmgmt.restart gets the upgrade strategy. An unregister job
 * whose metadata asks for a cache refresh gets JobWithRefreshMetadataStrategy. That strategy
 * sleeps with a quadratic back-off before retried attempts. After execution it updates the minion
 * table and strips success data from the result through RefreshMetadataHelpers.
 */
namespace NationalInstruments.Skyline.Salt.Core.Jobs.Execution
{
    using System;
    using System.Collections.Generic;

    using Client;
    
    using Minions;

    using Repository.Model.v1.Jobs;

    internal class JobExecuteStrategyFactory : IExecuteStrategyFactory<JobEntry>
    {
        private readonly ISaltClientContext _context;

        private readonly IJobsFacade _jobsFacade;
        private readonly IMinionsFacade _minionsFacade;

        public JobExecuteStrategyFactory(
            ISaltClientContext context, 
            IJobsFacade jobsFacade, 
            IMinionsFacade minionsFacade)
        {
            _context = context;
            _jobsFacade = jobsFacade;
            _minionsFacade = minionsFacade;
        }

        public IJobExecuteStrategy<JobEntry> Create(JobEntry job)
        {
            if (job.IsSystemImageUpgradeJob())
            {
                return new SystemImageUpgradeExecuteStrategy(job, _context, _jobsFacade, _minionsFacade);
            }

            if (job.IsSoftwareDeployJob())
            {
                return new SoftwareDeployStrategy(job, _context, _jobsFacade, _minionsFacade);
            }

            if (job.ContainsFunction("nisysmgmt.restart") || job.ContainsFunction("nisysmgmt.restart_if_required"))
            {
                return new RestartJobExecuteStrategy(job, _context, _jobsFacade, _minionsFacade);
            }

            if (job.ContainsFunction("nisysmgmt.set_network_address"))
            {
                return new SetNetworkSettingsJobExecuteStrategy(job, _context, _jobsFacade, _minionsFacade);
            }
            
            // The null check must come first, because ShouldRefreshMinionCache calls ContainsKey
            // on the dictionary.
            if (job.Metadata != null && ShouldRefreshMinionCache(job.Metadata))
            {
                return new JobWithRefreshMetadataStrategy(job, _context, _jobsFacade, _minionsFacade);
            }

            if (job.ContainsFunction("nisysmgmt.unregister"))
            {
                return new UnregisterJobExecuteStrategy(job, _context, _jobsFacade, _minionsFacade);
            }

            return new GenericJobExecuteStrategy(job, _context, _jobsFacade);
        }

        /// <summary>
        /// Returns true when any of the six flags equals a boxed boolean true, and missing keys
        /// stay null. object.Equals requires an actual bool, so {"grains": true} gives true, while
        /// {"grains": "true"} or {"grains": 1} gives false.
        /// </summary>
        private bool ShouldRefreshMinionCache(Dictionary<string, object> metadata)
        {
            try
            {
                if (!metadata.ContainsKey("refresh_minion_cache"))
                {
                    return false;
                }

                // If the value is not a dictionary, "as" yields null and no refresh is requested.
                var cacheInfo = metadata["refresh_minion_cache"] as Dictionary<string, object>;
                if (cacheInfo == null)
                {
                    return false;
                }

                cacheInfo.TryGetValue("all", out object all);
                cacheInfo.TryGetValue("grains", out object grains);
                cacheInfo.TryGetValue("grains_item", out object grainsItem);
                cacheInfo.TryGetValue("packages", out object packages);
                cacheInfo.TryGetValue("feeds", out object feeds);
                cacheInfo.TryGetValue("sysapi", out object sysapi);

                return Equals(true, all) ||
                       Equals(true, grains) ||
                       Equals(true, grainsItem) ||
                       Equals(true, packages) ||
                       Equals(true, feeds) ||
                       Equals(true, sysapi);
            }
            catch (InvalidCastException)
            {
                return false;
            }
        }
    }

    internal class JobWithRefreshMetadataStrategy : GenericJobExecuteStrategy
    {
        /// <summary>
        /// The base constructor receives only the jobs facade, so the minions facade is kept here
        /// for AfterExecute.
        /// </summary>
        private readonly IMinionsFacade _minionsFacade;
        private readonly IJobsFacade _jobsFacade;

        public JobWithRefreshMetadataStrategy(JobEntry job, ISaltClientContext context, IJobsFacade jobsFacade, IMinionsFacade minionsFacade) :
            base(job, context, jobsFacade)
        {
            _jobsFacade = jobsFacade;
            _minionsFacade = minionsFacade;
        }

        public override void BeforeExecute()
        {
            base.BeforeExecute();

            // The wait is attempt squared in SecondUnit ticks. Attempt 2 waits 4 units, attempt 3
            // waits 9, and attempt 1 or lower does not wait. Thread.Sleep blocks the executing
            // thread for the whole delay.
            int attempt = Job.GetAttemptCount();
            if (attempt > 1)
            {
                System.Threading.Thread.Sleep(TimeSpan.FromTicks(attempt * attempt * Context.SecondUnit.Ticks));
            }
        }

        public override void AfterExecute(Client.JobResultData result)
        {
            base.AfterExecute(result);
            // The minion table update runs before StripSuccessDataFromResult, so it reads the
            // result with its success data still present.
            RefreshMetadataHelpers.UpdateMinionTable(Job, result, _minionsFacade, _jobsFacade);
            RefreshMetadataHelpers.StripSuccessDataFromResult(Job, result);
        }
    }
}
