using System;
using System.Linq;
using ni.auth.client;
using NationalInstruments.LabVIEW.ExecutionFramework;
using System.Threading;
using System.Net;

namespace NationalInstruments.LabVIEW.CoreRuntime
{
    /// <summary>
    /// Runtime NI Authenticator login session implementation for consumption
    /// by execution framework operation context.
    /// </summary>
    public class NIAuthSession : INIAuthSession, INIAuthSessionOperations, IDisposable
    {
        #region Private Fields

        /// <summary>
        /// Disposed Flag
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// NI Authenticator Instance
        /// </summary>
        private NIAuthenticator _niAuthenticator;

        /// <summary>
        /// Auto Reset Event Used To Control NI Authenticator Events
        /// </summary>
        private AutoResetEvent _niAuthenticatorLock;

        /// <summary>
        /// Manual Reset Event Used to Signal Login CompletedEvent
        /// </summary>
        private ManualResetEvent _waitForNiAuthenticator;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the host uri.
        /// </summary>
        public Uri HostUri
        {
            get { return _niAuthenticator != null ? _niAuthenticator.Host : null; }
        }

        /// <summary>
        /// Gets the username.
        /// </summary>
        public string Username
        {
            get { return _niAuthenticator != null ? _niAuthenticator.Username : null; }
        }

        /// <summary>
        /// Gets the session cookie.
        /// </summary>
        public string SessionCookie
        {
            // The cookie is returned as its string form, and is null when no authenticator exists
            // or it holds no cookie.
            get { return (_niAuthenticator != null && _niAuthenticator.SessionCookie != null) ? _niAuthenticator.SessionCookie.ToString() : null; }
        }

