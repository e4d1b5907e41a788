/*
 * Adds CreateGlobalChannel, which creates a dispatcher channel under the global scope identity
 * from ScopedChannelResolveHandlerHelper, so callers supply only the service id and the method
 * builder.
 */
using NationalInstruments.Core;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    internal static class TargetDispatcherExtensions
    {
        public static IResolvableSendChannel CreateGlobalChannel(this ITargetDispatcher dispatcher, RemoteObjectServiceId serviceId, IMethodBuilder builder)
        {
            return dispatcher.CreateChannel(ScopedChannelResolveHandlerHelper.GlobalScopeIdentity, serviceId, builder);
        }
    }
}
