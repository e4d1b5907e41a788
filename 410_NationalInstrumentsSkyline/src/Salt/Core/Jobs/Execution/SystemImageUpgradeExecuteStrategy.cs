using System.Linq;

using NationalInstruments.Skyline.Salt.Core.Client;
using NationalInstruments.Skyline.Salt.Core.Minions;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;

namespace NationalInstruments.Skyline.Salt.Core.Jobs.Execution
{
    /// <summary>
    /// System image upgrade strategy will need to store extra data
    /// for the minion upgrade state and subsequence updates
    /// </summary>
    internal class SystemImageUpgradeExecuteStrategy : BreakingMinionConnectionJobExecuteStrategy
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="job">The JobEntry for this job</param>
        /// <param name="context">The connection context on which to run the job</param>
        /// <param name="jobsFacade">Jobs component facade</param>
        /// <param name="minionsFacade">Access to the minion side information</param>
        public SystemImageUpgradeExecuteStrategy(
            JobEntry job,
            ISaltClientContext context,
            IJobsFacade jobsFacade,
            IMinionsFacade minionsFacade)
            : base(job, context, jobsFacade, minionsFacade)
        {
        }

        /// <summary>
        /// Store information needed to determine if the system image has been updated
        /// and the minion was rebooted.
        /// </summary>
        protected override void SetupJobData()
        {
            // Record the pre-upgrade baseline only once, so running setup again after the upgrade
            // has started never replaces it with the new image's time.
            if (!Job.HasSystemImageInstalledTimeSet())
            {
                JobsFacade.SetSystemImageInstalledTime(
                    new SaltJobResourceId { JobId = Job.Jid, MinionId = Job.Id },
                    MinionsFacade.GetSystemImageInstalledTime(Job.Id, string.Empty));
            }

            // Same rule for boot time: a later call keeps the original value, so a reboot can
            // still be detected against it.
            if (!Job.HasBootTimeSet())
            {
                JobsFacade.SetJobMinionBootTime(
                    new SaltJobResourceId { JobId = Job.Jid, MinionId = Job.Id },
                    MinionsFacade.GetMinionBootTime(Job.Id));
            }
        }

        /// <summary>
        /// Overridden to do additional checks as to whether or not the job
        /// was completed as far as the system image upgrade process.
        /// </summary>
        /// <returns>The job result data if the job completed, else null</returns>
        protected override JobResultData HasJobFinishedSuccessfully()
        {
            var currentInstalledTime = MinionsFacade.GetSystemImageInstalledTime(Job.Id, string.Empty);
            var expectedInstalledTime =
                JobsFacade.GetSystemImageInstalledTime(
                    new SaltJobResourceId { JobId = Job.Jid, MinionId = Job.Id });

            // Any change in install time counts as success. It is checked before boot time so that
            // a reboot which brought a new image is not reported as a failure.
            if (!currentInstalledTime.Equals(expectedInstalledTime))
            {
                return Job.MakeSuccessResult();
            }

            var currentBootTime = MinionsFacade.GetMinionBootTime(Job.Id);
            var expectedBootTime = JobsFacade.GetJobMinionBootTime(
                new SaltJobResourceId { JobId = Job.Jid, MinionId = Job.Id });

            // Descriptive failure to install takes precedence over reboot failure
            if (!currentBootTime.Equals(expectedBootTime))
            {
                var index = Job.FindFunctionIndex("nilrt_system_image.install");
                // Three null return slots are created. Only the install function's slot is
                // rewritten with the failure code and message, and the others keep the success
                // values.
                var result = Job.MakeSuccessResult(Enumerable.Repeat(default(object), 3).ToList());
                result.Success[index] = false;
                result.RetCode[index] = SaltServiceErrorCodes.InstallSystemImageFailed.NumericCode.Value;
                result.Return[index] = SaltServiceErrorCodes.InstallSystemImageFailed.Message;
                return result;
            }

            // Neither time has changed yet, so null keeps the job waiting.
            return null;
        }
    }
}
