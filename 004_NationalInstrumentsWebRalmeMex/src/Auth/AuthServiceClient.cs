using System;
using System.Windows.Threading;
using NationalInstruments.Web.RalmeMex.Base;
using NationalInstruments.Web.RalmeMex.Endpoints;

namespace NationalInstruments.Web.RalmeMex.Auth
{
    //----------------------------------------------------------------------
    /// <summary>
    /// Service client to authentication service(s).
    /// </summary>
    public class AuthServiceClient
    {
        private IAuthService _authService;
        private ServiceState _serviceState;


        /// <summary>
        /// Creates an instance of AuthServiceClient.
        /// </summary>
        /// <param name="serviceState">State of the services.</param>
        /// 
        public AuthServiceClient(ServiceState serviceState)
            : this(serviceState, null, null)
        {
        }

        /// <summary>
        /// Creates an instance of AuthServiceClient with the specified authentication service.
        /// </summary>
        /// <param name="serviceState">State of the services.</param>
        /// <param name="authService">Authentication service.</param>
        /// <param name="endpointService">Endpoint service.</param>
        /// 
        public AuthServiceClient(ServiceState serviceState, IAuthService authService, IEndpointService endpointService)
        {
            // The endpoint service is created before the auth service because the default
            // HttpAuthService needs it.
            endpointService = endpointService ?? new HttpEndpointService(serviceState);
            _authService = authService ?? new HttpAuthService(serviceState, endpointService);
            _serviceState = serviceState;
        }

        /// <summary>
        /// Login to the services
        /// </summary>
        /// <param name="credentials">Login credentials.</param>
        /// <param name="rememberMe">Whether to persist future sessions.</param>
        /// <param name="dispatcher">The dispatcher on which onComplete is run</param>
        /// <param name="onComplete">The delegate to invoke when login is complete.</param>
        /// 
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login", Justification = "TODO")]
        public void LoginAsync(Credentials credentials, bool rememberMe, Dispatcher dispatcher, ServiceComplete<Session> onComplete)
        {
            _authService.Login(credentials, rememberMe,
                delegate(ServiceCompletedArgs<SessionStatusXml> args)
                {
                    Session session = null;
                    if (args.Error == null)
                    {
                        UserDetails userDetails = UserDetails.Default;
                        if (args.Result.UserDetails != null)
                        {
                            userDetails = new UserDetails(args.Result.UserDetails.Username);
                        }
                        // Unlike the pre-validate login, this session keeps the remember-me token,
                        // so a later logout can address it.
                        session = new Session(args.Result.AuthToken, args.Result.Secret, args.Result.RememberMeToken, userDetails);
                        _serviceState.Session = session;
                        // When the server issues a remember-me token, it replaces the password
                        // credentials. Re-login then uses the token and the password is no longer
                        // kept in state.
                        if (!string.IsNullOrEmpty(args.Result.RememberMeToken))
                        {
                            _serviceState.Credentials = Credentials.CreateFromRememberMeToken(args.Result.RememberMeToken);
                        }
                        else
                        {
                            _serviceState.Credentials = credentials;
                        }
                    }

                    if (onComplete != null)
                    {
                        // Completion runs on the response thread unless a dispatcher is given, so
                        // UI callers should pass one.
                        if (dispatcher != null)
                        {
                            dispatcher.BeginInvoke(onComplete, session, args.Error);
                        }
                        else
                        {
                            onComplete(session, args.Error);
                        }
                    }
                });
        }

        /// <summary>
        /// Logout from the services.
        /// </summary>
        /// <param name="dispatcher">The dispatcher on which onComplete is run</param>
        /// <param name="onComplete">The delegate to invoke when logout is complete.</param>
        /// 
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Logout", Justification = "TODO")]
        public void LogoutAsync(Dispatcher dispatcher, ServiceComplete<bool> onComplete)
        {
            // Session and credentials are cleared whatever the server answers, so the client
            // always ends logged out, even when logout fails.
            Action<bool, Exception> onLogoutComplete = delegate(bool success, Exception error)
            {
                _serviceState.Session = null;
                _serviceState.Credentials = null;
                if (onComplete != null)
                {
                    if (dispatcher != null)
                    {
                        dispatcher.BeginInvoke(onComplete, success, error);
                    }
                    else
                    {
                        onComplete(success, error);
                    }
                }
            };

            // With no session there is nothing to delete on the server. HttpLogoutCall would also
            // dereference the null Session when no remember-me credentials are present.
            if (_serviceState.Session == null)
            {
                onLogoutComplete(true, null);
                return;

            }

            _authService.Logout(args => onLogoutComplete(args.Result, args.Error));
        }
    }
}
