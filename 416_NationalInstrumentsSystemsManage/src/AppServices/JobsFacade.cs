/*
 * Connects the web API's job operations to the jobs and minions data stores, applying the caller's
 * policies before any read, create or cancel. The constructor subscribes to progress events from
 * the Salt listener, which are written to the jobs store, and to completion events from the
 * scheduler, which are raised again as this facade's JobCompleted event. Read paths first resolve
 * the minion ids the caller may read jobs for and pass them to the store as a filter. Creating a
 * job checks workspaces and function authorization, then splits the job into one stored entry per
 * target minion. Cancelling requires the cancel privilege on the minion and the execute privilege
 * on the job's functions in that minion's workspace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemsManagementService.Infrastructure.Auth;
using NationalInstruments.SystemsManagementService.Infrastructure.Extensions;
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using NationalInstruments.SystemsManagementService.Infrastructure.Minion;
using NationalInstruments.SystemsManagementService.Infrastructure.Model;
using NationalInstruments.SystemsManagementService.Infrastructure.Salt;
using NationalInstruments.SystemsManagementService.WebApi.Core;
using NationalInstruments.SystemsManagementService.WebApi.Core.Jobs;

namespace NationalInstruments.SystemsManagementService.WebApi.AppServices
{
    /// <summary>
    /// The Jobs AppService facade.
    /// </summary>
    /// <inheritdoc cref="IJobsFacade"/>
    public class JobsFacade : IJobsFacade
    {
        /// <summary>
        /// The context provides the listener whose progress events are stored and the Salt user
        /// that owns unregister jobs.
        /// </summary>
        private readonly ISaltClientContext _context;
        private readonly IJobsDataStore _jobsDataStore;
        private readonly IMinionsDataStore _minionsDataStore;
        private readonly IScheduler _scheduler;

        /// <inheritdoc cref="IJobsFacade.JobCompleted"/>
        public event AsyncEventHandler<JobCompletedEventArgs> JobCompleted;

        /// <summary>
        /// Initializes a new instance of the <see cref="JobsFacade"/> class.
        /// </summary>
        /// <param name="context">The Salt client context.</param>
        /// <param name="scheduler">The Salt job scheduler.</param>
        /// <param name="jobsDataStore">The jobs data store.</param>
        /// <param name="minionsDataStore">The minions data store.</param>
        public JobsFacade(
            ISaltClientContext context,
            IScheduler scheduler,
            IJobsDataStore jobsDataStore,
            IMinionsDataStore minionsDataStore)
        {
            _context = context ?? throw new ArgumentNullException(nameof(context));
            _jobsDataStore = jobsDataStore ?? throw new ArgumentNullException(nameof(jobsDataStore));
            _minionsDataStore = minionsDataStore ?? throw new ArgumentNullException(nameof(minionsDataStore));
            _scheduler = scheduler ?? throw new ArgumentNullException(nameof(scheduler));

            // Both handlers are attached during construction, so events are handled as soon as the
            // facade exists.
            context.Listener.JobProgress += HandleJobProgress;
            _scheduler.JobCompleted += HandleJobCompleted;
        }

        /// <inheritdoc cref="IJobsFacade.GetJobs"/>
        public async Task<IEnumerable<JobEntry>> GetJobs(AuthResult authResult, string jobId, JobState? state, string function, string minionId, int skip, int take)
        {
            // With a null auth result no minion filtering is computed, and a null minion list is
            // passed to the store.
            IEnumerable<string> authorizedMinions = null;
            if (authResult != null)
            {
                // A given minionId narrows the minion lookup to that single id before the policy
                // filter runs.
                authorizedMinions = await GetAuthorizedMinionIds(authResult, AuthorizationActions.ManagedSystem.ReadJobs, minionId);
            }

            // A null auth result passes a null org id to the data store.
            var jobs = await _jobsDataStore.GetJobs(authResult?.Org.Id, jobId, state, function, authorizedMinions, skip, take);
            // Sensitive data is hidden on every returned job, including jobs read with a null auth
            // result.
            return jobs.Select(job => job.HideSensitiveData());
        }

        /// <inheritdoc cref="IJobsFacade.PostJob"/>
        public async Task<CreateJobResult> PostJob(AuthResult authResult, JobEntry job)
        {
            // Validate that targeted minions belong to the org and match enabled workspaces.
            var minionResources = await _minionsDataStore.GetMinionsResourceIds(authResult.Org.Id, job.Config.Tgt);
            // The result separates resources into valid ones and ones whose workspace is disabled
            // or unknown, and only the valid ones go on to the authorization split.
            var resourcesValidationResult = AuthorizationUtilities.ValidateResourcesWorkspace(authResult, minionResources);

            // Split targeted minions depending on whether the user is authorized to create jobs to the wild for them.
            ResourceAuthorizationResponse splitSystems = AuthorizationUtilities.SplitTargetsByJobAuthorization(authResult.Policies, job.Config.Fun, resourcesValidationResult.ValidResources);
            IEnumerable<ResourceId> authorizedSystems = splitSystems.AuthorizedResourceIds;
            IEnumerable<ResourceId> unauthorizedSystems = splitSystems.UnauthorizedResourceIds;
            // A clone gets the authorized targets so that the caller's job keeps its full target
            // list, which is needed below to work out the not-found systems.
            var cloneJob = job.Clone() as JobEntry;
            cloneJob.Config.Tgt = authorizedSystems.Select(resource => resource.Resource).ToList();
            // If no target is authorized, the clone's target list is empty and no entries are
            // produced.
            var insertedJobs = await PostJob(cloneJob);

            // Targets the minion lookup did not return count as not found: targets [a, b, c] with
            // a and b returned gives [c].
            var notFoundSystems = job.Config.Tgt.Except(minionResources.Select(minion => minion.Resource));

            // An empty jid tells the caller that nothing was submitted because no target was
            // authorized.
            return new CreateJobResult(
                jid: authorizedSystems.Any() ? job.Jid : string.Empty,
                insertedJobs: insertedJobs,
                notFoundSystems: notFoundSystems,
                unauthorizedSystems: unauthorizedSystems.Select(minion => minion.Resource),
                disabledWorkspaceSystems: resourcesValidationResult.ResourcesWithDisabledWorkspace,
                unknownWorkspaceSystems: resourcesValidationResult.ResourcesWithUnknownWorkspace);
        }

        /// <inheritdoc cref="IJobsFacade.PostJob"/>
        public async Task<List<JobEntry>> PostJob(JobEntry job)
        {
            // A queued job is queued for future execution, and will be submitted by the scheduler when they are ready to execute.
            bool isQueuedJob = job.IsQueuedJob();

            // A "hidden" job is hidden from the public API, and only can be submitted by the server.
            bool isHiddenJob = job.IsHidden();

            // A job cannot be both queued for the scheduler and hidden, so that combination is
            // rejected before anything is stored.
            if (isQueuedJob && isHiddenJob)
            {
                throw new InvalidOperationException();
            }

            // The state is set on the template before cloning so that every per-target entry
            // starts with it: Pending for queued jobs that the scheduler submits later, InQueue
            // otherwise.
            job.State = isQueuedJob ? JobState.Pending : JobState.InQueue;

            var clonedJobs = new List<JobEntry>();

            // Targets [m1, m2] give two entries, one with Id m1 and target [m1], the other with Id
            // m2 and target [m2].
            foreach (string target in job.Config.Tgt)
            {
                var cloneJob = job.Clone() as JobEntry;
                cloneJob.Id = target;
                cloneJob.Config.Tgt = Enumerable.Repeat(target, 1).ToList();

                clonedJobs.Add(cloneJob);
            }

            // All entries are inserted in one call, and the list returned is exactly what was
            // inserted.
            await _jobsDataStore.InsertJobs(clonedJobs);

            return clonedJobs;
        }

        private async Task<IEnumerable<string>> GetAuthorizedMinionIds(AuthResult authResult, string privilege, string minionId = null)
        {
            // A null minionId is passed on as null rather than wrapped in a one-element array; the
            // policy filter then keeps the resources for which the privilege is granted.
            var minionResources = await _minionsDataStore.GetMinionsResourceIds(authResult.Org.Id, minionId != null ? new string[] { minionId } : null);
            return PolicyEvaluator
                .FilterResources(minionResources, privilege, authResult.Policies)
                .Select(minionResource => minionResource.Resource);
        }

        private async Task HandleJobProgress(object source, JobProgressEventArgs args)
        {
            JobProgressData jobProgress = args.JobProgress;

            // Progress is stored under the job id together with the minion id it was reported for.
            await _jobsDataStore.UpdateJobProgress(jobProgress.Jid, jobProgress.Id, jobProgress.ProgressInfo);
        }

        private Task HandleJobCompleted(object source, JobCompletedEventArgs args)
        {
            // The completion event is raised again with the facade as sender, and its task is
            // returned so the scheduler's invocation can await the subscribers.
            return JobCompleted.InvokeAsync(this, args);
        }

        /// <inheritdoc cref="IJobsFacade.RemoveJob"/>
        public async Task RemoveJob(SaltJobResourceId saltJobResourceId)
        {
            await _jobsDataStore.RemoveJob(saltJobResourceId);
        }

        /// <inheritdoc cref="IJobsFacade.RemoveJobs"/>
        public async Task RemoveJobs(string orgId, IEnumerable<string> minionIds)
        {
            await _jobsDataStore.RemoveJobs(orgId, minionIds);
        }

        /// <inheritdoc cref="IJobsFacade.PostUnregisterJob"/>
        public async Task<string> PostUnregisterJob(string orgId, List<string> minionIds, bool force)
        {
            // force marks the job with the hidden key, otherwise with the queued key; the org id
            // is stored in the metadata as well.
            var metadata = new Dictionary<string, object>
            {
                { force ? "_hidden" : "queued", true },
                { nameof(orgId), orgId }
            };

            var fun = new List<string> { "nisysmgmt.unregister" };

            // The entry is created under the Salt user from the context, and no caller
            // authorization is checked on this path.
            var jobEntry = JobFactory.CreateJobEntry(_context.SaltUser, minionIds, fun, null, metadata: metadata);
            var jobs = await PostJob(jobEntry);
            if (force)
            {
                // Forced jobs are handed to the scheduler at once; non-forced jobs are left for
                // the scheduler to pick up when they are ready.
                jobs.ForEach(job => _scheduler.ScheduleJobIfNeeded(job));
            }
            // The jid of the template entry is returned, not the per-minion entries.
            return jobEntry.Jid;
        }

        /// <inheritdoc cref="IJobsFacade.GetJobsCountSummary"/>
        public async Task<JobsSummary> GetJobsCountSummary(AuthResult authResult)
        {
            var authorizedMinions = await GetAuthorizedMinionIds(authResult, AuthorizationActions.ManagedSystem.ReadJobs);
            // Returning zeros here skips all three count queries for a caller who may read no
            // minion's jobs.
            if (!authorizedMinions.Any())
            {
                // There are no authorized minions, which means that the user has no access to view jobs statistics.
                return new JobsSummary(0, 0, 0);
            }

            // Active means Running or Pending, so InQueue jobs are not in any of the three counts.
            var activeCountTask = _jobsDataStore.GetJobsCountInStates(
                new List<JobState> { JobState.Running, JobState.Pending}, authorizedMinions);
            var failedCountTask = _jobsDataStore.GetJobsCountInStates(new List<JobState> { JobState.Failed }, authorizedMinions);
            var succeededCountTask = _jobsDataStore.GetJobsCountInStates(new List<JobState> { JobState.Succeeded }, authorizedMinions);

            // The three counts run concurrently, so reading Result afterwards does not block.
            await Task.WhenAll(activeCountTask, failedCountTask, succeededCountTask);

            return new JobsSummary(activeCountTask.Result, failedCountTask.Result, succeededCountTask.Result);
        }

        /// <inheritdoc cref="IJobsFacade.QueryJobs"/>
        public async Task<IEnumerable<dynamic>> QueryJobs(AuthResult authResult, Query query)
        {
            // Only jobs on minions the caller may read are queried.
            IEnumerable<string> authorizedMinions = await GetAuthorizedMinionIds(authResult, AuthorizationActions.ManagedSystem.ReadJobs);
            return await _jobsDataStore.QueryJobs(authorizedMinions, query);
        }

        /// <inheritdoc cref="IJobsFacade.CancelJobs"/>
        public async Task<CancelJobsResult> CancelJobs(AuthResult authResult, IEnumerable<SaltJobResourceId> saltJobResources)
        {
            // Minions are looked up within the caller's org, so a job whose minion is in another
            // org or absent gets no resource entry.
            var minionResources = await _minionsDataStore
                .GetMinionsResourceIds(authResult.Org.Id, saltJobResources.Select(item => item.MinionId));
            var resourcesValidationResult = AuthorizationUtilities.ValidateResourcesWorkspace(authResult, minionResources);

            // Only minions in valid workspaces take part in the split; a job whose minion is in
            // neither authorized nor unauthorized lands in neither result list.
            var (authorizedJobs, notAuthorizedJobs) = await SplitSaltJobs(authResult.Policies, saltJobResources, resourcesValidationResult.ValidResources);
            // The store returns the jobs it could not cancel, and the remaining authorized jobs
            // count as cancelled.
            var notCanceled = await _jobsDataStore.CancelJobs(authorizedJobs);
            var canceledJobs = authorizedJobs.Except(notCanceled);

            // Not-cancelled jobs combine the ones the store refused with the ones the caller was
            // not authorized for.
            return new CancelJobsResult(
                canceledJobs: canceledJobs,
                notCanceledJobs: notCanceled.Concat(notAuthorizedJobs),
                disabledWorkspaceSystems: resourcesValidationResult.ResourcesWithDisabledWorkspace,
                unknownWorkspaceSystems: resourcesValidationResult.ResourcesWithUnknownWorkspace);
        }

        private async Task<(List<SaltJobResourceId> authorizedJobs, List<SaltJobResourceId> unauthorizedJobs)> SplitSaltJobs(
            IEnumerable<AuthPolicy> policies, IEnumerable<SaltJobResourceId> saltJobResources,
            IEnumerable<ResourceId> minionResources)
        {
            // The minion-level check uses the cancel-job privilege; a per-job check follows for
            // the authorized minions.
            ResourceAuthorizationResponse result = PolicyEvaluator.SplitResources(minionResources,
                AuthorizationActions.ManagedSystem.CancelJob, policies);
            var authorizedMinions = result.AuthorizedResourceIds.Select(resource => resource.Resource).ToList();
            var notAuthorizedMinions = result.UnauthorizedResourceIds.Select(resource => resource.Resource).ToList();
            var authorizedJobs = new List<SaltJobResourceId>();
            // Jobs on minions without the cancel privilege are rejected without loading the job.
            var notAuthorizedJobs = saltJobResources.Where(item => notAuthorizedMinions.Contains(item.MinionId)).ToList();

            foreach (var saltJobResourceId in saltJobResources.Where(item => authorizedMinions.Contains(item.MinionId)))
            {
                // The workspace comes from the minion's resource entry and is used for the
                // function-level check.
                var workspace = minionResources.FirstOrDefault(minion => minion.Resource == saltJobResourceId.MinionId)
                    .Workspace;
                // Each job is loaded and checked one at a time, in input order.
                if (await IsAllowedToExecuteJobsInWorkspace(saltJobResourceId, workspace, policies))
                {
                    authorizedJobs.Add(saltJobResourceId);
                }
                else
                {
                    notAuthorizedJobs.Add(saltJobResourceId);
                }
            }

            return (authorizedJobs, notAuthorizedJobs);
        }

        private async Task<bool> IsAllowedToExecuteJobsInWorkspace(SaltJobResourceId saltJobResourceId,
            string workspace, IEnumerable<AuthPolicy> policies)
        {
            // A job that cannot be loaded is treated as not allowed.
            var job = await _jobsDataStore.GetJob(saltJobResourceId);
            if (job != null)
            {
                // Each function of the job becomes a resource paired with the minion's workspace,
                // and these resources are checked for the execute privilege.
                var jobResource = job.Config.Fun.Select(function => new ResourceId(function, workspace));
                if (PolicyEvaluator.IsAllowed(jobResource, AuthorizationActions.SystemJob.Execute, policies))
                {
                    return true;
                }
            }

            return false;
        }

        /// <inheritdoc cref="IJobsFacade.GetJob"/>
        public Task<JobEntry> GetJob(SaltJobResourceId saltJobResourceId)
        {
            // The store task is returned directly, with no authorization check and no hiding of
            // sensitive data.
            return _jobsDataStore.GetJob(saltJobResourceId);
        }
    }
}
