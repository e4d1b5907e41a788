using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Execution;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel.Envoys;
using System.Diagnostics;

namespace NationalInstruments.RemoteNativeTarget.Execution
{
    /// <summary>
    /// Represents an EnvoyServiceFactory for creating a LocalWindowsDebugAttachableProviderService, which returns an object representing a process by its processId
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IDebugAttachableProviderService))]
    [BindsToKeyword("LocalDesktopDebugTarget", "http://www.ni.com/LabVIEW.RemoteNativeTarget")]
    internal class LocalWindowsDebugAttachableProviderServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new LocalWindowsDebugAttachableProviderService();
        }

        /// <summary>
        /// Represents an EnvoyService that  returns an object representing a local applicationProcess 
        /// </summary>
        private class LocalWindowsDebugAttachableProviderService : EnvoyService, IDebugAttachableProviderService
        {
            /// <summary>
            /// Gets an object that represents the applicationProcess located at the debugservicename's processid, in the context of the currently connected LabVIEW
            /// </summary>
            /// <param name="debugServiceName">The debug service name</param>
            /// <returns> An IdebugAttachable Object</returns> 
            public IDebugAttachable GetRunningAttachable(DebugServiceName debugServiceName)
            {
                // GetProcessById throws ArgumentException when no process has that id, for example
                // after the application has exited.
                return new LocalWindowsApplicationProcess(Process.GetProcessById(debugServiceName.ProcessId));
            }
        }
    }
}
