/*
 * Imports an uploaded package file into the caller's organization, either as a new package record
 * or as an update to the record that already has the same file name. ExecuteAsync reads and
 * validates metadata from the stored file, then looks up an existing record by file name. When
 * there is none, it builds a record whose MD5sum is computed from the file. Otherwise it compares
 * checksums and, depending on the overwrite flag, replaces the record, reports a conflict, or only
 * refreshes the timestamp. UnexecuteAsync relies on _createdPackage set by ExecuteAsync, so it
 * must run after it.
 */
using System;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.RepositoryService.WebApi.Repository;
using NationalInstruments.RepositoryService.WebApi.Repository.Tuples;
using NationalInstruments.RepositoryService.WebApi.Repository.Core;
using Error = NationalInstruments.RepositoryService.WebApi.Errors.Error;
using RSErrors = NationalInstruments.RepositoryService.WebApi.Errors.RepositoryServiceErrorCodes;
using System.Globalization;
using NationalInstruments.SystemLink.Logging;

namespace NationalInstruments.RepositoryService.WebApi.AppServices
{
    /// <summary>
    /// Runs as a helper command with an undo step, returning either the resulting package or an
    /// error.
    /// </summary>
    public class ImportPackageCommand : IHelperCommand<CreatePackageResult>
    {
        #region private members
        private readonly PackageContentRepository _packageContentRepository;
        private readonly MongoSubsystem _databaseSubsystem;
        private readonly AuthResult _authResult;

        private readonly string _packageFileName;
        private readonly string _packageFileId;
        /// <summary>
        /// Decides whether an upload with different contents replaces the existing package or is
        /// rejected as a conflict.
        /// </summary>
        private readonly bool _shouldOverwrite;

        /// <summary>
        /// Set only when ExecuteAsync inserts a new record; UnexecuteAsync deletes the database
        /// record only when this is set.
        /// </summary>
        private PackageModel? _createdPackage;
        #endregion

        #region constructor
        internal ImportPackageCommand(MongoSubsystem databaseSubsystem,
                                    PackageContentRepository packageContentRepository,
                                    AuthResult authResult,
                                    string packageFileName,
                                    string packageFileId,
                                    bool shouldOverwrite)
        {
            _packageContentRepository = packageContentRepository;
            _databaseSubsystem = databaseSubsystem;
            _authResult = authResult;

            _packageFileName = packageFileName;
            _packageFileId = packageFileId;
            _shouldOverwrite = shouldOverwrite;
        }
        #endregion

        /// <summary>
        /// Gets package metadata from the file id passed in. Then checks for existing packages by file name to
        /// determine whether the new package is overriding an existing package. If so, update the existing
        /// package. Otherwise, create a new one.
        /// </summary>
        /// <returns>Result containing the metadata of the created package or an error.</returns>
        public async Task<CreatePackageResult> ExecuteAsync()
        {
            // Parsing reads the stored file, and the size is filled in before validation sees the
            // metadata.
            var getMetadataResult = await GetPackageMetadata(_packageFileId, _packageFileName);
            if (getMetadataResult.HasError)
            {
                return new CreatePackageResult(getMetadataResult.ErrorMessage);
            }

            // The metadata is present here because the error case has already returned.
            var metadata = getMetadataResult.Metadata!;
            var validationError = PackageSubsystem.ValidatePackage(metadata, _packageFileName);
            if (validationError != null)
            {
                return new CreatePackageResult(validationError);
            }

            // The lookup is scoped to the caller's organization, so equal file names in other
            // organizations do not count as existing packages.
            var package = await _databaseSubsystem.GetPackageByFileNameAsync(_authResult.Org.Id, metadata.FileName).ConfigureAwait(false);

            //Import new package (hasn't been imported before)
            if (package == null)
            {
                package = await CreateNewPackage(metadata, _packageFileId).ConfigureAwait(false);
                package = await _databaseSubsystem.InsertPackageHandleConcurrentAdd(package).ConfigureAwait(false);
                // The value returned by the insert is kept, so undo deletes the record by that Id.
                _createdPackage = package;
                return new CreatePackageResult(package);
            }

            // Update existing package (given duplicate file name and package contents)
            var (updatedPackage, error) = await UpdatePackage(package, metadata, _packageFileId);
            // The package record existed before this import, so none is recorded and undo
            // deletes no database record.
            _createdPackage = null;
            if (error != null)
            {
                return new CreatePackageResult(error);
            }

            return new CreatePackageResult(updatedPackage!);
        }

