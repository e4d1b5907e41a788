using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Restricted.SystemManagement;
using NationalInstruments.Restricted.SystemModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemManagement
{
  /// <summary>
  /// Interface that adds functionality for creating content from discovered
  /// resources, intended for secondary resources that attributes
  /// </summary>
  public interface IDiscoverySecondaryCreationHelper : IDiscoveryCreationHelper
  {
    /// <summary>
    /// Gets the associated contents for the given resource
    /// </summary>
    /// <param name="resource">The resource of which the associated contents are desired.</param>
    /// <returns>The contents that the resource is associated with.  May be null.</returns>
    IEnumerable<ISystemModelContent> GetAllAssociatedContentsForResource(IDiscoveryResource resource);

    /// <summary>
    /// Removes the secondary discovery content from the model.
    /// </summary>
    /// <param name="content">The content to remove.</param>
    void RemoveSecondaryContent(ISystemModelContent content);
  }

}
