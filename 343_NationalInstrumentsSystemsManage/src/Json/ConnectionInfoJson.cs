/*
 * Holds a minion's connection details as read from JSON: the last connect jid and an integer state
 * code.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SystemsManagement.Json
{
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    internal class ConnectionInfoJson
    {
        public string last_connect_jid { get; set; }

        public int state { get; set; }
    }
}
