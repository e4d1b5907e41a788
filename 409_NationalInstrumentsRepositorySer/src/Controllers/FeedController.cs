/*
 * Exposes HTTP endpoints under the nirepo route for working with package feeds. They list, read,
 * create, clone, replicate, update, import into, check and apply updates on, clean and delete
 * feeds, and they add and remove package references. The two read endpoints query the database
 * subsystem directly and map each stored feed model to the API feed shape through ConvertToFeed.
 * Each mutating endpoint takes a fresh id from the database subsystem, builds a request command
 * carrying that id and the caller's authorization result, queues the command on the job subsystem
 * for the caller's organization, and replies 200 with only the job id. Most of them first validate
 * the request body. Platform values cross between the stored string form and the API enum through
 * the two platform helpers at the end.
 */
using Microsoft.AspNetCore.Mvc;
using NationalInstruments.RepositoryService.Model.API;
using NationalInstruments.RepositoryService.WebApi.AppServices;
using NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds;
using NationalInstruments.RepositoryService.WebApi.Repository;
using NationalInstruments.RepositoryService.WebApi.Repository.Core;
using NationalInstruments.RepositoryService.WebApi.Repository.Messages;
using NationalInstruments.RepositoryService.WebApi.Settings;
using NationalInstruments.RepositoryService.WebApi.Validators;
using NationalInstruments.SystemLink.Logging;
using NationalInstruments.SystemLink.ServiceBase;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using System.Linq;
using System.Threading.Tasks;
using JobOperation = NationalInstruments.RepositoryService.WebApi.Repository.Messages.JobOperation;
using JobReturnType = NationalInstruments.RepositoryService.WebApi.Repository.Messages.JobReturnType;
using FeedData = NationalInstruments.RepositoryService.Model.API.FeedData;
using PackageImportDescriptor = NationalInstruments.RepositoryService.Model.API.PackageImportDescriptor;
using UpdateDescriptor = NationalInstruments.RepositoryService.Model.API.UpdateDescriptor;

namespace NationalInstruments.RepositoryService.WebApi.Controllers
{
    /// <summary>
    /// Every action reads AuthResult from the base controller for the organization id, the policies
    /// and the default workspace. Each action is gated by an API-key authorization attribute that
    /// names the feed permission it needs: Read, Create, Update or Delete.
    /// </summary>
    [ApiController]
    [Route("nirepo")]
    public class FeedController : BaseController
    {
        /// <summary>
        /// Serves direct reads and is the source of every job id. It is also handed to every queued
        /// command.
        /// </summary>
        private readonly MongoSubsystem _databaseSubsystem;
        /// <summary>
        /// Handed only to the commands that move or delete package content: replicate, both
        /// imports, apply updates, clean, delete and remove references.
        /// </summary>
        private readonly PackageContentRepository _packageContentRepository;
        /// <summary>
        /// Receives every command built here. No action in this controller runs a command itself;
        /// each only queues it.
        /// </summary>
        private readonly JobSubsystem _jobSubsystem;
        /// <summary>
        /// Read only for MaxWebConnectionsPerIp, which is passed to the commands that fetch from
        /// other feeds.
        /// </summary>
        private readonly ISettingsProvider _settingsProvider;
        private readonly ILogger _logger;
        /// <summary>
        /// Passed to the commands that contact other feeds: replicate, both import endpoints, the
        /// update check and the update apply.
        /// </summary>
        private readonly IFeedClientFactory _feedClientFactory;
        /// <summary>
        /// All dependencies are injected and stored unchanged. No null or other checks are made
        /// here.
        /// </summary>
        public FeedController(MongoSubsystem databaseSubsystem, JobSubsystem jobSubsystem, PackageContentRepository packageContentRepository, ISettingsProvider settingsProvider, ILogger logger, IFeedClientFactory feedClientFactory)
        {
            _packageContentRepository = packageContentRepository;
            _databaseSubsystem = databaseSubsystem;
            _jobSubsystem = jobSubsystem;
            _settingsProvider = settingsProvider;
            _logger = logger;
            _feedClientFactory = feedClientFactory;
        }

