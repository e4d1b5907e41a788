/*
 * Builds the repository service's error responses. Each public method picks one registered error
 * code and passes the values its message uses, in a fixed order, to Make. Values that are lists,
 * such as feed ids, are joined into one comma-separated argument. Make wraps the code and
 * arguments in an Error inside an ErrorModel, using the code-only constructor when no values are
 * given.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.RepositoryService.WebApi.Errors;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;

namespace NationalInstruments.RepositoryService.WebApi.Repository
{
    /// <summary>
    /// Makes the service's errors, each from its registered code and the values its message
    /// names.
    /// </summary>
    public static class ErrorSubsystem
    {
        /// <summary>
        /// The feed id is the only message argument.
        /// </summary>
        public static ErrorModel MakeFeedWithIdNotFoundError(string feedId)
            => Make(RepositoryServiceErrorCodes.RepositoryServiceFeedNotFound, feedId);

        public static ErrorModel MakeFeedWithUrlNotFoundError(string uri)
            => Make(RepositoryServiceErrorCodes.RepositoryServiceFeedNotFoundByUri, uri);

        /// <summary>
        /// The ids become one argument: ["a", "b"] gives "a, b", and an empty sequence gives "" as
        /// a single argument, so the argument form of Error is still used.
        /// </summary>
        public static ErrorModel MakeFeedsNotFound(IEnumerable<string> feedIds)
            => Make(RepositoryServiceErrorCodes.RepositoryServiceFeedsNotFound, string.Join(", ", feedIds));

        public static ErrorModel MakeJobWithIdNotFoundError(string jobId)
            => Make(RepositoryServiceErrorCodes.RepositoryServiceJobNotFound, jobId);

        public static ErrorModel MakePackageWithIdNotFoundError(string packageId)
            => Make(RepositoryServiceErrorCodes.RepositoryServicePackageNotFound, packageId);

        public static ErrorModel MakeStoreItemWithIdNotFoundError(string storeItemId)
            => Make(RepositoryServiceErrorCodes.RepositoryServiceStoreItemWithIdNotFound, storeItemId);

        public static ErrorModel MakeDownloadItemNotFoundError(string downloadItemVersion)
            => Make(RepositoryServiceErrorCodes.RepositoryServiceDownloadItemNotFound, downloadItemVersion);

        public static ErrorModel MakeStoreItemInstallerNotFoundError(string storeItemInstallerGuid)
            => Make(RepositoryServiceErrorCodes.RepositoryServiceStoreItemInstallerNotFound, storeItemInstallerGuid);

        /// <summary>
        /// Passes no values, so Make builds the code-only Error.
        /// </summary>
        public static ErrorModel MakeStoreApiExceptionError()
            => Make(RepositoryServiceErrorCodes.RepositoryServiceStoreApiException);

        /// <summary>
        /// The free-form message is passed as the message's argument.
        /// </summary>
        public static ErrorModel MakeInternalServerError(string message)
            => Make(RepositoryServiceErrorCodes.RepositoryServiceInternalServerError, message);

        public static ErrorModel MakeInvalidFeedNameError(string feedName)
            => Make(RepositoryServiceErrorCodes.RepositoryServiceInvalidFeedName, feedName);

        public static ErrorModel MakeInvalidPlatformError(string platform)
            => Make(RepositoryServiceErrorCodes.RepositoryServiceInvalidPlatform, platform);

        public static ErrorModel MakeInvalidPackageError(string packageUri)
            => Make(RepositoryServiceErrorCodes.RepositoryServiceInvalidPackage, packageUri);

        public static ErrorModel MakeInvalidPackageFileNameError(string fileName)
            => Make(RepositoryServiceErrorCodes.RepositoryServiceInvalidPackageFileName, fileName);

        public static ErrorModel MakeInvalidUpdateDescriptorError()
            => Make(RepositoryServiceErrorCodes.RepositoryServiceInvalidUpdateDescriptor);

        public static ErrorModel MakeMissingFeedIdsAndFeedUrisError()
            => Make(RepositoryServiceErrorCodes.RepositoryServiceMissingFeedIdsAndFeedUris);

        public static ErrorModel MakeMissingUpdateDescriptorsError()
            => Make(RepositoryServiceErrorCodes.RepositoryServiceMissingUpdateDescriptors);

        /// <summary>
        /// Arguments in order are the package file name, then the feed's platform; no other part of
        /// the feed is read.
        /// </summary>
        public static ErrorModel MakeLocalIncompatiblePackageError(string packageFileName, FeedModel feed)
            => Make(RepositoryServiceErrorCodes.RepositoryServiceLocalIncompatiblePackage, packageFileName, feed.Platform);

        public static ErrorModel MakeRemoteIncompatiblePackageError(string packageUri, FeedModel feed)
            => Make(RepositoryServiceErrorCodes.RepositoryServiceRemoteIncompatiblePackage, packageUri, feed.Platform);

        /// <summary>
        /// Names the feed and its platform, with no package or URI.
        /// </summary>
        public static ErrorModel MakeNoCompatiblePackagesError(FeedModel feed)
            => Make(RepositoryServiceErrorCodes.RepositoryServiceNoCompatiblePackagesFromPool, feed.FeedName, feed.Platform);

        /// <summary>
        /// Arguments in order are the feed URI, the feed name and the platform.
        /// </summary>
        public static ErrorModel MakeNoCompatiblePackagesFromFeedError(string feedUri, FeedModel feed)
            => Make(RepositoryServiceErrorCodes.RepositoryServiceNoCompatiblePackagesFromFeed, feedUri, feed.FeedName, feed.Platform);

        /// <summary>
        /// A package without metadata passes a null file name, which still counts as an argument;
        /// the package id follows it.
        /// </summary>
        public static ErrorModel MakeCannotDeletePackageInUseError(PackageModel package)
            => Make(RepositoryServiceErrorCodes.RepositoryServiceCannotDeletePackageInUse, package.Metadata?.FileName, package.Id);

        /// <summary>
        /// Names the feeds that an overwrite of the package would change.
        /// </summary>
        public static ErrorModel MakePackagePoolFileConflictError(PackageModel existingPackage)
            => Make(RepositoryServiceErrorCodes.RepositoryServicePackagePoolFileConflict,
                existingPackage.Metadata?.FileName, string.Join(", ", existingPackage.FeedReferences ?? Enumerable.Empty<string>()));

        /// <summary>
        /// Three arguments in order: the package name, the file name, and the ids of the feeds not
        /// fixed joined with ", "; for example, ["f1", "f2"] gives "f1, f2".
        /// </summary>
        public static ErrorModel MakeFeedRebuildFailureError(PackageModel package, IEnumerable<string> feedIdsNotFixed)
            => Make(RepositoryServiceErrorCodes.RepositoryServiceFeedRebuildFailure,
                package.Metadata?.PackageName, package.Metadata?.FileName, string.Join(", ", feedIdsNotFixed));

        public static ErrorModel MakeParseError(string uri)
            => Make(RepositoryServiceErrorCodes.ParseError, uri);

        /// <summary>
        /// The source is passed as the download error's only argument.
        /// </summary>
        public static ErrorModel MakeReplicationDownloadError(string source)
            => Make(RepositoryServiceErrorCodes.RepositoryServiceReplicationDownloadException, source);

        public static ErrorModel MakeCouldNotDownloadFeedIndexFileError(string uri)
            => Make(RepositoryServiceErrorCodes.RepositoryServiceCouldNotDownloadFeedIndexFile, uri);

        /// <summary>
        /// With params, a call with no values gives a zero-length array and the code-only Error; a
        /// single null value still gives a one-element array, so it takes the argument form.
        /// </summary>
        private static ErrorModel Make(ErrorCode errorCode, params string[] args)
            => new ErrorModel(args.Length == 0 ? new Error(errorCode) : new Error(errorCode, args));
    }
}
