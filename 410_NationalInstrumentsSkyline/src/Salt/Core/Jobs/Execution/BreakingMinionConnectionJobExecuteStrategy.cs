/*
 * Lets a job complete from minion updates rather than only from its own return. BeforeExecute
 * prepares job data, decrypts, and subscribes to MinionUpdated. Each grains update for the job's
 * minion asks HasJobFinishedSuccessfully for a result, and a non-null one completes the job.
 * AfterExecute, reached through OnJobCompleted, unsubscribes so later updates cannot complete the
 * job again.
 */
using NationalInstruments.Skyline.Salt.Core.Client;
using NationalInstruments.Skyline.Salt.Core.Minions;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;

namespace NationalInstruments.Skyline.Salt.Core.Jobs.Execution
{
    internal abstract class BreakingMinionConnectionJobExecuteStrategy : GenericJobExecuteStrategy
    {
        protected BreakingMinionConnectionJobExecuteStrategy(JobEntry job, ISaltClientContext context,
            IJobsFacade jobsFacade,
            IMinionsFacade minionsFacade) :
            base(job, context, jobsFacade)
        {
            MinionsFacade = minionsFacade;
        }

        protected IMinionsFacade MinionsFacade { get; }

        protected virtual void SetupJobData()
        { }

        /// <summary>
        /// Null means not finished yet; a derived class returns a result once the minion's data
        /// shows success.
        /// </summary>
        protected virtual JobResultData HasJobFinishedSuccessfully()
        {
            return null;
        }

        public override void BeforeExecute()
        {
            // Runs before the base decryption so that derived setup happens first.
            SetupJobData();
            base.BeforeExecute();
            MinionsFacade.MinionUpdated += HandleMinionUpdated;
        }

        protected virtual void HandleMinionUpdated(object sender, MinionUpdatedEventArgs args)
        {
            if (args.MinionId == Job.Id && args.UpdatedFields.Contains(UpdatableMinionProperty.Grains))
            {
                var jobResult = HasJobFinishedSuccessfully();
                if (jobResult != null)
                {
                    OnJobCompleted(jobResult);
                }
            }
        }

        public override void AfterExecute(JobResultData result)
        {
            base.AfterExecute(result);
            MinionsFacade.MinionUpdated -= HandleMinionUpdated;
        }
    }
}
