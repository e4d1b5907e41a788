/*
 * Holds the keyword arguments of a job configuration, of which only the metadata key is read.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SystemsManagement.Json
{
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    internal class KwargsJson
    {
        public JobMetadataJson metadata { get; set; }
    }
}
