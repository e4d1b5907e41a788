// Written new (service infrastructure library, not in the tree): the actions the service's policies name, and the
// client the service asks the user services with for keys that systems use.
using System;
using System.Net.Http;
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemLink.Logging;

namespace NationalInstruments.SystemsManagementService.Infrastructure.Auth
{
    /// <summary>
    /// The actions a caller's policies must grant, by the kind of resource they act on.
    /// </summary>
    public static class AuthorizationActions
    {
        public static class ManagedSystem
        {
            public const string Create = "system:Create";
            public const string Delete = "system:Delete";
            public const string Update = "system:Update";
            public const string ReadMetadata = "system:ReadMetadata";
            public const string ReadGrains = "system:ReadGrains";
            public const string ReadPackages = "system:ReadPackages";
            public const string ReadJobs = "system:ReadJobs";
            public const string ExecuteJob = "system:ExecuteJob";
            public const string CancelJob = "system:CancelJob";
        }

        /// <summary>
        /// A job's resources are the functions it runs, in the workspace of the system it runs on.
        /// </summary>
        public static class SystemJob
        {
            public const string Execute = "job:Execute";
        }

        public static class Group
        {
            public const string Update = "system-group:Update";
        }
    }

    public interface ISystemsUserServicesClient : IUserServicesClient
    {
    }

    /// <summary>
    /// The user-services client the service uses on behalf of its systems (keys that systems reach the server with).
    /// </summary>
    public class SystemsUserServicesClient : UserServicesClient, ISystemsUserServicesClient
    {
        public SystemsUserServicesClient(Uri userServicesUri, HttpClient httpClient, ILogger logger)
            : base(userServicesUri, httpClient, logger)
        {
        }
    }
}
