/*
 * Logs an export's contract name with the assembly and full type name of the value it created, but
 * only while the core event source is enabled.
 */
using NationalInstruments.Composition;

namespace NationalInstruments.Core
{
    public static class CoreEventSourceHelpers
    {
        internal static void ExportValueCreated(FilteringExport export, object result)
        {
            // Checking IsEnabled first avoids building the type-name string when nothing is
            // listening.
            if (CoreEventSource.Log.IsEnabled())
            {
                CoreEventSource.Log.ExportValueCreated(export.Definition.ContractName, result.GetType().Assembly.GetName() + ", " + result.GetType().FullName); 
            }
        }
    }
}
