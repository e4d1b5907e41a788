/*
 * Serves package file bytes by file name, with GET returning the content and HEAD returning only
 * its size on the same route. It authorizes the request itself instead of through an attribute:
 * request headers go to the auth handler, and the call must succeed and grant feed:Read. The
 * package is then looked up by file name within the caller's organization, and a miss returns 404.
 * WriteToResponse sets the status and download headers, then either reports the stored size or
 * streams the content into the response body.
 */
using Microsoft.AspNetCore.Mvc;
using NationalInstruments.RepositoryService.WebApi.Repository;
using NationalInstruments.RepositoryService.WebApi.Repository.Messages;
using NationalInstruments.SystemLink.ServiceBase;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.RepositoryService.WebApi.Controllers
{
    [ApiController]
    [Route("nirepo")]
    public class PackageContentController : BaseController
    {
        private readonly MongoSubsystem _databaseSubsystem;
        private readonly PackageContentRepository _packageContentRepository;
        private readonly IAuthHandler _authHandler;

        public PackageContentController(MongoSubsystem databaseSubsystem, PackageContentRepository packageContentRepository, IAuthHandler authHandler)
        {
            _databaseSubsystem = databaseSubsystem;
            _packageContentRepository = packageContentRepository;
            _authHandler = authHandler;
        }

        [HttpHead]
        [Route("v1/files/packages/{name}")]
        public Task<IActionResult> GetPackageContentHead(string name)
        {
            return GetPackageContent(name, true);
        }

        [HttpGet]
        [Route("v1/files/packages/{name}")]
        public Task<IActionResult> GetPackageContent(string name)
        {
            return GetPackageContent(name, false);
        }

        private async Task<IActionResult> GetPackageContent(string name, bool isHead)
        {
            // Header names are upper-cased and only the first value of each header is kept, so the
            // handler receives one value per upper-case key.
            var authResult = await _authHandler.AuthorizeRequest(Request.Headers.ToDictionary(h => h.Key.ToUpperInvariant(), h => h.Value.FirstOrDefault()));

            if (authResult.Status != SystemLink.Auth.AuthStatus.OK || !SystemLink.Auth.PolicyEvaluator.HasAction("feed:Read", authResult.Policies))
            {
                return CreateUnauthorizedResponse();
            }

            // Only the organization id is passed here; access has already been gated by the policy
            // check above.
            var package = await _databaseSubsystem.GetPackageByFileNameAsync(authResult.Org.Id, name);

            if (package == null)
            {
                return NotFound();
            }

            // The file name for Content-Disposition comes from the package metadata, not from the
            // route value.
            await WriteToResponse(package.FileId, package.Metadata.FileName, isHead);

            // EmptyResult is returned because WriteToResponse has already written the status,
            // headers and body, and any other result would write the response again.
            return new EmptyResult();
        }

        private async Task WriteToResponse(string fileId, string fileName, bool isHead)
        {
            // Status and headers are set before any content is written, because starting the body
            // sends the headers.
            Response.StatusCode = 200;
            Response.Headers["Content-Disposition"] = $"attachment; filename=\"{fileName}\"";
            Response.Headers["Content-Type"] = "application/octet-stream";

            if (isHead)
            {
                // A HEAD request writes no body, so only Content-Length is filled from the stored
                // size of the file.
                var contentLength = await _packageContentRepository.GetPackageSize(fileId);
                Response.ContentLength = contentLength;
            }
            else
            {
                await _packageContentRepository.LoadPackage(fileId, Response.Body);
            }
        }	
    }
}
