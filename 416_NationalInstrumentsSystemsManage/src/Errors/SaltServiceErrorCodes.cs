/*
 * Defines the error codes this web API reports, each registered once as a static read-only
 * ErrorCode under the shared service name. Every registration passes a short name, a user-facing
 * message template and a negative numeric code. Most also pass the HttpStatusCode the error maps
 * to. Templates containing '{0}' or '{1}' are composite format strings, so code that raises them
 * must supply that many arguments in order. The registrations run as static field initializers in
 * textual order, before any field of the class is first read, so no setup call is needed.
 */
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using System.Net;

namespace NationalInstruments.SystemsManagementService.WebApi.Errors
{
    /// <summary>
    /// Holds only registrations and no methods. Callers refer to a field such as
    /// SaltServiceErrorCodes.GroupNotFound and pass it to whatever raises the error. The numeric
    /// codes count down from -254000 to -254029 in declaration order, and no two fields share a
    /// value, so a new code should take a value not already used here. Some short names differ from
    /// their field names; for example, the field InvalidMetadataKeyword registers "InvalidKeyword".
    /// Matching errors by short name must therefore use the registered string, not the field name.
    /// </summary>
    public static class SaltServiceErrorCodes
    {
        /// <summary>
        /// Passed as the first argument of every Register call in this class, so all codes are
        /// grouped under one service name. Changing it changes the name every code is registered
        /// under. Anything that matches errors by service name and short name would then stop
        /// matching. It is private, so other classes cannot use this constant to register codes
        /// under the same name.
        /// </summary>
        private const string SystemsManagementServiceName = "SystemsManagement";

        /// <summary>
        /// Provided configuration of salt is invalid.
        /// </summary>
        public static readonly ErrorCode InvalidConfiguration = ErrorCode.Register(SystemsManagementServiceName, "InvalidConfiguration",
                                                                                    "The provided configuration is invalid. Please check Salt.json in the Config directory.",
                                                                                    -254000);

        /// <summary>
        /// Connection to salt could not be established.
        /// </summary>
        public static readonly ErrorCode SaltConnectionFailed = ErrorCode.Register(SystemsManagementServiceName, "SaltConnectionFailed",
                                                                                    "A connection to salt could not be established. Please check that SaltApi and SaltMaster services are running and try again.",
                                                                                    -254001);

        /// <summary>
        /// Salt refused the connection because of authentication settings.
        /// </summary>
        public static readonly ErrorCode SaltAuthenticationFailed = ErrorCode.Register(SystemsManagementServiceName, "SaltAuthenticationFailed",
                                                                                        "A connection to salt could not be established because salt actively refused it. Please check salt authentication settings in Salt.json in the Config directory.",
                                                                                        -254002);

        /// <summary>
        /// Cancel job failed.
        /// </summary>
        public static readonly ErrorCode CancelJobFailed = ErrorCode.Register(SystemsManagementServiceName, "SaltCancelJobFailed", 
                                                                              "Cannot cancel the job id '{0}' on system id '{1}'. The job is not found or you are not authorized to cancel it.", 
                                                                              HttpStatusCode.ExpectationFailed,
                                                                              -254003);


        /// <summary>
        /// Sytax of query is invalid.
        /// </summary>
        public static readonly ErrorCode InvalidQuerySyntax = ErrorCode.Register(SystemsManagementServiceName, "InvalidQuerySyntax", 
                                                                                  "The provided query is invalid. Internal error '{0}'.", 
                                                                                  HttpStatusCode.BadRequest,
                                                                                  -254004);

        /// <summary>
        /// Invalid argument.
        /// </summary>
        public static readonly ErrorCode InvalidArgument = ErrorCode.Register(SystemsManagementServiceName, "InvalidArgument", 
                                                                              "An invalid argument was supplied to the operation.", 
                                                                              HttpStatusCode.BadRequest,
                                                                              -254005);

        /// <summary>
        /// Group already exists.
        /// </summary>
        public static readonly ErrorCode GroupAlreadyExist = ErrorCode.Register(SystemsManagementServiceName, "GroupAlreadyExist", 
                                                                                "A group with name '{0}' already exists. Provide a different name.", 
                                                                                HttpStatusCode.BadRequest,
                                                                                -254006);

