using System;
using NationalInstruments.Web.RalmeMex;
using NationalInstruments.Web.RalmeMex.Auth;
using NationalInstruments.Web.RalmeMex.Endpoints;

namespace NationalInstruments.Web.StorageServices.Internal
{
	/// <summary>
	/// Web service client args.
	/// </summary>
	internal class WebClientArgs : ClientArgs
	{
		/// <summary>
		/// Gets the service state.
		/// </summary>
		/// <value>The service state.</value>
		public ServiceState ServiceState { get; private set; }

		/// <summary>
		/// Gets the endpoint service.
		/// </summary>
		/// <value>The endpoint service.</value>
		public IEndpointService EndpointService { get; private set; }

		/// <summary>
		/// Gets the authentication service.
		/// </summary>
		/// <value>The authentication service.</value>
		public IAuthService AuthService { get; private set; }

		/// <summary>
		/// Gets the project service.
		/// </summary>
		/// <value>The project service.</value>
		public IProjectService ProjectService { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="WebClientArgs"/> class.
		/// </summary>
		/// <param name="serviceState">State of the service.</param>
		public WebClientArgs(ServiceState serviceState)
			: this(serviceState, null, null, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="WebClientArgs"/> class.
		/// </summary>
		/// <param name="serviceState">The service state.</param>
		/// <param name="endpointService">The endpoint service.</param>
		/// <param name="authService">The authentication service.</param>
		/// <param name="projectService">The project service.</param>
		internal WebClientArgs(ServiceState serviceState, IEndpointService endpointService, IAuthService authService, IProjectService projectService)
			: base(StorageType.WebStorage)
		{
			// The service state is required because every default service below is built from it.
			if (serviceState == null)
			{
				throw new ArgumentNullException("serviceState");
			}
			ServiceState = serviceState;
			// Order matters: the auth service depends on the endpoint service, and the project
			// service depends on both. Each one falls back to an HTTP implementation only when
			// none is injected.
			EndpointService = endpointService ?? new HttpEndpointService(serviceState);
			AuthService = authService ?? new HttpAuthService(serviceState, EndpointService);
			ProjectService = projectService ?? new HttpProjectService(serviceState, EndpointService, AuthService);
		}
	}
}
