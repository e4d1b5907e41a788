using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using NationalInstruments.SystemsManagementService.Infrastructure.Minion;
using NationalInstruments.SystemsManagementService.WebApi.Errors;

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Jobs
{
    /// <summary>
    /// Job execute strategy for the system image upgrade jobs only.
    /// </summary>
    public class SystemImageUpgradeExecuteStrategy : IJobExecuteStrategy, IBreakingMinionConnectionJobStrategy
    {
        private readonly IJobsDataStore _jobsDataStore;
        private readonly IMinionsDataStore _minionsDataStore;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="jobsDataStore">An instance of jobs data store.</param>
        /// <param name="minionsDataStore">An instance of minions data store.</param>
        public SystemImageUpgradeExecuteStrategy(IJobsDataStore jobsDataStore, IMinionsDataStore minionsDataStore)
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
            var resourceId = new SaltJobResourceId { JobId = job.Jid, MinionId = job.Id };
            // Both baselines are recorded only once, before the first send. Later runs keep the
            // values taken before the upgrade.
            if (!job.HasSystemImageInstalledTimeSet())
            {
                var installedTime = await _minionsDataStore.GetSystemImageInstalledTime(job.GetOrgId(), job.Id, string.Empty);
                await _jobsDataStore.SetSystemImageInstalledTime(resourceId, installedTime);
            }

            if (!job.HasBootTimeSet())
            {
                var bootTime = await _minionsDataStore.GetMinionBootTime(job.GetOrgId(), job.Id);
                await _jobsDataStore.SetJobMinionBootTime(resourceId, bootTime);
            }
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
        /// Checks to see if the job has finished early.
        /// </summary>
        /// <param name="job">The job entry being checked.</param>
        /// <returns>Null if the job is not finished, a result otherwise.</returns>
        public async Task<JobResultData?> HasJobFinished(JobEntry job)
        {
            var minionInstalledTime = await _minionsDataStore.GetSystemImageInstalledTime(job.GetOrgId(), job.Id, string.Empty);
            var jobInstalledTime = await _jobsDataStore.GetSystemImageInstalledTime(new SaltJobResourceId { JobId = job.Jid, MinionId = job.Id });
            // A new image install time means the upgrade took effect, which counts as success.
            if (!minionInstalledTime.Equals(jobInstalledTime, StringComparison.Ordinal))
            {
                return SchedulerExtensions.MakeSuccessResult(job);
            }

            var minionBootTime = await _minionsDataStore.GetMinionBootTime(job.GetOrgId(), job.Id);
            var jobBootTime = await _jobsDataStore.GetJobMinionBootTime(new SaltJobResourceId { JobId = job.Jid, MinionId = job.Id });
            // A reboot without a new image install time is reported as an install failure, not
            // left pending.
            if (!minionBootTime.Equals(jobBootTime, StringComparison.Ordinal))
            {
                var functionIndex = job.FindFunctionIndex("nilrt_system_image.install");
                // The result is built with three return slots, so the install function's index
                // must be below 3.
                var successResult = SchedulerExtensions.MakeSuccessResult(job, Enumerable.Repeat(default(object), 3).ToList());
                successResult.Success[functionIndex] = false;
                successResult.RetCode[functionIndex] = SaltServiceErrorCodes.InstallSystemImageFailed.NumericCode!.Value;
                ((System.Collections.Generic.IList<object>)successResult.Return!)[functionIndex] = SaltServiceErrorCodes.InstallSystemImageFailed.Message;
                return successResult;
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
            return job.IsSystemImageUpgradeJob();
        }
    }
}
