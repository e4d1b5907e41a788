using System.Threading.Tasks;
using NationalInstruments.SystemsManagementService.Infrastructure.Extensions;
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using NationalInstruments.SystemsManagementService.Infrastructure.Minion;

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Jobs
{
    /// <summary>
    /// Job execute strategy for the set-network-settings jobs only.
    /// </summary>
    public class SetNetworkSettingsJobExecuteStrategy : IJobExecuteStrategy, IBreakingMinionConnectionJobStrategy
    {
        private readonly IJobsDataStore _jobsDataStore;
        private readonly IMinionsDataStore _minionsDataStore;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="jobsDataStore">An instance of jobs data store.</param>
        /// <param name="minionsDataStore">An instance of minions data store.</param>
        public SetNetworkSettingsJobExecuteStrategy(IJobsDataStore jobsDataStore, IMinionsDataStore minionsDataStore)
        {
            _jobsDataStore = jobsDataStore;
            _minionsDataStore = minionsDataStore;
        }

        /// <summary>
        /// Method to be executed before the `job.Execute`.
        /// </summary>
        /// <param name="job">The job entry being executed.</param>
        public async Task BeforeExecute(JobEntry job)
        {
            // The settings snapshot is taken only once, so a retry does not overwrite the baseline
            // taken before any change was made.
            if (!job.HasNetworkSettingsSet())
            {
                var networkSettings = await _minionsDataStore.GetMinionNetworkSettings(job.GetOrgId(), job.Id);
                await _jobsDataStore.SetJobMinionNetworkSettings(new SaltJobResourceId { JobId = job.Jid, MinionId = job.Id }, networkSettings);
            }
        }

        /// <summary>
        /// Checks to see if the job has finished early.
        /// </summary>
        /// <param name="job">The job entry being checked.</param>
        /// <returns>Null if the job is not finished, a result otherwise.</returns>
        public async Task<JobResultData?> HasJobFinished(JobEntry job)
        {
            // Any deep difference from the recorded settings is taken as the change having
            // applied, and the job is reported as succeeded. The command may not return once the
            // address changes.
            var jobSettings = job.GetNetworkSettings();
            var minionSettings = await _minionsDataStore.GetMinionNetworkSettings(job.GetOrgId(), job.Id);
            var comparer = new DeepObjectComparer();
            return comparer.Equals(minionSettings, jobSettings) ? null : SchedulerExtensions.MakeSuccessResult(job);
        }

        /// <summary>
        /// Method to be executed after the job has returned.
        /// </summary>
        /// <param name="job">The job entry being executed.</param>
        /// <param name="result">The result of executing the job.</param>
        public Task AfterExecute(JobEntry job, JobResultData result)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Checks to see if this strategy can handle the given job.
        /// </summary>
        /// <param name="job">The job entry being checked.</param>
        /// <returns>True if the strategy can handle the job, false if it should use another.</returns>
        public bool CanHandle(JobEntry job)
        {
            return job.ContainsFunction("nisysmgmt.set_network_address");
        }
    }
}
