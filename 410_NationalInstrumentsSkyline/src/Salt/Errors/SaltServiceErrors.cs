/*
 * Defines the Salt service's numeric error codes and the ErrorCode objects built from them.
 * SaltServiceError holds the numbers, which run consecutively from -254000 to -254021.
 * SaltServiceErrorCodes registers one ErrorCode per number as its static fields are initialized in
 * declaration order. Only the first three fields go through MessageBusErrorsDatabase.Register, so
 * only those can be found by MessageBusErrorsDatabase.Lookup; the rest call ErrorCode.Register
 * directly. Messages with {0} or {1} placeholders expect format arguments when raised.
 */
using System.Net;
using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.Skyline.Salt.Errors
{
    /// <summary>
    /// Holds numeric codes only; each is passed as the last argument of one registration in
    /// SaltServiceErrorCodes.
    /// </summary>
    internal class SaltServiceError
    {
        public const int InvalidConfiguration = -254000;
        /// <summary>
        /// This number is registered under the name SaltConnectionFailed, not under this constant's
        /// name.
        /// </summary>
        public const int SaltIsNotRunning = -254001;
        public const int SaltAuthenticationFailed = -254002;
        public const int CancelJobFailed = -254003;
        public const int InvalidQuerySyntax = -254004;
        public const int InvalidArgument = -254005;
        public const int GroupAlreadyExist = -254006;
        public const int GroupNotFound = -254007;
        public const int GroupDeleteFailed = -254008;
        public const int KeyNotFound = -254009;
        public const int SystemNotFound = -254010;
        public const int SystemActivationFailed = -254011;
        public const int ServerNotActivated = -254012;
        public const int InvalidJobMetadata = -254013;
        /// <summary>
        /// This number is used by the field InvalidMetadataKeyword, which registers with the name
        /// InvalidKeyword.
        /// </summary>
        public const int InvalidKeyword = -254014;
        public const int InvalidProperty = -254015;
        public const int InvalidAlias = -254016;
        public const int DatabaseMigrationFailed = -254017;
        public const int NotASystem = -254018;
        public const int ParseError = -254019;
        public const int DiscoveryServiceNotInstalled = -254020;
        public const int InstallSystemImageFailed = -254021;
    }

    /// <summary>
    /// Each field registers its ErrorCode once, when the type's static initializer runs. A second
    /// registration of the same numeric code through MessageBusErrorsDatabase would throw there.
    /// </summary>
    public static class SaltServiceErrorCodes
    {
        /// <summary>
        /// Goes through MessageBusErrorsDatabase, so Lookup(-254000) returns this code; it is
        /// registered without an HTTP status argument.
        /// </summary>
        public static readonly ErrorCode InvalidConfiguration = MessageBusErrorsDatabase.Register("SystemsManagement",
            "InvalidConfiguration", "The provided configuration is invalid. Please check Salt.json in the Config directory.", SaltServiceError.InvalidConfiguration);
        /// <summary>
        /// Uses the SaltIsNotRunning number, -254001, under the name SaltConnectionFailed.
        /// </summary>
        public static readonly ErrorCode SaltConnectionFailed = MessageBusErrorsDatabase.Register("SystemsManagement",
            "SaltConnectionFailed", "A connection to salt could not be established. Please check that SaltApi and SaltMaster services are running and try again.", SaltServiceError.SaltIsNotRunning);
        /// <summary>
        /// Takes the same path as the two fields above, with number -254002.
        /// </summary>
        public static readonly ErrorCode SaltAuthenticationFailed = MessageBusErrorsDatabase.Register("SystemsManagement",
            "SaltAuthenticationFailed", "A connection to salt could not be established because salt actively refused it. Please check salt authentication settings in Salt.json in the Config directory.", SaltServiceError.SaltAuthenticationFailed);
        /// <summary>
        /// Formatted with the job id as {0} and the system id as {1}, and mapped to HTTP 417
        /// Expectation Failed.
        /// </summary>
        public static readonly ErrorCode CancelJobFailed = ErrorCode.Register("SystemsManagement",
            "SaltCancelJobFailed", "Cannot cancel the job id '{0}' on system id '{1}'.", HttpStatusCode.ExpectationFailed, SaltServiceError.CancelJobFailed);
        /// <summary>
        /// {0} takes the internal error text.
        /// </summary>
        public static readonly ErrorCode InvalidQuerySyntax = ErrorCode.Register("SystemsManagement",
            "InvalidQuerySyntax", "The provided query is invalid. Internal error '{0}'.", HttpStatusCode.BadRequest, SaltServiceError.InvalidQuerySyntax);
        public static readonly ErrorCode InvalidArgument = ErrorCode.Register("SystemsManagement",
            "InvalidArgument", "An invalid argument was supplied to the operation.", HttpStatusCode.BadRequest, SaltServiceError.InvalidArgument);
        /// <summary>
        /// {0} is the group name that already exists, reported as 400 Bad Request.
        /// </summary>
        public static readonly ErrorCode GroupAlreadyExist = ErrorCode.Register("SystemsManagement",
            "GroupAlreadyExist", "A group with name '{0}' already exists. Provide a different name.", HttpStatusCode.BadRequest, SaltServiceError.GroupAlreadyExist);
        public static readonly ErrorCode GroupNotFound = ErrorCode.Register("SystemsManagement",
            "GroupNotFound", "The group '{0}' cannot be found.", HttpStatusCode.NotFound, SaltServiceError.GroupNotFound);
        /// <summary>
        /// Reported with 404 Not Found, the same status as GroupNotFound; {0} is the group id.
        /// </summary>
        public static readonly ErrorCode GroupDeleteFailed = ErrorCode.Register("SystemsManagement",
            "GroupDeleteFailed", "Failed to delete group with id '{0}'.", HttpStatusCode.NotFound, SaltServiceError.GroupDeleteFailed);
        public static readonly ErrorCode KeyNotFound = ErrorCode.Register("SystemsManagement",
            "KeyNotFound", "Minion key not found.", HttpStatusCode.NotFound, SaltServiceError.KeyNotFound);
        public static readonly ErrorCode SystemNotFound = ErrorCode.Register("SystemsManagement",
            "SystemNotFound", "System not found.", HttpStatusCode.NotFound, SaltServiceError.SystemNotFound);
        /// <summary>
        /// This field and ServerNotActivated both map to 500 Internal Server Error.
        /// </summary>
        public static readonly ErrorCode SystemActivationFailed = ErrorCode.Register("SystemsManagement",
            "SystemActivationFailed", "System activation has failed.", HttpStatusCode.InternalServerError, SaltServiceError.SystemActivationFailed);
        public static readonly ErrorCode ServerNotActivated = ErrorCode.Register("SystemsManagement",
            "ServerNotActivated", "The Server is not activated.", HttpStatusCode.InternalServerError, SaltServiceError.ServerNotActivated);
        /// <summary>
        /// Unlike the next two fields, this message has no placeholder.
        /// </summary>
        public static readonly ErrorCode InvalidJobMetadata = ErrorCode.Register("SystemsManagement",
            "InvalidJobMetadata", "The metadata configuration is not supported.", HttpStatusCode.BadRequest, SaltServiceError.InvalidJobMetadata);
        public static readonly ErrorCode InvalidMetadataKeyword = ErrorCode.Register("SystemsManagement",
            "InvalidKeyword", "The keyword '{0}' is invalid.", HttpStatusCode.BadRequest, SaltServiceError.InvalidKeyword);
        /// <summary>
        /// Takes the property key as {0} and its value as {1}.
        /// </summary>
        public static readonly ErrorCode InvalidMetadataProperty = ErrorCode.Register("SystemsManagement",
            "InvalidProperty", "The property having key '{0}' and value '{1}' is invalid.", HttpStatusCode.BadRequest, SaltServiceError.InvalidProperty);
        public static readonly ErrorCode InvalidAlias = ErrorCode.Register("SystemsManagement",
            "InvalidAlias", "The alias is invalid.", HttpStatusCode.BadRequest, SaltServiceError.InvalidAlias);
        /// <summary>
        /// This field, NotASystem and InstallSystemImageFailed are registered without an HTTP
        /// status argument.
        /// </summary>
        public static readonly ErrorCode DatabaseMigrationFailed = ErrorCode.Register("SystemsManagement",
            "DatabaseMigrationFailed", "Migrating database schema to a new version failed.", SaltServiceError.DatabaseMigrationFailed);
        public static readonly ErrorCode NotASystem = ErrorCode.Register("SystemsManagement",
            "NotASystem", "The provided resource is not a system.", SaltServiceError.NotASystem);
        /// <summary>
        /// Its registered name is FeedUpdateAllFailed, while its number is ParseError's -254019;
        /// {0} is the uri that could not be parsed.
        /// </summary>
        public static readonly ErrorCode ParseError = ErrorCode.Register("SystemsManagement",
            "FeedUpdateAllFailed", "The uri '{0}' can not be parsed.", HttpStatusCode.BadRequest, SaltServiceError.ParseError);
        /// <summary>
        /// Mapped to 503 Service Unavailable.
        /// </summary>
        public static readonly ErrorCode DiscoveryServiceNotInstalled = ErrorCode.Register("SystemsManagement",
            "DiscoveryServiceNotInstalled", "The Discovery Service is not installed.", HttpStatusCode.ServiceUnavailable, SaltServiceError.DiscoveryServiceNotInstalled);
        /// <summary>
        /// The message points to a log file on the target system for more details.
        /// </summary>
        public static readonly ErrorCode InstallSystemImageFailed = ErrorCode.Register("SystemsManagement",
            "InstallSystemImageFailed", "The installation of the system image failed. Check /var/local/brivevan/log/niskyline_rt_client_runtime.log on the target for more details.", SaltServiceError.InstallSystemImageFailed);
    }
}
