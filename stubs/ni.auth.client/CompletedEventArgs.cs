// Stand-in for ni.auth.client, the maker's sign-in client (a sign-in service, not rebuilt here):
// the results of a login and a logout, with the HTTP status the service answered.
using System;
using System.ComponentModel;
using System.Net;

namespace ni.auth.client
{
    /// <summary>
    /// The result of <see cref="NIAuthenticator.LoginAsync"/>.
    /// </summary>
    public class LoginCompletedEventArgs : AsyncCompletedEventArgs
    {
        public LoginCompletedEventArgs(HttpStatusCode code, Exception error, object userState = null)
            : base(error, false, userState)
        {
            Code = code;
        }

        public HttpStatusCode Code { get; private set; }
    }

    /// <summary>
    /// The result of <see cref="NIAuthenticator.LogoutAsync"/>.
    /// </summary>
    public class LogoutCompletedEventArgs : AsyncCompletedEventArgs
    {
        public LogoutCompletedEventArgs(HttpStatusCode code, Exception error, object userState = null)
            : base(error, false, userState)
        {
            Code = code;
        }

        public HttpStatusCode Code { get; private set; }
    }
}
