using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
  /// <summary>
  /// Provides methods that allow discovery back-ends to
  /// relate resource changes to diagram objects.
  /// </summary>
  public interface IResourceChangeHelper
  {
    /// <summary>
    /// Gets the catalog.
    /// </summary>
    ICatalog Catalog { get; }

    /// <summary>
    /// Gets the associated resource for the given change.
    /// </summary>
    /// <param name="changeDescriptor">The description of the change.</param>
    /// <returns>The discovery resource the change applies to.  May be null.</returns>
    IDiscoveryResource GetAssociatedResourceForDifference(ResourceChangeDescriptor changeDescriptor);

    /// <summary>
    /// Gets the associated resource for the given discovery content
    /// </summary>
    /// <param name="discoveryContent">The discovery content of which the associated
    /// resource is desired.</param>
    /// <returns>The discovery resource that the discovery content is associated
    /// with.  May be null.</returns>
    IDiscoveryResource GetAssociatedResourceForContent(ISystemModelContent discoveryContent);

    /// <summary>
    /// Gets the associated content for the given resource
    /// </summary>
    /// <param name="resource">The resource of which the associated content is desired.</param>
    /// <returns>The content that the resource is associated with.  May be null.</returns>
    ISystemModelContent GetAssociatedContentForResource(IDiscoveryResource resource);
  }
}
