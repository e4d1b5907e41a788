namespace NationalInstruments.Skyline.Salt.Core.Jobs.Execution
{
    using NationalInstruments.Skyline.Salt.Core.Client;
    using NationalInstruments.Skyline.Salt.Core.Minions;
    using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;

    /// <summary>
    /// Execute strategy for setting network settings job.
    /// </summary>
    internal class SetNetworkSettingsJobExecuteStrategy : BreakingMinionConnectionJobExecuteStrategy
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SetNetworkSettingsJobExecuteStrategy"/> class.
        /// </summary>
        /// <param name="job">The job.</param>
        /// <param name="context">The context.</param>
        /// <param name="jobsFacade">The job facade.</param>
        /// <param name="minionsFacade">The minion facade.</param>
        public SetNetworkSettingsJobExecuteStrategy(JobEntry job, ISaltClientContext context, IJobsFacade jobsFacade, IMinionsFacade minionsFacade)
            : base(job, context, jobsFacade, minionsFacade)
        {
        }

        #region Base Methods
        /// <inheritdoc />
        protected override void SetupJobData()
        {
            // Taken only once per job, so a repeated setup call cannot overwrite the pre-job
            // snapshot with settings that have already changed.
            if (!Job.HasNetworkSettingsSet())
            {
                var saltJobResourceId = new SaltJobResourceId { JobId = Job.Jid, MinionId = Job.Id };
                JobsFacade.SetJobMinionNetworkSettings(saltJobResourceId, MinionsFacade.GetMinionNetworkSettings(saltJobResourceId.MinionId));
            }
        }

        /// <summary>
        /// Determines whether the job has completed successfully.
        /// </summary>
        /// <returns>Job result data containing result details or null if the job is not done yet.</returns>
        protected override JobResultData HasJobFinishedSuccessfully()
        {
            var saltJobResourceId = new SaltJobResourceId { JobId = Job.Jid, MinionId = Job.Id };
            var originalNetworkSettings = JobsFacade.GetJobMinionNetworkSettings(saltJobResourceId);
            // Field-by-field comparison of live settings against the stored snapshot; identical
            // settings mean the change has not taken effect yet.
            if (new DeepObjectComparer().Equals(MinionsFacade.GetMinionNetworkSettings(saltJobResourceId.MinionId), originalNetworkSettings))
            {
                // Null means still pending, not failure.
                return null;
            }

            // Any difference counts as success.
            return Job.MakeSuccessResult();
        }
        #endregion Base Methods
    }
}
