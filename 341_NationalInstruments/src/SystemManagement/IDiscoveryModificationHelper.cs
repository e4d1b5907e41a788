using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;

namespace NationalInstruments.SystemManagement
{
  /// <summary>
  /// Provides methods that allow discovery back-ends to
  /// perform modifications on diagram objects when
  /// discovery information changes.
  /// </summary>
  public interface IDiscoveryModificationHelper : IPropertyValueSetter
  {
    /// <summary>
    /// The discovery resources that have been added or changed.
    /// </summary>
    IEnumerable<IDiscoveryResource> ChangedOrAddedResources { get; }

    /// <summary>
    /// Gets the associated content for the given resource
    /// </summary>
    /// <param name="resource">The resource of which the associated content is desired.</param>
    /// <returns>The content that the resource is associated with.  May be null.</returns>
    ISystemModelContent GetAssociatedContentForResource(IDiscoveryResource resource);

    /// <summary>
    /// Gets the associated resource for the given discovery content
    /// </summary>
    /// <param name="discoveryContent">The discovery content of which the associated
    /// resource is desired.</param>
    /// <returns>The discovery resource that the discovery content is associated
    /// with.  May be null.</returns>
    IDiscoveryResource GetAssociatedResourceForContent(ISystemModelContent discoveryContent);

    /// <summary>
    /// Sets the property value.
    /// </summary>
    /// <typeparam name="T">Type of value to be set.</typeparam>
    /// <param name="discoveryContent">The discovery content.</param>
    /// <param name="symbol">The symbol.</param>
    /// <param name="value">The the value.</param>
    [Obsolete("2018-04-23: Use SetValue<T> instead.", false)]
    new void SetPropertyValue<T>(ISystemModelContent discoveryContent, DynamicPropertySymbol<T> symbol, T value);

  }
}
