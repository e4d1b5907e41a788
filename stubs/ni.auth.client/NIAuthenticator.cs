// Stand-in for ni.auth.client, the maker's sign-in client (a sign-in service, not rebuilt here).
// It holds only the members the tree calls. Nothing signs in through it, so Instance, the
// authenticator of the signed-in session, is always null and callers take their unauthenticated path;
// a login through an authenticator of one's own is refused (HTTP 401), as no sign-in service is reached.
using System;
using System.Collections.Generic;
using System.Net;

namespace ni.auth.client
{
    /// <summary>
    /// A permission granted to the signed-in user.
    /// </summary>
    public class Permission
    {
        public string Name { get; private set; }
    }

    /// <summary>
    /// The sign-in session with a host.
    /// </summary>
    public class NIAuthenticator
    {
        private static NIAuthenticator _instance;

        private NIAuthenticator()
        {
            Permissions = new List<Permission>();
        }

        /// <summary>
        /// The authenticator of the signed-in session; null while no one is signed in.
        /// </summary>
        public static NIAuthenticator Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// An authenticator for logins to the given host.
        /// </summary>
        public NIAuthenticator(Uri host)
            : this()
        {
            Host = host;
        }

        public event EventHandler<LoginCompletedEventArgs> LoginCompleted;

        public event EventHandler<LogoutCompletedEventArgs> LogoutCompleted;

        public Uri Host { get; private set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public IEnumerable<Permission> Permissions { get; private set; }

        public bool LoggedIn { get; private set; }

        /// <summary>
        /// The cookie of the logged-in session; null, as no one logs in.
        /// </summary>
        public Cookie SessionCookie { get; private set; }

        /// <summary>
        /// Logs in with Username and Password and raises LoginCompleted with the given user state.
        /// No sign-in service stands behind this stand-in, so the login is refused.
        /// </summary>
        public void LoginAsync(object userState)
        {
            var handler = LoginCompleted;
            if (handler != null)
            {
                handler(this, new LoginCompletedEventArgs(HttpStatusCode.Unauthorized, null, userState));
            }
        }

        /// <summary>
        /// Ends the login and raises LogoutCompleted with the given user state.
        /// </summary>
        public void LogoutAsync(object userState)
        {
            var handler = LogoutCompleted;
            if (handler != null)
            {
                handler(this, new LogoutCompletedEventArgs(HttpStatusCode.OK, null, userState));
            }
        }

        /// <summary>
        /// A request to the given address; this stand-in attaches no session to it.
        /// </summary>
        public WebRequest CreateWebRequest(Uri uri)
        {
            return WebRequest.Create(uri);
        }
    }
}
