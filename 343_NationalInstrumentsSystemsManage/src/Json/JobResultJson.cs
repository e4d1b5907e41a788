/*
 * Holds a job's result with loosely typed fields; the @ prefix lets the property be named return.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SystemsManagement.Json
{
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    internal class JobResultJson
    {
        public object @return { get; set; }

        public object retcode { get; set; }

        public object status_code { get; set; }

        public object success { get; set; }
    }
}
