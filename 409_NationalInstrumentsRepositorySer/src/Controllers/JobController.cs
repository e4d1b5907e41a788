/*
 * Serves read-only job endpoints: fetch one job by id, or list jobs filtered by comma-separated
 * query values. Both actions pass the caller's organization id and policies from AuthResult to the
 * database subsystem, which returns a tuple of result and error. An error whose name equals the
 * Unauthorized code becomes an unauthorized response, and any other error becomes a bad request.
 * Stored job models are mapped to API jobs by ToJob. A single job whose operation needs a redirect
 * is returned with status 303 and a Location header while still carrying the job body.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using NationalInstruments.RepositoryService.Model.API;
using NationalInstruments.RepositoryService.WebApi.Repository;
using NationalInstruments.SystemLink.ServiceBase;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;

namespace NationalInstruments.RepositoryService.WebApi.Controllers
{
    [ApiController]
    [Route("nirepo")]
    public class JobController : BaseController
    {
        private readonly MongoSubsystem _databaseSubsystem;

        public JobController(MongoSubsystem databaseSubsystem)
        {
            _databaseSubsystem = databaseSubsystem;
        }

        [HttpGet]
        [Route("v1/jobs/{jobId}")]
        [NIApiKeyAuthorize("feed:Read", false)]
        public async Task<IActionResult> GetJob(string jobId)
        {
            // The organization id and policies scope the lookup; the tuple can also hold neither a
            // job nor an error, which is handled as not found below.
            var (job, error) = await _databaseSubsystem.GetJob(AuthResult.Org.Id, AuthResult.Policies, jobId);

            // This is checked before the generic error branch so that authorization failures are
            // not reported as bad requests.
            if (error?.Name == WebServicesErrorCodes.Unauthorized.ToString())
            {
                return CreateUnauthorizedResponse();
            }

            if (error != null)
            {
                return CreateBadRequestResponse(error.ToHttpError());
            }

            // A missing job is reported as a bad request carrying a job-not-found error, not as
            // 404.
            if (job == null)
            {
                var notFoundError = ErrorSubsystem.MakeJobWithIdNotFoundError(jobId);
                return CreateBadRequestResponse(notFoundError.ToHttpError());
            }

            var response = new GetJobResponse { Job = ToJob(job) };

            if (RedirectHelper.JobOperationNeedsRedirect(job, out var redirectUri))
            {
                Response.StatusCode = (int) HttpStatusCode.SeeOther;
                Response.Headers.Add(HttpResponseHeader.Location.ToString(), redirectUri);
                // JsonResult is used instead of Ok because it leaves the 303 status set above in
                // place, whereas Ok would reset the status to 200.
                return new JsonResult(response);
            }

            return Ok(response);
        }

        [HttpGet]
        [Route("v1/jobs")]
        [NIApiKeyAuthorize("feed:Read", false)]
        public async Task<IActionResult> ListJobs(string id, string operation, string status, string resourceId)
        {
            // Each filter arrives as a single query string, so "a,b" yields two entries;
            // operations and statuses are parsed into the storage enums.
            var operations = ParsingHelper.ParseCommaSeparatedStringIntoEnumList<Repository.Messages.JobOperation>(operation);
            var statuses = ParsingHelper.ParseCommaSeparatedStringIntoEnumList<Repository.Messages.JobStatus>(status);
            var resourceIds = ParsingHelper.ParseCommaSeparatedString(resourceId);
            var jobIds = ParsingHelper.ParseCommaSeparatedString(id);

            var (jobs, error) = await _databaseSubsystem.GetJobs(AuthResult.Org.Id, AuthResult.Policies, operations, statuses, resourceIds, jobIds);

            if (error?.Name == WebServicesErrorCodes.Unauthorized.ToString())
            {
                return CreateUnauthorizedResponse();
            }

            if (error != null)
            {
                return CreateBadRequestResponse(error.ToHttpError());
            }

            return Ok(new ListJobsResponse
            {
                Jobs = jobs.Select(j => ToJob(j)).ToList()
            });
        }

        /// <summary>
        /// Enums are converted through ToString and Enum.Parse, so each storage enum and its API
        /// enum are matched by member name, and both must keep the same names. Error is mapped only
        /// when present; ResourceId is derived by the model while ResourceIds is copied.
        /// </summary>
        private Job ToJob(JobModel jobModel)
        {
            return new Job
            {
                Id = jobModel.Id,
                Operation = (JobOperation)Enum.Parse(typeof(JobOperation), jobModel.Operation.ToString()),
                Status = (JobStatus)Enum.Parse(typeof(JobStatus), jobModel.Status.ToString()),
                Error = jobModel.Error?.ToHttpError(),
                Created = jobModel.Created,
                ResourceId = jobModel.GetResourceId(),
                ResourceIds = jobModel.ResourceIds,
                ReturnType = (JobReturnType)Enum.Parse(typeof(JobReturnType), jobModel.ReturnType.ToString())
            };
        }
    }
}
