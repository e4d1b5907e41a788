using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// The context of a discovery service connecting and reparenting a system's discovered content (written new:
    /// DiscoveryConnectionContext implements it).
    /// </summary>
    public interface IDiscoveryConnectionContext : IDiscoveryServiceContext
    {
        IEnumerable<ISystemModelContent> AllDiscoveredContent { get; }

        IEnumerable<IDiscoveryResource> ChangedOrAddedResources { get; }

        IEnumerable<ISystemModelContent> ChangedOrAddedContent { get; }

        IEnumerable<ISystemModelContent> AddedContent { get; }

        IEnumerable<ISystemModelContent> GetAllAssociatedContentsForResource(IDiscoveryResource resource);

        void ReparentContent(IProcess parentProcess, ISystemModelContent childContent);

        void ConnectPorts(string itemUniqueName, XName channelCatalogName, IPort port1, IPort port2);

        void DisconnectPort(IPort port);
    }
}
