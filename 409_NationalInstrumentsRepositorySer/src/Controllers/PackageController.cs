/*
 * Exposes package endpoints: list all packages or the packages of one feed, fetch or delete a
 * package, upload files, read import descriptors from a remote feed, and read a stored update
 * descriptor list. Read actions query the database subsystem with the caller's organization id and
 * policies, and map an error named Unauthorized to an unauthorized response and any other error to
 * a bad request. Storage models are then converted to API types by the Convert helpers. Delete and
 * upload do not do their work inside the request: they take a fresh job id, build a command
 * holding the subsystems and AuthResult, queue it through JobSubsystem, and return the job ids for
 * polling.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using NationalInstruments.RepositoryService.Model.API;
using NationalInstruments.RepositoryService.WebApi.AppServices;
using NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds;
using NationalInstruments.RepositoryService.WebApi.Repository;
using NationalInstruments.RepositoryService.WebApi.Validators;
using NationalInstruments.SystemLink.Logging;
using NationalInstruments.SystemLink.ServiceBase;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Package = NationalInstruments.RepositoryService.Model.API.Package;

namespace NationalInstruments.RepositoryService.WebApi.Controllers
{
    [ApiController]
    [Route("nirepo")]
    public class PackageController : BaseController
    {
        private readonly PackageContentRepository _packageContentRepository;
        private readonly MongoSubsystem _databaseSubsystem;
        private readonly JobSubsystem _jobSubsystem;
        private readonly IFeedClientFactory _feedClientFactory;
        private readonly ILogger _logger;

        public PackageController(MongoSubsystem databaseSubsystem, 
            PackageContentRepository packageContentRepository, 
            JobSubsystem jobSubsystem, 
            IFeedClientFactory feedClientFactory,
            ILogger logger)
        {
            _databaseSubsystem = databaseSubsystem;
            _packageContentRepository = packageContentRepository;
            _jobSubsystem = jobSubsystem;
            _feedClientFactory = feedClientFactory;
            _logger = logger;
        }

        [HttpGet]
        [Route("v1/packages")]
        [NIApiKeyAuthorize("feed:Read", false)]
        public async Task<IActionResult> ListPackages([FromQuery] bool omitAttributes, [FromQuery] bool omitFeedReferences, [FromQuery] bool returnUnreferencedOnly)
        {
            // The three flags default to false when absent from the query string, and they are
            // passed through unchanged for the subsystem to apply.
            var (packages, error) = await _databaseSubsystem.GetAllPackages(AuthResult.Org.Id, AuthResult.Policies, omitAttributes, omitFeedReferences, returnUnreferencedOnly);

            if (error?.Name == WebServicesErrorCodes.Unauthorized.ToString())
            {
                return CreateUnauthorizedResponse();
            }

            if (error != null)
            {
                return CreateBadRequestResponse(error.ToHttpError());
            }

            // Each model is converted by ConvertToPackage, and the list is materialized before it
            // is serialized.
            var httpPackages = packages.Select(ConvertToPackage).ToList();

            return Ok(new ListPackagesResponse
            {
                Packages = httpPackages
            });
        }

        [HttpGet]
        [Route("v1/packages/{packageId}")]
        [NIApiKeyAuthorize("feed:Read", false)]
        public async Task<IActionResult> GetPackage(string packageId)
        {
            var (package, error) = await _databaseSubsystem.GetPackage(AuthResult.Org.Id, AuthResult.Policies, packageId);

            if (error?.Name == WebServicesErrorCodes.Unauthorized.ToString())
            {
                return CreateUnauthorizedResponse();
            }

            if (error != null)
            {
                return CreateBadRequestResponse(error.ToHttpError());
            }

            // As with jobs, a missing package yields a bad request carrying a not-found error, not
            // a 404.
            if (package == null)
            {
                var notFoundError = ErrorSubsystem.MakePackageWithIdNotFoundError(packageId);
                return CreateBadRequestResponse(notFoundError.ToHttpError());
            }

            return Ok(new GetPackageResponse
            {
                Package = ConvertToPackage(package)
            });
        }

        [HttpDelete]
        [Route("v1/packages/{packageId}")]
        [NIApiKeyAuthorize("feed:Delete", false)]
        public async Task<IActionResult> DeletePackage(string packageId, [FromQuery] bool autoRemoveReferences)
        {
            // The id is taken once and used three times: it is stored in the command, registered
            // with AddJob, and returned to the client. All three must match for the client to find
            // the job.
            var jobId = _databaseSubsystem.GetId();
            var args = new DeletePackageRequestCommand(_databaseSubsystem, _packageContentRepository, AuthResult, packageId, autoRemoveReferences, jobId);
            // The delete is queued as a job with a Simple return type, so this response only
            // confirms queuing; the outcome is read later through the job endpoints.
            await _jobSubsystem.AddJob(AuthResult.Org.Id, Repository.Messages.JobOperation.DeletePackage, Repository.Messages.JobReturnType.Simple, jobId, args);

            return Ok(new JobIdResponse
            {
                JobId = jobId
            });
        }

        [HttpGet]
        [Route("v1/feeds/{feedId}/packages")]
        [NIApiKeyAuthorize("feed:Read", false)]
        public async Task<IActionResult> GetFeedPackages(string feedId, [FromQuery] bool omitAttributes, [FromQuery] bool omitFeedReferences)
        {
            var (packages, error) = await _databaseSubsystem.GetPackagesInFeed(AuthResult.Org.Id, AuthResult.Policies, feedId, omitAttributes, omitFeedReferences);

            if (error?.Name == WebServicesErrorCodes.Unauthorized.ToString())
            {
                return CreateUnauthorizedResponse();
            }

            if (error != null)
            {
                return CreateBadRequestResponse(error.ToHttpError());
            }

            var httpPackages = packages.Select(ConvertToPackage).ToList();

            return Ok(new ListPackagesResponse
            {
                Packages = httpPackages
            });
        }

        [HttpPost]
        [Route("v1/get-package-import-descriptors")]
        [NIApiKeyAuthorize("feed:Read", false)]
        public async Task<IActionResult> GetPackageImportDescriptors(FeedUriObject request)
        {
            HttpError validationError;
            // Validation runs before any remote call, and on failure the validator's HttpError is
            // returned as it is.
            if (!Validate(request, new GetPackageImportDescriptorsRequestValidator(), out validationError))
            {
                return CreateBadRequestResponse(validationError);
            }

            // This static call fetches descriptors from the remote feed URI using the logger and
            // the feed client factory; no organization id or policies are passed.
            var (packageImportDescriptors, error) = await FeedSubsystem.GetRemotePackageImportDescriptors(_logger, _feedClientFactory, request.FeedUri);

            if (error != null)
            {
                return CreateBadRequestResponse(error.ToHttpError());
            }

            var result = packageImportDescriptors.Select(ConvertToPackageImportDescriptor).ToList();

            return Ok(new GetPackageImportDescriptorsResponse
            {
                PackageImportDescriptors = result
            });
        }

        [HttpGet]
        [Route("v1/updates/{updateDescriptorListId}")]
        [NIApiKeyAuthorize("feed:Read", false)]
        public async Task<IActionResult> GetUpdateDescriptors(string updateDescriptorListId)
        {
            // Only the organization id is passed here; the stored update descriptors are converted
            // one by one through ConvertToUpdateDescriptor.
            var updateDescriptorList = await _databaseSubsystem.GetUpdateDescriptorListById(AuthResult.Org.Id, updateDescriptorListId);

            return Ok(new GetUpdateDescriptorsResponse()
            {
                UpdateDescriptors = updateDescriptorList.UpdateDescriptors.Select(ConvertToUpdateDescriptor).ToList()
            });
        }

        /// <summary>
        /// Copies each field of the stored descriptor into the API descriptor of the same name.
        /// </summary>
        private PackageImportDescriptor ConvertToPackageImportDescriptor(Repository.Messages.PackageImportDescriptor descriptor)
        {
            return new PackageImportDescriptor
            {
                Architecture = descriptor.Architecture,
                Description = descriptor.Description,
                FeedUri = descriptor.FeedUri,
                PackageName = descriptor.PackageName,
                PackageUri = descriptor.PackageUri,
                Version = descriptor.Version
            };
        }

        [HttpPost]
        [Route("v1/upload-packages")]
        [NIApiKeyAuthorize("feed:Update", false)]
        public async Task<IActionResult> UploadPackages(IFormCollection form, bool shouldOverwrite = false)
        {
            // One job is created per uploaded file, and ids are added in the order of form.Files,
            // so the nth id belongs to the nth file.
            var jobIds = new List<string>();
            foreach (var file in form.Files)
            {
                var jobId = _databaseSubsystem.GetId();
                string fileId;

                // The file content is stored here, before the job is queued, because the form
                // stream belongs to the request. The using block disposes the stream once the
                // repository has returned a file id.
                using(var packageContent = file.OpenReadStream())
                {
                    fileId = await StorePackage(file.FileName, packageContent);
                }
                // The command receives the stored file id rather than the stream, together with
                // the original file name and the shouldOverwrite flag, which defaults to false.
                var command = new UploadPackageRequestCommand(_databaseSubsystem, _packageContentRepository, AuthResult, file.FileName, fileId, shouldOverwrite, jobId);
                // Uploads are queued with the Package return type, unlike deletes, which use
                // Simple.
                await _jobSubsystem.AddJob(AuthResult.Org.Id, Repository.Messages.JobOperation.UploadPackage, Repository.Messages.JobReturnType.Package, jobId, command);
                jobIds.Add(jobId);
            }

            return Ok(new JobIdsResponse
            {
                JobIds = jobIds
            });
        }

        /// <summary>
        /// A thin wrapper that returns the file id the content repository assigns to the stored
        /// stream.
        /// </summary>
        private async Task<string> StorePackage(string fileName, System.IO.Stream stream)
        {
            var fileId = await _packageContentRepository.StorePackage(fileName, stream);

            return fileId;
        }

        /// <summary>
        /// Operation is converted by member name through Enum.Parse, like the job enums, so
        /// ApplyUpdateOperation must share member names with the stored operation type.
        /// </summary>
        private UpdateDescriptor ConvertToUpdateDescriptor(NationalInstruments.RepositoryService.WebApi.Repository.UpdateDescriptorModel descriptor)
        {
            return new UpdateDescriptor
            {
                PackageName = descriptor.PackageName,
                Operation = (ApplyUpdateOperation)Enum.Parse(typeof(ApplyUpdateOperation), descriptor.Operation.ToString()),
                FromVersion = descriptor.FromVersion,
                ToVersion = descriptor.ToVersion,
                PackageUri = descriptor.PackageUri,
                PackageId = descriptor.PackageId,
                PackageToReplace = descriptor.PackageToReplace,
                DestinationFeedId = descriptor.DestinationFeedId,
                IsLocal = descriptor.IsLocal
            };
        }

        /// <summary>
        /// FileUri is not copied from the model: FeedSubsystem rewrites the stored Uri into a
        /// relative URI with an absolute path. Metadata is converted by ConvertToPackageMetadata.
        /// </summary>
        private Package ConvertToPackage(NationalInstruments.RepositoryService.WebApi.Repository.PackageModel packageModel)
        {
            return new Package
            {
                Id = packageModel.Id,
                FileUri = FeedSubsystem.GetPackageRelativeUriWithAbsolutePath(packageModel.Uri),
                FeedReferences = packageModel.FeedReferences,
                LastUpdated = packageModel.LastUpdated,
                Metadata = ConvertToPackageMetadata(packageModel.Metadata)
			};
        }

        /// <summary>
        /// A one-to-one copy of every metadata field. A field added to the model must also be added
        /// here, or it will not appear in API responses.
        /// </summary>
        private PackageMetadata ConvertToPackageMetadata(NationalInstruments.RepositoryService.WebApi.Repository.PackageEntryMetadataModel metadataModel)
        {
            return new PackageMetadata
            {
                PackageName = metadataModel.PackageName,
                Version = metadataModel.Version,
                Architecture = metadataModel.Architecture,
                Breaks = metadataModel.Breaks,
                Conflicts = metadataModel.Conflicts,
                Depends = metadataModel.Depends,
                Description = metadataModel.Description,
                Enhances = metadataModel.Enhances,
                Essential = metadataModel.Essential,
                FileName = metadataModel.FileName,
                Homepage = metadataModel.Homepage,
                InstalledSize = metadataModel.InstalledSize,
                Maintainer = metadataModel.Maintainer,
                Predepends = metadataModel.Predepends,
                Priority = metadataModel.Priority,
                Provides = metadataModel.Provides,
                Recommends = metadataModel.Recommends,
                ReleaseNotes = metadataModel.ReleaseNotes,
                Replaces = metadataModel.Replaces,
                Section = metadataModel.Section,
                Size = metadataModel.Size,
                Source = metadataModel.Source,
                Suggests = metadataModel.Suggests,
                Tags = metadataModel.Tags,
                Attributes = metadataModel.Attributes
            };
        }

    }
}
