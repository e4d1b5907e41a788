/*
 * Declares an internal asynchronous check that yields job result data for a given job entry.
 */
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using System.Threading.Tasks;

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Jobs
{
    internal interface IBreakingMinionConnectionJobStrategy
    {
        Task<JobResultData> HasJobFinished(JobEntry job);
    }
}