        /// <summary>
        /// Returns the organization's feeds filtered by the caller's policies, and forwards
        /// omitPackageReferences to the database query. An error named Unauthorized becomes an
        /// unauthorized response and any other error becomes a bad request. The name check must run
        /// before the generic null check, or unauthorized errors would be reported as bad requests.
        /// </summary>
        [HttpGet]
        [Route("v1/feeds")]
        [NIApiKeyAuthorize("feed:Read", false)]
        public async Task<IActionResult> GetFeeds([FromQuery] bool omitPackageReferences)
        {
            var (feeds, error) = await _databaseSubsystem.GetFeeds(AuthResult.Org.Id, AuthResult.Policies, omitPackageReferences);
            if (error?.Name == WebServicesErrorCodes.Unauthorized.ToString())
            {
                return CreateUnauthorizedResponse();
            }

            if (error != null)
            {
                return CreateBadRequestResponse(error.ToHttpError());
            }

            // Each stored model is mapped through ConvertToFeed. An empty result gives an empty
            // list, not an error.
            var httpFeeds = feeds.Select(ConvertToFeed).ToList();

            return Ok(new ListFeedsResponse() { Feeds = httpFeeds });
        }

        /// <summary>
        /// Uses the same error mapping as GetFeeds. When the lookup succeeds but finds no feed, a
        /// feed-not-found error is returned as a bad request, not as a not-found status.
        /// </summary>
        [HttpGet]
        [Route("v1/feeds/{feedId}")]
        [NIApiKeyAuthorize("feed:Read", false)]
        public async Task<IActionResult> GetFeed(string feedId)
        {
            var (feed, error) = await _databaseSubsystem.GetFeed(AuthResult.Org.Id, AuthResult.Policies, feedId);
            if (error?.Name == WebServicesErrorCodes.Unauthorized.ToString())
            {
                return CreateUnauthorizedResponse();
            }

            if (error != null)
            {
                return CreateBadRequestResponse(error.ToHttpError());
            }

            if (feed == null)
            {
                var notFoundError = ErrorSubsystem.MakeFeedWithIdNotFoundError(feedId);
                return CreateBadRequestResponse(notFoundError.ToHttpError());
            }

            return Ok(new GetFeedResponse() { Feed = ConvertToFeed(feed) });
        }

        /// <summary>
        /// Queues a clone of feedId under a new name. When the body omits a workspace, the caller's
        /// default workspace is used. The chosen workspace must pass ValidateWorkspace before any
        /// job id is taken, and a failure's code and arguments are rebuilt into the HTTP error.
        /// </summary>
        [HttpPost]
        [Route("v1/feeds/{feedId}/clone")]
        [NIApiKeyAuthorize("feed:Create", false)]
        public async Task<IActionResult> CloneFeed(string feedId, FeedBasicData feedData)
        {
            if (!Validate(feedData, new CloneFeedRequestValidator(), out HttpError error))
            {
                return CreateBadRequestResponse(error);
            }

            var workspace = feedData.Workspace ?? AuthResult.DefaultWorkspace?.Id;
            if (!AuthorizationHelper.ValidateWorkspace(workspace, AuthResult, out var workspaceError))
            {
                return CreateBadRequestResponse(ErrorBuilder.From(workspaceError.Code)
                    .WithArgs(workspaceError.Args)
                    .Build());
            }

            // A non-empty FeedName wins; otherwise Name is used. For example, FeedName "" with
            // Name "core" gives "core". Create, replicate and update use the same rule.
            var feedName = string.IsNullOrEmpty(feedData.FeedName) ? feedData.Name : feedData.FeedName;

            // The id is taken before the command is built because the command, the job entry and
            // the response all carry the same value.
            var jobId = _databaseSubsystem.GetId();
            var command = new CloneFeedRequestCommand(
                _databaseSubsystem, AuthResult, feedId, feedName, feedData.Description, workspace, jobId);

            await _jobSubsystem.AddJob(AuthResult.Org.Id, JobOperation.CloneFeed, JobReturnType.Feed, jobId, command);
            return Ok(new JobIdResponse()
            {
                JobId = jobId
            });
        }

