/*
 * System-management endpoints that work through IFeedFacade. One refreshes packages from a set of
 * feed URIs; the other lists the packages available to given system configurations. ConfigureFeeds
 * answers 204 when every feed refreshed. Otherwise it reports each failed feed as an inner error
 * of one combined error, inside a 200 response. QueryAvailablePackages turns each system
 * configuration into a FeedConfiguration and passes the duplicate and field options through. It
 * then maps each returned package entry into a response object, field by field.
 */
using Microsoft.AspNetCore.Mvc;
using NationalInstruments.RepositoryService.Model.API;
using NationalInstruments.RepositoryService.WebApi.AppServices;
using NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds;
using NationalInstruments.RepositoryService.WebApi.Validators;
using NationalInstruments.SystemLink.ServiceBase;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.RepositoryService.WebApi.Controllers
{
    [ApiController]
    [Route("nisysmgmt")]
    public class SysmgmtFeedController : BaseController
    {
        private readonly IFeedFacade _feedFacade;

        public SysmgmtFeedController(IFeedFacade feedFacade) => _feedFacade = feedFacade;

        [HttpPost]
        [Route("v1/configure-feeds")]
        [NIApiKeyAuthorize("system-package:Read")]
        public async Task<IActionResult> ConfigureFeeds(IEnumerable<string> feedUris = null)
        {
            // A rejected list returns before any feed is refreshed.
            if (!Validate(feedUris, new ConfigureFeedsRequestValidator(), out var error))
            {
                return CreateBadRequestResponse(error);
            }

            var result = await _feedFacade.RefreshPackagesFromFeeds(feedUris);

            // Partial failure still gives 200; the failed feeds appear only in the body's Error.
            if (result.FailedFeeds.Any())
            {
                var innerErrors = CreateInnerErrors(result);
                var oneOrMoreErrors = CreateOneOrMoreErrorsOccurredHttpError(innerErrors);

                return Ok(new BaseResponse { Error = oneOrMoreErrors });
            }

            return NoContent();
        }

        [HttpPost]
        [Route("v1/query-available-packages")]
        [NIApiKeyAuthorize("system-package:Read")]
        public async Task<IActionResult> QueryAvailablePackages(QueryAvailablePackagesRequest request = null)
        {
            if (!Validate(request, new QueryAvailablePackagesRequestValidator(), out var error))
            {
                return CreateBadRequestResponse(error);
            }

            // Each system configuration becomes one FeedConfiguration, and ReturnDuplicates and
            // Fields reach the facade unchanged.
            var packages = await _feedFacade.GetPackagesFromFeeds(
                request.SystemConfigurations.Select(ToFeedConfiguration),
                request.ReturnDuplicates,
                request.Fields);

            var response = packages
                .Select(packageEntry => PackageEntryToPackageResponse(packageEntry))
                .ToList();

            return Ok(response);
        }

        /// <summary>
        /// Missing FeedUris or OsArchitectures become empty sequences, so the facade is not handed
        /// null for them; UserVisible is passed as is.
        /// </summary>
        private static FeedConfiguration ToFeedConfiguration(SystemConfiguration systemConfiguration) =>
            new FeedConfiguration(
                systemConfiguration.FeedUris ?? Enumerable.Empty<string>(),
                systemConfiguration.OsArchitectures ?? Enumerable.Empty<string>(),
                systemConfiguration.UserVisible
            );
        /// <summary>
        /// Copies each field one to one; only PreDepends is renamed, to Predepends. A new
        /// PackageEntry field is not returned unless it is added here.
        /// </summary>
        private static PackageResponse PackageEntryToPackageResponse(PackageEntry package) => new PackageResponse()
        {
            Arch = package.Arch,
            Breaks = package.Breaks,
            Conflicts = package.Conflicts,
            Depends = package.Depends,
            Description = package.Description,
            DisplayName = package.DisplayName,
            DisplayVersion = package.DisplayVersion,
            Enhances = package.Enhances,
            Essential = package.Essential,
            FileName = package.FileName,
            HardwareSupport = package.HardwareSupport,
            Homepage = package.Homepage,
            InstalledSize = package.InstalledSize,
            Maintainer = package.Maintainer,
            Name = package.Name,
            Plugin = package.Plugin,
            Predepends = package.PreDepends,
            Priority = package.Priority,
            Provides = package.Provides,
            Recommends = package.Recommends,
            ReleaseNotes = package.ReleaseNotes,
            Replaces = package.Replaces,
            Section = package.Section,
            Size = package.Size,
            Source = package.Source,
            StoreProduct = package.StoreProduct,
            Suggests = package.Suggests,
            Tags = package.Tags,
            UserVisible = package.UserVisible,
            Version = package.Version
        };

        /// <summary>
        /// The feed URI text serves both as the error's resource id and as its single message
        /// argument.
        /// </summary>
        private IEnumerable<HttpError> CreateInnerErrors(RefreshFeedsResult result)
            => result.FailedFeeds.Select(failedFeed => CreateFeedError(failedFeed.ErrorCode, failedFeed.Uri.ToString(), failedFeed.Uri.ToString()));

        /// <summary>
        /// Every error built here is tagged with resource type Feed, and args fill in the error
        /// code's message.
        /// </summary>
        private HttpError CreateFeedError(ErrorCode errorCode, string resourceId, params string[] args)
        {
            return ErrorBuilder.From(errorCode)
                .WithArgs(args)
                .WithResourceType("Feed")
                .WithResourceId(resourceId)
                .Build();
        }
    }
}
