/*
 * Builds and parses debug service names of the form prefix, process name and process id joined by
 * the separator. One constructor parses a full name into its parts, and the other composes the
 * name from the parts. Equality and hashing depend only on the full ServiceName string.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using NationalInstruments.MocCommon.Components.Execution;
using NationalInstruments.Core;

namespace NationalInstruments.RemoteNativeTarget.Execution
{
    /// <summary>
    /// Debug service name for build application debug.
    /// </summary>
    /// <remarks>
    /// Format: {DebugServiceNamePrefix}/{ProcessName}/{ProcessId}
    /// For example, 'National Instruments/LabVIEW NXG/RemoteDebug/main.exe/34567'.
    /// </remarks>
    public sealed class NativeDebugServiceName : DebugServiceName
    {
        /// <summary>
        /// Strips the prefix and separator, then splits what is left into the attachable name and
        /// process id.
        /// </summary>
        public NativeDebugServiceName(string debugServiceName)
        {
            ServiceName = debugServiceName;
            (string attachableName, int processId) = ExtractDebugAttachableNameAndProcessId(GetDebugServiceNameSuffix(debugServiceName));
            DebugAttachableName = attachableName;
            ProcessId = processId;
        }

        /// <summary>
        /// Composing from parts always yields a name that the string constructor parses back to the
        /// same parts, unless the process name contains the separator.
        /// </summary>
        public NativeDebugServiceName(string debugAttachableName, int processId)
        {
            DebugAttachableName = debugAttachableName;
            ProcessId = processId;
            ServiceName = GetRemoteDebugServiceName(debugAttachableName, processId);
        }

        /// <summary>
        /// Gets the service parent under which every remote debug service is published (the names' first segment).
        /// </summary>
        internal static string ServiceParentName => DebugServiceNamePrefix;

        /// <summary>
        /// Gets the separator of a debug service name's segments.
        /// </summary>
        internal static char ServiceNameSeparator => ProcessNameAndPidSeparator;

        public override string ServiceName { get; }
        public override string DebugAttachableName { get; }
        public override int ProcessId { get; }

        private static (string DebugAttachableName, int ProcessId) ExtractDebugAttachableNameAndProcessId(string serviceNameSuffix)
        {
            // For the suffix 'main.exe/34567' this yields 'main.exe' and 34567; a name holding the
            // separator splits into more than two parts and fails the assert.
            var splittedDebugService = serviceNameSuffix.Split(ProcessNameAndPidSeparator);
            Log.Assert(4012056518, splittedDebugService.Length == 2, "The debug service name should end in \"ProcessName" + ProcessNameAndPidSeparator + "ProcessID\".");
            return (splittedDebugService[0], GetProcessID(splittedDebugService[1]));
        }

        private static int GetProcessID(string processIDFromServiceName)
        {
            // A failed parse leaves the out value at 0, so a non-numeric id yields process id 0
            // rather than an exception.
            int.TryParse(processIDFromServiceName,
                NumberStyles.Integer,
                CultureInfo.InvariantCulture,
                out var processId);

            return processId;
        }

        private static string GetDebugServiceNameSuffix(string serviceName)
        {
            var prefix = DebugServiceNamePrefix + ProcessNameAndPidSeparator;
            // The one-argument IndexOf compares using the current culture, and Substring below
            // assumes the prefix sits at the start whatever the assert reports.
            var prefixIndex = serviceName.IndexOf(prefix);
            Log.Assert(2517481002, prefixIndex == 0, "The " + prefix + " should be present in the debugServiceName.");
            return serviceName.Substring(prefix.Length);
        }

        private static string GetRemoteDebugServiceName(string processFileName, int processId) =>
            $"{DebugServiceNamePrefix}{ProcessNameAndPidSeparator}{processFileName}{ProcessNameAndPidSeparator}{processId}";

        /// <summary>
        /// Two instances are equal when their full service names match exactly; any other type is
        /// never equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is NativeDebugServiceName nativeDebugService)
            {
                return Equals(nativeDebugService);
            }

            return false;
        }

        private bool Equals(NativeDebugServiceName other)
        {
            return ServiceName == other.ServiceName;
        }

        public override int GetHashCode()
        {
            return ServiceName.GetHashCode();
        }
    }
}