        /// <summary>
        /// Queues creation of a new feed filled from the feed at feedData.Uri. The shouldOverwrite
        /// and ignoreImportErrors flags come from the query string and are packed into the request
        /// model with the name, description, workspace and converted platform string.
        /// </summary>
        [HttpPost]
        [Route("v1/replicate-feed")]
        [NIApiKeyAuthorize("feed:Create", false)]
        public async Task<IActionResult> ReplicateFeed(FeedDataWithURI feedData, [FromQuery] bool shouldOverwrite, [FromQuery] bool ignoreImportErrors)
        {
            if (!Validate(feedData, new ReplicateFeedRequestValidator(), out HttpError error))
            {
                return CreateBadRequestResponse(error);
            }

            var workspace = feedData.Workspace ?? AuthResult.DefaultWorkspace?.Id;
            if (!AuthorizationHelper.ValidateWorkspace(workspace, AuthResult, out var workspaceError))
            {
                return CreateBadRequestResponse(ErrorBuilder.From(workspaceError.Code)
                    .WithArgs(workspaceError.Args)
                    .Build());
            }

            var feedName = string.IsNullOrEmpty(feedData.FeedName) ? feedData.Name : feedData.FeedName;

            var jobId = _databaseSubsystem.GetId();
            // The API platform enum is turned into its stored string here, so a missing platform
            // reaches the model as "invalid platform".
            RepositoryReplicateFeedRequestModel model = new RepositoryReplicateFeedRequestModel(feedData.Uri, GetStringFromHttpPlatform(feedData.Platform), feedName, feedData.Description, workspace, shouldOverwrite, ignoreImportErrors);
            var command = new ReplicateFeedRequestCommand(
                _databaseSubsystem, _packageContentRepository, _feedClientFactory, _logger, AuthResult, model, jobId, _settingsProvider.MaxWebConnectionsPerIp);

            await _jobSubsystem.AddJob(AuthResult.Org.Id, JobOperation.ReplicateFeed, JobReturnType.Feed, jobId, command);
            return Ok(new JobIdResponse()
            {
                JobId = jobId
            });
        }

        /// <summary>
        /// Queues a metadata update for feedId after the body passes UpdateFeedRequestValidator,
        /// using the same name rule as the other endpoints.
        /// </summary>
        [HttpPut]
        [Route("v1/feeds/{feedId}/metadata")]
        [NIApiKeyAuthorize("feed:Update", false)]
        public async Task<IActionResult> UpdateFeed(string feedId, FeedBasicData feedData)
        {
            if (!Validate(feedData, new UpdateFeedRequestValidator(), out HttpError error))
            {
                return CreateBadRequestResponse(error);
            }
            var jobId = _databaseSubsystem.GetId();
            var feedName = string.IsNullOrEmpty(feedData.FeedName) ? feedData.Name : feedData.FeedName;
            // Name, workspace and description are each passed after a true argument. The workspace
            // is taken from the body as given, so a null workspace or description goes into the
            // model unchanged.
            RepositoryUpdateFeedRequestModel model = new RepositoryUpdateFeedRequestModel(feedId, true, feedName, true, feedData.Workspace, true, feedData.Description);
            var command = new UpdateFeedRequestCommand(_databaseSubsystem, AuthResult, model, jobId);
            await _jobSubsystem.AddJob(AuthResult.Org.Id, JobOperation.UpdateFeed, JobReturnType.Feed, jobId, command);
            return Ok(new JobIdResponse()
            {
                JobId = jobId
            });
        }

