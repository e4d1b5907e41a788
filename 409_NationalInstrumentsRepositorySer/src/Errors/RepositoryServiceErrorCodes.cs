using System.Net;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;

namespace NationalInstruments.RepositoryService.WebApi.Errors
{
    /// <summary>
    /// Holds the Repository Service error code directory.
    /// </summary>
    public static class RepositoryServiceErrorCodes
    {
        /// <summary>
        /// Service name under which ParseError and InvalidArgument are registered, codes -254019
        /// and -254005. Their error names are scoped by this name, so "InvalidArgument" here and
        /// the "InvalidArgument" registered under RepositoryServiceName (-251348) are separate
        /// entries. Moving an entry to the other service name changes how clients see it even if
        /// the number stays the same.
        /// </summary>
        private const string SystemsManagementServiceName = "SystemsManagement";
        /// <summary>
        /// Service name for every other entry in this class, all with codes from -251300 through
        /// -251355. New entries should take the next unused number in that range, currently
        /// -251356. Entries that pass no HttpStatusCode use the Register overload without one, so
        /// their status is whatever that overload chooses.
        /// </summary>
        private const string RepositoryServiceName = "Repository";
        
        /// <summary>
        /// Used when a uri can not be parsed.
        /// </summary>
        public static readonly ErrorCode ParseError = 
            ErrorCode.Register(SystemsManagementServiceName, "FeedUpdateAllFailed", "The uri '{0}' can not be parsed.", HttpStatusCode.BadRequest, -254019);
        
        /// <summary>
        /// Used when the service is given an invalid argument.
        /// </summary>
        public static readonly ErrorCode InvalidArgument =
            ErrorCode.Register(SystemsManagementServiceName, "InvalidArgument", "An invalid argument was supplied to the operation.", HttpStatusCode.BadRequest, -254005);
        
        /// <summary>
        /// Used when a feed is not found by Id.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceFeedNotFound =
            ErrorCode.Register(RepositoryServiceName, "FeedNotFound", "A feed with the Id '{0}' was not found.", HttpStatusCode.InternalServerError, -251300);
        
        /// <summary>
        /// Used when a package is not found by Id.
        /// </summary>
        public static readonly ErrorCode RepositoryServicePackageNotFound =
            ErrorCode.Register(RepositoryServiceName, "PackageNotFound", "A package with the Id '{0}' was not found.", -251301);
        
        /// <summary>
        /// Used when a job is not found by Id.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceJobNotFound =
            ErrorCode.Register(RepositoryServiceName, "JobNotFound", "A job with the Id '{0}' was not found.", -251302);
        
        /// <summary>
        /// Used when there is a filesystem input/output error.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceIOException = 
            ErrorCode.Register(RepositoryServiceName, "IOException", "An IOException occurred while trying to access the file or directory at '{0}'.", -251303);
        
        /// <summary>
        /// Used when a file is not found on disk.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceFileNotFound =
            ErrorCode.Register(RepositoryServiceName, "FileNotFound", "Could not find a file at the path '{0}'.", -251304);
        
        /// <summary>
        /// Used when there is an HTTP access error.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceReplicationDownloadException =
            ErrorCode.Register(RepositoryServiceName, "WebException", "An error occurred while trying to access the URL at '{0}'.", -251305);
        
        /// <summary>
        /// Used when a feed index file cannot be downloaded.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceCouldNotDownloadFeedIndexFile =
            ErrorCode.Register(RepositoryServiceName, "CouldNotDownloadFeedIndexFile", "Unable to download feed index file at URI '{0}'.", -251306);
        
        /// <summary>
        /// Used when a filesystem permissions error occurs.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceUnauthorizedAccessException = 
            ErrorCode.Register(RepositoryServiceName, "UnauthorizedAccessException", "Could not access the file or directory at '{0}' due to an UnauthorizedAccessException.", -251307);
        
        /// <summary>
        /// Used when a directory does not exist.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceDirectoryDoesNotExist = 
            ErrorCode.Register(RepositoryServiceName, "DirectoryDoesNotExist", "The directory at '{0}' does not exist.", -251308);
        
        /// <summary>
        /// Used when a package filename is invalid.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceInvalidPackageFileName = 
            ErrorCode.Register(RepositoryServiceName, "InvalidPackageFileName", 
                               "'{0}' is not a valid package filename. Package filenames must not contain spaces, and must end in either .nipkg or .ipk.", -251309);
        
