/*
 * Mirrors a minion record from JSON: its id, grains, packages, connection info and property bags,
 * each in its own wrapper type, plus string timestamps.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SystemsManagement.Json
{
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    internal class MinionJson
    {
        public string id { get; set; }

        public GrainsJson grains { get; set; }

        public PackagesJson packages { get; set; }

        public ConnectionInfoJson connected { get; set; }

        public SmsPropertyBagCollectionJson sysapi { get; set; }

        public string last_updated_timestamp { get; set; }

        public string created_timestamp { get; set; }
    }
}
