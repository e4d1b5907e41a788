using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Restricted.SystemModel;
using NationalInstruments.Restricted.SystemModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.SystemManagement
{
  /// <summary>
  /// Interface that adds functionality for creating content from discovered
  /// resources. This interface is provided by the infrastructure and can be
  /// used by any discovery plug-in.
  /// </summary>
  public interface IDiscoveryCreationHelper : IPropertyValueSetter, ICatalogItemInstantiator
  {
    /// <summary>
    /// This is the persistent system id of the object that _this_
    /// helper's discovery manager was created on.
    /// </summary>
    string PersistentSystemId { get; }

    /// <summary>
    /// Gets the controller of the system
    /// </summary>
    /// <returns>The controller of the system</returns>
    ISystemModelContent GetControllerOfSystem();

    /// <summary>
    /// Gets a list of unassociated resources from the discovery component. 
    /// </summary>
    /// <returns>List of unassociated resources. If there are none, the 
    /// returned list will be an empty list.</returns>
    IEnumerable<IDiscoveryResource> UnassociatedResources { get; }

    /// <summary>
    /// Gets the associated content for the given resource.
    /// </summary>
    /// <param name="resource">The resource of which the associated content is desired.</param>
    /// <returns>The content that the resource is associated with.  May be null.</returns>
    ISystemModelContent GetAssociatedContentForResource(IDiscoveryResource resource);

    /// <summary>
    /// Whether or not this discovery content in the context is already associated
    /// with a resource.
    /// </summary>
    /// <param name="discoveryContent">The discovery content item that is being checked.</param>
    /// <returns>True if there is a resource associated with the content, false otherwise.</returns>
    bool IsContentAssociated(ISystemModelContent discoveryContent);

    /// <summary>
    /// Creates content for the given resource and associates the two.  The resource
    /// is removed from the
    /// list of unassociated resources.
    /// </summary>
    /// <remarks>
    /// Only valid for use during touch.
    /// </remarks>
    /// <param name="resource">The resource to create content for.</param>
    /// <param name="catalogItemName">The catalog name of content to create.</param>
    /// <param name="itemUniqueName">The unique identifier to give the content item.</param>
    /// <returns>The newly created content.</returns>
    ISystemModelContent CreateContentForResource(IDiscoveryResource resource, XName catalogItemName, string itemUniqueName);

    /// <summary>
    /// Creates content for the given resource and associates the two and associaties the new 
    /// content with the given parent process.  The resource is removed from the
    /// list of unassociated resources.
    /// </summary>
    /// <remarks>
    /// Only valid for use during touch.
    /// </remarks>
    /// <param name="resource">The resource to create content for.</param>
    /// <param name="catalogItemName">The catalog name of content to create.</param>
    /// <param name="itemUniqueName">The unique identifier given to the content item.</param>
    /// <param name="parentProcess">The parent process of the content item.</param>
    /// <returns>The newly created content.</returns>
    ISystemModelContent CreateContentForResource(IDiscoveryResource resource, XName catalogItemName, 
      string itemUniqueName, IProcess parentProcess);

    /// <summary>
    /// Associates the given resource with existing content.
    /// </summary>
    /// <remarks>
    /// Only valid during touch.
    /// </remarks>
    /// <param name="resource">The resource to associate.</param>
    /// <param name="existingContent">The existing content.</param>
    /// <param name="itemUniqueName">The new content's unique name.  Only used if
    /// there is a conflict with name context on the system, which will trigger
    /// a new unique name to be created.</param>
    void AssociateResourceWithExistingContent(IDiscoveryResource resource, ISystemModelContent existingContent, string itemUniqueName);
  }
}
