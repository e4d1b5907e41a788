/*
 * Event argument classes that carry the one remote panel connection that was added or removed.
 * Only code in this assembly can create them, and the connection is set once in the constructor.
 */
using System;

namespace NationalInstruments.PanelRuntime
{
    public class ConnectionAddedEventArgs : EventArgs
    {
        internal ConnectionAddedEventArgs(IRemotePanelConnection addedConnection)
        {
            this.AddedConnection = addedConnection;
        }

        public IRemotePanelConnection AddedConnection { get; }
    }

    public class ConnectionRemovedEventArgs : EventArgs
    {
        internal ConnectionRemovedEventArgs(IRemotePanelConnection removedConnection)
        {
            this.RemovedConnection = removedConnection;
        }

        public IRemotePanelConnection RemovedConnection { get; }
    }
}
