/*
 * Serves the HTTP API for jobs: listing, filtered queries, a status summary, creating a job on
 * target systems and cancelling jobs. Each action validates its input first, runs extra policy
 * checks against AuthResult where needed, and passes the call to the jobs facade. It then turns
 * the facade's typed results into API responses. When a facade result reports failures, the
 * helpers at the bottom turn each failed item into an inner error tagged with a "Minion" or "Job"
 * resource type. Those inner errors are wrapped in a single "one or more errors occurred" error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemLink.ServiceBase;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.SystemsManagementService.Infrastructure.Auth;
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using NationalInstruments.SystemsManagementService.Model.API;
using NationalInstruments.SystemsManagementService.WebApi.AppServices;
using NationalInstruments.SystemsManagementService.WebApi.Core.Jobs;
using NationalInstruments.SystemsManagementService.WebApi.Errors;
using NationalInstruments.SystemsManagementService.WebApi.Validators;

namespace NationalInstruments.SystemsManagementService.WebApi.Controllers
{
    [ApiController]
    [Route("nisysmgmt")]
    public class JobController : BaseController
    {
        /// <summary>
        /// Does all job reads and writes; each call passes AuthResult so the facade can scope
        /// results to the caller.
        /// </summary>
        private readonly IJobsFacade _jobsFacade;
        /// <summary>
        /// Only passed to JobFactory.CreateJobEntry when a job is created.
        /// </summary>
        private readonly ISystemsManagementEncryptionProvider _encryptionProvider;

        public JobController(IJobsFacade jobsFacade, IScheduler scheduler, ISystemsManagementEncryptionProvider encryptionProvider)
        {
            _jobsFacade = jobsFacade ?? throw new ArgumentNullException(nameof(jobsFacade));
            _encryptionProvider = encryptionProvider ?? throw new ArgumentNullException(nameof(encryptionProvider));
        }

        [HttpGet]
        [Route("v1/jobs")]
        [NIApiKeyAuthorize("system:ReadJobs")]
        public async Task<IActionResult> GetJobs([FromQuery] string? systemId, [FromQuery] string? jid, [FromQuery] Model.API.JobState? state, [FromQuery] string? function, [FromQuery] int?skip, [FromQuery] int?take)
        {
            // With no paging parameters, the first 1000 jobs are requested (skip 0, take 1000).
            const int takeDefault = 1000;
            const int skipDefault = 0;

            var validSkip = skip ?? skipDefault;
            var validTake = take ?? takeDefault;

            var request = new GetJobsRequest(validSkip, validTake);
            // The defaults are filled in before validation, so the validator always sees concrete
            // skip and take values.
            if (!Validate(request, new GetJobsRequestValidator(), out var error))
            {
                return CreateBadRequestResponse(error);
            }

            // Converts the API enum to the infrastructure enum by its underlying value, so the two
            // enums must keep matching numeric values.
            var saltJobState = state is null ? (Infrastructure.Jobs.JobState?)null : (Infrastructure.Jobs.JobState?)state.Value;
            var jobs = (await _jobsFacade.GetJobs(AuthResult, jid, saltJobState, function, systemId, validSkip, validTake))
                .Select(JobFactory.CreateJobFromJobEntry)
                .ToList();

            return Ok(jobs);
        }

        [HttpPost]
        [Route("v1/jobs")]
        [NIApiKeyAuthorize]
        public async Task<IActionResult> CreateJob(CreateJobRequest request)
        {
            // Validation runs before the policy checks, so a malformed body gets a 400 whatever
            // the caller's policies are.
            if (!Validate(request, new CreateJobRequestValidator(), out var error))
            {
                return CreateBadRequestResponse(error);
            }

            // The attribute checks only the API key, so both actions are checked here; if either
            // is missing the request is rejected.
            if (!PolicyEvaluator.HasAction(AuthorizationActions.ManagedSystem.ExecuteJob, AuthResult.Policies)
                || !PolicyEvaluator.HasAction(AuthorizationActions.SystemJob.Execute, AuthResult.Policies))
            {
                return CreateUnauthorizedResponse();
            }

            // Callers without a login name are recorded by their NiuaId instead.
            var login = AuthResult.User.Login ?? AuthResult.User.NiuaId;

            // The caller's metadata dictionary is reused and added to; any user_id, user_login or
            // orgId the caller sent is replaced with the authenticated values.
            var metadata = (Dictionary<string, object>?)request.Metadata ?? new Dictionary<string, object>();
            metadata["user_id"] = AuthResult.User.Id;
            metadata["user_login"] = login;
            metadata["orgId"] = AuthResult.Org.Id;

            var job = JobFactory.CreateJobEntry(login, request.Tgt, request.Fun, (List<List<object>>?)request.Arg, metadata, _encryptionProvider);

            // The same job entry built above is posted, so on success its Jid is the one returned
            // to the caller.
            var result = await _jobsFacade.PostJob(AuthResult, job);
            if (result.HasErrors)
            {
                var innerErrors = CreateJobInnerErrors(result);
                var oneOrMoreErrors = CreateOneOrMoreErrorsOccurredHttpError(innerErrors);

                // Metadata here comes from request.Metadata rather than the local metadata, so a
                // caller who sent none gets null back. Jid comes from the facade result rather
                // than from the job entry.
                var errorResponse = new CreateJobResponse
                {
                    Fun = request.Fun,
                    Arg = (List<List<object>>?)request.Arg,
                    Metadata = (Dictionary<string, object>?)request.Metadata,
                    Tgt = request.Tgt,
                    Jid = result.Jid,
                    Error = oneOrMoreErrors
                };
                // Partial or total failure still returns 201; callers must inspect Error to tell
                // it apart from success.
                return new JsonResult(errorResponse) { StatusCode = StatusCodes.Status201Created };
            }

            var response = new CreateJobResponse
                {
                    Jid = job.Jid,
                    Tgt = request.Tgt,
                    Fun = request.Fun,
                    Arg = (List<List<object>>?)request.Arg,
                    Metadata = metadata
                };
            return new JsonResult(response) { StatusCode = StatusCodes.Status201Created };
        }

        [HttpGet]
        [Route("v1/get-jobs-summary")]
        [NIApiKeyAuthorize("system:ReadJobs")]
        public async Task<IActionResult> GetJobsSummary()
        {
            // Each count is narrowed to int with an explicit cast for the response.
            var summary = await _jobsFacade.GetJobsCountSummary(AuthResult);
            return Ok(new JobsSummaryResponse
            {
                ActiveCount = (int) summary.ActiveCount,
                FailedCount = (int) summary.FailedCount,
                SucceededCount = (int) summary.SucceededCount
            });
        }

        [HttpPost]
        [Route("v1/query-jobs")]
        [NIApiKeyAuthorize("system:ReadJobs")]
        public async Task<IActionResult> QueryJobs(QueryJobsRequest request)
        {
            // An empty body is treated as a query with default values, so validation and defaults
            // still apply.
            request = request ?? new QueryJobsRequest();

            if (!Validate(request, new QueryJobsRequestValidator(), out var error))
            {
                return CreateBadRequestResponse(error);
            }

            // Take is capped at 1000 and defaults to 1000: a Take of 5000 becomes 1000, and a
            // missing Take becomes 1000.
            var apiQuery = new Infrastructure.Model.Query
                {
                    Filter = request.Filter,
                    OrderBy = request.OrderBy,
                    Projection = request.Projection,
                    Skip = (int)request.Skip,
                    Take = Math.Min((int)(request.Take ?? 1000), 1000)
                };

            try
            {
                // ToList makes the query run inside the try, so a filter parse failure is thrown
                // here and not while the response is written.
                var items = (await _jobsFacade.QueryJobs(AuthResult, apiQuery)).ToList();
                return Ok(new QueryJobsResponse
                {
                    Count = items.Count,
                    Data = items
                });
            }
            catch (System.Linq.Dynamic.Core.Exceptions.ParseException)
            {
                var filterParseError = ErrorBuilder
                    .From(SaltServiceErrorCodes.InvalidQuerySyntax)
                    .WithArgs("filter")
                    .Build();

                return CreateBadRequestResponse(filterParseError);
            }
        }

        [HttpPost]
        [Route("v1/cancel-jobs")]
        [NIApiKeyAuthorize]

        public async Task<IActionResult> CancelJobs(List<CancelJobRequest> requests)
        {
            // A missing body becomes an empty list, which is then checked by the validator.
            requests = requests ?? new List<CancelJobRequest>();

            if (!Validate(requests, new CancelJobsRequestValidator(), out var error))
            {
                return CreateBadRequestResponse(error);
            }

            // As in CreateJob, both the cancel action and the job execute action are needed.
            if (!PolicyEvaluator.HasAction(AuthorizationActions.ManagedSystem.CancelJob, AuthResult.Policies)
                || !PolicyEvaluator.HasAction(AuthorizationActions.SystemJob.Execute, AuthResult.Policies))
            {
                return CreateUnauthorizedResponse();
            }

            // Maps each request's Jid and SystemId onto a job id and minion id pair for the
            // facade.
            var ids = requests.ConvertAll(
                id => new SaltJobResourceId
                {
                    JobId = id.Jid,
                    MinionId = id.SystemId
                });

            var result = await _jobsFacade.CancelJobs(AuthResult, ids);
            // Failures return 200 with an error body, while full success returns 204 with no body.
            if (result.HasErrors)
            {
                var innerErrors = CancelJobInnerErrors(result);
                var oneOrMoreErrors = CreateOneOrMoreErrorsOccurredHttpError(innerErrors);

                var errorResponse = new BaseResponse
                {
                    Error = oneOrMoreErrors
                };

                return Ok(errorResponse);
            }

            return NoContent();
        }

        /// <summary>
        /// Inner errors are listed in a fixed order: jobs that could not be cancelled, then systems
        /// in unknown workspaces, then systems in disabled workspaces.
        /// </summary>
        private List<HttpError> CancelJobInnerErrors(CancelJobsResult result)
        {
            var innerErrors = new List<HttpError>();

            foreach (var notCanceled in result.NotCanceledJobs)
            {
                // The job id is the resource id and the minion id is the only error argument.
                innerErrors.Add(CreateSaltJobError(
                    SaltServiceErrorCodes.CancelJobFailed,
                    notCanceled.JobId,
                    notCanceled.MinionId));
            }

            foreach (var systemNotFound in result.UnknownWorkspaceSystems)
            {
                // For workspace errors the system is the resource and the workspace is the
                // argument.
                innerErrors.Add(CreateSaltMinionError(
                    SkylineErrorCodes.UnknownWorkspace,
                    systemNotFound.Resource,
                    systemNotFound.Workspace));
            }

            foreach (var disabledSystem in result.DisabledWorkspaceSystems)
            {
                innerErrors.Add(CreateSaltMinionError(
                    SkylineErrorCodes.WorkspaceDisabled,
                    disabledSystem.Resource,
                    disabledSystem.Workspace));
            }

            return innerErrors;
        }

        /// <summary>
        /// Lists not-found systems first, then unauthorized systems, then systems in unknown
        /// workspaces, then systems in disabled workspaces.
        /// </summary>
        private List<HttpError> CreateJobInnerErrors(CreateJobResult result)
        {
            var innerErrors = new List<HttpError>();

            foreach (var notFound in result.NotFoundSystems)
            {
                // The system id serves as both resource id and sole message argument.
                innerErrors.Add(
                    CreateSaltMinionError(SaltServiceErrorCodes.SystemNotFound, notFound, notFound));
            }

            foreach (var notAuthorized in result.UnauthorizedSystems)
            {
                // Unauthorized errors carry no message arguments, only the resource id.
                innerErrors.Add(
                    CreateSaltMinionError(WebServicesErrorCodes.Unauthorized, notAuthorized));
            }

            foreach (var unknownWorkspaceSystem in result.UnknownWorkspaceSystems)
            {
                innerErrors.Add(
                    CreateSaltMinionError(
                        SkylineErrorCodes.UnknownWorkspace,
                        unknownWorkspaceSystem.Resource,
                        unknownWorkspaceSystem.Workspace)); 
            }

            foreach (var disabledSystem in result.DisabledWorkspaceSystems)
            {
                innerErrors.Add(
                    CreateSaltMinionError(
                        SkylineErrorCodes.WorkspaceDisabled,
                        disabledSystem.Resource,
                        disabledSystem.Workspace));
            }

            return innerErrors;
        }

        private HttpError CreateSaltMinionError(ErrorCode errorCode, string resourceId, params string[] args)
        {
            return CreateError(errorCode, "Minion", resourceId, args);
        }

        private HttpError CreateSaltJobError(ErrorCode errorCode, string resourceId, params string[] args)
        {
            return CreateError(errorCode, "Job", resourceId, args);
        }

        /// <summary>
        /// The args go to WithArgs in the order given; with no args, none are passed.
        /// </summary>
        private HttpError CreateError(ErrorCode errorCode, string resourceType, string resourceId, params string[] args)
        {
            return ErrorBuilder.From(errorCode)
                .WithArgs(args)
                .WithResourceType(resourceType)
                .WithResourceId(resourceId)
                .Build();
        }
    }
}
