using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.RemoteNativeTarget.Compiler;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Defines interface to retrieve <see cref="RemoteItemInfo"/>s from target, attaches to them and checks conflicts between items.
    /// </summary>
    internal interface IAttachHandler
    {
        /// <summary>
        /// Uploads target hierarchy information from target.
        /// </summary>
        Task<IEnumerable<RemoteItemInfo>> GetTargetHierarchyAsync();

        /// <summary>
        /// Connects with debug target.
        /// </summary>
        void Attach(IRuntimeEntityIdentity buildIdentity);

        /// <summary>
        /// Sends target configuration information to target.
        /// </summary>
        void DeployTargetConfigurationInfo();
    }
}