        /// <summary>
        /// Used when a package is invalid.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceInvalidPackage = 
            ErrorCode.Register(RepositoryServiceName, "InvalidPackage", 
                               "The package at '{0}' is not valid. A package must contain fileName, architecture, and version fields in its metadata.", -251310);
        
        /// <summary>
        /// Used when a feed name is invalid.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceInvalidFeedName =
            ErrorCode.Register(RepositoryServiceName, "InvalidFeedName", 
                               "The feed name '{0}' is invalid. Be sure the feed name begins with an alphabetical character and only contains alphanumeric characters, spaces, underscores, and hyphens.", -251314);
        
        /// <summary>
        /// Used when a feed architecture is invalid.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceInvalidPlatform =
            ErrorCode.Register(RepositoryServiceName, "InvalidPlatform", 
                               "'{0}' is not a valid platform. Valid platforms are 'windows' and 'ni-linux-rt'", HttpStatusCode.BadRequest, -251315);
        
        /// <summary>
        /// Used when a filename is missing.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceMissingFileName =
            ErrorCode.Register(RepositoryServiceName, "MissingFileName", 
                               "A filename must be provided.", -251316);
        
        /// <summary>
        /// Used when a job Id is missing.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceMissingJobId =
            ErrorCode.Register(RepositoryServiceName, "MissingJobId", 
                               "A jobId must be provided.", -251317);
        
        /// <summary>
        /// Used when the feed IDs and feed URIs are missing.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceMissingFeedIdsAndFeedUris =
            ErrorCode.Register(RepositoryServiceName, "MissingFeedIdsAndFeedUris", 
                               "Feed URIs and/or feed Ids must be provided when importing feeds.", HttpStatusCode.BadRequest, -251318);
        
        /// <summary>
        /// Used when an invalid Id is supplied.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceInvalidId =
            ErrorCode.Register(RepositoryServiceName, "InvalidId", 
                               "'{0}' is not a valid Id.", -251319);
        
        /// <summary>
        /// Used when a package attempts to be deleted and its reference count is greater than zero. 
        /// </summary>
        public static readonly ErrorCode RepositoryServiceCannotDeletePackageInUse =
            ErrorCode.Register(RepositoryServiceName, "CannotDeletePackageInUse", 
                               "The package with filename '{0}' and Id '{1}' is currently being referenced by one or more feeds, and cannot be deleted. " +
                               "If you understand the risks, retry your request with 'autoRemoveReferences' set to 'true' to delete the package anyway.", -251320);
        
        /// <summary>
        /// Used when the Feed Uri is invalid.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceInvalidFeedUri =
            ErrorCode.Register(RepositoryServiceName, "InvalidFeedUri", 
                               "'{0}' is not a valid feed URI.", -251321);
        
        /// <summary>
        /// Used when a remote package fails to be downloaded.
        /// </summary>
        public static readonly ErrorCode RepositoryServicePackageDownloadError =
            ErrorCode.Register(RepositoryServiceName, "PackageDownloadError", 
                               "An error occurred while trying to download the package at '{0}'.", -251322);

        /// <summary>
        /// Used when attempting to add packages to a feed from a package pool and none are compatible. 
        /// </summary>
        public static readonly ErrorCode RepositoryServiceNoCompatiblePackagesFromPool =
            ErrorCode.Register(RepositoryServiceName, "NoCompatiblePackagesFromPool", 
                               "None of the packages which you attempted to add to the feed with name '{0}', whose platform is '{1}', were compatible with the feed.", -251323);
        
        /// <summary>
        /// Used when attempting to create a feed from a feed index file and none are compatible. 
        /// </summary>
        public static readonly ErrorCode RepositoryServiceNoCompatiblePackagesFromFeed =
            ErrorCode.Register(RepositoryServiceName, "NoCompatiblePackagesFromFeed", 
                               "None of the packages from the feed at '{0}' were compatible with the feed named '{1}', whose platform is '{2}'.", -251324);
        
        /// <summary>
        /// Used if a package is missing its metadata. 
        /// </summary>
        public static readonly ErrorCode RepositoryServicePackageMetadataNotFound =
            ErrorCode.Register(RepositoryServiceName, "PackageMetadataNotFound", 
                               "Package metadata for the package with filename '{0}' could not be found. This usually occurs if the package is invalid, or if it is in a format that the service does not understand.", -251325);
        
        /// <summary>
        /// Used when an attempt is made to create or update a feed with a duplicate name.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceDuplicateFeedName =
            ErrorCode.Register(RepositoryServiceName, "DuplicateFeedName", 
                               "There is already a feed with the name '{0}'.", -251326);
        
