using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core.Web;
using NationalInstruments.RemoteNativeTarget.Execution;
using NationalInstruments.Restricted.RemoteNativeTarget.Design;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Execution
{
    /// <summary>
    /// The remote debug service of a built application as the HTTP service locator publishes it: the
    /// service is keyed by its debug service name and carries the port of the application's protocol
    /// (written new: the debug target's information service calls these and no part holds them).
    /// </summary>
    internal static class BuiltApplicationDebugServiceLocatorExtensions
    {
        /// <summary>
        /// Waits until the service locator lists the remote debug service.
        /// </summary>
        public static async Task WaitForRemoteDebugServiceAvailableAsync(this IHttpServiceLocator serviceLocator, string remoteDebugServiceName, CompileCancellationToken cancellationToken)
        {
            using (var translator = cancellationToken.AllocateSystemTokenTranslator())
            {
                await serviceLocator.WaitForServiceAvailableAsync(remoteDebugServiceName, translator.SystemToken);
            }
        }

        /// <summary>
        /// Gets the port the remote debug service published; a service without a port is a locator error.
        /// </summary>
        public static async Task<int> LookupRemoteDebugPortAsync(this IHttpServiceLocator serviceLocator, string remoteDebugServiceName, CompileCancellationToken cancellationToken)
        {
            uint? port;
            using (var translator = cancellationToken.AllocateSystemTokenTranslator())
            {
                port = await serviceLocator.GetServicePortAsync(remoteDebugServiceName, translator.SystemToken);
            }

            if (port == null)
            {
                throw new HttpServiceLocatorException("The remote debug service \"" + remoteDebugServiceName + "\" publishes no port.");
            }

            return (int)port.Value;
        }

        /// <summary>
        /// Gets whether a process publishes its remote debug service (the service named after its process name and id).
        /// </summary>
        public static async Task<bool> HasRemoteDebugServiceAsync(this IHttpServiceLocator serviceLocator, string processName, int processId, CompileCancellationToken cancellationToken)
        {
            using (var translator = cancellationToken.AllocateSystemTokenTranslator())
            {
                return await serviceLocator.HasServiceAsync(new NativeDebugServiceName(processName, processId).ServiceName, translator.SystemToken);
            }
        }

        /// <summary>
        /// Gets the applications whose remote debug services the locator lists: under the remote debug parent, a parent
        /// per process name holding a service per process id.
        /// </summary>
        public static async Task<IEnumerable<RunningApplication>> QueryRemoteDebugServicesAsync(IHttpServiceLocator serviceLocator, CompileCancellationToken cancellationToken)
        {
            var applications = new List<RunningApplication>();
            using (var translator = cancellationToken.AllocateSystemTokenTranslator())
            {
                var processEntries = await serviceLocator.ListEntriesUnderServiceParentAsync(NativeDebugServiceName.ServiceParentName, translator.SystemToken);
                foreach (var processEntry in processEntries.Where(entry => entry.EntryType == ServiceEntryType.ServiceParent))
                {
                    var processIdEntries = await serviceLocator.ListEntriesUnderServiceParentAsync(
                        NativeDebugServiceName.ServiceParentName + NativeDebugServiceName.ServiceNameSeparator + processEntry.EntryName, translator.SystemToken);
                    foreach (var processIdEntry in processIdEntries.Where(entry => entry.EntryType == ServiceEntryType.Service))
                    {
                        if (int.TryParse(processIdEntry.EntryName, NumberStyles.Integer, CultureInfo.InvariantCulture, out var processId))
                        {
                            applications.Add(new RunningApplication(processEntry.EntryName, processId));
                        }
                    }
                }
            }
            return applications;
        }
    }
}