        /// <summary>
        /// Group not found.
        /// </summary>
        public static readonly ErrorCode GroupNotFound = ErrorCode.Register(SystemsManagementServiceName, "GroupNotFound", "The group '{0}' cannot be found.", HttpStatusCode.NotFound,
                                                                                                                            -254007);

        /// <summary>
        /// Group could not be deleted.
        /// </summary>
        public static readonly ErrorCode GroupDeleteFailed = ErrorCode.Register(SystemsManagementServiceName, "GroupDeleteFailed", 
                                                                               "Failed to delete group with id '{0}'.",
                                                                                HttpStatusCode.NotFound,
                                                                                -254008);

        /// <summary>
        /// Key not found.
        /// </summary>
        public static readonly ErrorCode KeyNotFound = ErrorCode.Register(SystemsManagementServiceName, "KeyNotFound", 
                                                                          "Minion key not found.",
                                                                          HttpStatusCode.NotFound,
                                                                          -254009);

        /// <summary>
        /// System not found.
        /// </summary>
        public static readonly ErrorCode SystemNotFound = ErrorCode.Register(SystemsManagementServiceName, "SystemNotFound", 
                                                                                "System not found.",
                                                                                HttpStatusCode.NotFound,
                                                                                -254010);

        /// <summary>
        /// System activation failed.
        /// </summary>
        public static readonly ErrorCode SystemActivationFailed = ErrorCode.Register(SystemsManagementServiceName, "SystemActivationFailed", 
                                                                                        "System activation has failed.",
                                                                                        HttpStatusCode.InternalServerError,
                                                                                        -254011);
        /// <summary>
        /// Server is not activated.
        /// </summary>
        public static readonly ErrorCode ServerNotActivated = ErrorCode.Register(SystemsManagementServiceName, "ServerNotActivated", 
                                                                                    "The Server is not activated.",
                                                                                    HttpStatusCode.InternalServerError,
                                                                                    -254012);

        /// <summary>
        /// Invalid job metadata.
        /// </summary>
        public static readonly ErrorCode InvalidJobMetadata = ErrorCode.Register(SystemsManagementServiceName, "InvalidJobMetadata", 
                                                                                 "The metadata configuration is not supported.",
                                                                                 HttpStatusCode.BadRequest,
                                                                                 -254013);

        /// <summary>
        /// Invalid metadata keyword. 
        /// </summary>
        public static readonly ErrorCode InvalidMetadataKeyword = ErrorCode.Register(SystemsManagementServiceName, "InvalidKeyword", 
                                                                                     "The keyword '{0}' is invalid.",
                                                                                     HttpStatusCode.BadRequest,
                                                                                     -254014);

        /// <summary>
        /// Invalid metadata property. 
        /// </summary>
        public static readonly ErrorCode InvalidMetadataProperty = ErrorCode.Register(SystemsManagementServiceName, "InvalidProperty", 
                                                                                      "The property having key '{0}' and value '{1}' is invalid.",
                                                                                      HttpStatusCode.BadRequest,
                                                                                      -254015);

        /// <summary>
        /// Invalid alias.
        /// </summary>
        public static readonly ErrorCode InvalidAlias = ErrorCode.Register(SystemsManagementServiceName, "InvalidAlias", 
                                                                            "The alias is invalid.",
                                                                            HttpStatusCode.BadRequest,
                                                                            -254016);

        /// <summary>
        /// Database migration has failed.
        /// </summary>
        public static readonly ErrorCode DatabaseMigrationFailed = ErrorCode.Register(SystemsManagementServiceName, "DatabaseMigrationFailed", 
                                                                                  "Migrating database schema to a new version failed.",
                                                                                  -254017);

        /// <summary>
        /// Resource is not a system.
        /// </summary>
        public static readonly ErrorCode NotASystem = ErrorCode.Register(SystemsManagementServiceName, "NotASystem", 
                                                                         "The provided resource is not a system.",
                                                                         -254018);

