using System;
using System.Linq;
using System.Security;
using NationalInstruments.Web.RalmeMex.Base;

namespace NationalInstruments.Web.RalmeMex.Auth
{
	/// <summary>
	/// Auth pre validator.
	/// </summary>
	public class AuthPreValidate : IServicePreValidate
	{
		private readonly IAuthService _authService;

		private readonly ServiceState _serviceState;

		private readonly bool _useCredentialProvider;

		private readonly Credentials _credentials;

		/// <summary>
		/// Instantiates a new instance of the <see cref="AuthPreValidate"/> class.
		/// </summary>
		/// <param name="authService">The authentication service to initialize with.</param>
		/// <param name="serviceState">The service state to initialize with.</param>
		public AuthPreValidate(IAuthService authService, ServiceState serviceState)
			: this(authService, serviceState, true)
		{
		}

		/// <summary>
		/// Instantiates a new instance of the <see cref="AuthPreValidate"/> class.
		/// </summary>
		/// <param name="authService">The authentication service to initialize with.</param>
		/// <param name="serviceState">The service state to initialize with.</param>
		/// <param name="credentials">The credentials to use.</param>
		public AuthPreValidate(IAuthService authService, ServiceState serviceState, Credentials credentials)
			: this(authService, serviceState, false)
		{
			_credentials = credentials;
		}

		/// <summary>
		/// Instantiates a new instance of the <see cref="AuthPreValidate"/> class.
		/// </summary>
		/// <param name="authService">The authentication service to initialize with.</param>
		/// <param name="serviceState">The service state to initialize with.</param>
		/// <param name="useCredentialProvider">use the credential provider if no credentials are available.</param>
		public AuthPreValidate(IAuthService authService, ServiceState serviceState, bool useCredentialProvider)
		{
			_authService = authService;
			_serviceState = serviceState;
			_useCredentialProvider = useCredentialProvider;
		}

		/// <summary>
		/// Pre validates the remote service. If the session is not authenticated, an attempt will be made to 
		/// authenticate it with the credentials from the <see cref="ServiceState.Credentials"/> provider.
		/// If no credentials exist, the <see cref="ServiceState.CredentialProvider"/> will be used.
		/// </summary>
		/// <param name="onComplete"></param>
		public void ValidateAsync(ValidateComplete onComplete)
		{
			// Explicit credentials take precedence; otherwise the first active credential set is
			// used, and null is possible when there are none.
			var currentCredentials = _credentials ?? _serviceState.ActiveCredentials.FirstOrDefault();
			var session = _serviceState.GetSessionOrDefault(currentCredentials);

			//don't extend the session's lifetime, so always set the rememberme to false
			LoginSettings settings = new LoginSettings();

			//if there is no current session, need to login
			if (session == null)
			{
				//Action to take if there are no credentials available.
				//Either only because there are no remembered credentials or all remembered credentials were invalid and reprompt is required
				//Error is null if there are no remembered credentials
				Action<bool, Exception> noCredentialsAction = (forceNewCredentials, loginError) =>
				{
					//if a credential provider is available, authenticate with it.
					if (_useCredentialProvider && _serviceState.CredentialProvider != null && _serviceState.CredentialProvider.CanProvideCredentials)
					{
						// forceNewCredentials is true only after remembered credentials were
						// rejected, which tells the provider to ask again instead of handing back
						// the same ones.
						_serviceState.CredentialProvider.GetCredentials(forceNewCredentials, credentials =>
						{
							//if no credentials were available, call complete
							if (credentials == null)
							{
								// No credentials from the provider counts as success only when
								// there was no earlier login error, so a rejection is still
								// reported.
								onComplete(loginError == null, loginError);
							}
							else
							{
								//if there was a session already available, not much we can do
								if (_serviceState.GetSession(credentials) == null)
								{
									_authService.Login(credentials, settings, reloginArgs =>
									{
										if (reloginArgs.Error == null)
										{
											var reloginSession = reloginArgs.Result.ToSession();
											// The session is stored under the provider's
											// credentials, not the original ones, so later lookups
											// with those credentials find it.
											_serviceState.Credentials[credentials] = reloginSession;
										}
										onComplete(reloginArgs.Error == null, reloginArgs.Error);
									});
								}
								else
								{
									onComplete(true, null);
								}
							}
						});
					}
					else
					{
						//no credentials, and no provider, return the error
						onComplete(loginError == null, loginError);
					}
				};

				// With no credentials there is nothing to log in with, so control goes straight to
				// the provider and the NotAuthenticated error is reported only if the provider
				// supplies nothing.
				if (currentCredentials == null)
				{
					//no credentials, try the credential provider
					noCredentialsAction(false, new ServiceException("No credentials available", ErrorCode.NotAuthenticated));
					return;
				}

				_authService.Login(currentCredentials, settings, args =>
				{
					//login worked, update the credentials/session
					if (args.Error == null)
					{
						var newSession = args.Result.ToSession();
						// The indexer adds or replaces the entry, so credentials without a session
						// receive the new one.
						_serviceState.Credentials[currentCredentials] = newSession; //update the credentials that worked with the new session

						onComplete(true, null);
					}
					else
					{
						//login failed, are credential not authorized
						var serviceException = args.Error as ServiceException;
						// Only authentication or authorization failures remove the credentials and
						// re-prompt; network or parse errors keep them, because they may work on a
						// later attempt.
						if (serviceException != null && (serviceException.ErrorCode == ErrorCode.NotAuthenticated || serviceException.ErrorCode == ErrorCode.NotAuthorized))
						{
							// The rejected credentials are removed before the provider is asked,
							// so FirstOrDefault does not pick them again on the next validation.
							_serviceState.Credentials.Remove(currentCredentials); //remove the bad credentials
							noCredentialsAction(true, serviceException);
						}
						else
						{
							//some unknown error happened, call onComplete with error
							onComplete(false, args.Error);
						}
					}
				});
			}
			else
			{
				//nothing to do if there is already a session. just reply success.
				onComplete(true, null);
			}
		}
	}
}
