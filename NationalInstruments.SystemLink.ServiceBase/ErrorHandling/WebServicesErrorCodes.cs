/*
 * Registers the shared error codes that service responses carry, each with a name, a message, an
 * optional HTTP status and a negative number. Registration runs in the static field initializers,
 * so each class registers its codes the first time it is used. Both classes use the same service
 * name, and their numbers form one run from -251040 to -251048 split between them. Callers keep
 * the returned ErrorCode fields and pass them to ErrorBuilder; messages containing '{0}' expect
 * one argument for that placeholder.
 */
using System.Net;

namespace NationalInstruments.SystemLink.ServiceBase.ErrorHandling
{
    /// <summary>
    /// Errors every web service shares. The numbers are chosen here (the tree gives none) from
    /// one range, clear of the services' own ranges.
    /// </summary>
    public static class WebServicesErrorCodes
    {
        private const string ServiceName = "Skyline";

        public static readonly ErrorCode Unauthorized =
            ErrorCode.Register(ServiceName, "Unauthorized", "Unauthorized", HttpStatusCode.Unauthorized, -251041);

        public static readonly ErrorCode MissingRequiredJsonKey =
            ErrorCode.Register(ServiceName, "MissingRequiredJsonKey", "The request is missing a required JSON key.", -251042);

        public static readonly ErrorCode InvalidJsonValueForKey =
            ErrorCode.Register(ServiceName, "InvalidJsonValueForKey", "The request has an invalid value for a JSON key.", -251043);

        /// <summary>
        /// Meant for a response whose error lists the individual failures in its InnerErrors.
        /// </summary>
        public static readonly ErrorCode OneOrMoreErrorsOccurred =
            ErrorCode.Register(ServiceName, "OneOrMoreErrorsOccurred", "One or more errors occurred. See the contained list for details of each error.", -251044);

        public static readonly ErrorCode InternalServerError =
            ErrorCode.Register(ServiceName, "InternalServerError", "An internal server error occurred.", HttpStatusCode.InternalServerError, -251045);

        public static readonly ErrorCode TooManyRequests =
            ErrorCode.Register(ServiceName, "TooManyRequests", "Too many requests; try again later.", HttpStatusCode.TooManyRequests, -251046);
    }

    /// <summary>
    /// Errors about workspaces, shared by the services that keep resources in workspaces.
    /// </summary>
    public static class SkylineErrorCodes
    {
        private const string ServiceName = "Skyline";

        /// <summary>
        /// The lowest number of the run, registered under the name "Error" rather than one matching
        /// the field.
        /// </summary>
        public static readonly ErrorCode GenericError =
            ErrorCode.Register(ServiceName, "Error", "An error occurred.", HttpStatusCode.InternalServerError, -251040);

        /// <summary>
        /// The placeholder takes the workspace id, and the one 404 answer covers both a missing
        /// workspace and one the caller can't reach.
        /// </summary>
        public static readonly ErrorCode UnknownWorkspace =
            ErrorCode.Register(ServiceName, "UnknownWorkspace", "The workspace '{0}' does not exist or you do not have access to it.", HttpStatusCode.NotFound, -251047);

        public static readonly ErrorCode WorkspaceDisabled =
            ErrorCode.Register(ServiceName, "WorkspaceDisabled", "The workspace '{0}' is disabled.", -251048);
    }
}
