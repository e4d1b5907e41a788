using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
  /// <summary>
  /// Implements <see cref="IComponentSubtypeMetadata"/> using MetadataViewBase
  /// </summary>
  public class ComponentSubtypeMetadataImplementation : MetadataViewBase, IComponentSubtypeMetadata
  {
    /// <summary>
    /// Creates a new instance of <see cref="ComponentSubtypeMetadataImplementation"/>.
    /// </summary>
    /// <param name="metadataValues">The metadata dictionary.</param>
    public ComponentSubtypeMetadataImplementation(IDictionary<string, object> metadataValues)
      :base(metadataValues)
    {
    }

    /// <summary>
    /// Identifier for the Component subtype
    /// </summary>
    public string Identifier { get; private set; }

    /// <summary>
    /// The Component type that best describes the Component subtype
    /// </summary>
    public ComponentType ComponentType { get; private set; }

    /// <summary>
    /// Whether this Component subtype should appear in the Add Components dialog.
    /// If true, the user will not be able to add Components of this subtype explicitly
    /// but will be able to implicitly when one is referenced.
    /// </summary>
    public bool HideFromExplicitComponents { get; private set; }
  }
}
