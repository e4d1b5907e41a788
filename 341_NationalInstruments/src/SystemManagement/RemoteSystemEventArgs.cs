using System;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Represents the event data for events dealing with remote systems.
    /// </summary>
    public class RemoteSystemEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteSystemEventArgs"/>
        /// class to the given remote system.
        /// </summary>
        /// <param name="system">
        /// The <see cref="IRemoteSystem"/> object to wrap.
        /// </param>
        public RemoteSystemEventArgs(IRemoteSystem system)
        {
            // The value is stored as given; no null check is made, so handlers may receive a null
            // System.
            System = system;
        }

        /// <summary>
        /// Gets the remote system of the event argument.
        /// </summary>
        public IRemoteSystem System { get; }
    }
}
