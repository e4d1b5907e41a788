using NationalInstruments.Web.RalmeMex;
using NationalInstruments.Web.RalmeMex.Auth;
using NationalInstruments.Web.RalmeMex.Endpoints;
using NationalInstruments.Web.StorageServices.Internal;

namespace NationalInstruments.Web.StorageServices
{
    /// <summary>
    /// Abstract class providing information used to create a <see cref="ProjectServicesClient"/>.
    /// </summary>
    public abstract class ClientArgs
    {
        /// <summary>
        /// Creates a <see cref="ClientArgs"/> object that will contact the remote web service using the information in the <see cref="ServiceState"/> object.
        /// </summary>
        /// <param name="serviceState">The <see cref="ServiceState"/> object used to communicate to the Storage Service.</param>
        /// <returns>A <see cref="ClientArgs"/> object to be passed into <see cref="ProjectServicesClient.Create"/>.</returns>
        public static ClientArgs CreateWeb(ServiceState serviceState)
        {
            // This is the only shown way to build web arguments with the default services;
            // ProjectServicesClient.Create recognizes the resulting WebClientArgs type.
            return new WebClientArgs(serviceState);
        }

        /// <summary>
        /// [Restricted internal method; Will be made public after beta releases.] Creates a <see cref="ClientArgs"/> object that will contact the remote web service using the information in the <see cref="ServiceState"/> object.
        /// </summary>
        /// <param name="serviceState">The <see cref="ServiceState"/> object used to communicate to the Storage Service.</param>
        /// <param name="endpointService">The <see cref="IEndpointService"/> to use instead of the default <see cref="EndpointService"/>. Will be used to communicate this client's build version with the service endpoint lookup.</param>
        /// <param name="authService">The <see cref="IAuthService"/> to use instead of the default <see cref="AuthService"/>. Will be used to perform authentication regarding operations in the Storage Service.</param>
        /// <param name="projectService">The <see cref="IProjectService"/> to use instead of the default <see cref="Internal.ProjectService"/>. Will be used for project-related operations that go to the remote web Storage Service.</param>
        /// <returns>A <see cref="ClientArgs"/> object to be passed into <see cref="ProjectServicesClient.Create"/>.</returns>
        internal static ClientArgs CreateWeb(ServiceState serviceState, IEndpointService endpointService, IAuthService authService, IProjectService projectService)
        {
            // This overload lets callers substitute the endpoint, auth and project services, for
            // example with test doubles. It still produces WebClientArgs, so Create treats it the
            // same as the public overload.
            return new WebClientArgs(serviceState, endpointService, authService, projectService);
        }
    }
}
