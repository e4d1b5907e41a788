using System;
using System.Text;
using NationalInstruments.Web.RalmeMex.Base;
using NationalInstruments.Web.RalmeMex.Endpoints;

namespace NationalInstruments.Web.RalmeMex.Auth
{
	/// <summary>
	/// An HTTP based authentication service.
	/// </summary>
	public class HttpAuthService : BaseAuthService
	{
		/// <summary>
		/// Instantiates a new instance of the <see cref="HttpAuthService"/> class.
		/// </summary>
		/// <param name="serviceState">The service state to initialize with.</param>
		/// <param name="endpointService">The endpoint service.</param>
		public HttpAuthService(ServiceState serviceState, IEndpointService endpointService) : base (serviceState, endpointService)
		{
		}

		/// <summary>
		/// Creates the login call.
		/// </summary>
		/// <param name="credentials">The credentials to initialize with.</param>
		/// <param name="settings">The login settings</param>
		/// <returns>An <see cref="AuthServiceCall{T}"/> instance for this request.</returns>
		protected override BaseLoginCall LoginCall(Credentials credentials, LoginSettings settings)
		{
			return new HttpLoginCall(credentials, settings, ServiceState, EndpointService);
		}

		/// <summary>
		/// Creates the logout call.
		/// </summary>
		/// <param name="credentials">The credentials to initialize with.</param>
		/// <returns>An <see cref="AuthServiceCall{T}"/> instance for this request.</returns>
		protected override BaseLogoutCall LogoutCall(Credentials credentials)
		{
			return new HttpLogoutCall(credentials, ServiceState, EndpointService);
		}

		/// <summary>
		/// An HTTP login request.
		/// </summary>
		private class LoginHttpServiceRequest : HttpServiceRequest
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="LoginHttpServiceRequest"/> class.
			/// </summary>
			/// <param name="uri">The target endpoint of the request.</param>
			/// <param name="httpMethod">The HTTP method of the request.</param>
			/// <param name="credentials">The credentials to login with.</param>
			/// <param name="serviceState">The service's state.</param>
			public LoginHttpServiceRequest(Uri uri, string httpMethod, Credentials credentials, ServiceState serviceState)
				: base(uri, serviceState, httpMethod, false)
			{
				var usernamePasswordCredentials = credentials as UsernamePasswordCredentials;
				if (usernamePasswordCredentials != null)
				{
					// The header carries "username:password" UTF-8 encoded and then Base64
					// encoded; for example "a:b" becomes "YTpi". This is an encoding only, not
					// encryption.
					var authToken = string.Format("{0}:{1}", usernamePasswordCredentials.Username, usernamePasswordCredentials.Password);
					var authBytes = Encoding.UTF8.GetBytes(authToken);
					Request.Headers["x-ni-auth"] = Convert.ToBase64String(authBytes); //user credentials
				}
				else if (credentials is RememberMeTokenCredentials)
				{
					//do nothing. authentication token passed through body
				}
				else if (credentials != null)
				{
					// Null credentials send no auth header, but any other credential type is
					// rejected before the request is sent.
					throw new NotSupportedException("Unknown credential type");
				}
			}
		}

		/// <summary>
		/// An HTTP login call.
		/// </summary>
		protected class HttpLoginCall : BaseLoginCall
		{
			/// <summary>
			/// Instantiates a new instance of the <see cref="HttpLoginCall"/> class.
			/// </summary>
			/// <param name="credentials">The credentials to initialize with.</param>
			/// <param name="settings">The login settings.</param>
			/// <param name="serviceState">The service state to initialize with.</param>
			/// <param name="endpointService">The endpoint service.</param>
			public HttpLoginCall(Credentials credentials, LoginSettings settings, ServiceState serviceState, IEndpointService endpointService)
				: base(credentials, settings, serviceState, endpointService)
			{
			}

			/// <summary>
			/// Creates the service request.
			/// </summary>
			/// <returns>An <see cref="IServiceRequest"/> instance for this request.</returns>
			public override IServiceRequest CreateRequest()
			{
				var httpMethod = "POST";
				var target = ServiceState.ServiceEndpoints["login"];

				// LOGIN
				if (Credentials is RememberMeTokenCredentials)
				{
					// The token is escaped because it becomes a path segment; the relative URI
					// resolves against the login endpoint, so the endpoint must end with "/" or
					// its last segment is replaced.
					target = new Uri(target, new Uri("rememberme/" + Uri.EscapeDataString(((RememberMeTokenCredentials) Credentials).RememberMeToken) + "/login", UriKind.Relative));
				}
				else if (Settings.RememberMe)
				{
					target = new Uri(target, new Uri("rememberme", UriKind.Relative));
				}
				else
				{
					target = new Uri(target, new Uri("login", UriKind.Relative));
				}

				string query = null;
				if (Settings.IncludeKeys)
				{
					query = "include=keys";
					// Permission types are added only when IncludeKeys is set; for example,
					// IncludeKeys with "TDC" gives "include=keys&permissionType=TDC".
					foreach (var permissionType in Settings.PermissionTypes)
					{
						query += "&permissionType=" + Uri.EscapeDataString(permissionType);
					}
				}
				if (query != null)
				{
					// Setting Query replaces any query string already on the endpoint.
					var builder = new UriBuilder(target)
					{
						Query = query
					};
					target = builder.Uri;
				}

				return new LoginHttpServiceRequest(target, httpMethod, Credentials, ServiceState);
			}
		}

		/// <summary>
		/// An HTTP logout call.
		/// </summary>
		protected class HttpLogoutCall : BaseLogoutCall
		{
			/// <summary>
			/// Instantiates a new instance of the <see cref="HttpLogoutCall"/> class.
			/// </summary>
			/// <param name="credentials">The credentials to initialize with.</param>
			/// <param name="serviceState">The service state to initialize with.</param>
			/// <param name="endpointService">The endpoint service.</param>
			public HttpLogoutCall(Credentials credentials, ServiceState serviceState, IEndpointService endpointService)
				: base(credentials, serviceState, endpointService)
			{
			}

			/// <summary>
			/// Creates the service request.
			/// </summary>
			/// <returns>An <see cref="IServiceRequest"/> instance for this request.</returns>
			public override IServiceRequest CreateRequest()
			{
				var target = ServiceState.ServiceEndpoints["login"];
				// For remember-me credentials the session is not used; for other credentials it
				// must exist, otherwise session.AuthToken throws.
				var session = ServiceState.GetSession(Credentials);

				var rememberMeTokenCredentials = Credentials as RememberMeTokenCredentials;
				if (rememberMeTokenCredentials != null)
				{
					//logout with remember me token
					target = new Uri(target, new Uri("rememberme/" + Uri.EscapeDataString(rememberMeTokenCredentials.RememberMeToken), UriKind.Relative));
				}
				else
				{	
					//logout with session token
					target = new Uri(target, new Uri("login/" + Uri.EscapeDataString(session.AuthToken), UriKind.Relative));
				}

				// Logout passes true where login passes false for the same constructor flag, so
				// the two requests are built differently.
				return new HttpServiceRequest(target, ServiceState, "DELETE", true);
			}
		}
	}
}
