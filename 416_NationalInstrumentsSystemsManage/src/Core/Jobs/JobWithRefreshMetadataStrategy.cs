/*
 * Handles jobs whose metadata asks for a minion cache refresh. Before an on-connect job runs, it
 * makes sure the minion has RabbitMQ credentials. When the stored pillar configuration is out of
 * date, it also generates new HTTP credentials and saves the settings they were made with. Any
 * failure throws, and Dispatcher turns that into a failed result. After the job, it updates the
 * minion table from the result and strips success data from the result before the result is passed
 * on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemsManagementService.Infrastructure.Errors;
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using NationalInstruments.SystemsManagementService.Infrastructure.Minion;
using NationalInstruments.SystemsManagementService.Infrastructure.Salt;
using NationalInstruments.SystemsManagementService.Model.Minion;

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Jobs
{
    public class JobWithRefreshMetadataStrategy : IJobExecuteStrategy
    {
        private readonly ISaltClientContext _context;
        private readonly IMinionsDataStore _minionsDataStore;
        private readonly IMinionHttpCredentialsGenerator _minionHttpCredentialsGenerator;

        public JobWithRefreshMetadataStrategy(
            ISaltClientContext context,
            IMinionsDataStore minionsDataStore,
            IMinionHttpCredentialsGenerator minionHttpCredentialsGenerator
        )
        {
            _context = context;
            _minionsDataStore = minionsDataStore;
            _minionHttpCredentialsGenerator = minionHttpCredentialsGenerator;
        }

        /// <summary>
        /// Jobs that are not on-connect jobs pass through untouched. The checks run in order and
        /// stop at the first failure: an unknown minion skips both credential steps, and a failed
        /// RabbitMQ step skips the HTTP step.
        /// </summary>
        public async Task BeforeExecute(JobEntry job)
        {
            if (job.IsOnConnectJob())
            {
                var resourceIds = await _minionsDataStore.GetMinionsResourceIds(job.GetOrgId(), new List<string> { job.Id });
                var minion = resourceIds.FirstOrDefault();

                if (minion == default
                    || !await GenerateRabbitMQCredentials(job.GetOrgId(), job.Id)
                    || !await GenerateHttpCredentials(job.GetOrgId(), minion))
                {
                    throw new SkylineRuntimeException();
                }
            }
        }

        private async Task<bool> GenerateRabbitMQCredentials(string orgId, string minionId)
        {
            var result = await _context.Client.ValidateOrCreateRabbitMQCredentials(orgId, minionId);
            return result.Success;
        }

        /// <summary>
        /// Returns true without doing anything when the stored configuration still matches. After a
        /// successful generation it saves the generator's current URI, override flag and
        /// certificate together with the minion's workspace. The next check then finds a match
        /// until one of these changes.
        /// </summary>
        private async Task<bool> GenerateHttpCredentials(string orgId, ResourceId minion)
        {
            if (!await ShouldGenerateHttpCredentials(orgId, minion))
            {
                return true;
            }

            if (await _minionHttpCredentialsGenerator.GenerateHttpCredentials(orgId, minion.Resource, minion?.Workspace))
            {
                var pillarConfiguration = new PillarConfigurationEntry(
                    _minionHttpCredentialsGenerator.WebServerUri,
                    _minionHttpCredentialsGenerator.UriIsOverridden,
                    _minionHttpCredentialsGenerator.WebServerCertificate,
                    minion.Workspace
                    );

                await _minionsDataStore.SavePillarConfiguration(orgId, minion.Resource, pillarConfiguration);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Regenerates when any of the four stored values differs from the current one. With no
        /// stored configuration, every comparison is against null, so credentials are generated
        /// unless all four current values are null as well.
        /// </summary>
        private async Task<bool> ShouldGenerateHttpCredentials(string orgId, ResourceId minion)
        {
            var pillarConfiguration = await _minionsDataStore.GetPillarConfiguration(orgId, minion.Resource);

            return minion.Workspace != pillarConfiguration?.MinionWorkspace
                || _minionHttpCredentialsGenerator.WebServerUri != pillarConfiguration?.ServerUri
                || _minionHttpCredentialsGenerator.WebServerCertificate != pillarConfiguration?.ServerCertificate
                || _minionHttpCredentialsGenerator.UriIsOverridden != pillarConfiguration?.UriIsOverridden;
        }

        /// <summary>
        /// The minion table is updated from the full result before the success data is stripped, so
        /// the update still has that data.
        /// </summary>
        public async Task AfterExecute(JobEntry job, JobResultData result)
        {
            await RefreshMetadataHelpers.UpdateMinionTable(job, result, _minionsDataStore);

            RefreshMetadataHelpers.StripSuccessDataFromResult(job, result);
        }

        public bool CanHandle(JobEntry job)
        {
            return ShouldRefreshMinionCache(job.Metadata);
        }

        /// <summary>
        /// True only when refresh_minion_cache holds a dictionary in which at least one of all,
        /// grains, grains_item, packages, feeds or sysapi is a boxed true. For example, {packages:
        /// true} selects the job, while {all: "true"} as a string, or {grains: false} alone, does
        /// not.
        /// </summary>
        private bool ShouldRefreshMinionCache(Dictionary<string, object> metadata)
        {
            try
            {
                if (metadata == null || !metadata.ContainsKey("refresh_minion_cache"))
                {
                    return false;
                }

                // A refresh_minion_cache value that is not a dictionary yields null, and the job
                // is then not handled.
                var config = metadata["refresh_minion_cache"] as Dictionary<string, object>;
                if (config == null)
                {
                    return false;
                }
                config.TryGetValue("all", out var updateAll);
                config.TryGetValue("grains", out var updateGrains);
                config.TryGetValue("grains_item", out var updateItem);
                config.TryGetValue("packages", out var updatePackageInfo);
                config.TryGetValue("feeds", out var updateFeedInfo);
                config.TryGetValue("sysapi", out var updateSyApi);

                return updateAll is bool isAll && isAll ||
                updateGrains is bool isUpdateGrains && isUpdateGrains ||
                updateItem is bool isUpdateItem && isUpdateItem ||
                updatePackageInfo is bool isUpdatePackageInfo && isUpdatePackageInfo ||
                updateFeedInfo is bool isUpdateFeed && isUpdateFeed ||
                updateSyApi is bool isUpdateSysApi && isUpdateSysApi;
            }
            catch (InvalidCastException)
            {
                return false;
            }
        }
    }
}
