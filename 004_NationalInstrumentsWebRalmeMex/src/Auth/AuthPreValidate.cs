using System;
using NationalInstruments.Web.RalmeMex.Base;

namespace NationalInstruments.Web.RalmeMex.Auth
{
    //----------------------------------------------------------------------
    // Pre-validate handler for authentication
    //----------------------------------------------------------------------

    /// <summary>
    /// Class that handles validation of authentication.
    /// </summary>
    /// 
    public class AuthPreValidate : IServicePreValidate
    {
        private IAuthService _authService;
        private ServiceState _serviceState;
        private bool _useCredentialProvider;

        /// <summary>
        /// Creates an instance of AuthPreValidate.
        /// </summary>
        /// <param name="authService">Authentication service.</param>
        /// <param name="serviceState">State of the services.</param>
        /// 
        public AuthPreValidate(IAuthService authService, ServiceState serviceState)
            :this(authService, serviceState, true)
        {
        }

        /// <summary>
        /// Creates an instance of AuthPreValidate.
        /// </summary>
        /// <param name="authService">Authentication service.</param>
        /// <param name="serviceState">State of the services.</param>
        /// <param name="useCredentialProvider">Indicates whether to use a CredentialProvider if provided
        /// in command 
        /// </param>
        /// 
        public AuthPreValidate(IAuthService authService, ServiceState serviceState, 
            bool useCredentialProvider)
        {
            _authService = authService;
            _serviceState = serviceState;
            _useCredentialProvider = useCredentialProvider;
        }

        /// <summary>
        /// Validates authentication.
        /// </summary>
        /// <param name="onComplete">The delegate to invoke once validation is complete.
        /// </param>
        /// 
        public void ValidateAsync(ValidateComplete onComplete)
        {
            // With no session, a login with the stored credentials is attempted first; an existing
            // session is accepted without any server check.
            if (_serviceState.Session == null)
            {
                // Fallback used when stored credentials are missing or rejected.
                // forceNewCredentials is true only after a rejection, so the provider knows the
                // cached credentials failed. loginError is reported if the provider cannot help or
                // the user cancels.
                Action<bool, Exception> noCredentialsAction = delegate(bool forceNewCredentials, Exception loginError)
                {
                    if (_useCredentialProvider &&
                        _serviceState.CredentialProvider != null && _serviceState.CredentialProvider.CanProvideCredentials)
                    {
                        this._serviceState.CredentialProvider.GetCredentials(
                           forceNewCredentials,
                            delegate(Credentials credentials)
                            {
                                if (credentials != null)
                                {
                                    // This means that the session already has been authenticated, do nothing.
                                    if (this._serviceState.Session != null && this._serviceState.Credentials != null)
                                    {
                                        onComplete(true, null);
                                        return;
                                    }

                                    // This means that the session could not be authenticated at first, but retrying works.
                                    this._authService.Login(credentials, false, delegate(ServiceCompletedArgs<SessionStatusXml> reloginArgs)
                                    {
                                        if (reloginArgs.Error == null)
                                        {
                                            UserDetails userDetails = UserDetails.Default;
                                            if (reloginArgs.Result.UserDetails != null)
                                            {
                                                userDetails = new UserDetails(reloginArgs.Result.UserDetails.Username);
                                            }
                                            this._serviceState.Session =
                                                new Session(reloginArgs.Result.AuthToken, reloginArgs.Result.Secret, userDetails);
                                            // Credentials are stored only after a successful
                                            // login, so rejected ones are never kept for the next
                                            // call.
                                            this._serviceState.Credentials = credentials;
                                        }

                                        // Success is inferred from the absence of an error; the
                                        // Error is passed through unchanged.
                                        onComplete(reloginArgs.Error == null, reloginArgs.Error);
                                    });
                                }
                                else
                                {
                                    // This means that the user cancled retrying, return original login error.
                                    onComplete(loginError == null, loginError);
                                }
                            });
                    }
                    else
                    {
                        // This means that there is no credentialProvider, return original login error.
                        onComplete(loginError == null, loginError);
                    }
                };

                // Reported as NotAuthenticated so the provider path runs with forceNewCredentials
                // false, since nothing has been rejected yet.
                if (_serviceState.Credentials == null)
                {
                    noCredentialsAction(false, new ServiceException("No credentials available",
                        ErrorCode.NotAuthenticated));
                    return;
                }

                // Session not setup, so do a check.
                this._authService.Login(_serviceState.Credentials, false, delegate(ServiceCompletedArgs<SessionStatusXml> args)
                {
                    if (args.Error == null)
                    {
                        UserDetails userDetails = UserDetails.Default;
                        if (args.Result.UserDetails != null)
                        {
                            userDetails = new UserDetails(args.Result.UserDetails.Username);
                        }
                        // Credentials are left as they were, since they just worked.
                        this._serviceState.Session = new Session(args.Result.AuthToken, args.Result.Secret, userDetails);
                        onComplete(true, null);
                    }
                    else
                    {
                        ServiceException svcException = args.Error as ServiceException;
                        // Only auth failures clear the credentials and ask the provider; network
                        // or other errors go straight back to the caller, so the credentials
                        // survive a transient fault.
                        if (svcException != null &&
                            (svcException.ErrorCode == ErrorCode.NotAuthenticated ||
                            svcException.ErrorCode == ErrorCode.NotAuthorized ||
                            svcException.ErrorCode == ErrorCode.InvalidUserNameOrPassword ||
                            svcException.ErrorCode == ErrorCode.ExpiredSession))
                        {
                            // Session could not be established with current credentials.
                            // Clear them as they can't be used for authentication.
                            this._serviceState.Credentials = null;
                            noCredentialsAction(true, svcException);
                        }
                        else
                        {
                            onComplete(false, args.Error);
                        }
                    }
                });
            }
            else
            {
                onComplete(true, null);
            }
        }
    }
}
