/*
 * Mirrors a job record from JSON: its ids, the called function, an integer state, string
 * timestamps, its configuration and its result.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SystemsManagement.Json
{
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    internal class JobJson
    {
        public string id { get; set; }

        public string jid { get; set; }

        public object fun { get; set; }

        public int state { get; set; }

        /// <summary>
        /// Timestamps stay as the strings received; parsing them is left to callers.
        /// </summary>
        public string last_updated_timestamp { get; set; }

        public string created_timestamp { get; set; }

        public JobConfJson conf { get; set; }

        public JobResultJson result { get; set; }
    }
}
