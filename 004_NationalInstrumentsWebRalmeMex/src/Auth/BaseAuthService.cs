using System;
using NationalInstruments.Web.RalmeMex.Base;
using NationalInstruments.Web.RalmeMex.Endpoints;

namespace NationalInstruments.Web.RalmeMex.Auth
{
    /// <summary>
    /// IAuthService implement using the services APIs.
    /// </summary>
    public abstract class BaseAuthService : IAuthService
    {
        private IEndpointService _endpointService;
        private ServiceState _serviceState;


        /// <summary>
        /// Returns an instance of the LoginCall.
        /// </summary>
        /// <param name="credentials">Credentials.</param>
        /// <param name="rememberMe">Whether to persist future sessions.</param>
        /// <returns>The login call.</returns>
        /// 
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login", Justification = "TODO")]
        protected abstract BaseLoginCall LoginCall(Credentials credentials, bool rememberMe);

        /// <summary>
        /// Returns an instance of the LogoutCall.
        /// </summary>
        /// <returns>The logout call.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Logout", Justification = "TODO")]
        protected abstract BaseLogoutCall LogoutCall();

        /// <summary>
        /// Gets the endpoint service.
        /// </summary>
        protected IEndpointService EndpointService
        {
            get { return _endpointService; }
        }

        /// <summary>
        /// Gets the service state
        /// </summary>
        protected ServiceState ServiceState
        {
            get { return _serviceState; }
        }


        /// <summary>
        /// Creates an instance of BaseAuthService.
        /// </summary>
        /// <param name="serviceState">State of the services.</param>
        /// <param name="endpointService">Endpoint service.</param>
        /// 
        protected BaseAuthService(ServiceState serviceState, IEndpointService endpointService)
        {
            _serviceState = serviceState;
            _endpointService = endpointService;
        }

        /// <summary>
        /// Login using the specified credentials.
        /// </summary>
        /// <param name="credentials">User credentials.</param>
        /// <param name="rememberMe">Whether to persist future sessions.</param>
        /// <param name="onComplete">The delegate to invoke when login is complete.</param>
        /// 
        public void Login(Credentials credentials, bool rememberMe, ServiceCompletedAction<SessionStatusXml> onComplete)
        {
            LoginCall(credentials, rememberMe).CallService(onComplete);
        }

        /// <summary>
        /// Logout.
        /// </summary>
        /// <param name="onComplete">The delegate to invoke when logout is complete.</param>
        /// 
        public void Logout(ServiceCompletedAction<bool> onComplete)
        {
            LogoutCall().CallService(onComplete);
        }

        /// <summary>
        /// Class that handles service calls.
        /// </summary>
        /// <typeparam name="T">Type of the call result.</typeparam>
        /// 
        protected abstract class AuthServiceCall<T> : LormeRex<T>
        {
            /// <summary>
            /// Creates an instance of AuthServiceCall.
            /// </summary>
            /// <param name="serviceState">State of the services.</param>
            /// <param name="endpointService">Endpoint service.</param>
            /// 
            protected AuthServiceCall(ServiceState serviceState, IEndpointService endpointService) :
                base(serviceState)
            {
                // Every auth call first checks the "login" endpoint, which HttpLoginCall and
                // HttpLogoutCall later read from ServiceEndpoints.
                PreValidateHandlers.Add(
                    new EndpointPreValidate("login", endpointService, serviceState));
            }
        }

        /// <summary>
        /// Class that handles login service call.
        /// </summary>
        /// 
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login", Justification = "TODO")]
        protected abstract class BaseLoginCall : AuthServiceCall<SessionStatusXml>
        {
            /// <summary>
            /// Gets or sets Credentials.
            /// </summary>
            /// 
            protected Credentials Credentials { get; set; }

            /// <summary>
            /// Gets or sets whether a persistant session is requested.
            /// </summary>
            protected bool RememberMe { get; set; }

            /// <summary>
            /// Creates an instance of BaseLoginCall.
            /// </summary>
            /// <param name="credentials">Credentials.</param>
            /// <param name="rememberMe">Whether to persist future sessions.</param>
            /// <param name="serviceState">State of the services.</param>
            /// <param name="endpointService">Endpoint service.</param>
            protected BaseLoginCall(Credentials credentials, bool rememberMe, ServiceState serviceState, IEndpointService endpointService)
                : base(serviceState, endpointService)
            {
                this.Credentials = credentials;
                RememberMe = rememberMe;
            }

            /// <summary>
            /// Calls the service.
            /// </summary>
            /// <param name="onComplete">The delegate to execute once the call has completed.</param>
            /// 
            protected override void DoService(ServiceCompletedAction<SessionStatusXml> onComplete)
            {
                IServiceRequest request = CreateRequest();
                request.GetResponseStreamAsync(delegate(System.IO.Stream stream, Exception error)
                {
                    ServiceException exception;
                    // Deserialization runs even when error is set; a transport error takes
                    // precedence over a parse error.
                    SessionStatusXml response = FenraRo.DeserializeXmlFromStream<SessionStatusXml>(stream, out exception);
                    onComplete(new ServiceCompletedArgs<SessionStatusXml>(response, error ?? exception, false, null));
                });
            }
        }

        /// <summary>
        /// Class that handles login service call.
        /// </summary>
        /// 
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Logout", Justification = "TODO")]
        protected abstract class BaseLogoutCall : AuthServiceCall<bool>
        {
            /// <summary>
            /// Creates an instance of BaseLogoutCall
            /// </summary>
            /// <param name="serviceState">State of the services.</param>
            /// <param name="endpointService">Endpoint service.</param>
            /// 
            protected BaseLogoutCall(ServiceState serviceState, IEndpointService endpointService)
                : base(serviceState, endpointService)
            {
            }

            /// <summary>
            /// Calls the service.
            /// </summary>
            /// <param name="onComplete">The delegate to execute once the call has completed.</param>
            /// 
            protected override void DoService(ServiceCompletedAction<bool> onComplete)
            {
                IServiceRequest request = CreateRequest();
                request.GetResponseStreamAsync(delegate(System.IO.Stream stream, Exception error)
                {
                    ServiceException exception;
                    FenraRo.DeserializeXmlFromStream<StatusXml>(stream, out exception);
                    // Logout success means no transport error and no parse error; the status body
                    // is parsed only to detect errors and is then discarded.
                    onComplete(new ServiceCompletedArgs<bool>(error == null && exception == null, error ?? exception, false, null));
                });
            }
        }
    }
}
