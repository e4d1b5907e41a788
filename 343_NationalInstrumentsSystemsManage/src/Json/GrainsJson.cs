/*
 * Wraps grains JSON; its data key holds a string-keyed map of arbitrary deserialized values.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SystemsManagement.Json
{
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    internal class GrainsJson
    {
        public Dictionary<string, object> data { get; set; }
    }
}