        /// <summary>
        /// Encountered error trying to parse a Uri
        /// </summary>
        public static readonly ErrorCode ParseError = ErrorCode.Register(SystemsManagementServiceName, "FeedUpdateAllFailed", 
                                                                         "The uri '{0}' can not be parsed.", HttpStatusCode.BadRequest,
                                                                         -254019);

        /// <summary>
        /// Error which represents the inability to connect to discovery service
        /// </summary>
        public static readonly ErrorCode DiscoveryServiceNotInstalled = ErrorCode.Register(SystemsManagementServiceName, "DiscoveryServiceNotInstalled", 
                                                                                            "The Discovery Service is not installed.", HttpStatusCode.ServiceUnavailable,
                                                                                            -254020);

        /// <summary>
        /// Error code representing generic system image installation failures
        /// </summary>
        public static readonly ErrorCode InstallSystemImageFailed = ErrorCode.Register(SystemsManagementServiceName, "InstallSystemImageFailed",
                                                                                       "The installation of the system image failed. Check /var/local/brivevan/log/niskyline_rt_client_runtime.log on the target for more details.",
                                                                                       -254021);

        /// <summary>
        /// Error which represents that the user does not have permission to access a system.
        /// </summary>
        public static readonly ErrorCode SystemNotAuthorized = ErrorCode.Register(SystemsManagementServiceName, "SystemNotAuthorized", 
                                                                                  "The user does not have permission to access this system.", HttpStatusCode.Unauthorized,
                                                                                  -254022);

        /// <summary>
        /// Error which represents that the server license is invalid
        /// </summary>
        public static readonly ErrorCode InvalidServerLicense = ErrorCode.Register(SystemsManagementServiceName, "InvalidServerLicense", 
                                                                                "The server license is invalid", HttpStatusCode.Unauthorized,
                                                                                 -254024);


        /// <summary>
        /// Reported for a workspace the request cannot use. It maps to 400 BadRequest, which marks
        /// it as a problem with the caller's input. Its message has no placeholders, so it is
        /// raised without format arguments.
        /// </summary>
        public static readonly ErrorCode InvalidWorkspace = ErrorCode.Register(SystemsManagementServiceName, "InvalidWorkspace", 
                                                                               "The workspace is invalid.", HttpStatusCode.BadRequest,
                                                                               -254025);

        /// <summary>
        /// Reported when removing a system's Salt-related data fails. It maps to 500
        /// InternalServerError, which marks it as a server-side failure rather than a problem with
        /// the request. The message names no system and takes no arguments, so any detail about
        /// which system failed has to travel elsewhere.
        /// </summary>
        public static readonly ErrorCode FailedToRemoveSaltData = ErrorCode.Register(SystemsManagementServiceName, "FailedToRemoveSaltData", 
                                                                                "Failed to remove system's salt related data.", HttpStatusCode.InternalServerError,
                                                                                -254026);

        /// <summary>
        /// Paired with FailedToRemoveSaltData: same status and message form, but a separate short
        /// name and numeric code. This lets a failed update be told apart from a failed removal in
        /// responses and logs.
        /// </summary>
        public static readonly ErrorCode FailedToUpdateSaltData = ErrorCode.Register(SystemsManagementServiceName, "FailedToUpdateSaltData",
                                                                                "Failed to update system's salt related data.", HttpStatusCode.InternalServerError,
                                                                                -254027);

        /// <summary>
        /// Reported when a managed system itself refuses a connection. This differs from
        /// SaltConnectionFailed and SaltAuthenticationFailed, which concern the connection to Salt.
        /// It maps to 400 BadRequest and its message takes no arguments. Its numeric code, -254029,
        /// is the last one registered in this class.
        /// </summary>
        public static readonly ErrorCode ConnectionToSystemRefused = ErrorCode.Register(SystemsManagementServiceName, "ConnectionToSystemRefused",
                                                                                        "A connection to system could not be established because the system actively refused it.", HttpStatusCode.BadRequest,
                                                                                         -254029);

    }
}
