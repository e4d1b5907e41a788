/*
 * Drives one job's lifecycle. RunAsync calls BeforeExecute, which decrypts the job's sensitive
 * data with the encryption provider, and then, if asked, passes the job to the context's executor.
 * A subclass calls OnJobCompleted once a result is known. That method runs AfterExecute, removes
 * the stored job record when delete-on-success applies, and then raises JobCompleted. Two
 * strategies count as equal when they hold the same minion id and job id.
 */
using NationalInstruments.SystemsManagementService.Infrastructure.Extensions;
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using NationalInstruments.SystemsManagementService.Infrastructure.Salt;
using System;
using System.Threading.Tasks;
using System.Linq;
using System.Collections.Generic;

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Jobs
{
    public abstract class BaseJobExecuteStrategy : IJobExecuteStrategy<JobEntry>, IEquatable<BaseJobExecuteStrategy>
    {
        protected ISaltClientContext Context { get; }
        protected IJobsDataStore JobsDataStore { get; }
        private ISystemsManagementEncryptionProvider EncryptionProvider { get; }
        public JobEntry Job { get; }
        public event AsyncEventHandler<JobCompletedEventArgs> JobCompleted;

        protected BaseJobExecuteStrategy(JobEntry job, ISaltClientContext context, IJobsDataStore jobsDataStore, ISystemsManagementEncryptionProvider encryptionProvider)
        {
            Job = job;
            Context = context;
            JobsDataStore = jobsDataStore;
            EncryptionProvider = encryptionProvider;
        }

        protected async Task OnJobCompleted(JobResultData result)
        {
            await AfterExecute(result);

            // Every flag in result.Success must be true for the record to be removed, so [true,
            // false] keeps it. An empty Success collection counts as all true.
            if (Job.DeleteOnSuccess() && result.Success.All(x => x))
            {
                await JobsDataStore.RemoveJob(new SaltJobResourceId()
                {
                    JobId = Job.Jid,
                    MinionId = Job.Id
                });
            }

            // Handlers are raised only after AfterExecute and any removal have finished, so they
            // see the job store already updated.
            await JobCompleted.InvokeAsync(this, new JobCompletedEventArgs
            {
                JobResult = result
            });
        }

        /// <summary>
        /// The bool that BeforeExecute returns is ignored here. Decryption always runs, even when
        /// the job is not sent to the executor.
        /// </summary>
        public async Task RunAsync(bool sendJobToExecutor)
        {
            await BeforeExecute();

            if (sendJobToExecutor)
            {
                await JobsHelpers.SendJobToExecutor(Job, Context.Executor, Context.Logger).ConfigureAwait(false);
            }
        }

        public virtual Task<bool> BeforeExecute()
        {
            // This runs from RunAsync before the job is sent, so overrides should call this base
            // method to keep the data decrypted before dispatch.
            Job.DecryptSensitiveData(EncryptionProvider);
            return Task.FromResult(true);
        }

        public virtual Task AfterExecute(JobResultData result)
        {
            // Every completion that goes through OnJobCompleted passes here before the
            // delete-on-success check.
            result.AssureRetCodeStatusCodeIntegrity();

            return Task.CompletedTask;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as BaseJobExecuteStrategy);
        }

        public bool Equals(BaseJobExecuteStrategy other)
        {
            // The subclass and the other job fields play no part in equality, which matches the Id
            // and Jid pair used in GetHashCode.
            return other != null &&
                   EqualityComparer<string>.Default.Equals(Job.Id, other.Job.Id) &&
                   EqualityComparer<string>.Default.Equals(Job.Jid, other.Job.Jid);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Job.Id, Job.Jid);
        }
    }
}
