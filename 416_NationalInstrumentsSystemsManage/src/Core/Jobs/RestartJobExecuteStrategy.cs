using System.Threading.Tasks;
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using NationalInstruments.SystemsManagementService.Infrastructure.Minion;

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Jobs
{
    /// <summary>
    /// Job execute strategy for the restart jobs only.
    /// </summary>
    public class RestartJobExecuteStrategy : IJobExecuteStrategy, IBreakingMinionConnectionJobStrategy
    {
        private readonly IJobsDataStore _jobsDataStore;
        private readonly IMinionsDataStore _minionsDataStore;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="jobsDataStore">An instance of jobs data store.</param>
        /// <param name="minionsDataStore">An instance of minions data store.</param>
        public RestartJobExecuteStrategy(IJobsDataStore jobsDataStore, IMinionsDataStore minionsDataStore)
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
            // The boot time is recorded only once, so a re-run of BeforeExecute keeps the value
            // taken before the first send.
            if (!job.HasBootTimeSet())
            {
                var bootTime = await _minionsDataStore.GetMinionBootTime(job.GetOrgId(), job.Id);
                await _jobsDataStore.SetJobMinionBootTime(new SaltJobResourceId { JobId = job.Jid, MinionId = job.Id }, bootTime);
            }
        }

        /// <summary>
        /// Checks to see if the job has finished early.
        /// </summary>
        /// <param name="job">The job entry being checked.</param>
        /// <returns>Null if the job is not finished, a result otherwise.</returns>
        public async Task<JobResultData?> HasJobFinished(JobEntry job)
        {
            // A boot time different from the one recorded before the job means the minion
            // rebooted, and that counts as success. The job may never report on its own, because
            // the restart drops the connection.
            var minionBootTime = await _minionsDataStore.GetMinionBootTime(job.GetOrgId(), job.Id);
            var jobBootTime = await _jobsDataStore.GetJobMinionBootTime(new SaltJobResourceId { JobId = job.Jid, MinionId = job.Id });
            return minionBootTime.Equals(jobBootTime) ? null : SchedulerExtensions.MakeSuccessResult(job);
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
            return job.ContainsFunction("nisysmgmt.restart") ||
                    job.ContainsFunction("nisysmgmt.restart_if_required");
        }
    }
}
