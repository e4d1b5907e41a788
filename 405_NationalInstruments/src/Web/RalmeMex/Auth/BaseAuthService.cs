using System;
using System.IO;
using NationalInstruments.Web.RalmeMex.Base;
using NationalInstruments.Web.RalmeMex.Endpoints;

namespace NationalInstruments.Web.RalmeMex.Auth
{
	/// <summary>
	/// Provides an abstract base class for an authentication service.
	/// </summary>
	public abstract class BaseAuthService : IAuthService
	{
		private readonly IEndpointService _endpointService;

		private readonly ServiceState _serviceState;

		/// <summary>
		/// Gets the endpoint service.
		/// </summary>
		protected IEndpointService EndpointService
		{
			get { return _endpointService; }
		}

		/// <summary>
		/// Gets the service state.
		/// </summary>
		protected ServiceState ServiceState
		{
			get { return _serviceState; }
		}

		/// <summary>
		/// Instantiates a new instance of the <see cref="BaseAuthService"/> class.
		/// </summary>
		/// <param name="serviceState">The service state to initialize with.</param>
		/// <param name="endpointService">The endpoint service.</param>
		protected BaseAuthService(ServiceState serviceState, IEndpointService endpointService)
		{
			_serviceState = serviceState;
			_endpointService = endpointService;
		}

		/// <summary>
		/// Logs in.
		/// </summary>
		/// <param name="credentials">The credentials.</param>
		/// <param name="settings">Settings for logging in</param>
		/// <param name="onComplete">The action performed when the service completes.</param>
		public void Login(Credentials credentials, LoginSettings settings, ServiceCompletedAction<SessionStatusXml> onComplete)
		{
			// A new call object is created for every login, so calls never share state.
			LoginCall(credentials, settings).CallService(onComplete);
		}

		/// <summary>
		/// Logs out.
		/// </summary>
		/// <param name="credentials">The credentials.</param>
		/// <param name="onComplete">The action performed when the service completes.</param>
		public void Logout(Credentials credentials, ServiceCompletedAction<bool> onComplete)
		{
			LogoutCall(credentials).CallService(onComplete);
		}

		/// <summary>
		/// Creates the login call.
		/// </summary>
		/// <param name="credentials">The credentials.</param>
		/// <param name="settings">The login settings</param>
		/// <returns>An <see cref="AuthServiceCall{T}"/> instance for this request.</returns>
		protected abstract BaseLoginCall LoginCall(Credentials credentials, LoginSettings settings);

		/// <summary>
		/// Creates the logout call.
		/// </summary>
		/// <param name="credentials">The credentials.</param>
		/// <returns>An <see cref="AuthServiceCall{T}"/> instance for this request.</returns>
		protected abstract BaseLogoutCall LogoutCall(Credentials credentials);

		/// <summary>
		/// An authentication service call.
		/// </summary>
		/// <typeparam name="T">The return type to expect.</typeparam>
		protected abstract class AuthServiceCall<T> : LormeRex<T>
		{
			/// <summary>
			/// Instantiates a new instance of the <see cref="AuthServiceCall{T}"/> class.
			/// </summary>
			/// <param name="credentials">The credentials to initialize with.</param>
			/// <param name="serviceState">The service state to initialize with.</param>
			/// <param name="endpointService">The endpoint service.</param>
			protected AuthServiceCall(Credentials credentials, ServiceState serviceState, IEndpointService endpointService)
				: base(serviceState, credentials)
			{
				// Every auth call first resolves the "login" endpoint, because CreateRequest reads
				// ServiceState.ServiceEndpoints["login"] and needs it to be present.
				PreValidateHandlers.Add(
					new EndpointPreValidate("login", endpointService, serviceState));
			}
		}

		/// <summary>
		/// An login service call.
		/// </summary>
		protected abstract class BaseLoginCall : AuthServiceCall<SessionStatusXml>
		{
			/// <summary>
			/// Gets or sets the login settings.
			/// </summary>
			protected LoginSettings Settings { get; set; }

			/// <summary>
			/// Instantiates a new instance of the <see cref="BaseLoginCall"/> class.
			/// </summary>
			/// <param name="credentials">The credentials to initialize with.</param>
			/// <param name="settings">The login settings</param>
			/// <param name="serviceState">The service state to initialize with.</param>
			/// <param name="endpointService">The endpoint service.</param>
			protected BaseLoginCall(Credentials credentials, LoginSettings settings, ServiceState serviceState, IEndpointService endpointService)
				: base(credentials, serviceState, endpointService)
			{
				Settings = settings;
			}

			/// <summary>
			/// Does this service request.
			/// </summary>
			/// <param name="onComplete">Invoked on service complete.</param>
			protected override void DoService(ServiceCompletedAction<SessionStatusXml> onComplete)
			{
				// The stream may be null on a transport error; the transport error takes
				// precedence over any deserialization error when both occur.
				CreateRequest().GetResponseStreamAsync(delegate(Stream stream, Exception error)
				{
					ServiceException sessionError;
					var result = stream.DeserializeXmlFromStream<SessionStatusXml>(out sessionError);
					// Result can be non-null even when error is set; callers must check Error
					// before calling ToSession.
					onComplete(new ServiceCompletedArgs<SessionStatusXml>(result, (error ?? sessionError)));
				});
			}
		}

		/// <summary>
		/// An logout service call.
		/// </summary>
		protected abstract class BaseLogoutCall : AuthServiceCall<bool>
		{
			/// <summary>
			/// Instantiates a new instance of the <see cref="BaseLogoutCall"/> class.
			/// </summary>
			/// <param name="credentials">The credentials to initialize with.</param>
			/// <param name="serviceState">The service state to initialize with.</param>
			/// <param name="endpointService">The endpoint service.</param>
			protected BaseLogoutCall(Credentials credentials, ServiceState serviceState, IEndpointService endpointService)
				: base(credentials, serviceState, endpointService)
			{
			}

			/// <summary>
			/// Does this service request.
			/// </summary>
			/// <param name="onComplete">Invoked on service complete.</param>
			protected override void DoService(ServiceCompletedAction<bool> onComplete)
			{
				CreateRequest().GetResponseStreamAsync(delegate(Stream stream, Exception error)
				{
					ServiceException deserializationError;
					// The body is parsed only to detect a service error; the StatusXml content
					// itself is discarded.
					stream.DeserializeXmlFromStream<StatusXml>(out deserializationError);
					// True only when both the transport and the parse succeed; the error passed on
					// follows the same order as for login.
					onComplete(new ServiceCompletedArgs<bool>((error == null && deserializationError == null), error ?? deserializationError));
				});
			}
		}
	}
}