        private async Task<(PackageModel?, ErrorModel?)> UpdatePackage(PackageModel existingPackage, PackageEntryMetadataModel newPackage, string newPackageFileId)
        {
            // The stored file is read again through a new stream to compute the checksum.
            string newChecksum = await CalculateChecksum(newPackageFileId);
            // The calculated checksum always replaces any value in the package's own attributes,
            // so the comparison below uses the actual contents.
            newPackage.Attributes["MD5sum"] = newChecksum;
            // The existing record's checksum comes from its stored metadata, while the new one is
            // the freshly computed value.
            bool checksumsMatch = CompareChecksums(existingPackage.Metadata, newPackage);
            // With overwrite on, the record is replaced with the new metadata even when the
            // checksums match.
            if (_shouldOverwrite)
            {
                var overwriteResult = await OverwritePackage(existingPackage, newPackage).ConfigureAwait(false);
                if (overwriteResult.HasError)
                {
                    return (null, overwriteResult.ErrorMessage!);
                }

                var overwrittenPackage = overwriteResult.Package!;

                // Feeds are rebuilt only when the contents really changed and at least one feed
                // references the package; identical contents leave feeds alone.
                if (!checksumsMatch && overwrittenPackage.FeedReferences.Any())
                {
                    var addPackagesBackToReferencingFeedsError = await AddPackageBackToReferencingFeedsAfterOverwrite(overwrittenPackage)
                        .ConfigureAwait(false);
                    if (addPackagesBackToReferencingFeedsError != null)
                    {
                        return (null, addPackagesBackToReferencingFeedsError);
                    }
                }
            }
            else if (!checksumsMatch)
            {
                // Without overwrite, only differing contents are an error; for example,
                // re-uploading the same bytes under the same name falls through to the timestamp
                // refresh.
                return (null, ErrorSubsystem.MakePackagePoolFileConflictError(existingPackage));
            }

            // Reached after a successful overwrite or when contents match; the record is then read
            // back so the returned model shows the new timestamp and any overwritten fields.
            await _databaseSubsystem.UpdatePackageTimestamp(_authResult.Org.Id, existingPackage.Uri).ConfigureAwait(false);
            var updatedPackage = await _databaseSubsystem.GetPackageByIdAsync(_authResult.Org.Id, existingPackage.Id).ConfigureAwait(false);
            return (updatedPackage, null);
        }

        /// <summary>
        /// Null metadata passes null attributes on to GetChecksum.
        /// </summary>
        private bool CompareChecksums(PackageEntryMetadataModel? metadataA, PackageEntryMetadataModel? metadataB)
        {
            string checksumA = PackageSubsystem.GetChecksum(metadataA?.Attributes);
            string checksumB = PackageSubsystem.GetChecksum(metadataB?.Attributes);
            // Checksums that differ only in letter case are treated as equal.
            return checksumA.Equals(checksumB, StringComparison.OrdinalIgnoreCase);
        }

        internal async Task<string> CalculateChecksum(string fileId)
        {
            // The stream is disposed as soon as the checksum has been computed.
            using var content = await _packageContentRepository.GetPackageStream(fileId);
            return await PackageSubsystem.CalculateChecksum(content);
        }

        /// <summary>
        /// Updates an existing package and update all feeds that reference it with the new package data.
        /// </summary>
        /// <returns>Result containing the updated package or an error.</returns>
        private async Task<PackageResult> OverwritePackage(PackageModel existingPackage, PackageEntryMetadataModel newPackage)
        {
            // A package that no feed references is updated without any workspace or feed
            // permission checks.
            if (existingPackage.FeedReferences.Any())
            {
                // Feeds are fetched under the admin policy instead of the caller's policies; the
                // caller's own access is checked in the two steps below.
                var (referencedFeeds, error) = await _databaseSubsystem
                    .GetFeedsByIdAsync(_authResult.Org.Id, new[] { AuthPolicy.AdminPolicyInfo }, existingPackage.FeedReferences)
                    .ConfigureAwait(false);
                if (error != null)
                {
                    return new PackageResult(error);
                }

                foreach (var feed in referencedFeeds!)
                {
                    // The first feed whose workspace fails validation stops the loop, and the
                    // returned import error names the package and that feed and holds the
                    // workspace error as an inner error.
                    if (!AuthorizationHelper.ValidateWorkspace(feed.Workspace, _authResult, out Error? workspaceValidationError))
                    {
                        var importPackageError = new ErrorModel(new Error(RSErrors.RepositoryServicePackageImportFailed, newPackage.PackageName, feed.FeedName));
                        importPackageError.InnerErrors.Add(new ErrorModel(workspaceValidationError!));
                        return new PackageResult(importPackageError);
                    }
                }

                // The caller needs feed:Update on every referencing feed, identified by feed name
                // and workspace, before the record is changed.
                var authorizationError = AuthorizationHelper.ErrorIfNotAllowed(
                    referencedFeeds.Select(feed => new ResourceId(feed.FeedName, feed.Workspace)),
                    "feed:Update",
                    _authResult.Policies
                );
                if (authorizationError != null)
                {
                    return new PackageResult(new ErrorModel(authorizationError));
                }
            }

            // The record is pointed at this command's uploaded file id.
            var updatedPackage = await _databaseSubsystem.UpdatePackage(existingPackage, newPackage, _packageFileId).ConfigureAwait(false);
            return new PackageResult(updatedPackage);
        }

