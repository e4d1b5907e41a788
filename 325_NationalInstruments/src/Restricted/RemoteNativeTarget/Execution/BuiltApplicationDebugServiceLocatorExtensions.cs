using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core.Web;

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
    }
}
