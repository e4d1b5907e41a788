using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
  /// <summary>
  /// Exports a class as an implementation of IComponentSubtype, which identifies
  /// external file types to host as Components in the palette.
  /// </summary>
  /// <remarks>
  /// This attribute should be applied in every IComponentSubtype implementation in order for
  /// the subtype to be discoverable.
  /// </remarks>
  [MetadataAttribute, AttributeUsage(AttributeTargets.Class, Inherited = false)]
  public sealed class ExportComponentSubtypeAttribute : ExportAttribute, IComponentSubtypeMetadata
  {
    /// <summary>
    /// Creates a new instance of <see cref="ExportComponentSubtypeAttribute"/> with &lt;paramref name="hideFromExplicitComponents"/>
    /// initialized to false.
    /// </summary>
    /// <param name="identifier">Identifier for the Component subtype</param>
    /// <param name="componentType">The Component type that best describes the Component subtype</param>
    public ExportComponentSubtypeAttribute(string identifier, ComponentType componentType)
      : this(identifier, componentType, false)
    {
    }

    /// <summary>
    /// Creates a new instance of ExportComponentSubtypeAttribute.
    /// </summary>
    /// <param name="identifier">Identifier for the Component subtype</param>
    /// <param name="componentType">The Component type that best describes the Component subtype</param>
    /// <param name="hideFromExplicitComponents">hideFromExplicitComponents is obsolete and will be removed as part of US124557.
    /// Use the constructor that does not include the hideFromExplicitComponents parameter. [12/21/2016]</param>
    [Obsolete("hideFromExplicitComponents is obsolete and will be removed as part of US124557. Use the constructor that does not include the hideFromExplicitComponents parameter. 2016/12/21", false)]
    public ExportComponentSubtypeAttribute(string identifier, ComponentType componentType, bool hideFromExplicitComponents)
      : base(typeof(IComponentSubtype))
    {
      // The class-level metadata view reads these properties by name, so they must match
      // IComponentSubtypeMetadata.
      Identifier = identifier;
      HideFromExplicitComponents = hideFromExplicitComponents;
      ComponentType = componentType;
    }

    /// <summary>
    /// Identifier for the Component subtype
    /// </summary>
    public string Identifier { get; }

    /// <summary>
    /// The Component type that best describes the Component subtype
    /// </summary>
    public ComponentType ComponentType { get; }

    /// <summary>
    /// Whether this Component subtype should appear in the Add Components dialog.
    /// If true, the user will not be able to add Components of this subtype explicitly
    /// but will be able to implicitly when one is referenced.
    /// </summary>
    public bool HideFromExplicitComponents { get; }
  }
}