        private async Task<ErrorModel?> AddPackageBackToReferencingFeedsAfterOverwrite(PackageModel package)
        {
            // Failures are collected instead of stopping, so every referencing feed is attempted
            // and the error lists only the ones that failed.
            var feedsNotFixed = new List<string>();
            foreach (var feedId in package.FeedReferences)
            {
                // Each feed gets its own command that adds just this one package id back.
                var addPackageToFeedCommand = new AddPackagesToFeedCommand(_databaseSubsystem, _authResult.Org.Id, feedId, new[] { package.Id }, false);
                var result = await addPackageToFeedCommand.ExecuteAsync().ConfigureAwait(false);
                if (result.HasError)
                {
                    feedsNotFixed.Add(feedId);
                }
            }

            if (feedsNotFixed.Any())
            {
                // Example: with references A, B and C where only B fails, the rebuild error is
                // built with the list containing B.
                return ErrorSubsystem.MakeFeedRebuildFailureError(package, feedsNotFixed);
            }

            return null;
        }

        /// <summary>
        /// Creates a new package from the given metadata.
        /// </summary>
        /// <returns>The created package.</returns>
        private async Task<PackageModel> CreateNewPackage(PackageEntryMetadataModel metadata, string newPackageFileId)
        {
            // Only the file-name part is used, so a name such as "dir/pkg.ipk" gives the URI for
            // "pkg.ipk".
            var packageUri = PackageSubsystem.GetPackageUri(Path.GetFileName(metadata.FileName));
            // A new package starts with no feed references and a UTC timestamp of now.
            var package = new PackageModel
            {
                Id = _databaseSubsystem.GetId(),
                OrgId = _authResult.Org.Id,
                LastUpdated = DateTime.UtcNow,
                FileId = _packageFileId,
                Uri = packageUri,
                FeedReferences = new List<string>(),
                Metadata = metadata
            };

            // On a new package the calculated checksum always replaces any "MD5sum" value from the
            // metadata, as on the update path.
            string checksum = await CalculateChecksum(newPackageFileId);
            package.Metadata.Attributes["MD5sum"] = checksum;
            return package;
        }

        /// <summary>
        /// Gets the package metadata from the file via PackageParser.
        /// </summary>
        /// <returns>Result containing the package metadata or an error.</returns>
        private async Task<GetPackageMetadataResult> GetPackageMetadata(string fileId, string fileName)
        {
            // The stream stays open until the method returns, which includes the size calculation.
            using var content = await _packageContentRepository.GetPackageStream(fileId);
            var (metadata, error) = PackageSubsystem.ParsePackageMetadata(content, fileName);
            if (error != null)
            {
                return new GetPackageMetadataResult(error);
            }

            // The size is filled in here so that validation and the stored record both see it.
            await CalculateSize(metadata!, fileId);

            return new GetPackageMetadataResult(metadata!);
        }

        private async Task CalculateSize(PackageEntryMetadataModel metadata, string fileId)
        {
            // A size already given by the parser is kept; the repository is asked only when it is
            // missing.
            if (!metadata.Size.HasValue)
            {
                long? size = await _packageContentRepository.GetPackageSize(fileId);
                metadata.Size = size;
                // The invariant culture keeps the text free of culture-specific formatting; a null
                // size stores a null attribute.
                metadata.Attributes["Size"] = size?.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Deletes the package record and contents. This method is only usable for packages imported in the 
        /// same transaction.
        /// </summary>
        public async Task<ErrorModel?> UnexecuteAsync()
        {
            // This is null after the update path, or when ExecuteAsync returned before inserting a
            // record.
            if (_createdPackage != null)
            {
                await _databaseSubsystem.DeletePackageByIdAsync(_authResult.Org.Id, _createdPackage.Id).ConfigureAwait(false);
            }

            // The uploaded file contents are deleted whichever path ExecuteAsync took.
            await _packageContentRepository.DeletePackage(_packageFileId).ConfigureAwait(false);
            // The method returns null unconditionally; it does not build an error from either
            // delete call.
            return null;
        }
    }
}
