using System;
using NationalInstruments.Web.RalmeMex.Base;

namespace NationalInstruments.Web.RalmeMex.Auth
{
    //--- Handler for Retries - Auth
    /// <summary>
    /// Retry handler to retry authentication.
    /// </summary>
    /// <typeparam name="T">Type of the call result.</typeparam>
    /// 
    public class AuthServiceRetry<T> : AuthPreValidate, IServiceRetry<T>
    {
        private ServiceState _serviceState;
        private bool _haveRetried;

        /// <summary>
        /// Creates an instance of AuthServiceRetry.
        /// </summary>
        /// <param name="authService">Authentication service.</param>
        /// <param name="serviceState">State of the services.</param>
        /// 
        public AuthServiceRetry(IAuthService authService, ServiceState serviceState)
            :this(authService, serviceState, true)
        {
        }


        /// <summary>
        /// Creates an instance of AuthServiceRetry.
        /// </summary>
        /// <param name="authService">Authentication service.</param>
        /// <param name="serviceState">State of the services.</param>
        /// <param name="useCredentialProvider">Indicates whether to use a CredentialProvider if provided
        /// in command </param>
        /// 
        public AuthServiceRetry(IAuthService authService, ServiceState serviceState, bool useCredentialProvider)
            : base(authService, serviceState, useCredentialProvider)
        {
            _serviceState = serviceState;
        }

        /// <summary>
        /// Handles retrying the call.
        /// </summary>
        /// <param name="args">The service completed arguments.</param>
        /// <returns>Whether the call should be retried.</returns>
        /// 
        public bool ShouldRetry(ServiceCompletedArgs<T> args)
        {
            // Retries at most once per instance, and only for NotAuthenticated; NotAuthorized is
            // not retried. The flag is never reset, so a shared instance allows a single retry
            // over its lifetime.
            if (!_haveRetried && args.Error is ServiceException &&
            ((ServiceException)args.Error).ErrorCode == ErrorCode.NotAuthenticated)
            {
                // The base ValidateAsync logs in again only when Session is null, so clearing it
                // forces a new login on the retry.
                this._serviceState.Session = null; // Clear existing session, so that a new login occurs.
                _haveRetried = true;
                return true;
            }

            return false;
        }
    }
}
