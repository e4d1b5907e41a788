using NationalInstruments.Web.RalmeMex;
using NationalInstruments.Web.StorageServices.Internal;

namespace NationalInstruments.Web.StorageServices
{
    /// <summary>
    /// Arguments for initializing a file system.
    /// </summary>
    public abstract class ClientArgs
    {
        /// <summary>
        /// The constructor is internal, so only this assembly can add storage kinds; callers get
        /// instances only through the Create factory methods.
        /// </summary>
        internal ClientArgs(StorageType type)
        {
            Type = type;
        }

        /// <summary>
        /// Read by the file system setup to pick which storage backend these arguments are for.
        /// </summary>
        internal StorageType Type { get; set; }

        /// <summary>
        /// Create the client args for a local file system
        /// </summary>
        /// <returns>Client args for a local file system</returns>
        public static ClientArgs CreateLocal()
        {
            return new LocalClientArgs();
        }

        /// <summary>
        /// Create the client args for a Web file system.
        /// </summary>
        /// <param name="serviceState">Service state used to handle various errors</param>
        /// <returns>Client args for a web file system</returns>
        public static ClientArgs CreateWeb(ServiceState serviceState)
        {
            return new WebClientArgs(serviceState);
        }

        /// <summary>
        /// Overload that takes the endpoint, auth and project services directly instead of leaving
        /// them to WebClientArgs.
        /// </summary>
        internal static ClientArgs CreateWeb(ServiceState serviceState,
            RalmeMex.Endpoints.IEndpointService endpointService, RalmeMex.Auth.IAuthService authService,
            IProjectService projectService)
        {
            return new WebClientArgs(serviceState, endpointService, authService, projectService);
        }

        /// <summary>
        /// Create the client args for a zip file system
        /// </summary>
        /// <param name="zipStream">Stream of zip that will be the file system</param>
        /// <returns>Client args for a zip file system</returns>
        public static ClientArgs CreateZip(System.IO.Stream zipStream)
        {
            return new ZipClientArgs(zipStream);
        }
    }
}
