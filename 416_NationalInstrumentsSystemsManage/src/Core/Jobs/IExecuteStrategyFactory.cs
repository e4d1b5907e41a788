/*
 * Declares a factory that builds the execute strategy used to run a given job through Salt, one
 * strategy per job passed to Create.
 */
using NationalInstruments.SystemLink.Logging;
using NationalInstruments.SystemsManagementService.Infrastructure;
using NationalInstruments.SystemsManagementService.Infrastructure.Extensions;
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using NationalInstruments.SystemsManagementService.Infrastructure.Salt;

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Jobs
{
    public interface IExecuteStrategyFactory<TJob>
    {
        IJobExecuteStrategy<TJob> Create(TJob job);
    }
}
