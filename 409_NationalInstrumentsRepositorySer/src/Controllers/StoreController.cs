/*
 * Web API endpoints for browsing store items and for importing or replicating them into feeds.
 * Item queries go straight to StoreApiClient and return its data. The import and replicate
 * endpoints first validate the request and take a job id from the database subsystem. They then
 * build a command holding the shared services and the caller's AuthResult, and queue it with
 * JobSubsystem. The caller receives only the job id, and the return type recorded for the job is
 * what RedirectHelper later uses to pick a redirect path.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using NationalInstruments.RepositoryService.Model.API;
using NationalInstruments.RepositoryService.WebApi.AppServices;
using NationalInstruments.RepositoryService.WebApi.Errors;
using NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds;
using NationalInstruments.RepositoryService.WebApi.Repository;
using NationalInstruments.RepositoryService.WebApi.Repository.Core;
using NationalInstruments.RepositoryService.WebApi.Repository.Messages;
using NationalInstruments.RepositoryService.WebApi.Repository.Store;
using NationalInstruments.RepositoryService.WebApi.Settings;
using NationalInstruments.RepositoryService.WebApi.Validators;
using NationalInstruments.SystemLink.Logging;
using NationalInstruments.SystemLink.ServiceBase;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using StoreItemDescriptor = NationalInstruments.RepositoryService.Model.API.StoreItemDescriptor;
using JobOperation = NationalInstruments.RepositoryService.WebApi.Repository.Messages.JobOperation;
using JobReturnType = NationalInstruments.RepositoryService.WebApi.Repository.Messages.JobReturnType;

namespace NationalInstruments.RepositoryService.WebApi.Controllers
{
    [ApiController]
    [Route("nirepo")]
    public class StoreController : BaseController
    {
        private readonly MongoSubsystem _databaseSubsystem;
        private readonly PackageContentRepository _packageContentRepository;
        private readonly JobSubsystem _jobSubsystem;
        private readonly StoreApiClient _storeApiClient;
        private readonly IFeedClientFactory _feedClientFactory;
        private readonly ISettingsProvider _settingsProvider;
        private readonly ILogger _logger;

        public StoreController(
            MongoSubsystem databaseSubsystem,
            PackageContentRepository packageContentRepository,
            JobSubsystem jobSubsystem,
            StoreApiClient storeApiClient,
            IFeedClientFactory feedClientFactory,
            ISettingsProvider settingsProvider,
            ILogger logger)
        {
            _databaseSubsystem = databaseSubsystem;
            _packageContentRepository = packageContentRepository;
            _jobSubsystem = jobSubsystem;
            _storeApiClient = storeApiClient;
            _feedClientFactory = feedClientFactory;
            _settingsProvider = settingsProvider;
            _logger = logger;
        }

        [HttpGet]
        [Route("v1/store/items")]
        [NIApiKeyAuthorize("feed:Read")]
        public async Task<IActionResult> QueryStoreItems([FromQuery] string query, [FromQuery] int pageSize = 10, [FromQuery] int pageNumber = 0)
        {
            // Answers 200 even when the store call reports an error. Each item field is read
            // null-safely from storeItems, and Error is set from error when present.
            var (storeItems, error) = await _storeApiClient.ListItems(query, pageSize, pageNumber);
            return Ok(new StoreItemsExtendedResponse
            {
                Items = storeItems?.Items,
                PageNumber = storeItems?.PageNumber,
                PageSize = storeItems?.PageSize,
                TotalItems = storeItems?.TotalItems,
                TotalPages = storeItems?.TotalPages,
                Error = error?.ToHttpError()
            });
        }

        [HttpGet]
        [Route("v1/store/items/{storeItemId}")]
        [NIApiKeyAuthorize("feed:Read")]
        public async Task<IActionResult> GetStoreItem(string storeItemId)
        {
            var (result, error) = await _storeApiClient.GetItem(storeItemId);

            // A store error and a missing item are both answered through CreateBadRequestResponse.
            if (error != null)
            {
                return CreateBadRequestResponse(error.ToHttpError());
            }

            if (result == null)
            {
                var notFoundError = ErrorSubsystem.MakeStoreItemWithIdNotFoundError(storeItemId);
                return CreateBadRequestResponse(notFoundError.ToHttpError());
            }

            return Ok(new StoreItemResponse { StoreItem = result });
        }

        [HttpPost]
        [Route("v1/feeds/{feedId}/import-store-items")]
        [NIApiKeyAuthorize("feed:Read")]
        public async Task<IActionResult> ImportStoreItems(string feedId, StoreItemDescriptorsObject request, [FromQuery] bool shouldOverwrite)
        {
            // A failed validation returns before any job id is taken or any job is queued.
            if (!Validate(request, new ImportStoreItemsRequestValidator(), out var error))
            {
                return CreateBadRequestResponse(error);
            }

            // The same id goes into the command, registers the job and is returned to the client,
            // so it must be taken before the command is built.
            var jobId = _databaseSubsystem.GetId();
            // Only the version, store item id and installer GUID are copied from each API
            // descriptor.
            var model = request.StoreItemDescriptors
                .Select(descriptor => ConvertToStoreItemDescriptorModel(descriptor))
                .ToList();
            // MaxWebConnectionsPerIp is read from settings once, here, and handed to the command.
            var command = new ImportStoreItemsRequestCommand(_databaseSubsystem, _packageContentRepository, _feedClientFactory, _storeApiClient,
                                                             _logger, AuthResult!, feedId, model, shouldOverwrite, jobId, _settingsProvider.MaxWebConnectionsPerIp);

            // The job is registered under the caller's org with return type Feed. If it finishes
            // with a single resource id, it can therefore redirect to the feeds path.
            await _jobSubsystem.AddJob(AuthResult!.Org.Id, JobOperation.ImportStoreItems, JobReturnType.Feed, jobId, command);

            return Ok(new JobIdResponse { JobId = jobId });
        }

        [HttpPost]
        [Route("v1/replicate-store-item")]
        [NIApiKeyAuthorize("feed:Create")]
        public async Task<IActionResult> ReplicateStoreItem(StoreItemRequest request, [FromQuery] bool shouldOverwrite, [FromQuery] bool split)
        {
            if (!Validate(request, new ReplicateStoreItemRequestValidator(), out var error))
            {
                return CreateBadRequestResponse(error);
            }

            // An explicit workspace in the request wins. Otherwise the caller's default workspace
            // is used, which is null when there is none; either value then goes to
            // ValidateWorkspace.
            var workspace = request.Workspace ?? AuthResult!.DefaultWorkspace?.Id;
            if (!AuthorizationHelper.ValidateWorkspace(workspace, AuthResult!, out Error workspaceError))
            {
                // The workspace error is rebuilt into an HTTP error from its code and args.
                return CreateBadRequestResponse(ErrorBuilder.From(workspaceError.Code)
                                                            .WithArgs(workspaceError.Args)
                                                            .Build());
            }

            // A null or empty FeedName falls back to the request's Name; for example, FeedName ""
            // with Name "X" gives feed name "X".
            var feedName = string.IsNullOrEmpty(request.FeedName) ? request.Name : request.FeedName;
            var jobId = _databaseSubsystem.GetId();

            var model = new RepositoryReplicateStoreItemRequestModel(request.StoreItemId, request.DownloadItemVersion, request.StoreItemInstallerGuid,
                                                                     feedName, request.Description, workspace, shouldOverwrite, split);

            var command = new ReplicateStoreItemRequestCommand(_databaseSubsystem, _packageContentRepository, _feedClientFactory, _storeApiClient,
                                                               _logger, AuthResult!, model, jobId, _settingsProvider.MaxWebConnectionsPerIp);

            // split chooses the return type: true records Package and false records Feed. This
            // decides which path a finished job redirects to. The same flag also travels in the
            // model.
            await _jobSubsystem.AddJob(AuthResult!.Org.Id, JobOperation.ReplicateStoreItem, split ? JobReturnType.Package : JobReturnType.Feed, jobId, command);

            return Ok(new JobIdResponse { JobId = jobId });
        }

        private static StoreItemDescriptorModel ConvertToStoreItemDescriptorModel(StoreItemDescriptor descriptor) => new()
        {
            DownloadItemVersion = descriptor.DownloadItemVersion,
            StoreItemId = descriptor.StoreItemId,
            StoreItemInstallerGuid = descriptor.StoreItemInstallerGuid
        };
    }
}
