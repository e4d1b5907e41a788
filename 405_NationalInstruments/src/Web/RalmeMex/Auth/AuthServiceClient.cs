using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using NationalInstruments.Core;
using NationalInstruments.Web.RalmeMex.Base;
using NationalInstruments.Web.RalmeMex.Endpoints;

namespace NationalInstruments.Web.RalmeMex.Auth
{
	/// <summary>
	/// Client for the authentication service.
	/// </summary>
	public class AuthServiceClient
	{
		private readonly IAuthService _authService;

		private readonly ServiceState _serviceState;

		/// <overloads>
		/// Instantiates a new instance of the <see cref="AuthServiceClient"/> class.
		/// </overloads>
		/// <summary>
		/// Instantiates a new instance of the <see cref="AuthServiceClient"/> class.
		/// </summary>
		/// <param name="serviceState">The service state to initialize with.</param>
		public AuthServiceClient(ServiceState serviceState)
			: this(serviceState, null, null)
		{

		}

		/// <summary>
		/// Instantiates a new instance of the <see cref="AuthServiceClient"/> class.
		/// </summary>
		/// <param name="serviceState">The service state to initialize with.</param>
		/// <param name="authService">The authentication service to use then logging in or out.</param>
		/// <param name="endpointService">The endpoint service.</param>
		public AuthServiceClient(ServiceState serviceState, IAuthService authService, IEndpointService endpointService)
		{
			// With no endpoint service given, an HTTP one is built from the same state; the auth
			// service default below then uses it.
			endpointService = endpointService ?? new HttpEndpointService(serviceState);
			_authService = authService ?? new HttpAuthService(serviceState, endpointService);
			_serviceState = serviceState;
		}

		/// <summary>
		/// Login with the specified credentials asynchronously.
		/// </summary>
		/// <param name="credentials">The credentials.</param>
		/// <param name="rememberMe">Whether or not remember me has been checked.</param>
		/// <param name="dispatcher">The dispatcher to run the callback on</param>
		/// <param name="onComplete">The complete action.</param>
		public void LoginAsync(Credentials credentials, bool rememberMe, PlatformDispatcher dispatcher, ServiceComplete<Session> onComplete)
		{
			// Only RememberMe is set, so keys are not requested through this overload.
			LoginAsync(credentials, new LoginSettings { RememberMe = rememberMe }, dispatcher ,onComplete);
		}
		/// <summary>
		/// Login with the specified credentials asynchronously.
		/// </summary>
		/// <param name="credentials">The credentials.</param>
		/// <param name="settings">Settings for the login</param>
		/// <param name="dispatcher">The dispatcher to run the callback on</param>
		/// <param name="onComplete">The complete action.</param>
		public void LoginAsync(Credentials credentials, LoginSettings settings, PlatformDispatcher dispatcher, ServiceComplete<Session> onComplete)
		{
			// A null settings object is replaced with defaults, because the login call reads
			// Settings.RememberMe and IncludeKeys without checking for null.
			if (settings == null)
			{
				settings = new LoginSettings();
			}

			_authService.Login(credentials, settings, args =>
			{

				Session session = null;
				if (args.Error == null)
				{
					session = args.Result.ToSession();

					//Check if the user has requested RememberMe and if we got a new token.
					//If remember me was requested we need to remember the session with the new
					//remember me token, NOT the old credentials.
					Credentials creds;
					// A new remember-me token replaces the username and password as the key, so
					// the session is stored under credentials that can be used again later without
					// the password.
					if (!string.IsNullOrEmpty(args.Result.RememberMeToken))
					{
						creds = Credentials.CreateFromRememberMeToken(args.Result.RememberMeToken);
					}
					else
					{
						creds = credentials;
					}

					// On failure nothing is stored, and the callback receives a null session
					// together with the error.
					_serviceState.Credentials[creds] = session;
				}

				if (onComplete != null)
				{
					// The callback is queued on the dispatcher when one is present; with an empty
					// dispatcher it runs on the thread that completed the request.
					if (!dispatcher.IsEmptyDispatcher)
					{
						dispatcher.BeginInvoke(PlatformDispatcher.AsyncOperationAlwaysValid,
							delegate
							{
								onComplete(session, args.Error);
							},
							"LoginAsync");
					}
					else
					{
						onComplete(session, args.Error);
					}
				}
			});
		}
		/// <summary>
		/// Logout of the current user's session asynchronously.
		/// </summary>
		/// <param name="credentials">The credentials.</param>
		/// <param name="dispatcher">The dispatcher to run the callback on</param>
		/// <param name="onComplete">The complete action.</param>
		public void LogoutAsync(Credentials credentials, PlatformDispatcher dispatcher, ServiceComplete<bool> onComplete)
		{
			// The credentials are removed whether logout succeeded or failed, so local state is
			// always cleared even when the server call fails.
			Action<bool, Exception> onLogoutComplete = (success, error) =>
			{
				//Remove these credentials from ServiceState
				_serviceState.Credentials.Remove(credentials);

				//Platform specific dispatch
				if (onComplete != null)
				{
					if (!dispatcher.IsEmptyDispatcher)
					{
						dispatcher.BeginInvoke(PlatformDispatcher.AsyncOperationAlwaysValid,
							delegate
							{
								onComplete(success, error);
							},
							"LogoutAsync");
					}
					else
					{
						onComplete(success, error);
					}
				}
			};

			//If there's no session, there's no need to log out
			if (_serviceState.GetSessionOrDefault(credentials) == null)
			{
				// Logout with no session stored succeeds locally and sends no request.
				onLogoutComplete(true, null);
				return;
			}

			// HttpLogoutCall reads the session's AuthToken, so this call is made only after the
			// session check above.
			_authService.Logout(credentials, args => onLogoutComplete(args.Result, args.Error));
		}
	}
}
