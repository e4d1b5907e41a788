/*
 * Wraps the sysapi JSON: data holds an array of property bags, each with its property entries.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SystemsManagement.Json
{
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    internal class SmsPropertyBagCollectionJson
    {
        public SmsPropertyBagJson[] data { get; set; }
    }
}
