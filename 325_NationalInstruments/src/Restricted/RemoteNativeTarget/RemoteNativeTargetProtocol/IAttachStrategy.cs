using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Restricted.RemoteNativeTarget.Compiler;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Defines interface to check conflicts between deployment files and files on target and to attach with debug target.
    /// </summary>
    internal interface IAttachStrategy
    {
        /// <summary>
        /// Checks if the <see cref="RemoteItemInfo"/> has conflict with deployment files.
        /// </summary>
        /// <param name="itemInfo">Remote item information from target hierarchy.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        Task<bool> DoesItemHaveConflictAsync(RemoteItemInfo itemInfo, CompileCancellationToken cancellationToken);

        /// <summary>
        /// Gets whether the attach should pick ths <see cref="RemoteItemInfo"/> as debug target.
        /// </summary>
        /// <param name="item">Remote item information.</param>
        bool ShouldAttachToItem(RemoteItemInfo item);
    }
}
