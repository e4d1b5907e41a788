using System.Threading.Tasks;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// A send channel that can wait until it has been resolved on the target.
    /// </summary>
    public interface IResolvableSendChannel : ILogicalSendChannel
    {
        /// <summary>
        /// Waits until the channel is resolved.
        /// </summary>
        Task EnsureResolvedAsync();
    }
}