        /// <summary>
        /// Used when a MongoDB error occurs.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceMongoDbError =
            ErrorCode.Register(RepositoryServiceName, "MongoDbError", 
            "An error occurred while accessing MongoDB. Check the log for more information.", -251327);
        
        /// <summary>
        /// Used when a filename is invalid.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceInvalidFileName =
            ErrorCode.Register(RepositoryServiceName, "InvalidFileName", 
                               "'{0}' is not a valid filename.", -251328);
        
        /// <summary>
        /// Used when package metadata is missing a filename.
        /// </summary>
        public static readonly ErrorCode RepositoryServicePackageMissingFileName =
            ErrorCode.Register(RepositoryServiceName, "PackageMissingFileName", 
                               "The package with name '{0}' is invalid because it does not have a filename set in its metadata.", -251329);
        
        /// <summary>
        /// Used when a feed index file cannot be parsed or is invalid.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceInvalidFeedIndexFile =
            ErrorCode.Register(RepositoryServiceName, "InvalidFeedIndexFile", 
                               "The feed index file at '{0}' is not valid.", -251330);
        
        /// <summary>
        /// Used when update descriptors are invalid.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceInvalidUpdateDescriptor =
            ErrorCode.Register(RepositoryServiceName, "InvalidUpdateDescriptor", 
                               "The service received an invalid update descriptor.", HttpStatusCode.BadRequest, -251331);
        
        /// <summary>
        /// Used when update is requested but no updates were supplied.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceMissingUpdateDescriptors =
            ErrorCode.Register(RepositoryServiceName, "MissingUpdateDescriptors", 
                               "A request to apply updates to a feed was received, but update descriptors were not supplied.", -251332);
        
        /// <summary>
        /// This error occurs when the database does not respond due to an update being made.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceDatabaseDidNotRespond =
            ErrorCode.Register(RepositoryServiceName, "DatabaseDidNotRespond", 
                               "A request was made to update the database, but the database did not respond. Ensure the database is running and retry your request.", -251333);
        
        /// <summary>
        /// This error occurs when a package pool file conflict takes place.
        /// </summary>
        public static readonly ErrorCode RepositoryServicePackagePoolFileConflict =
            ErrorCode.Register(RepositoryServiceName, "PackagePoolFileConflict", 
                               "A package with filename '{0}' already exists in the pool, and has a different checksum than the package you tried to add. Overwriting this package will affect the following feeds: '{1}'.", -251334);
        
        /// <summary>
        /// This error occurs when the feed cannot be rebuilt.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceFeedRebuildFailure =
            ErrorCode.Register(RepositoryServiceName, "FeedRebuildFailure", 
                               "The package with name '{0}' and filename '{1}' was overwritten, but could not be added back to the referencing feed(s) with Id(s) '{2}'. The feed(s) are likely broken, and will need to be deleted and rebuilt before they can be used.", -251335);
        
        /// <summary>
        /// This error occurs when the service configuration is invalid.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceInvalidConfiguration =
            ErrorCode.Register(RepositoryServiceName, "InvalidConfiguration", 
                               "The service was unable to start because its configuration file was not valid. Please check Repository.json in the Config directory.", -251336);

        /// <summary>
        /// This error occurs when a local package importing a package and is incompatible with the feed.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceLocalIncompatiblePackage =
            ErrorCode.Register(RepositoryServiceName, "LocalIncompatiblePackage",
                               "The package with filename '{0}' is not compatible with the '{1}' platform.", -251337);

        /// <summary>
        /// This error occurs when a remote package importing a package and is incompatible with the feed.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceRemoteIncompatiblePackage =
            ErrorCode.Register(RepositoryServiceName, "RemoteIncompatiblePackage",
                "The package at '{0}' is not compatible with the '{1}' platform.", -251338);

        /// <summary>
        /// Error on occurrence of Multiple error events.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceMultipleErrors =
            ErrorCode.Register(
                RepositoryServiceName,
                "MultipleErrors",
                "Multiple errors occurred while processing your request.", -251339);

        /// <summary>
        /// This error occurs when a NIPKG Store API error occurs.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceStoreApiException =
            ErrorCode.Register(
                RepositoryServiceName,
                "StoreApiException",
                "An error occurred while accessing the NIPKG Store API.", -251340);

        /// <summary>
        /// Used when a download item is not found by id and major version.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceDownloadItemNotFound =
            ErrorCode.Register(RepositoryServiceName, "StoreItemWithIdAndMajorVersionNotFound", "A download item with version '{0}' was not found.", -251341);

