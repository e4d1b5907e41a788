using NationalInstruments.Skyline.Salt.Core.Client;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;

namespace NationalInstruments.Skyline.Salt.Core.Jobs.Execution
{
    /// <summary>
    /// Generic strategy used for basic function caller jobs
    /// </summary>
    internal class GenericJobExecuteStrategy : BaseJobExecuteStrategy
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="job">The JobEntry for this job</param>
        /// <param name="context">The connection context on which to run the job</param>
        /// <param name="jobsFacade">Jobs component facade</param>
        public GenericJobExecuteStrategy(JobEntry job, ISaltClientContext context, IJobsFacade jobsFacade)
            : base(job, context, jobsFacade)
        {
        }

        /// <summary>
        /// Sets up the event handler for Job complete events
        /// </summary>
        public override void BeforeExecute()
        {
            base.BeforeExecute();
            // Subscribed after the base setup and removed in AfterExecute. Without the removal,
            // this handler keeps receiving events for every later job.
            Context.Client.JobCompleted += HandleJobCompleted;
        }

        /// <summary>
        /// Handle job completion events - potentially raise Job Entry
        /// completed events
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="args">The JobCompletedEventArgs</param>
        protected virtual void HandleJobCompleted(object sender, JobCompletedEventArgs args)
        {
            var result = args.JobResult;
            // The client raises completions for all jobs. Match both job id and minion id, since
            // one job id may target several minions.
            if (result.Jid == Job.Jid && result.Id == Job.Id)
            {
                OnJobCompleted(args.JobResult);
            }
        }

        /// <summary>
        /// Removes the event handler for Job completed
        /// </summary>
        /// <param name="result">The job result data</param>
        public override void AfterExecute(JobResultData result)
        {
            base.AfterExecute(result);
            // Pairs with the subscription in BeforeExecute.
            Context.Client.JobCompleted -= HandleJobCompleted;
        }
    }
}