        /// <summary>
        /// Queues an import of individual packages into feedId. The overwrite and ignore-errors
        /// flags come from the query string, and the connection limit comes from settings.
        /// </summary>
        [HttpPost]
        [Route("v1/feeds/{feedId}/import-packages")]
        [NIApiKeyAuthorize("feed:Update", false)]
        public async Task<IActionResult> ImportPackages(string feedId, PackageImportRequest request, [FromQuery] bool shouldOverwrite, [FromQuery] bool ignoreImportErrors)
        {
            if (!Validate(request, new ImportPackagesRequestValidator(), out HttpError error))
            {
                return CreateBadRequestResponse(error);
            }

            var jobId = _databaseSubsystem.GetId();
            // Each API descriptor is mapped to a message-layer descriptor through
            // ConvertToDescriptorModel before the command is built, so the command holds only
            // model types.
            var command = new ImportPackagesRequestCommand(
                _databaseSubsystem, _packageContentRepository, _feedClientFactory, _logger, AuthResult,
                feedId,
                request.PackageImportDescriptors.Select(ConvertToDescriptorModel).ToList(),
                shouldOverwrite, ignoreImportErrors, jobId, _settingsProvider.MaxWebConnectionsPerIp);

            await _jobSubsystem.AddJob(AuthResult.Org.Id, JobOperation.ImportPackages, JobReturnType.Feed, jobId, command);
            return Ok(new JobIdResponse()
            {
                JobId = jobId
            });
        }

        /// <summary>
        /// Answers on two routes, import-feeds and import, with the same behavior. The body names
        /// source feeds both by id and by URI, and shouldCleanSourceFeeds is forwarded to the
        /// command.
        /// </summary>
        [HttpPost]
        [Route("v1/feeds/{feedId}/import-feeds")]
        [Route("v1/feeds/{feedId}/import")]
        [NIApiKeyAuthorize("feed:Update", false)]
        public async Task<IActionResult> ImportFeeds(string feedId, FeedUrisAndIds request, [FromQuery] bool shouldCleanSourceFeeds, [FromQuery] bool shouldOverwrite, [FromQuery] bool ignoreImportErrors)
        {
            if (!Validate(request, new ImportFeedsRequestValidator(), out HttpError error))
            {
                return CreateBadRequestResponse(error);
            }

            var jobId = _databaseSubsystem.GetId();
            // feedId is passed twice: once as the target right after AuthResult, and again after
            // jobId.
            var command = new ImportFeedsRequestCommand(
                _databaseSubsystem, _packageContentRepository, _feedClientFactory, _logger, AuthResult,
                feedId,
                request.FeedIds,
                request.FeedUris,
                shouldCleanSourceFeeds, shouldOverwrite, ignoreImportErrors, jobId, feedId, _settingsProvider.MaxWebConnectionsPerIp);

            // The job is recorded with the ImportPackages operation, the same operation value that
            // the package import endpoint uses.
            await _jobSubsystem.AddJob(AuthResult.Org.Id, JobOperation.ImportPackages, JobReturnType.Feed, jobId, command);
            return Ok(new JobIdResponse()
            {
                JobId = jobId
            });
        }

        /// <summary>
        /// Queues a search for updates to feedId's packages. It is the only job here whose return
        /// type is UpdateDescriptors instead of Feed. No validator runs, and a null body gives a
        /// sources model built from null through the null-conditional access.
        /// </summary>
        [HttpPost]
        [Route("v1/feeds/{feedId}/update-check")]
        [NIApiKeyAuthorize("feed:Update", false)]
        public async Task<IActionResult> CheckForUpdates(string feedId, PackageSourcesObject request)
        {
            var jobId = _databaseSubsystem.GetId();
            var command = new CheckForUpdatesRequestCommand(_databaseSubsystem, _feedClientFactory,
                                                            _logger, AuthResult, feedId,
                                                            new PackageSourcesModel(request?.PackageSources),
                                                            jobId);

            await _jobSubsystem.AddJob(AuthResult.Org.Id, JobOperation.CheckForUpdates, JobReturnType.UpdateDescriptors, jobId, command);
            return Ok(new JobIdResponse()
            {
                JobId = jobId
            });
        }