        /// <summary>
        /// Used when a download item is not found by Id.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceStoreItemWithIdNotFound =
            ErrorCode.Register(RepositoryServiceName, "StoreItemWithIdNotFound", "A store item with Id '{0}' was not found.", -251342);

        /// <summary>
        /// Used when an invalid Id for interacting with the NIPKG Store is supplied.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceInvalidStoreItemId =
            ErrorCode.Register(RepositoryServiceName, "InvalidStoreItemId", "'{0}' is not a valid Id for a store item.", -251343);
        
        /// <summary>
        /// Used when the feed name is too long. 
        /// </summary>
        public static readonly ErrorCode RepositoryServiceFeedNameTooLong =
            ErrorCode.Register(RepositoryServiceName, "FeedNameTooLong", "The feed name '{0}' is too long. Feed names must be shorter than '{1}' characters.", -251344);
        
        /// <summary>
        /// Used when the feed uri is not provided. 
        /// </summary>
        public static readonly ErrorCode RepositoryServiceMissingFeedUri =
            ErrorCode.Register(RepositoryServiceName, "MissingFeedUri", "A feedUri is required.", -251345);

        /// <summary>
        ///  Used when the package import descriptors are not provided.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceMissingPackageImportDescriptors =
            ErrorCode.Register(RepositoryServiceName, "MissingPackageImportDescriptors", "One or more package import descriptors are required.", -251346);

        /// <summary>
        /// Used when a store item installer is not found by GUID.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceStoreItemInstallerNotFound =
            ErrorCode.Register(RepositoryServiceName, "StoreItemInstallerNotFound", "A store item installer with GUID '{0}' was not found.", -251347);

        /// <summary>
        /// Used when an argument is invalid.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceInvalidArgument =
            ErrorCode.Register(RepositoryServiceName, "InvalidArgument", "The argument '{0}' is invalid.", -251348);

        /// <summary>
        /// Used when a server side error occurs.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceInternalServerError =
            ErrorCode.Register(RepositoryServiceName, "InternalServerError", "Internal server error: '{0}'.", HttpStatusCode.InternalServerError, -251349);

        /// <summary>
        /// Used when a feed is not found by uri.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceFeedNotFoundByUri =
            ErrorCode.Register(RepositoryServiceName, "FeedNotFoundByUri", "A feed with the Uri '{0}' was not found.", HttpStatusCode.InternalServerError, -251350);
        
        
        /// <summary>
        /// Used when multiple feeds are not found.
        /// </summary>
        public static readonly ErrorCode RepositoryServiceFeedsNotFound =
            ErrorCode.Register(RepositoryServiceName, "FeedsNotFound", "The feeds with Ids '{0}' were not found.", HttpStatusCode.NotFound, -251351);
        
        /// <summary>
        /// Used when a package pool file conflict takes place for insufficient permissions.
        /// </summary>
        public static readonly ErrorCode RepositoryServicePackagePoolUnauthorizedOverwriteFileConflict =
            ErrorCode.Register(RepositoryServiceName, "PackagePoolUnauthorizedOverwriteFileConflict", 
                               "A package with filename '{0}' already exists in the pool, and has a different checksum than the package you tried to add. Overwriting this package will affect the referenced feeds.", -251352);
        
        /// <summary>
        /// This error occurs when the default workspace retrieval has been failed
        /// </summary>
        public static readonly ErrorCode RepositoryServiceDefaultWorkspaceRetrievalFailed =
            ErrorCode.Register(RepositoryServiceName,"DefaultWorkspaceRetrievalFailed", 
                "The default workspace retrieval failed.", HttpStatusCode.Unauthorized, -251353);

        /// <summary>
        /// This error occurs when the authentication result does not contain a default workspace
        /// </summary>
        public static readonly ErrorCode RepositoryServiceAuthResultDoesNotContainADefaultWorkspace =
            ErrorCode.Register(RepositoryServiceName, "AuthResultDoesNotContainADefaultWorkspace", 
                "The authentication result does not contain a default workspace.", HttpStatusCode.Unauthorized, -251354);

        /// <summary>
        /// Used when a package import fails.
        /// </summary>
        public static readonly ErrorCode RepositoryServicePackageImportFailed =
            ErrorCode.Register(RepositoryServiceName, "PackageImportFailed",
                "Failed to import package {0} in feed {1}.", HttpStatusCode.Forbidden,-251355);
    }
}
