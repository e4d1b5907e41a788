using NationalInstruments.Restricted.SystemModel;
using NationalInstruments.Restricted.SystemModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.SystemManagement
{
  /// <summary>
  /// Provides methods that allow discovery back-ends to
  /// perform connection updates on diagram objects when
  /// protocol specific authored discovery information changes.
  /// </summary>
  public interface IDiscoveryConnectionHelper
  {
    /// <summary>
    /// All discovered content.
    /// </summary>
    /// <remarks>
    /// Content is discovered content if it is the result of discovery. 
    /// Discovery behavior should typically not operate on content that
    /// isn't discovered.
    /// </remarks>
    IEnumerable<ISystemModelContent> AllDiscoveredContent { get; }

    /// <summary>
    /// The discovery resources that have been added or need an authored
    /// data update.  Use with AddedContent.
    /// </summary>
    /// <remarks>
    /// It is guaranteed that everything in <see cref="AddedContent"/> will
    /// be in this enumeration, however certain conditions
    /// (such as discovery resource inheritance data changes)
    /// may add resources to this enumeration where the content does
    /// not live on the diagram or has been removed from the diagram due
    /// to separate model changes. <see cref="IDiscoveryResource.IsUserDefined"/>
    /// can be taken into account when iterating, since resources may not have
    /// any corresponding content.
    /// </remarks>
    IEnumerable<IDiscoveryResource> ChangedOrAddedResources { get; }

    /// <summary>
    /// These contents are discovered content that should be considered for
    /// an authored update of an item or a new item.
    /// </summary>
    IEnumerable<ISystemModelContent> ChangedOrAddedContent { get; }

    /// <summary>
    /// The contents that have been added because of the content
    /// or symbol value changes to the system model.
    /// </summary>
    IEnumerable<ISystemModelContent> AddedContent { get; }

    /// <summary>
    /// Gets the associated content for the given resource.
    /// </summary>
    /// <param name="resource">The resource of which the associated content is desired.</param>
    /// <returns>The content that the resource is associated with.  May be null.</returns>
    ISystemModelContent GetAssociatedContentForResource(IDiscoveryResource resource);

    /// <summary>
    /// Gets all contents associated with the given resource.
    /// </summary>
    /// <param name="resource">The resource of which the associated content is desired.</param>
    /// <returns>The contents that the resource is associated with.  May be null or empty.</returns>
    IEnumerable<ISystemModelContent> GetAllAssociatedContentsForResource(IDiscoveryResource resource);

    /// <summary>
    /// Gets the associated resource for the given discovery content
    /// </summary>
    /// <param name="discoveryContent">The discovery content of which the associated
    /// resource is desired.</param>
    /// <returns>The discovery resource that the discovery content is associated
    /// with.  May be null.</returns>
    IDiscoveryResource GetAssociatedResourceForContent(ISystemModelContent discoveryContent);

    /// <summary>
    /// Reparents the child content to be the child of the parent process
    /// </summary>
    /// <param name="parentProcess">The parent process</param>
    /// <param name="childContent">The dependent child of the parent process</param>
    void ReparentContent(IProcess parentProcess, ISystemModelContent childContent);

    /// <summary>
    /// Connect two ports.
    /// </summary>
    /// <param name="itemUniqueName">The unique name of the channel content.</param>
    /// <param name="channelCatalogName">The catalog name of the channel content.</param>
    /// <param name="port1">The first port to be connected.</param>
    /// <param name="port2">The second port to be connected.</param>
    void ConnectPorts(string itemUniqueName, XName channelCatalogName, IPort port1, IPort port2);

    /// <summary>
    /// Disconnect a port.
    /// </summary>
    /// <param name="port">The port to be disconnected</param>
    void DisconnectPort(IPort port);

  }
}
