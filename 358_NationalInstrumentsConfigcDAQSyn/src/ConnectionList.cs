/*
 * Parses a comma-separated terminal string into connections and compares or searches lists of
 * them, using Connection.AreConnectionsEqual so direction does not matter.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.Config.cDAQSync
{
    public class ConnectionList : List<Connection>
    {
        /// <summary>
        /// Terminals are paired in order, and integer division ignores an odd trailing terminal.
        /// Example: "A/port0, B/port1, C/port0" yields one connection A–B, and an empty string
        /// yields an empty list.
        /// </summary>
        public static ConnectionList GetConnectionList(string connectionString)
        {
            var terminals = connectionString.Split(',');
            var connections = new ConnectionList();

            for (var i = 0; i < (terminals.Length)/2; ++i)
            {
                var connection = new Connection(terminals[i*2].Trim(), terminals[(i*2) + 1].Trim());
                connections.Add(connection);
            }
            return connections;
        }

        /// <summary>
        /// The connections that a job's result set holds under the given key.
        /// </summary>
        public static ConnectionList GetConnectionListForKey(DAQResultSet results, DAQResultSet.DAQKey key)
        {
            return GetConnectionList(results.getStringForKey(key));
        }
        
		/// <summary>
		/// Lists are equal when the counts match and every connection of the first list has a
		/// direction-insensitive match in the second; the inner loop stops at the first match.
		/// </summary>
		public static bool AreConnectionListsEqual(ConnectionList connectionList1, ConnectionList connectionList2)
		{
			if (connectionList1.Count == connectionList2.Count)
			{
			    var connectionsMatched = new ConnectionList();
				foreach (Connection item1 in connectionList1)
				{
					foreach (Connection item2 in connectionList2)
					{
		                if (Connection.AreConnectionsEqual(item1, item2))
		                {
		                    connectionsMatched.Add(item1);
		                    break;
		                }
                    }
                }
				if (connectionList1.Count == connectionsMatched.Count)
				{
					return true;
				}
			}
			return false;
		}
		
		public bool DoesConnectionExist(Connection connection)
		{
			foreach (Connection item in this)
			{
				if (Connection.AreConnectionsEqual(item, connection))
					return true;
			}
			return false;
		}
		
		/// <summary>
		/// Returns the first stored connection equal to the argument in either direction, or null.
		/// </summary>
		public Connection GetConnection(Connection connection)
		{
			foreach (Connection item in this)
			{
				if (Connection.AreConnectionsEqual(item, connection))
					return item;
			}
			return null;
		}

        public ConnectionList()
        { }

        /// <summary>
        /// Copies the references, so the new list can be cleared without emptying the source list.
        /// </summary>
        public ConnectionList(List<Connection> connections)
        {
            foreach (var connection in connections)
            {
                Add(connection);
            }
        }
    }
}
