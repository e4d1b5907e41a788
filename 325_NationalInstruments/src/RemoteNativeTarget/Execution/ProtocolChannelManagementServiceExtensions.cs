using NationalInstruments.Compiler;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.RemoteNativeTarget.Protocol;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.RemoteNativeTarget.Execution
{
    /// <summary>
    /// Provides extension methods of <see cref="IProtocolChannelManagementService"/>
    /// </summary>
    internal static class ProtocolChannelManagementServiceExtensions
    {
        /// <summary>
        /// Retrieves debug info for components for the running application
        /// </summary>
        /// <param name="managementService">The protocol management service</param>
        /// <param name="cancellationToken">The compile cancellation token</param>
        /// <returns>Dictionary with key of json debug file component names, values of ComponentDebugInfo for the running application</returns>
        public static async Task<IDictionary<string, ComponentDebugInfo>> GetRunningApplicationComponentInfosAsync(
            this IProtocolChannelManagementService managementService,
            CompileCancellationToken cancellationToken)
        {
            var mediator = new ComponentsDebugInfoMediator();
            var batchOperation = new ComponentDebugInfoBatchOperation(
                managementService.ProtocolDispatcher.CreateGlobalLogicalChannelForOpCodes(
                    OpCode.NextGenComponentsDebugInfo.ToEnumerable(), mediator),
                mediator,
                managementService.CommunicationManager);
            IEnumerable<ComponentDebugInfo> debugInfo = await batchOperation.ExecuteAsync();
            // ToDictionary throws ArgumentException if two components report the same name, and
            // lookups are case-sensitive.
            return debugInfo.ToDictionary(c => c.ComponentName);
        }
    }
}