        /// <summary>
        /// Applies a validated list of update descriptors to feedId. Each descriptor is converted
        /// with ConvertToUpdateDescriptorModel before the command is built, with the overwrite and
        /// ignore-errors flags taken from the query string.
        /// </summary>
        [HttpPost]
        [Route("v1/feeds/{feedId}/update-apply")]
        [NIApiKeyAuthorize("feed:Update", false)]
        public async Task<IActionResult> ApplyUpdates(string feedId, UpdateDescriptorRequest request, [FromQuery] bool shouldOverwrite, [FromQuery] bool ignoreImportErrors)
        {
            if (!Validate(request, new UpdateDescriptorRequestValidator(), out HttpError error))
            {
                return CreateBadRequestResponse(error);
            }

            var jobId = _databaseSubsystem.GetId();
            var updateDescriptorModels = request.UpdateDescriptors.Select(ConvertToUpdateDescriptorModel).ToList();
            var command = new ApplyUpdatesRequestCommand(
                _databaseSubsystem, _packageContentRepository, _feedClientFactory, _logger, AuthResult,
                feedId, updateDescriptorModels, shouldOverwrite, ignoreImportErrors, jobId, _settingsProvider.MaxWebConnectionsPerIp);

            await _jobSubsystem.AddJob(AuthResult.Org.Id, JobOperation.ApplyUpdates, JobReturnType.Feed, jobId, command);
            return Ok(new JobIdResponse()
            {
                JobId = jobId
            });
        }

        /// <summary>
        /// Queues a clean of feedId. It takes no body and runs no validation, and the command
        /// receives only the database subsystem, the package content repository, the authorization
        /// result and the ids.
        /// </summary>
        [HttpPost]
        [Route("v1/feeds/{feedId}/clean")]
        [NIApiKeyAuthorize("feed:Update", false)]
        public async Task<IActionResult> CleanFeed(string feedId)
        {
            var jobId = _databaseSubsystem.GetId();
            var command = new CleanFeedRequestCommand(
                _databaseSubsystem, _packageContentRepository, AuthResult, feedId, jobId);


            await _jobSubsystem.AddJob(AuthResult.Org.Id, JobOperation.CleanFeed, JobReturnType.Feed, jobId, command);
            return Ok(new JobIdResponse()
            {
                JobId = jobId
            });
        }

        /// <summary>
        /// The operation is mapped from the API enum to PackageUpdateType by member name, through
        /// its string form, so the two enums must keep matching names. Enum.Parse throws
        /// ArgumentException when no member matches. A null IsLocal becomes false. Every other
        /// field is copied as is.
        /// </summary>
        private UpdateDescriptorModel ConvertToUpdateDescriptorModel(UpdateDescriptor descriptor)
        {
            return new UpdateDescriptorModel()
            {
                PackageName = descriptor.PackageName,
                Operation = (PackageUpdateType)System.Enum.Parse(typeof(PackageUpdateType), descriptor.Operation.ToString()),
                FromVersion = descriptor.FromVersion,
                ToVersion = descriptor.ToVersion,
                PackageUri = descriptor.PackageUri,
                PackageId = descriptor.PackageId,
                PackageToReplace = descriptor.PackageToReplace,
                DestinationFeedId = descriptor.DestinationFeedId,
                IsLocal = descriptor.IsLocal.HasValue ? (bool)descriptor.IsLocal : false
            };
        }

        /// <summary>
        /// Copies the six descriptor fields into a message-layer descriptor and wraps it in the
        /// model. No field is checked or defaulted here.
        /// </summary>
        private PackageImportDescriptorModel ConvertToDescriptorModel(PackageImportDescriptor descriptor)
        {
            return new PackageImportDescriptorModel(new Repository.Messages.PackageImportDescriptor()
            {
                Architecture = descriptor.Architecture,
                Description = descriptor.Description,
                FeedUri = descriptor.FeedUri,
                PackageName = descriptor.PackageName,
                PackageUri = descriptor.PackageUri,
                Version = descriptor.Version
            });
        }

