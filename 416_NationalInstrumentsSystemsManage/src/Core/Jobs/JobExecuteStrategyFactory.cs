/*
 * Picks the execution strategy for a job by testing its kind in a fixed order, where the first
 * match wins. The order is system image upgrade, software deploy, the restart functions, set
 * network address, refresh-cache metadata, unregister, and otherwise the generic strategy. The
 * injected services are held only to pass to whichever strategy constructor is chosen.
 */
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using NationalInstruments.SystemsManagementService.Infrastructure.Minion;
using NationalInstruments.SystemsManagementService.Infrastructure.Salt;
using System;
using System.Collections.Generic;

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Jobs
{
    /// <summary>
    /// Defines a job execute strategy factory
    /// </summary>
    public class JobExecuteStrategyFactory : IExecuteStrategyFactory<JobEntry>
    {
        private readonly ISaltClientContext _context;
        private readonly IJobsDataStore _jobsDataStore;
        private readonly IMinionsDataStore _minionsDataStore;
        private readonly ILicenseManager _licenseManager;
        private readonly IMinionHttpCredentialsGenerator _minionHttpCredentialsGenerator;
        private readonly ISystemsManagementEncryptionProvider _encryptionProvider;


        public JobExecuteStrategyFactory(
            ISaltClientContext context,
            IJobsDataStore jobsDataStore,
            IMinionsDataStore minionsFacade,
            ILicenseManager licenseManager,
            IMinionHttpCredentialsGenerator minionHttpCredentialsGenerator,
            ISystemsManagementEncryptionProvider encryptionProvider)
        {
            _context = context;
            _jobsDataStore = jobsDataStore;
            _minionsDataStore = minionsFacade;
            _licenseManager = licenseManager;
            _minionHttpCredentialsGenerator = minionHttpCredentialsGenerator;
            _encryptionProvider = encryptionProvider;
        }

        /// <summary>
        /// Check order decides overlaps. A job that calls nisysmgmt.restart and also carries
        /// refresh metadata gets the restart strategy. A job with refresh metadata that also calls
        /// nisysmgmt.unregister gets the refresh strategy, not the unregister one.
        /// </summary>
        public IJobExecuteStrategy<JobEntry> Create(JobEntry job)
        {
            if (job.IsSystemImageUpgradeJob())
            {
                return new SystemImageUpgradeExecuteStrategy(job, _context, _jobsDataStore, _minionsDataStore, _encryptionProvider);
            }
            else if (job.IsSoftwareDeployJob())
            {
                return new SoftwareDeployStrategy(job, _context, _jobsDataStore, _minionsDataStore, _encryptionProvider);
            }
            else if (job.ContainsFunction("nisysmgmt.restart") || job.ContainsFunction("nisysmgmt.restart_if_required"))
            {
                return new RestartJobExecuteStrategy(job, _context, _jobsDataStore, _minionsDataStore, _encryptionProvider);
            }
            else if (job.ContainsFunction("nisysmgmt.set_network_address"))
            {
                return new SetNetworkSettingsJobExecuteStrategy(job, _context, _jobsDataStore, _minionsDataStore, _encryptionProvider);
            }
            else if (job.Metadata != null && ShouldRefreshMinionCache(job.Metadata))
            {
                return new JobWithRefreshMetadataStrategy(job, _context, _jobsDataStore, _minionsDataStore, _encryptionProvider, _minionHttpCredentialsGenerator);
            }
            else if (job.ContainsFunction("nisysmgmt.unregister"))
            {
                // This is the only strategy here that receives the license manager.
                return new UnregisterJobExecuteStrategy(job, _context, _jobsDataStore, _minionsDataStore, _licenseManager, _minionHttpCredentialsGenerator, _encryptionProvider);
            }

            // This is the fallback for every job that matched none of the checks above, and it
            // gets no minion store.
            return new GenericJobExecuteStrategy(job, _context, _jobsDataStore, _encryptionProvider);
        }

        /// <summary>
        /// Returns true when metadata["refresh_minion_cache"] is a Dictionary&lt;string, object&gt;
        /// in which at least one of all, grains, grains_item, packages, feeds or sysapi is a
        /// boolean true. For example, {"grains": true} gives true, while {"grains": "true"} gives
        /// false because a string fails the bool test.
        /// </summary>
        private bool ShouldRefreshMinionCache(Dictionary<string, object> metadata)
        {
            try
            {
                if (!metadata.ContainsKey("refresh_minion_cache")) return false;

                // Other value types, including other dictionary types, become null through "as"
                // and yield false.
                var refresh_metadata = metadata["refresh_minion_cache"] as Dictionary<string, object>;
                if (refresh_metadata == null) return false;

                // TryGetValue leaves absent keys null, and null fails the "is bool" test, so
                // missing flags count as false.
                refresh_metadata.TryGetValue("all", out var all);
                refresh_metadata.TryGetValue("grains", out var grains);
                refresh_metadata.TryGetValue("grains_item", out var grains_item);
                refresh_metadata.TryGetValue("packages", out var packages);
                refresh_metadata.TryGetValue("feeds", out var feeds);
                refresh_metadata.TryGetValue("sysapi", out var sysapi);

                if ((all is bool && (bool)all) || (grains is bool && (bool)grains) || (grains_item is bool && (bool)grains_item) || (packages is bool && (bool)packages) || (feeds is bool && (bool)feeds) || (sysapi is bool && (bool)sysapi))
                {
                    return true;
                }

                return false;
            }
            catch (InvalidCastException)
            {
                // Any InvalidCastException is treated as "no refresh requested".
                return false;
            }
        }
    }
}
