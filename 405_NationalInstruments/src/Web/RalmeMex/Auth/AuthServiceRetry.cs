using System.Linq;
using NationalInstruments.Web.RalmeMex.Base;

namespace NationalInstruments.Web.RalmeMex.Auth
{
	/// <summary>
	/// Auth retry. This class aids in re-authenticating the session if the session has expired.
	/// </summary>
	public class AuthServiceRetry<T> : AuthPreValidate, IServiceRetry<T>
	{
		private readonly ServiceState _serviceState;

		private readonly Credentials _credentials;

		/// <summary>
		/// Each instance retries at most once, so a request that keeps failing authentication
		/// cannot loop; use a new instance for each request.
		/// </summary>
		private bool _haveRetried;

		/// <summary>
		/// Instantiates a new instance of the <see cref="AuthServiceRetry{T}"/> class.
		/// </summary>
		/// <param name="authService">The authentication service to initialize with.</param>
		/// <param name="serviceState">The service state to initialize with.</param>
		public AuthServiceRetry(IAuthService authService, ServiceState serviceState)
			: this(authService, serviceState, true)
		{
		}

		/// <summary>
		/// Instantiates a new instance of the <see cref="AuthServiceRetry{T}"/> class.
		/// </summary>
		/// <param name="authService">The authentication service to initialize with.</param>
		/// <param name="serviceState">The service state to initialize with.</param>
		/// <param name="credentials">The credentials to use.</param>
		public AuthServiceRetry(IAuthService authService, ServiceState serviceState, Credentials credentials)
			: base (authService, serviceState, credentials)
		{
			_serviceState = serviceState;
			// With the bool constructors this field stays null, so ShouldRetry falls back to the
			// first active credential set.
			_credentials = credentials;
		}

		/// <summary>
		/// Instantiates a new instance of the <see cref="AuthServiceRetry{T}"/> class.
		/// </summary>
		/// <param name="authService">The authentication service to initialize with.</param>
		/// <param name="serviceState">The service state to initialize with.</param>
		/// <param name="useCredentialProvider">Use the credential provider if no credentials are available.</param>
		public AuthServiceRetry(IAuthService authService, ServiceState serviceState, bool useCredentialProvider)
			: base (authService, serviceState, useCredentialProvider)
		{
			_serviceState = serviceState;
		}

		/// <summary>
		/// Returns a value indicating whether a service request should be retried.
		/// </summary>
		/// <param name="args">The service completed args.</param>
		/// <returns>Whether the request should be retried.</returns>
		public bool ShouldRetry(ServiceCompletedArgs<T> args)
		{
			// Only NotAuthenticated triggers a retry; NotAuthorized and other errors are returned
			// to the caller as they are.
			if (!_haveRetried && 
				args.Error is ServiceException &&
				((ServiceException)args.Error).ErrorCode == ErrorCode.NotAuthenticated) //look for authentication error
			{
				var currentCredentials = _credentials ?? _serviceState.ActiveCredentials.FirstOrDefault();
				// The session is set to null, not removed, so the credentials stay stored and the
				// pre-validation step logs in again with them.
				if (currentCredentials != null && _serviceState.Credentials.ContainsKey(currentCredentials))
				{
					_serviceState.Credentials[currentCredentials] = null; //clear out session, so the authentication service will re-authenticate
				}
				// The flag is set even if no credentials were found, so a retry is still allowed
				// once.
				_haveRetried = true;
				return true;
			}
			return false;
		}
	}
}