        /// <summary>
        /// Unlike the other mutating endpoints, this one looks the feed up before queuing anything.
        /// An unauthorized caller or an unknown feed is therefore answered right away, with the
        /// same responses GetFeed gives.
        /// </summary>
        [HttpDelete]
        [Route("v1/feeds/{feedId}")]
        [NIApiKeyAuthorize("feed:Delete", false)]
        public async Task<IActionResult> DeleteFeed(string feedId, [FromQuery] bool deleteUnreferencedPackages)
        {
            var (feed, error) = await _databaseSubsystem.GetFeed(AuthResult.Org.Id, AuthResult.Policies, feedId);
            if (error?.Name == WebServicesErrorCodes.Unauthorized.ToString())
            {
                return CreateUnauthorizedResponse();
            }

            if (error != null)
            {
                return CreateBadRequestResponse(error.ToHttpError());
            }

            if (feed == null)
            {
                var notFoundError = ErrorSubsystem.MakeFeedWithIdNotFoundError(feedId);
                return CreateBadRequestResponse(notFoundError.ToHttpError());
            }

            var jobId = _databaseSubsystem.GetId();
            var command = new DeleteFeedRequestCommand(_databaseSubsystem, _packageContentRepository, AuthResult, feedId, deleteUnreferencedPackages, jobId);
            await _jobSubsystem.AddJob(AuthResult.Org.Id, JobOperation.DeleteFeed, JobReturnType.Feed, jobId, command);

            // After the job is queued, the feed is marked not ready. Later reads through
            // ConvertToFeed therefore report Ready as false for this feed.
            await _databaseSubsystem.SetFeedReady(AuthResult.Org.Id, feedId, false);
            return Ok(new JobIdResponse()
            {
                JobId = jobId
            });
        }

        /// <summary>
        /// Both Name and FeedName are filled from the stored FeedName. FeedSubsystem turns the
        /// stored URI into DirectoryUri. The platform string is mapped back to the enum, where any
        /// unknown string becomes Windows.
        /// </summary>
        private Feed ConvertToFeed(FeedModel feedModel)
        {
            return new Feed()
            {
                Id = feedModel.Id,
                Name = feedModel.FeedName,
                FeedName = feedModel.FeedName,
                DirectoryUri = FeedSubsystem.GetRelativeFeedUriWithAbsolutePath(feedModel.Uri),
                Description = feedModel.Description,
                Platform = GetHttpPlatformFromString(feedModel.Platform),
                Workspace = feedModel.Workspace,
                PackageReferences = feedModel.PackageReferences,
                PackageSources = feedModel.PackageSources,
                LastUpdated = feedModel.LastUpdated,
                Ready = feedModel.Ready
            };
        }

        /// <summary>
        /// Queues creation of an empty feed with the resolved name, description, platform string
        /// and workspace. It uses the same default-workspace fallback and ValidateWorkspace check
        /// as clone and replicate.
        /// </summary>
        [HttpPost]
        [Route("v1/feeds")]
        [NIApiKeyAuthorize("feed:Create", false)]
        public async Task<IActionResult> CreateFeed(FeedData feedData = null)
        {
            if (!Validate(feedData, new CreateFeedRequestValidator(), out HttpError error))
            {
                return CreateBadRequestResponse(error);
            }

            var workspace = feedData.Workspace ?? AuthResult.DefaultWorkspace?.Id;
            if (!AuthorizationHelper.ValidateWorkspace(workspace, AuthResult, out var workspaceError))
            {
                return CreateBadRequestResponse(ErrorBuilder.From(workspaceError.Code)
                    .WithArgs(workspaceError.Args)
                    .Build());
            }

            var feedName = string.IsNullOrEmpty(feedData.FeedName) ? feedData.Name : feedData.FeedName;

            var jobId = _databaseSubsystem.GetId();
            var command = new CreateFeedRequestCommand(
                _databaseSubsystem, AuthResult, feedName, feedData.Description,
                GetStringFromHttpPlatform(feedData.Platform), workspace, jobId);
            await _jobSubsystem.AddJob(AuthResult.Org.Id, JobOperation.CreateFeed, JobReturnType.Feed, jobId, command);

            return Ok(new JobIdResponse()
            {
                JobId = jobId
            });
        }

