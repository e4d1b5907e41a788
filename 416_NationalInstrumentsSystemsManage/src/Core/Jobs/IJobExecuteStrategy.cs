/*
 * Declares a per-job strategy: a check whether it handles a job, plus hooks run before execution
 * and after it, with the result.
 */
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using System.Threading.Tasks;

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Jobs
{
    public interface IJobExecuteStrategy
    {
        Task BeforeExecute(JobEntry job);

        Task AfterExecute(JobEntry job, JobResultData result);

        bool CanHandle(JobEntry job);
    }
}
