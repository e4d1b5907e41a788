/*
 * Runs a job that applies update descriptors to a feed. Each descriptor names a local package id
 * or a remote package URI to add, and optionally a package to replace. After loading the feed and
 * checking workspace and "feed:Update" access, ExecuteAsync marks the feed not ready and calls
 * ApplyUpdates. ApplyUpdates validates and splits the descriptors, imports remote packages with
 * ImportPackagesCommand, adds the combined compatible ids with AddPackagesToFeedCommand and
 * removes replaced packages with RemovePackagesFromFeedCommand. A failure after an import undoes
 * it through UnexecuteAsync, and _ignoreImportErrors decides whether a failed import stops the
 * update or lets it finish partially.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.RepositoryService.WebApi.Errors;
using NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds;
using NationalInstruments.RepositoryService.WebApi.Repository;
using NationalInstruments.SystemLink.Logging;
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.RepositoryService.WebApi.Repository.Core;
using NationalInstruments.RepositoryService.WebApi.Repository.Tuples;

namespace NationalInstruments.RepositoryService.WebApi.AppServices
{
    public class ApplyUpdatesRequestCommand : IRequestCommand
    {
        private readonly MongoSubsystem _databaseSubsystem;
        private readonly PackageContentRepository _packageContentRepository;
        private readonly IFeedClientFactory _feedClientFactory;
        private readonly ILogger _logger;
        private readonly AuthResult _authResult;
        private readonly string _jobId;
        private readonly string _feedId;
        private readonly IEnumerable<UpdateDescriptorModel> _updateDescriptors;
        /// <summary>
        /// Used only by the remote import step; local packages are added without it.
        /// </summary>
        private readonly bool _shouldOverwrite;
        /// <summary>
        /// When false, a failed remote import is undone and ends the update. When true, the update
        /// goes on and the result is flagged as completed partially.
        /// </summary>
        private readonly bool _ignoreImportErrors;
        /// <summary>
        /// Only forwarded to ImportPackagesCommand.
        /// </summary>
        private readonly int _maxWebConnectionsPerIp;

        internal ApplyUpdatesRequestCommand(MongoSubsystem databaseSubsystem,
                                            PackageContentRepository packageContentRepository,
                                            IFeedClientFactory feedClientFactory,
                                            ILogger logger,
                                            AuthResult authResult,
                                            string feedId,
                                            IEnumerable<UpdateDescriptorModel> updateDescriptors,
                                            bool shouldOverwrite,
                                            bool ignoreImportErrors,
                                            string jobId,
                                            int maxWebConnectionsPerIp)
        {
            _databaseSubsystem = databaseSubsystem;
            _packageContentRepository = packageContentRepository;
            _feedClientFactory = feedClientFactory;
            _logger = logger;
            _authResult = authResult;
            _jobId = jobId;
            _feedId = feedId;
            _updateDescriptors = updateDescriptors;
            _shouldOverwrite = shouldOverwrite;
            _ignoreImportErrors = ignoreImportErrors;
            _maxWebConnectionsPerIp = maxWebConnectionsPerIp;
        }

        public string JobId => _jobId;

        public async Task<JobResult> ExecuteAsync()
        {
            var (feed, error) = await _databaseSubsystem.GetFeedByIdAsync(_authResult.Org.Id, AuthPolicy.AdminPolicyInfo, _feedId).ConfigureAwait(false);
            if (error != null)
            {
                return new FeedJobResult(_jobId, error);
            }

            if (feed == null)
            {
                return new FeedJobResult(_jobId, ErrorSubsystem.MakeFeedWithIdNotFoundError(_feedId));
            }

            if (!AuthorizationHelper.ValidateWorkspace(feed.Workspace, _authResult, out var validationError))
            {
                return new FeedJobResult(_jobId, new ErrorModel(validationError));
            }

            var authorizationError = AuthorizationHelper.ErrorIfNotAllowed(
                new List<ResourceId> { new ResourceId(feed.FeedName, feed.Workspace)}, "feed:Update", _authResult.Policies);
            if (authorizationError != null)
            {
                return AuthorizationHelper.GetFeedJobResultForAuthorizationError(_authResult.Policies, _jobId, feed, authorizationError);
            }

            // Set the feed to not ready so write operations will be blocked while the feed is updated.
            try
            {
                // Because this call sits inside the try, the finally restores readiness even if
                // marking the feed, or any later step, throws.
                await _databaseSubsystem.SetFeedReadyAsync(_authResult.Org.Id, feed.Id, ready: false).ConfigureAwait(false);

                // Checked after the feed is marked not ready; the finally still sets it ready
                // again, so an empty request leaves the feed as it was.
                if (_updateDescriptors == null || !_updateDescriptors.Any())
                {
                    return new FeedJobResult(_jobId, ErrorSubsystem.MakeMissingUpdateDescriptorsError());
                }

                var applyUpdatesResult = await ApplyUpdates(feed, _updateDescriptors).ConfigureAwait(false);

                // ApplyUpdates returns null when no descriptor is non-null, and that null is
                // handed to BuildFeedJobResult as is.
                return FeedJobResult.BuildFeedJobResult(applyUpdatesResult, _jobId);
            }
            finally
            {
                await _databaseSubsystem.SetFeedReadyAsync(_authResult.Org.Id, feed.Id, ready: true).ConfigureAwait(false);
            }
        }

        private async Task<FeedResult> ApplyUpdates(FeedModel feed, IEnumerable<UpdateDescriptorModel> updateDescriptors)
        {
            var parseUpdateDescriptorsResult = ParseUpdateDescriptors(updateDescriptors, feed);
            if (parseUpdateDescriptorsResult.HasError)
            {
                return new FeedResult(parseUpdateDescriptorsResult.ErrorMessage);
            }

            // Every non-null descriptor adds one entry to PackageUris, so an empty list means
            // every descriptor was null and there is nothing to apply.
            if (!parseUpdateDescriptorsResult.PackageUris.Any())
            {
                return null;
            }

            // Only local ids are classified here; remote packages are merged in from the import
            // result below.
            var getPackageDataResult = await GetCompatiblePackageData(feed, parseUpdateDescriptorsResult.LocalPackageIds).ConfigureAwait(false);
            if (getPackageDataResult.HasError)
            {
                return new FeedResult(getPackageDataResult.ErrorMessage);
            }

            var localPackageData = getPackageDataResult.PackageAdditionMetadata;
            ImportPackagesResult remotePackageImportResult = null;
            // Kept outside the if so later failures in the add or remove steps can undo the
            // import. It stays null when there were no remote URIs, and then nothing is undone.
            ImportPackagesCommand packageImportCommand = null;
            var errors = new List<ErrorModel>();
            if (parseUpdateDescriptorsResult.RemotePackageUris.Any())
            {
                packageImportCommand = new ImportPackagesCommand(
                    _databaseSubsystem, _packageContentRepository, _feedClientFactory, _logger, _authResult, null, parseUpdateDescriptorsResult.RemotePackageUris, _shouldOverwrite, feed, _maxWebConnectionsPerIp);
                remotePackageImportResult = await packageImportCommand.ExecuteAsync().ConfigureAwait(false);
                if (remotePackageImportResult.HasError)
                {
                    errors.Add(remotePackageImportResult.ErrorMessage);

                    // Per CAR 834299, when an import error occurs we want to stop updating the feed immediately and
                    // undo operations if the user does not want unsuccessful packages to be skipped and ignored.
                    if (!_ignoreImportErrors)
                    {
                        await packageImportCommand.UnexecuteAsync().ConfigureAwait(false);
                        return new FeedResult(errors);
                    }
                }

                if (remotePackageImportResult.PackageData != null)
                {
                    // Merging the imported package data into the local metadata lets one
                    // AddPackagesToFeedCommand add local and imported packages together.
                    localPackageData.Combine(remotePackageImportResult.PackageData);
                }
            }

            // The add step loads these ids again and checks them against the feed platform once
            // more; passing true makes it write the references to the database.
            var addPackagesCommand = new AddPackagesToFeedCommand(
                _databaseSubsystem, _authResult.Org.Id, feed.Id, localPackageData.PackageIds, true);
            var addPackagesResult = await addPackagesCommand.ExecuteAsync().ConfigureAwait(false);
            if (addPackagesResult.HasError)
            {
                if (packageImportCommand != null)
                {
                    await packageImportCommand.UnexecuteAsync().ConfigureAwait(false);
                }
                errors.Add(addPackagesResult.ErrorMessage);
                return new FeedResult(errors);
            }

            // Replacements are removed only after the add succeeded, and only for descriptors
            // whose new package shows up among the added ids or the successfully imported URIs. A
            // descriptor whose successor failed to arrive keeps its old package.
            var packagesToRemove = GetReplacedPackages(updateDescriptors, localPackageData.PackageIds, remotePackageImportResult?.SuccessfullyImportedPackageUris);
            var removePackagesCommand = new RemovePackagesFromFeedCommand(
                _databaseSubsystem,
                _packageContentRepository,
                _authResult.Org.Id,
                feed.Id,
                packagesToRemove,
                true,
                false);

            // A removal error also undoes the remote import, as an add failure does.
            var removeResult = await removePackagesCommand.ExecuteAsync().ConfigureAwait(false);
            if (removeResult.HasError)
            {
                if (packageImportCommand != null)
                {
                    await packageImportCommand.UnexecuteAsync().ConfigureAwait(false);
                }
                errors.Add(removeResult.ErrorMessage);
                return new FeedResult(errors);
            }

            // The feed is read again by id so the result reflects both the additions and the
            // removals; any error from this read is discarded.
            var (updatedFeed, _) = await _databaseSubsystem.GetFeedByIdAsync(_authResult.Org.Id, AuthPolicy.AdminPolicyInfo, _feedId).ConfigureAwait(false);
            if (errors.Any())
            {
                if (_ignoreImportErrors)
                {
                    // With import errors ignored, the job returns both the collected errors and
                    // the updated feed, flagged as partially completed.
                    return new FeedResult(errors, updatedFeed, completedPartially: true);
                }

                return new FeedResult(errors);
            }

            return new FeedResult(updatedFeed);
        }

        /// <summary>
        /// Returns the validation error without parsing if any descriptor is invalid. Otherwise it
        /// builds three lists: local ids, remote URIs, and a normalized package URI for every
        /// non-null descriptor, local ones included.
        /// </summary>
        private ParseUpdateDescriptorsResult ParseUpdateDescriptors(IEnumerable<UpdateDescriptorModel> updateDescriptors, FeedModel destinationFeed)
        {
            var validationError = ValidateUpdateDescriptors(updateDescriptors, destinationFeed);
            if (validationError != null)
            {
                return new ParseUpdateDescriptorsResult(validationError);
            }

            var localPackageIds = new List<string>();
            var remotePackageUris = new List<string>();
            var allPackageUris = new List<string>();
            foreach (var updateDescriptorModel in updateDescriptors)
            {
                if (updateDescriptorModel == null)
                {
                    continue;
                }

                if (updateDescriptorModel.IsLocal)
                {
                    localPackageIds.Add(updateDescriptorModel.PackageId);
                }
                else
                {
                    remotePackageUris.Add(updateDescriptorModel.PackageUri);
                }
                allPackageUris.Add(PackageSubsystem.GetPackageUri(Path.GetFileName(updateDescriptorModel.PackageUri)));
            }

            return new ParseUpdateDescriptorsResult(localPackageIds, remotePackageUris, allPackageUris);
        }

        /// <summary>
        /// Collects PackageToReplace for each descriptor whose new package arrived. Local
        /// descriptors are matched by id among the added ids, and the rest by normalized URI among
        /// the imported URIs. A local descriptor whose id was not added still falls through to the
        /// URI test. Null descriptors and those with no replacement are skipped, and duplicates are
        /// kept.
        /// </summary>
        private List<string>GetReplacedPackages(IEnumerable<UpdateDescriptorModel> updateDescriptions, IEnumerable<string> successfullyAddedLocalPackageIds, IEnumerable<string> successfullyAddedRemotePackageUris)
        {
            var packagesToRemove = new List<string>();
            foreach (var updateDescriptor in updateDescriptions)
            {
                if (updateDescriptor != null && !string.IsNullOrEmpty(updateDescriptor.PackageToReplace))
                {
                    if (updateDescriptor.IsLocal && successfullyAddedLocalPackageIds.Contains(updateDescriptor.PackageId))
                    {
                        packagesToRemove.Add(updateDescriptor.PackageToReplace);
                    }
                    else if (!string.IsNullOrEmpty(updateDescriptor.PackageUri) && successfullyAddedRemotePackageUris != null && successfullyAddedRemotePackageUris.Contains(PackageSubsystem.GetPackageUri(Path.GetFileName(updateDescriptor.PackageUri))))
                    {
                        packagesToRemove.Add(updateDescriptor.PackageToReplace);
                    }
                }
            }

            return packagesToRemove;
        }

        /// <summary>
        /// Stops at the first descriptor whose Validate fails for the destination feed id and
        /// returns the generic invalid-descriptor error; a sequence holding only nulls passes.
        /// </summary>
        private ErrorModel ValidateUpdateDescriptors(IEnumerable<UpdateDescriptorModel> updateDescriptors, FeedModel destinationFeed)
        {
            foreach (var updateDescriptorModel in updateDescriptors)
            {
                if (updateDescriptorModel == null)
                {
                    // Skip null descriptors
                    continue;
                }

                // If Validate returns false then invalid descriptor
                var isValidImportDescriptor = updateDescriptorModel.Validate(destinationFeed.Id);
                if (!isValidImportDescriptor)
                {
                    return ErrorSubsystem.MakeInvalidUpdateDescriptorError();
                }
            }

            return null;
        }

        /// <summary>
        /// Classifies packages the same way AddPackagesToFeedCommand.GetCompatiblePackageData does,
        /// looked up in the caller's organization. Each package returned goes into the compatible
        /// or the incompatible list according to its file extension and the feed platform.
        /// </summary>
        internal async Task<PackageAdditionMetadataResult> GetCompatiblePackageData(FeedModel feed, IEnumerable<string> packageIds)
        {
            var packages = await _databaseSubsystem.GetPackagesByIdAsync(_authResult.Org.Id, packageIds).ConfigureAwait(false);

            var compatiblePackageMetadata = new PackageAdditionMetadata();

            foreach (var package in packages)
            {
                if (FeedSubsystem.IsCompatiblePackage(feed.Platform, Path.GetExtension(package.Metadata.FileName)))
                {
                    compatiblePackageMetadata.AddCompatiblePackageMetadata(package);
                }
                else
                {
                    compatiblePackageMetadata.AddIncompatiblePackageMetadata(package);
                }
            }

            return new PackageAdditionMetadataResult(compatiblePackageMetadata);
        }
    }
}
