using NationalInstruments.SystemLink.Logging;
using NationalInstruments.SystemLink.ServiceBase.Messaging;
using NationalInstruments.SystemsManagementService.Infrastructure;
using NationalInstruments.SystemsManagementService.Infrastructure.Extensions;
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using NationalInstruments.SystemsManagementService.Infrastructure.Salt;
using NationalInstruments.SystemsManagementService.WebApi.Core.Events;
using NationalInstruments.SystemsManagementService.WebApi.Extensions;
using NationalInstruments.SystemsManagementService.WebApi.Helpers;
using NationalInstruments.SystemsManagementService.WebApi.Models;
using NationalInstruments.SystemsManagementService.WebApi.Repositories;

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Jobs
{
    /// <summary>
    /// Builds the execution strategy for a job. The caller decides what to do with the result, such
    /// as adding it to a StrategyCache.
    /// </summary>
    public interface IExecuteStrategyFactory<TJob>
    {
        IJobExecuteStrategy<TJob> Create(TJob job);
    }
}
