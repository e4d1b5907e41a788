using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Skyline.Salt.Core.Jobs;

namespace NationalInstruments.Skyline.Salt.Core.Client
{
    /// <summary>
    /// Runs jobs of type TJob from a queue; disposing it ends execution. Call SetJobsFacade before
    /// results arrive on the signaling channel, since asynchronous results are written back into
    /// jobs through that facade.
    /// </summary>
    public interface IExecutor<TJob> : IDisposable
    {
        /// <summary>
        /// Executes a job. The job get added to a queue waiting to be processed.
        /// </summary>
        /// <param name="job">Job object that describes the job to execute.</param>
        /// <returns>Returns a task that represents the asynchronous operation.</returns>
        Task ExecuteAsync(TJob job);

        /// <summary>
        /// Define the Jobs <see cref="IJobsFacade"/> object that will be used by the executor.
        /// In the case of asynchronous response provided on the amqp signaling channel, the JobsFacade
        /// object is used to update the job content with result from job execution. 
        /// </summary>
        /// <param name="facade">A <see cref="IJobsFacade"/> object.</param>
        void SetJobsFacade(IJobsFacade facade);

        /// <summary>
        /// Occurs when job is Dispatched
        /// </summary>
        event EventHandler<JobDispatchedEventArgs> JobDispatched;

        /// <summary>
        /// Cancel the execution of the given jobs.
        /// </summary>
        /// <param name="jobs">Ids of the job to cancel</param>
        void CancelExecution(IEnumerable<SaltJobResourceId> jobs);
    }
}
