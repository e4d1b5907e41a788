/*
 * Serves a feed's package index as a plain Packages file or a gzipped Packages.gz, for GET and
 * HEAD requests, with or without a workspace segment in the route. Each of the four public actions
 * forwards to one private method with its own file name and compress and head flags. That method
 * checks that the caller holds the feed:Read action, looks up the feed and its sorted packages
 * through the database subsystem, and writes the index. The index is written once into a counted
 * stream to learn its byte length, and for GET a second time into the response body.
 */
using Microsoft.AspNetCore.Mvc;
using NationalInstruments.RepositoryService.WebApi.Repository;
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemLink.ServiceBase;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.RepositoryService.WebApi.Controllers
{
    [ApiController]
    [Route("nirepo")]
    public class FeedContentController : BaseController
    {
        private readonly MongoSubsystem _databaseSubsystem;
        private readonly IAuthHandler _authHandler;

        public FeedContentController(MongoSubsystem databaseSubsystem, IAuthHandler authHandler)
        {
            _databaseSubsystem = databaseSubsystem;
            _authHandler = authHandler;
        }

        [HttpHead]
        [Route("v1/files/feeds/{name}/Packages")]
        [Route("v1/files/feeds/{workspace}/{name}/Packages")]
        public async Task<IActionResult> GetFeedContentHead(string name, string workspace)
        {
            return await GetFeedContent("Packages", name, workspace, false, true);
        }

        [HttpHead]
        [Route("v1/files/feeds/{name}/Packages.gz")]
        [Route("v1/files/feeds/{workspace}/{name}/Packages.gz")]
        public async Task<IActionResult> GetFeedContentGzipHead(string name, string workspace)
        {
            return await GetFeedContent("Packages.gz", name, workspace, true, true);
        }

        [HttpGet]
        [Route("v1/files/feeds/{name}/Packages")]
        [Route("v1/files/feeds/{workspace}/{name}/Packages")]
        public async Task<IActionResult> GetFeedContent(string name, string workspace)
        {
            return await GetFeedContent("Packages", name, workspace, false, false);
        }

        [HttpGet]
        [Route("v1/files/feeds/{name}/Packages.gz")]
        [Route("v1/files/feeds/{workspace}/{name}/Packages.gz")]
        public async Task<IActionResult> GetFeedContentGzip(string name, string workspace)
        {
            return await GetFeedContent("Packages.gz", name, workspace, true, false);
        }

        /// <summary>
        /// Each failure returns before any header is set: a failed authorization or a missing
        /// feed:Read action gives an unauthorized response, and a lookup error or an unknown feed
        /// gives a bad request.
        /// </summary>
        private async Task<IActionResult> GetFeedContent(string fileName, string feedName, string workspace, bool compress, bool isHead)
        {
            // Authenticate and authorize request
            var headers = Request.Headers.ToDictionary(h => h.Key.ToUpperInvariant(), h => h.Value.FirstOrDefault());
            // Header names are upper-cased and only the first value of each header is kept before
            // the headers are handed to the auth handler.
            var authResult = await _authHandler.AuthorizeRequest(headers);

            if (authResult.Status != AuthStatus.OK || !PolicyEvaluator.HasAction("feed:Read", authResult.Policies))
            {
                return CreateUnauthorizedResponse();
            }

            // Fall back to the default workspace if the requested workspace is null
            var defaultWorkspace = authResult.DefaultWorkspace?.Id;
            // The default workspace can itself be null when the auth result carries none, so
            // feedWorkspace may still be null here.
            var feedWorkspace = workspace ?? defaultWorkspace;

            var (feed, error) = await _databaseSubsystem.GetFeedByNameAndWorkspace(authResult.Org.Id, authResult.Policies, feedName, feedWorkspace, defaultWorkspace);
            if (error != null)
            {
                return CreateBadRequestResponse(error.ToHttpError());
            }
            // A null feed with no error means no match, reported with the feed URI built from the
            // requested name and the resolved workspaces.
            if (feed == null)
            {
                var uri = FeedSubsystem.GetFeedUri(feedName, feedWorkspace, defaultWorkspace);
                return CreateBadRequestResponse(ErrorSubsystem.MakeFeedWithUrlNotFoundError(uri).ToHttpError());
            }

            var (packages, packagesError) = await _databaseSubsystem.GetPackagesInFeedSorted(authResult.Org.Id, authResult.Policies, feed.Id);
            if (packagesError != null)
            {
                return CreateBadRequestResponse(packagesError.ToHttpError());
            }

            // The raw route workspace is passed, not feedWorkspace, so a request without a
            // workspace segment keeps the non-legacy package URI even after falling back to the
            // default workspace.
            var packageBaseUri = GetRelativePackageUri(workspace);
            await WriteToResponse(fileName, packages, packageBaseUri, compress, isHead);
            return new EmptyResult();
        }

        /// <summary>
        ///  Return the uri the feed expects packages to be at, depending on whether a workspace was given in the request.
        /// </summary>
        private string GetRelativePackageUri(string? workspace)
        {
            // Only a non-empty workspace counts as legacy; null and empty both give the non-legacy
            // URI.
            bool legacyFeed = !string.IsNullOrEmpty(workspace);
            return FeedSubsystem.GetRelativePackageUri(legacyFeed);
        }

        /// <summary>
        /// Write the packages to a counted stream first (compressed if requested) and set the content length
        /// accordingly, so it reflects the size of the Packages/Packages.gz file that is returned.
        /// 
        /// If isHead is false the packages are then written to the response body.
        /// </summary>
        private async Task WriteToResponse(string fileName, IEnumerable<PackageModel> packages, string packageBaseUri, bool compress, bool isHead)
        {
            await using var countedStream = new CountedStream();
            // The measuring pass uses the same compress flag as the real pass, so the counted
            // length matches the gzip bytes for Packages.gz rather than the uncompressed text.
            await WritePackagesToStream(packages, packageBaseUri, compress, countedStream);
            Response.StatusCode = 200;
            Response.Headers.Add("Content-Disposition", $"attachment; filename=\"{fileName}\"");
            // Status and headers are set before any body bytes are written, which is required once
            // the response starts streaming.
            Response.ContentLength = countedStream.Length;
            if (!isHead)
            {
                // The packages are enumerated a second time, and the Content-Length already sent
                // holds only if this pass writes exactly the bytes of the first.
                await WritePackagesToStream(packages, packageBaseUri, compress, Response.Body);
            }
        }

        /// <summary>
        /// Write the packages to stream. If compress is set to true the stream will be gzipped before writing to stream.
        /// </summary>
        private static async Task WritePackagesToStream(IEnumerable<PackageModel> packages, string packageBaseUri, bool compress, Stream stream)
        {
            if (compress)
            {
                // Disposing the gzip stream at the end of this block flushes the final compressed
                // data, and leaveOpen keeps the caller's stream usable afterwards for reading
                // Length or continuing the response.
                await using var gzipStream = new GZipStream(stream, CompressionMode.Compress, leaveOpen: true);
                await PackageSubsystem.WriteToStream(gzipStream, packages, packageBaseUri);
            }
            else
            {
                await PackageSubsystem.WriteToStream(stream, packages, packageBaseUri);
            }
        }
    }
}
