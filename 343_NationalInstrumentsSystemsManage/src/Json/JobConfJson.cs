/*
 * Carries a job's configuration as read from JSON: positional args, the user, and kwargs holding
 * job metadata.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SystemsManagement.Json
{
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    internal class JobConfJson
    {
        public object[] arg { get; set; }

        public string user { get; set; }

        public KwargsJson kwargs { get; set; }
    }
}