        /// <summary>
        /// Queues adding the body's package references to feedId. They are passed to the command
        /// unchanged, and the command gets no package content repository.
        /// </summary>
        [HttpPost]
        [Route("v1/feeds/{feedId}/add-package-references")]
        [NIApiKeyAuthorize("feed:Update", false)]
        public async Task<IActionResult> AddPackageReference(string feedId, AddPackageReferencesRequest request)
        {
            if (!Validate(request, new AddPackageReferencesRequestValidator(), out HttpError error))
            {
                return CreateBadRequestResponse(error);
            }
            var jobId = _databaseSubsystem.GetId();
            var command = new AddPackageReferencesRequestCommand(_databaseSubsystem, AuthResult, feedId, request.PackageReferences, jobId);
            await _jobSubsystem.AddJob(AuthResult.Org.Id, JobOperation.AddPackageReferences, JobReturnType.Feed, jobId, command);

            return Ok(new JobIdResponse()
            {
                JobId = jobId
            });
        }

        /// <summary>
        /// deleteIfLastReference comes from the query string and is forwarded to the command, which
        /// also receives the package content repository.
        /// </summary>
        [HttpPost]
        [Route("v1/feeds/{feedId}/remove-package-references")]
        [NIApiKeyAuthorize("feed:Update", false)]
        public async Task<IActionResult> RemovePackageReferences(string feedId, RemovePackageReferencesRequest request, [FromQuery] bool deleteIfLastReference)
        {
            if (!Validate(request, new RemovePackageReferencesRequestValidator(), out HttpError error))
            {
                return CreateBadRequestResponse(error);
            }

            var jobId = _databaseSubsystem.GetId();
            var command = new RemovePackageReferencesRequestCommand(
                _databaseSubsystem, _packageContentRepository, AuthResult, feedId, request.PackageReferences, deleteIfLastReference, jobId);
            await _jobSubsystem.AddJob(AuthResult.Org.Id, JobOperation.RemovePackageReferences, JobReturnType.Feed, jobId, command);

            return Ok(new JobIdResponse()
            {
                JobId = jobId
            });
        }

        /// <summary>
        /// Maps the API enum to the stored platform string. For example, Platform.NiLinuxrt gives
        /// "ni-linux-rt". Null or any other value yields the literal "invalid platform".
        /// </summary>
        private static string GetStringFromHttpPlatform(Platform? platform)
        {
            return platform switch
            {
                Platform.Windows => "windows",
                Platform.NiLinuxrt => "ni-linux-rt",
                _ => "invalid platform"
            };
        }

        /// <summary>
        /// Reverse mapping with ordinal, case-insensitive comparison: "Windows" gives
        /// Platform.Windows and "NI-LINUX-RT" gives Platform.NiLinuxrt. Null, empty and any other
        /// string, including "invalid platform", fall back to Platform.Windows. It is public and
        /// static, so it can be called without a controller instance.
        /// </summary>
        public static Platform GetHttpPlatformFromString(string platform)
        {
            if (string.Equals("windows", platform, System.StringComparison.OrdinalIgnoreCase))
            {
                return Platform.Windows;
            }

            if (string.Equals("ni-linux-rt", platform, System.StringComparison.OrdinalIgnoreCase))
            {
                return Platform.NiLinuxrt;
            }

            return Platform.Windows;
        }
    }
}
