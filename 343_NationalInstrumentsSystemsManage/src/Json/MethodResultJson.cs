/*
 * Holds a method call's integer status code, negative when fatal per Utilities.IsFatal, and its
 * loosely typed result.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SystemsManagement.Json
{
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    internal class MethodResultJson
    {
        public int status_code { get; set; }

        public object result { get; set; }
    }
}
