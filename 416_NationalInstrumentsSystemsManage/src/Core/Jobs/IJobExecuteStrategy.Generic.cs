using System.Threading.Tasks;
using NationalInstruments.SystemsManagementService.Infrastructure.Extensions;
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using NationalInstruments.SystemsManagementService.Infrastructure.Salt;

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Jobs
{
    /// <summary>
    /// Runs one job through Salt. BeforeExecute comes before the job is sent to Salt. AfterExecute
    /// runs after Salt reports completion. JobCompleted tells the WebApi the job is done.
    /// </summary>
    public interface IJobExecuteStrategy<TJobEntry>
    {
        /// <summary>
        /// Called to start running a job of type <typeparamref name="TJobEntry"/> that will result in the job being executed by Salt
        /// </summary>
        Task RunAsync(bool sendJobToExecutor);

        /// <summary>
        /// Called prior to web api calling salt to execute the job
        /// </summary>
        Task<bool> BeforeExecute();

        /// <summary>
        /// Called after salt has signalled that the job is completed
        /// </summary>
        Task AfterExecute(JobResultData result);

        /// <summary>
        /// Signals to the WebApi that the Salt job has been completed.
        /// </summary>
        public event AsyncEventHandler<JobCompletedEventArgs> JobCompleted;

        /// <summary>
        /// Reference to the job entry for the job being executed
        /// </summary>
        public TJobEntry Job { get; }
    }
}
