using NationalInstruments.RepositoryService.WebApi.Repository;
using System.Threading.Tasks;

namespace NationalInstruments.RepositoryService.WebApi.AppServices
{
    // This interface is to be used only by commands executed by the Scheduler
    internal interface IRequestCommand
    {
        /// <summary>
        /// JobId of the Job being executed
        /// </summary>
        public string JobId { get; }

        /// <summary>
        /// Execute command associated with the job.
        /// </summary>
        /// <returns>Job result for the executed job</returns>
        Task<JobResult> ExecuteAsync();
    }
}