        /// <summary>
        /// Gets the names of the permissions.
        /// </summary>
        public string[] Permissions
        {
            // Only the permission names are copied into a new array, so changing the array has no
            // effect on the authenticator.
            get { return _niAuthenticator != null && _niAuthenticator.Permissions != null ? _niAuthenticator.Permissions.Select(p => p.Name).ToArray() : null; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is logged in the host
        /// </summary>
        public bool IsLoggedIn
        {
            get { return _niAuthenticator != null && _niAuthenticator.LoggedIn; }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the NIAuthSession class.
        /// </summary>
        /// <param name="hostUri">The host URI on which NI Authenticator is present.</param>
        public NIAuthSession(Uri hostUri)
        {
            CreateNIAuthenticator(hostUri);

            // The lock starts signalled so the first Login or Logout can enter. Being auto-reset,
            // it lets one caller in at a time until that caller sets it again.
            _niAuthenticatorLock = new AutoResetEvent(true);
            // The completion event starts unsignalled, and each operation resets it before
            // starting its asynchronous call.
            _waitForNiAuthenticator = new ManualResetEvent(false);
        }

        /// <summary>
        /// Create a NIAuthenticator.
        /// </summary>
        /// <param name="hostUri">The host URI.</param>
        private void CreateNIAuthenticator(Uri hostUri)
        {
            _niAuthenticator = new NIAuthenticator(hostUri);
            _niAuthenticator.LoginCompleted += NIAuthenticator_LoginCompleted;
            _niAuthenticator.LogoutCompleted += NIAuthenticator_LogoutCompleted;
        }

        /// <summary>
        /// Disposes/destroys an NIAuthenticator.
        /// </summary>
        private void DisposeNIAuthenticator()
        {
            _niAuthenticator.LoginCompleted -= NIAuthenticator_LoginCompleted;
            _niAuthenticator.LogoutCompleted -= NIAuthenticator_LogoutCompleted;
            _niAuthenticator = null;
        }
        #endregion

        #region INIAuthSessionOperations Members

        /// <summary>
        /// Clears the session by closing and disposing internal login session instance.
        /// </summary>
        void INIAuthSessionOperations.ClearSession()
        {
            // This leaves the authenticator and both events null, so any later Login, Logout or
            // ClearSession call on this instance would dereference null.
            DisposeNIAuthenticator();
            _niAuthenticatorLock.Dispose();
            _niAuthenticatorLock = null;
            _waitForNiAuthenticator.Dispose();
            _waitForNiAuthenticator = null;
        }

        /// <summary>
        /// Login NI authenticator.
        /// </summary>
        /// <param name="runContext">The run context.</param>
        /// <param name="username">The username.</param>
        /// <param name="password">The password.</param>
        /// <param name="forceRelogin">if set to <c>true</c> [force relogin].</param>
        /// <returns></returns>
        LoginCompletedEventArgs INIAuthSessionOperations.Login(RunContext runContext, string username, string password, bool forceRelogin)
        {
            // Need LoginCompletedEventArgs instance to extract host uri and user token.
            // Log in method does not giving directly accessible data due to asynchronous nature of the method.
            LoginCompletedEventArgs loginCompletedEventArgs = null;

            // Wait for NIAuthenticator lock
            if (WaitHandle.WaitAny(new WaitHandle[] { _niAuthenticatorLock, runContext.AbortEvent }) == 0)
            {
                try
                {
                    // A reset is needed because the event is manual-reset and stays signalled
                    // after the previous call, so without it the wait below would return at once.
                    _waitForNiAuthenticator.Reset();

                    // Force relogin means logout before login.
                    if (forceRelogin)
                    {
                        // Current login host needs to be preserved, as a new niAuthenticator will be created before
                        // second attempt in case of relogin.
                        var host = _niAuthenticator.Host;

                        // NIAuthenticator only allow only one login instance, hence to preform explicit logout
                        // before login , a new NIAuthenticator instance is created.
                        DisposeNIAuthenticator();
                        // The new instance subscribes to both completion events again, so the
                        // handlers keep filling the user state array after a relogin.
                        CreateNIAuthenticator(host);
                    }

                    // Log in using NIAuthenticator
                    // The completion handler stores its event data in the user state array.
                    var userState = new object[1];

                    _niAuthenticator.Username = username;
                    _niAuthenticator.Password = password;

                    _niAuthenticator.LoginAsync(userState);

                    // Wait for completion or abort, at most 20 seconds.
                    WaitHandle.WaitAny(new WaitHandle[] { _waitForNiAuthenticator, runContext.AbortEvent }, 20 * 1000);

                    // The slot stays null when the wait ended by abort or by the 20 second timeout
                    // before the completion handler ran, so callers get null rather than an
                    // exception. A late completion still writes into this array, but nothing reads
                    // it any more.
                    loginCompletedEventArgs = userState[0] as LoginCompletedEventArgs;
                }
                finally
                {
                    // The password is cleared even when login throws, so it is never kept on the
                    // authenticator between calls.
                    _niAuthenticator.Password = null;
                    // The lock is released in the finally block so that an exception or an abort
                    // never leaves it held, which would block every later Login or Logout.
                    _niAuthenticatorLock.Set();
                }
            }

            // This is null if the run was aborted before the lock was acquired.
            return loginCompletedEventArgs;
        }

        /// <summary>
        /// Logout NI authenticatior.
        /// </summary>
        /// <param name="runContext">The run context.</param>
        /// <returns></returns>
        LogoutCompletedEventArgs INIAuthSessionOperations.Logout(RunContext runContext)
        {
            LogoutCompletedEventArgs logoutCompletedEventArgs = null;

            // Wait for NIAuthenticator lock
            if (WaitHandle.WaitAny(new WaitHandle[] { _niAuthenticatorLock, runContext.AbortEvent }) == 0)
            {
                try
                {
                    // Logout is skipped when nobody is logged in, and an OK result with no further
                    // data is returned instead.
                    if (_niAuthenticator.LoggedIn)
                    {
                        _waitForNiAuthenticator.Reset();
                        
                        // Logout using NIAuthenticator
                        // The completion handler stores its event data in the user state array.
                        var userState = new object[1];
                        _niAuthenticator.LogoutAsync(userState);

                        // Wait for completion or abort, at most 20 seconds.
                        WaitHandle.WaitAny(new WaitHandle[] { _waitForNiAuthenticator, runContext.AbortEvent }, 20 * 1000);
                        logoutCompletedEventArgs = userState[0] as LogoutCompletedEventArgs;
                    }
                    else
                    {
                        // no logout needed
                        logoutCompletedEventArgs = new LogoutCompletedEventArgs(
                            HttpStatusCode.OK,
                            null);
                    }
                }
                finally
                {
                    _niAuthenticatorLock.Set();
                }
            }

            // This is null when the run is aborted before the lock is taken, or when the logout
            // does not complete before the wait ends.
            return logoutCompletedEventArgs;
        }
        #endregion

        #region NI Authenticator Events

        /// <summary>
        /// Handles the LogInCompleted event of the NI  authenticator.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ni.auth.client.LoginCompletedEventArgs"/> instance containing the event data.</param>
        private void NIAuthenticator_LoginCompleted(object sender, LoginCompletedEventArgs e)
        {
            // The user state is the one-element array passed to LoginAsync, and the waiting thread
            // reads its result from slot 0.
            object[] userState = e.UserState as object[];
            if (userState != null)
            {
                userState[0] = e;
            }

            // Object will be null once the session has been cleared
            if (_waitForNiAuthenticator != null)
            {
                _waitForNiAuthenticator.Set();
            }
        }

        /// <summary>
        ///   Handles the LogOutCompleted event of NIAuthenticator.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ni.auth.client.LogoutCompletedEventArgs"/> instance containing the event data.</param>
        private void NIAuthenticator_LogoutCompleted(object sender, LogoutCompletedEventArgs e)
        {
            // The result is passed back through slot 0 of the array given to LogoutAsync, as in
            // the login handler.
            object[] userState = e.UserState as object[];
            if (userState != null)
            {
                userState[0] = e;
            }

            // Object will be null once the session has been cleared
            if (_waitForNiAuthenticator != null)
            {
                _waitForNiAuthenticator.Set();
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region  Private Methods

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> 
        /// to release both managed and unmanaged resources;
        /// <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The flag makes repeated Dispose calls do nothing after the first one.
                if (!_disposed)
                {
                    // The authenticator is dropped without removing its event handlers. A
                    // completion that arrives later checks for the null event before signalling
                    // it.
                    _niAuthenticator = null;

                    if (_niAuthenticatorLock != null)
                    {
                        _niAuthenticatorLock.Dispose();
                        _niAuthenticatorLock = null;
                    }

                    if (_waitForNiAuthenticator != null)
                    {
                        _waitForNiAuthenticator.Dispose();
                        _waitForNiAuthenticator = null;
                    }

                    _disposed = true;
                }
            }
        }
        #endregion
    }
}
