/*
 * Declares the asynchronous job operations: listing, querying, fetching and counting jobs, posting
 * new jobs or unregister jobs, and cancelling and removing jobs. It also raises an async event
 * when a job completes. Reads, counts and cancellations take the caller's auth result. Bulk
 * removal and the unregister job take an organization id instead.
 */
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemsManagementService.Infrastructure.Extensions;
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using NationalInstruments.SystemsManagementService.Infrastructure.Model;
using NationalInstruments.SystemsManagementService.Infrastructure.Salt;
using NationalInstruments.SystemsManagementService.WebApi.Core.Jobs;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.SystemsManagementService.WebApi.AppServices
{
    public interface IJobsFacade
    {
        event AsyncEventHandler<JobCompletedEventArgs> JobCompleted;

        Task<IEnumerable<JobEntry>> GetJobs(AuthResult authResult, string jobId, JobState? state, string function, string minionId, int skip, int take);

        Task<CreateJobResult> PostJob(AuthResult authResult, JobEntry job);

        /// <summary>
        /// This overload takes no auth result and returns a list of job entries rather than a
        /// create result.
        /// </summary>
        Task<List<JobEntry>> PostJob(JobEntry job);

        Task RemoveJob(SaltJobResourceId saltJobResourceId);

        Task RemoveJobs(string orgId, IEnumerable<string> minionIds);

        Task<string> PostUnregisterJob(string orgId, List<string> minionIds, bool force);

        Task<JobsSummary> GetJobsCountSummary(AuthResult authResult);

        Task<IEnumerable<object>> QueryJobs(AuthResult authResult, Query query);
        Task<CancelJobsResult> CancelJobs(AuthResult authResult, IEnumerable<SaltJobResourceId> saltJobResources);
        Task<JobEntry> GetJob(SaltJobResourceId saltJobResourceId);
    }
}
