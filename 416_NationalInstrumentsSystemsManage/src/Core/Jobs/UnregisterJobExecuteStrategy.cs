using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using NationalInstruments.SystemsManagementService.Infrastructure.Minion;
using NationalInstruments.SystemsManagementService.Infrastructure.Salt;
using NationalInstruments.SystemsManagementService.WebApi.Core.Minions;

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Jobs
{
    /// <summary>
    /// Job execute strategy for the unregister jobs only.
    /// </summary>
    public class UnregisterJobExecuteStrategy : IJobExecuteStrategy, IBreakingMinionConnectionJobStrategy
    {
        private readonly IJobsDataStore _jobsDataStore;
        private readonly IMinionsDataStore _minionsDataStore;
        private readonly ILicenseManager _licenseManager;
        private readonly IMinionHttpCredentialsGenerator _minionHttpCredentialsGenerator;
        private readonly ISaltClient _saltClient;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context">An instance of a salt client context.</param>
        /// <param name="jobsDataStore">An instance of jobs data store.</param>
        /// <param name="minionsDataStore">An instance of minions data store.</param>
        /// <param name="licenseManager">An instance of the license manager.</param>
        /// <param name="minionHttpCredentialsGenerator">An instance of minion http credentatials generator.</param>
        public UnregisterJobExecuteStrategy(
            ISaltClientContext context,
            IJobsDataStore jobsDataStore,
            IMinionsDataStore minionsDataStore,
            ILicenseManager licenseManager,
            IMinionHttpCredentialsGenerator minionHttpCredentialsGenerator)
        {
            _jobsDataStore = jobsDataStore;
            _minionsDataStore = minionsDataStore;
            _licenseManager = licenseManager;
            _minionHttpCredentialsGenerator = minionHttpCredentialsGenerator;
            _saltClient = context.Client;
        }

        /// <summary>
        /// Method to be executed before the job is queued.
        /// </summary>
        /// <param name="job">The job entry being executed.</param>
        public Task BeforeExecute(JobEntry job)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Method to be executed after the job has returned.
        /// </summary>
        /// <param name="job">The job entry being executed.</param>
        /// <param name="result">The result of executing the job.</param>
        public async Task AfterExecute(JobEntry job, JobResultData result)
        {
            // Hidden jobs never remove minion, job or credential data.
            if (job.IsHidden())
            {
                // do not remove entries related to hidden job
                return;
            }

            // Data is removed only when every function succeeded. A partial failure keeps the
            // minion registered.
            if (result.Success.All(x => x))
            {
                // all hosts executed the job successfully
                // now it's time to remove the minion entry from the DB
                var minionIds = new List<string>() { job.Id };
                var orgId = job.GetOrgId();
                // Related minion data goes first, then the minion rows, then the minion's jobs.
                // The job records are removed last, after the removal steps before them have run.
                await MinionsHelper.RemoveMinionsData(orgId, minionIds, _minionsDataStore, _licenseManager, _minionHttpCredentialsGenerator, _saltClient);
                await _minionsDataStore.RemoveMinions(orgId, minionIds);
                await _jobsDataStore.RemoveJobs(orgId, minionIds);
            }
        }

        /// <summary>
        /// Checks to see if the job has finished early.
        /// </summary>
        /// <param name="job">The job entry being checked.</param>
        /// <returns>Null if the job is not finished, a result otherwise.</returns>
        public async Task<JobResultData?> HasJobFinished(JobEntry job)
        {
            // A minion that is no longer connected is treated as unregistered, and the job
            // completes as a success.
            var connectedMinions = await _minionsDataStore.GetConnectedMinionsIdsInList(job.GetOrgId(), new[] { job.Id });
            return !connectedMinions.Any() ? SchedulerExtensions.MakeSuccessResult(job) : null;
        }

        /// <summary>
        /// Checks to see if this strategy can handle the given job.
        /// </summary>
        /// <param name="job">The job entry being checked.</param>
        /// <returns>True if the strategy can handle the job, false if it should use another.</returns>
        public bool CanHandle(JobEntry job)
        {
            return job.ContainsFunction("nisysmgmt.unregister");
        }
    }
}
