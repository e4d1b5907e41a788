/*
 * Keeps a process-wide registry of the TcpConnection objects created here, so they can be counted
 * and all closed at once. Create builds each connection through TcpConnection.Create and adds it
 * under the set's lock. TcpConnection.Dispose calls ConnectionClosing to take itself out again.
 * CloseAllConnections empties the set first and then disposes each connection.
 */
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager
{
    internal static class TcpConnectionManager
    {
        private static readonly HashSet<TcpConnection> _connections = new HashSet<TcpConnection>();
        
        public static IConnection Create(string host, int portInHostByteOrder, OnConnectionStateChangedDelegate onConnectionStateChanged, object token)
        {
            return Create(new [] { host }, portInHostByteOrder, onConnectionStateChanged, token);
        }
        public static IConnection Create(IEnumerable<string> possibleAddressesForHost, int portInHostByteOrder, OnConnectionStateChangedDelegate onConnectionStateChanged, object token)
        {
            lock(_connections)
            {
                // If the address list is empty, TcpConnection.Create throws before anything is
                // added, so a failed create leaves the set unchanged; the new connection is not
                // opened yet, and the caller must call OpenConnection.
                var newEntry = TcpConnection.Create(possibleAddressesForHost, portInHostByteOrder, onConnectionStateChanged, token);
                _connections.Add(newEntry);
                return newEntry;
            }
        }

        /// <summary>
        /// Counts connections created here and not yet disposed, whatever their state, so a
        /// Disconnected but undisposed connection still counts.
        /// </summary>
        public static int NumberOfActiveConnections 
        {
            get 
            {
                lock(_connections)
                {
                    return _connections.Count;
                }
            }
        }

        internal static void ConnectionClosing(TcpConnection conn)
        {
            lock(_connections)
            {
                _connections.Remove(conn);
            }
        }

        public static void CloseAllConnections()
        {
            TcpConnection[] closeThese;
            lock(_connections)
            {
                closeThese = _connections.ToArray();
                // The set is cleared before disposing. Dispose runs outside the lock because it
                // fires state-change callbacks, and its own ConnectionClosing call then finds
                // nothing to remove.
                _connections.Clear();
            }

            foreach(var con in closeThese)
            {
                con.Dispose();
            }
        }
    }
}
