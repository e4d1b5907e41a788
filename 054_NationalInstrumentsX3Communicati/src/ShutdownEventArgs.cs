using System;
using NationalInstruments.X3.ClientInterfaces;

namespace NationalInstruments.X3.Communication.SocketServer
{
    /// <summary>
    /// provides some arguments when the client requests app shutdown
    /// </summary>
    public class ShutdownEventArgs : EventArgs
    {
        /// <summary>
        /// the request for how the app should shutdown
        /// </summary>
        public AppShutdownRequest AppShutdownRequest { get; set; }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="appShutdownRequest">the request for how the app should shutdown</param>
        public ShutdownEventArgs(AppShutdownRequest appShutdownRequest)
        {
            // The request is kept as given and may be replaced later, since the property has a
            // public setter.
            AppShutdownRequest = appShutdownRequest;
        }
    }
}
