/*
 * A strategy that accepts every job and does nothing before or after it runs. Dispatcher lists it
 * last, so it handles any job that no other strategy claims.
 */
using System.Threading.Tasks;
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Jobs
{
    public class GenericJobExecuteStrategy : IJobExecuteStrategy
    {
        public Task BeforeExecute(JobEntry job)
        {
            return Task.CompletedTask;
        }

        public Task AfterExecute(JobEntry job, JobResultData result)
        {
            return Task.CompletedTask;
        }

        public bool CanHandle(JobEntry job)
        {
            return true;
        }
    }
}
