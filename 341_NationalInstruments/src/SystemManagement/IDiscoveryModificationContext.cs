using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// The context of a discovery service updating content from changed or added resources (written new:
    /// DiscoveryModificationContext implements it).
    /// </summary>
    public interface IDiscoveryModificationContext : IDiscoveryServiceContext
    {
        /// <summary>Gets the resources that changed or were added.</summary>
        IEnumerable<IDiscoveryResource> ChangedOrAddedResources { get; }

        /// <summary>Sets a symbol's value on discovered content.</summary>
        void SetValue<T>(ISystemModelContent content, DynamicPropertySymbol<T> symbol, T value);

        /// <summary>Clears a symbol's value on discovered content.</summary>
        void ClearValue(ISystemModelContent content, DynamicPropertySymbol symbol);
    }
}
