/*
 * Declares dispatching a job entry asynchronously and an async event raised with job completion
 * arguments. The same event appears on the jobs facade and the scheduler.
 */
using NationalInstruments.SystemsManagementService.Infrastructure.Extensions;
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using NationalInstruments.SystemsManagementService.Infrastructure.Salt;
using System.Threading.Tasks;

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Jobs
{
    public interface IDispatcher
    {
        Task Dispatch(JobEntry job);

        event AsyncEventHandler<JobCompletedEventArgs> JobCompleted;
    }
}
