namespace NationalInstruments.LabVIEW.CoreRuntime
{
    /// <summary>
    /// An NI Auth login session as the VIs hand it on: who is logged in and with what.
    /// </summary>
    public interface INIAuthSession
    {
        /// <summary>
        /// Gets the username; null when the session holds no login.
        /// </summary>
        string Username { get; }

        /// <summary>
        /// Gets the session cookie; null when the session holds none.
        /// </summary>
        string SessionCookie { get; }

        /// <summary>
        /// Gets the names of the permissions; null when the session holds no login.
        /// </summary>
        string[] Permissions { get; }

        /// <summary>
        /// Gets a value indicating whether the session is logged in.
        /// </summary>
        bool IsLoggedIn { get; }
    }
}
