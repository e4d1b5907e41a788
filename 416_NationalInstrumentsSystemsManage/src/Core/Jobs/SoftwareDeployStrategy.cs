using System.Threading.Tasks;
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using NationalInstruments.SystemsManagementService.Infrastructure.Minion;
using NationalInstruments.SystemsManagementService.Infrastructure.Salt;

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Jobs
{
    /// <summary>
    /// Job execute stragey for software deploy jobs only.
    /// </summary>
    public class SoftwareDeployStrategy : IJobExecuteStrategy, IBreakingMinionConnectionJobStrategy
    {
        private readonly ISaltClientContext _context;
        private readonly IJobsDataStore _jobsDataStore;
        private readonly IMinionsDataStore _minionsDataStore;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context">An instance of salt client context.</param>
        /// <param name="jobsDataStore">An instance of jobs data store.</param>
        /// <param name="minionsDataStore">An instance of minions data store.</param>
        public SoftwareDeployStrategy(
            ISaltClientContext context,
            IJobsDataStore jobsDataStore,
            IMinionsDataStore minionsDataStore)
        {
            _context = context;
            _jobsDataStore = jobsDataStore;
            _minionsDataStore = minionsDataStore;
        }

        /// <summary>
        /// Method to be executed before the job is queued.
        /// </summary>
        /// <param name="job">The job entry being executed.</param>
        public async Task BeforeExecute(JobEntry job)
        {
            // The minion agent's process id is recorded once before the first send. It is the
            // baseline for detecting an agent restart.
            if (!job.HasProcessIdSet())
            {
                long processId = await _minionsDataStore.GetMinionProcessId(job.GetOrgId(), job.Id);
                await _jobsDataStore.SetJobMinionProcessId(new SaltJobResourceId { JobId = job.Jid, MinionId = job.Id }, processId);
            }
        }

        /// <summary>
        /// The job has been marked finished.
        /// </summary>
        /// <param name="job">The job entry.</param>
        /// <param name="result">The job result.</param>
        public async Task AfterExecute(JobEntry job, JobResultData result)
        {
            // The minion table is updated from the full result before success data is stripped.
            // Reversing these two steps would drop the data being stored.
            await RefreshMetadataHelpers.UpdateMinionTable(job, result, _minionsDataStore);
            RefreshMetadataHelpers.StripSuccessDataFromResult(job, result);
        }

        /// <summary>
        /// Checks to see if the job has finished early.
        /// </summary>
        /// <param name="job">The job entry being checked.</param>
        /// <returns>Null if the job is not finished, a result otherwise.</returns>
        public async Task<JobResultData?> HasJobFinished(JobEntry job)
        {
            // A changed process id means the agent restarted and may have lost the job. The job is
            // then resent once.
            long minionPid = await _minionsDataStore.GetMinionProcessId(job.GetOrgId(), job.Id);
            long jobPid = await _jobsDataStore.GetJobMinionProcessId(new SaltJobResourceId { JobId = job.Jid, MinionId = job.Id });
            // SetJobResent decides whether the job is resent. Its call is short-circuited when the
            // process ids match. This method never reports completion and always returns null.
            bool shouldResend = minionPid != jobPid &&
                                await _jobsDataStore.SetJobResent(new SaltJobResourceId(job.Jid, job.Id));

            if (shouldResend)
            {
                await _context.Client.ExecuteJobAsync(job);
            }

            return null;
        }

        /// <summary>
        /// Checks to see if this strategy can handle the given job.
        /// </summary>
        /// <param name="job">The job entry being checked.</param>
        /// <returns>True if the strategy can handle the job, false if it should use another.</returns>
        public bool CanHandle(JobEntry job)
        {
            return job.IsSoftwareDeployJob();
        }
    }
}
