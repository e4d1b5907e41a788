// Stand-in for ni.auth.client, the maker's sign-in client (a sign-in service, not rebuilt here).
// It holds only the members the tree calls. Nothing signs in through it, so Instance, the
// authenticator of the signed-in session, is always null and callers take their unauthenticated path.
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

        public Uri Host { get; private set; }

        public string Username { get; private set; }

        public string Password { get; private set; }

        public IEnumerable<Permission> Permissions { get; private set; }

        /// <summary>
        /// A request to the given address; this stand-in attaches no session to it.
        /// </summary>
        public WebRequest CreateWebRequest(Uri uri)
        {
            return WebRequest.Create(uri);
        }
    }
}
