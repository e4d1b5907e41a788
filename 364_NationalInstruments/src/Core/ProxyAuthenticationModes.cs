using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Describes the mode to use for authentication of proxy requests.
    /// </summary>
    [Flags]
    public enum ProxyAuthenticationModes : int
    {
        /// <summary>
        /// No proxy authentication is provided.
        /// </summary>
        None = 0x0,

        /// <summary>
        /// Copy authentication credentials from a security-enabled HTTP request in the
        /// cache and provide those credentials to the proxy server.
        /// </summary>
        MemoryCache = 0x1,

        /// <summary>
        /// Copy authentication credentials from a security-enabled HTTP request in the
        /// cache of the Internet Explorer and provide those credentials to the proxy server.
        /// </summary>
        SystemCache = 0x2,

        /// <summary>
        /// Copy authentication credentials provided by the user in the Internet Control Panel
        /// and provide those credentials to the proxy server.
        /// </summary>
        User = 0x4,

        /// <summary>
        /// The credentials given last were refused: they are not given again.
        /// </summary>
        Back = 0x8
    }
}
