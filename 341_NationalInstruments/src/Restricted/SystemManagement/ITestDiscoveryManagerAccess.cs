using NationalInstruments.Restricted.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using System;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.SystemManagement
{
  /// <summary>
  /// Interface methods for accessing discoverable resources.
  /// These functions do not have a valid
  /// use case for the average API client. They are very useful
  /// for system designer software and test software.
  /// </summary>
  internal interface ITestDiscoveryManagerAccess
  {
    /// <summary>
    /// The associated content for a resource providing a valid
    /// source presentation.
    /// </summary>
    /// <param name="resource">The resource of which associated content is needed.</param>
    /// <returns>The associated content, null, if none.</returns>
    ISystemModelContent GetAssociatedContentForResource(IDiscoveryResource resource);

    /// <summary>
    /// All the associated content for a resource.
    /// </summary>
    /// <param name="resource">The resource of which associated content is needed.</param>
    /// <returns>The associated content, null, if none.</returns>
    IEnumerable<ISystemModelContent> GetAllAssociatedContentsForResource(IDiscoveryResource resource);

    /// <summary>
    /// Gets the associated resource for a discovery content object providing a valid
    /// source presentation.
    /// </summary>
    /// <param name="discoveryContent">The discovery content of which associated resource is needed.</param>
    /// <returns>The associated resource, null, if none.</returns>
    IDiscoveryResource GetAssociatedResourceForContent(ISystemModelContent discoveryContent);

    /// <summary>
    /// Queries the test back end that is currently representing
    /// the given system.
    /// </summary>
    /// <typeparam name="T">The type of BackEnd that should be produced.</typeparam>
    /// <param name="systemUniqueName">The UniqueName of the resource associated with the given
    /// system to query.</param>
    /// <returns>The BackEnd associated with the given system's <see cref="IDiscoveryResource"/></returns>
    T GetBackEndForScope<T>(string systemUniqueName) where T : IDiscoveryBackEnd;

    /// <summary>
    /// The list of registered back ends
    /// </summary>
    IReadOnlyCollection<IDiscoveryBackEnd> RegisteredBackEnds { get; }

    /// <summary>
    /// Raised if and only if the DataItem is in a controlling system context of the Test Editor Technology.
    /// </summary>
    event EventHandler<BackEndUpdateProcessedEventArgs> BackEndUpdateProcessed;
  }
}
