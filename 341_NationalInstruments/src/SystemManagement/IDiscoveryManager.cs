using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// The discovery of the systems' hardware (written new: DiscoveryManagerBase implements it; its callers run the first
    /// discovery of a system, refresh a system or a content, list the resources no content stands for and read a
    /// content's resource data).
    /// </summary>
    public interface IDiscoveryManager
    {
        Task<IEnumerable<ISystemModelContent>> EnsureFirstDiscoveryAsync(string systemUniqueName);

        Task<IEnumerable<ISystemModelContent>> RefreshSystemAsync(string systemUniqueName);

        Task RefreshContentAsync(ISystemModelContent content);

        IEnumerable<AvailableHardwareInfo> GetUnassociatedResourceInfo(string systemUniqueName);

        T ResolveContentToResourceData<T>(ISystemModelContent content) where T : class;
    }
}
