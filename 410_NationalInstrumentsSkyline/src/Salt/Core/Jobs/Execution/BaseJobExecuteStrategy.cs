/*
 * Provides the shared lifecycle for running a job. RunAsync calls BeforeExecute, which decrypts
 * the job's sensitive data, and then, if asked, hands the job to the executor on a background task
 * without waiting for it. Derived strategies call OnJobCompleted when they detect completion; it
 * runs AfterExecute on the result, removes the stored job when required, then raises JobCompleted.
 * Derived strategies extend BeforeExecute and AfterExecute and call the base versions.
 */
using System.Linq;
using System.Threading.Tasks;

using NationalInstruments.Skyline.Salt.Core.Client;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;

namespace NationalInstruments.Skyline.Salt.Core.Jobs.Execution
{
    public abstract class BaseJobExecuteStrategy : IJobExecuteStrategy<JobEntry>
    {
        #region Members
        private Task _underlyingTask;
        #endregion

        #region Constructors
        protected BaseJobExecuteStrategy(JobEntry job, ISaltClientContext context, IJobsFacade jobsFacade)
        {
            Job = job;
            Context = context;
            JobsFacade = jobsFacade;
        }
        #endregion

        #region Properties
        protected ISaltClientContext Context { get; }
        protected IJobsFacade JobsFacade { get; }
        public JobEntry Job { get; }
        #endregion

        public event System.EventHandler<JobCompletedEventArgs> JobCompleted;

        #region Methods

        /// <summary>
        /// AfterExecute runs before the removal and the event, so subscribers receive the result
        /// after it has been processed. With an empty Success list, All returns true and the job is
        /// removed.
        /// </summary>
        protected void OnJobCompleted(JobResultData result)
        {
            AfterExecute(result);
            // Remove job from document db
            if (Job.DeleteOnSuccess())
            {
                if (result.Success.All(x => x))
                {
                    JobsFacade.RemoveJob(new SaltJobResourceId { JobId = Job.Jid, MinionId = Job.Id });
                }
            }

            JobCompleted?.Invoke(this, new JobCompletedEventArgs()
            { JobResult = result });
        }

        public void RunAsync(bool sendJobToExecutor)
        {
            BeforeExecute();

            if (sendJobToExecutor)
            {
                _underlyingTask = Task.Run(async () =>
                {
                    await JobsHelpers.SendJobToExecutor(Job, Context.Executor, Context.Logger).ConfigureAwait(false);
                });
            }
        }

        public virtual void BeforeExecute()
        {
            Job.DecryptSensitiveData();
        }

        public virtual void AfterExecute(JobResultData result)
        {
            result.AssureRetCodeStatusCodeIntegrity(Context);
        }
        #endregion
    }
}
