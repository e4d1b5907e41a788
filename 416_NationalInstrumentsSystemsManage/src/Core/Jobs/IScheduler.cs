/*
 * Declares a job scheduler that is started synchronously and decides per job whether to schedule
 * it, answering true or false. It also raises an async completion event.
 */
using NationalInstruments.SystemsManagementService.Infrastructure.Extensions;
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using NationalInstruments.SystemsManagementService.Infrastructure.Salt;
using System.Threading.Tasks;

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Jobs
{
    public interface IScheduler
    {
        void Start();
        Task<bool> ScheduleJobIfNeeded(JobEntry job);

        event AsyncEventHandler<JobCompletedEventArgs> JobCompleted;
    }
}
