/*
 * Bundles a ServiceState with the endpoint, authentication and project services used by web
 * storage clients, and builds HTTP implementations for any service left null.
 */
using System;
using NationalInstruments.Web.RalmeMex;
using NationalInstruments.Web.RalmeMex.Endpoints;
using NationalInstruments.Web.RalmeMex.Auth;

namespace NationalInstruments.Web.StorageServices.Internal
{
    internal class WebClientArgs : ClientArgs
    {
        public ServiceState ServiceState { get; private set; }
        public IEndpointService EndpointService { get; private set; }
        public IAuthService AuthService { get; private set; }
        public IProjectService ProjectService { get; private set; }

        public WebClientArgs(ServiceState serviceState)
            : this(serviceState, null, null, null)
        {
        }

        internal WebClientArgs(
            ServiceState serviceState,
            IEndpointService endpointService,
            IAuthService authService,
            IProjectService projectService)
        {
            // Only serviceState is required; the public constructor passes null for every service,
            // so all three are created here.
            if (serviceState == null)
                throw new ArgumentNullException("serviceState");

            ServiceState = serviceState;
            // Order matters: the auth service is built from the endpoint service, and the project
            // service from both. An injected endpoint or auth service is therefore also used by
            // the services created after it.
            this.EndpointService = endpointService ?? new HttpEndpointService(serviceState);
            this.AuthService = authService ?? new HttpAuthService(serviceState, this.EndpointService);
            this.ProjectService = projectService ?? new HttpProjectService(serviceState, this.EndpointService, this.AuthService);
        }
    }
}
