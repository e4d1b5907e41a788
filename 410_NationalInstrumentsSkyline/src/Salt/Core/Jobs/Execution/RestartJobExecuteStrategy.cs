namespace NationalInstruments.Skyline.Salt.Core.Jobs.Execution
{
    using System;
    using NationalInstruments.Skyline.Salt.Core.Client;
    using NationalInstruments.Skyline.Salt.Core.Minions;
    using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;

    /// <summary>
    /// Strategy for executing the restart job.
    /// </summary>
    internal class RestartJobExecuteStrategy : BreakingMinionConnectionJobExecuteStrategy
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RestartJobExecuteStrategy" /> class.
        /// </summary>
        /// <param name="job">The job.</param>
        /// <param name="context">The context.</param>
        /// <param name="jobsFacade">The job facade.</param>
        /// <param name="minionsFacade">The minions facade.</param>
        public RestartJobExecuteStrategy(JobEntry job, ISaltClientContext context, IJobsFacade jobsFacade, IMinionsFacade minionsFacade)
            : base(job, context, jobsFacade, minionsFacade)
        {
        }

        #region Base Methods
        /// <inheritdoc />
        protected override void SetupJobData()
        {
            // Recorded only once, so a setup call after the restart cannot replace the pre-restart
            // boot time.
            if (!Job.HasBootTimeSet())
            {
                JobsFacade.SetJobMinionBootTime(new SaltJobResourceId { JobId = Job.Jid, MinionId = Job.Id }, MinionsFacade.GetMinionBootTime(Job.Id));
            }
        }

        /// <summary>
        /// Determines whether the job has completed successfully.
        /// </summary>
        /// <returns>Job result data containing result details or null if the job is not done yet.</returns>
        protected override JobResultData HasJobFinishedSuccessfully()
        {
            // This is the device's current boot time; the stored pre-job value is read on the next
            // line.
            var originalLastBootTime = MinionsFacade.GetMinionBootTime(Job.Id);
            var lastBootTime = JobsFacade.GetJobMinionBootTime(new SaltJobResourceId { JobId = Job.Jid, MinionId = Job.Id });

            // An unchanged boot time means no restart yet, so null keeps the job pending.
            if (originalLastBootTime.Equals(lastBootTime, StringComparison.Ordinal))
            {
                return null;
            }

            // Any different boot time counts as a completed restart.
            return Job.MakeSuccessResult();
        }
        #endregion Base Methods
    }
}
