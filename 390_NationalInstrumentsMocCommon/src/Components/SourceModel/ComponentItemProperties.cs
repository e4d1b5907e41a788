using System;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
  /// <summary>
  /// Holds properties for source model refactoring
  /// </summary>
  public class ComponentItemProperties : Content
  {
    /// <summary>
    /// Used both as the XML tag for parsing and as the local name of XmlElementName, so the two
    /// always agree.
    /// </summary>
    private const string ElementName = "ComponentItemProperties";
    /// <summary>
    /// Returns an instance of a ComponentItemProperties Content given the Element Create Info.
    /// </summary>
    /// 
    [XmlParserFactoryMethod(ElementName, ComponentNamespaceSchema.ParsableNamespaceName)]
    public static ComponentItemProperties CreateComponentItemProperties(IElementCreateInfo elementCreateInfo)
    {
      // Initialize runs before the instance is returned, so the parser never sees a half-built
      // item.
      var content = new ComponentItemProperties();
      content.Initialize(elementCreateInfo);
      return content;
    }

    public override XName XmlElementName
    {
      get { return XName.Get(ElementName, ComponentNamespaceSchema.ParsableNamespaceName); }
    }

    /// <summary>
    /// Default value for every value
    /// </summary>
    public static readonly ComponentItemProperties Default = new ComponentItemProperties();

    /// <summary>
    /// The PropertySymbol for the associated Envoy.
    /// </summary>
    public static readonly PropertySymbol AssociatedEnvoyIdentifierPropertySymbol =
      ExposeNonObservingIdReferenceProperty<ComponentItemProperties>(AssociatedEnvoyIdentifierPropertyName,
        obj => obj._unsafeAssociatedEnvoy,
        (obj, value) => obj.AssociatedEnvoy = (Envoy) value);

    /// <summary>
    /// The property name of the associated envoy.
    /// </summary>
    public const string AssociatedEnvoyIdentifierPropertyName = "AssociatedEnvoyId";

    private bool _associatedEnvoyResolved;
    private Envoy _unsafeAssociatedEnvoy;
    private Envoy _resolvedAssociatedEnvoy;

    /// <summary>
    /// Gets, but do not set, the <see cref="Envoy"/> associated with this ComponentItemProperties.
    /// May be unsafe to use, can be unrooted or null. Use <see cref="AssociatedEnvoyInformation"/> or <see cref="GetAssociatedEnvoyAsync"/> instead.
    /// </summary>
    [Obsolete("The Envoy is not guaranteed to be initialized. Use AssociatedEnvoyInformation or GetAssociatedEnvoyAsync if possible.")]
#pragma warning disable CA1801
    internal Envoy AssociatedEnvoy
#pragma warning restore CA1801
    {
      get { return _unsafeAssociatedEnvoy; }
      set
      {
        // A new envoy clears the cached resolution, so the next GetAssociatedEnvoyAsync resolves
        // again.
        _associatedEnvoyResolved = false;
        _unsafeAssociatedEnvoy = value;
        // The information is rebuilt on every set, including null, so it always describes the
        // current envoy.
        AssociatedEnvoyInformation = new EnvoyInformation(value);
      }
    }

    /// <summary>
    /// Gets the <see cref="EnvoyInformation"/> associated with this item.
    /// </summary>
    public EnvoyInformation AssociatedEnvoyInformation { get; private set; }

    /// <summary>
    /// Gets the Envoy for the item being distributed, resolved if needed from the <see cref="AssociatedEnvoyInformation"/>
    /// </summary>
    /// <returns></returns>
    public async Task<Envoy> GetAssociatedEnvoyAsync()
    {
      // The result is cached even when it is null, so a failed lookup is not retried until
      // AssociatedEnvoy is set again.
      if (!_associatedEnvoyResolved)
      {
        // Two overlapping calls before the flag is set can both resolve; the last one to finish
        // wins.
        _resolvedAssociatedEnvoy = await ResolveAssociatedEnvoyCoreAsync();
        _associatedEnvoyResolved = true;
      }

      return _resolvedAssociatedEnvoy;
    }

    private async Task<Envoy> ResolveAssociatedEnvoyCoreAsync()
    {
      // If it's already rooted, don't bother
      if (_unsafeAssociatedEnvoy == null || _unsafeAssociatedEnvoy.Rooted)
        return _unsafeAssociatedEnvoy;

      // An unrooted envoy still carries its project, which is used to look up the rooted copy by
      // name.
      var project = _unsafeAssociatedEnvoy.Project;
      var qualifiedName = AssociatedEnvoyInformation.MakeAbsoluteQualifiedName();
      // AutoResolveModes.None keeps the lookup from resolving more than it is asked to.
      var envoysByElementPath = await project.ResolveAsync(qualifiedName, new ResolveOptions(AutoResolveModes.None));
      // Several envoys can share the qualified name, so the identifier picks the right one;
      // returns null when none matches.
      return envoysByElementPath.FirstOrDefault(e => e.Identifier == AssociatedEnvoyInformation.Identifier);
    }

    /// <summary>
    /// The <see cref="PropertySymbol"/> for the Exported property.
    /// </summary>
    public static readonly PropertySymbol ExportedPropertySymbol =
      ExposeStaticProperty<ComponentItemProperties>(
        ExportedPropertyName,
        obj => obj.Exported,
        (obj, value) => obj.Exported = (bool)value,
        serializer: PropertySerializers.BooleanSerializer,
        defaultValue: false);

    /// <summary>
    /// The name of the Exported property.
    /// </summary>
    public const string ExportedPropertyName = "Exported";

    private const bool DefaultExported = false;
    private bool _exported;

    /// <summary>
    /// Indicates whether the component built from this component item has an Exported setting enabled.
    /// </summary>
    public bool Exported
    {
      get
      {
        return _exported;
      }
      set
      {
        // Setting the same value returns early, so no empty undo step is recorded.
        var originalValue = _exported;
        if (value.Equals(originalValue))
          return;

        _exported = value;
        // The undo callback writes the field directly, so undo and redo do not enlist a second
        // transaction item.
        TransactionRecruiter.EnlistPropertyItem(this, ExportedPropertyName, originalValue, _exported, (b, _) => _exported = b, TransactionHints.Semantic);
      }
    }

    /// <summary>
    /// The <see cref="PropertySymbol"/> for the TopLevel property.
    /// </summary>
    public static readonly PropertySymbol TopLevelPropertySymbol =
      ExposeStaticProperty<ComponentItemProperties>(
        TopLevelPropertyName,
        obj => obj.TopLevel,
        (obj, value) => obj.TopLevel = (bool)value,
        serializer: PropertySerializers.BooleanSerializer,
        defaultValue: false);

    /// <summary>
    /// The name of the TopLevel property.
    /// </summary>
    public const string TopLevelPropertyName = "TopLevel";

    private const bool DefaultTopLevel = false;
    private bool _topLevel;

    /// <summary>
    /// Indicates whether the component built from this component item has a TopLevel setting enabled.
    /// </summary>
    public bool TopLevel
    {
      get
      {
        return _topLevel;
      }
      set
      {
        // Same rule as Exported: an unchanged value records nothing.
        var originalValue = _topLevel;
        if (value.Equals(originalValue))
          return;

        _topLevel = value;
        // The callback sets the field, not the property, so undo does not enlist again.
        TransactionRecruiter.EnlistPropertyItem(this,
          TopLevelPropertyName, originalValue, _topLevel, (b, _) => _topLevel = b, TransactionHints.Semantic);
      }
    }

    /// <summary>
    /// The <see cref="PropertySymbol"/> for the AlwaysInclude property.
    /// </summary>
    public static readonly PropertySymbol AlwaysIncludePropertySymbol =
      ExposeStaticProperty<ComponentItemProperties>(
        AlwaysIncludePropertyName,
        obj => obj.AlwaysInclude,
        (obj, value) => obj.AlwaysInclude = (bool)value,
        serializer: PropertySerializers.BooleanSerializer,
        defaultValue: false);

    /// <summary>
    /// The name of the AlwaysInclude property.
    /// </summary>
    public const string AlwaysIncludePropertyName = "AlwaysInclude";

    private const bool DefaultAlwaysInclude = false;
    private bool _alwaysInclude;

    /// <summary>
    /// Indicates whether the component built from this component item has an AlwaysInclude setting enabled.
    /// </summary>
    public bool AlwaysInclude
    {
      get
      {
        return _alwaysInclude;
      }
      set
      {
        // Same rule as Exported: an unchanged value records nothing.
        var originalValue = _alwaysInclude;
        if (value.Equals(originalValue))
          return;

        _alwaysInclude = value;
        // The callback sets the field, not the property, so undo does not enlist again.
        TransactionRecruiter.EnlistPropertyItem(this, AlwaysIncludePropertyName, originalValue, _alwaysInclude, (b, _) => _alwaysInclude = b, TransactionHints.Semantic);
      }
    }

    /// <summary>
    /// Starts empty rather than null; the setter calls Equals on the new value, so assigning null
    /// throws.
    /// </summary>
    private string _overridingOutputFolder = string.Empty;

    /// <summary>
    /// The PropertySymbol for the OverridingOutputFolder property.
    /// </summary>
    public static readonly PropertySymbol OverridingOutputFolderPropertySymbol = ExposeStaticProperty<ComponentItemProperties>(
       OverridingOutputFolderPropertyName,
       obj => obj.OverridingOutputFolder,
       (obj, value) => obj.OverridingOutputFolder = (string)value,
       serializer: PropertySerializers.StringSerializer,
       defaultValue: string.Empty);

    /// <summary>
    /// The property name of the overriding output folder.
    /// </summary>
    public const string OverridingOutputFolderPropertyName = "OverridingOutputFolder";

    /// <summary>
    /// Indicates whether the component built from this component item has an overriding output folder.
    /// </summary>
    public string OverridingOutputFolder
    {
      get
      {
        return _overridingOutputFolder;
      }
      set
      {
        var originalValue = _overridingOutputFolder;
        // Ordinal string comparison, so a change of letter case counts as a change and is
        // recorded.
        if (value.Equals(originalValue))
          return;

        _overridingOutputFolder = value;
        TransactionRecruiter.EnlistPropertyItem(this, OverridingOutputFolderPropertyName, originalValue, _overridingOutputFolder, (b, _) => _overridingOutputFolder = b, TransactionHints.Semantic);
      }
    }

    /// <summary>
    /// Copies the supported properties from a given ComponentItemProperties to this instance.
    /// </summary>
    /// <param name="propertiesToCopyFrom">The item from which to copy all properties.</param>
    public void CopySettingsFrom(ComponentItemProperties propertiesToCopyFrom)
    {
      // Each assignment goes through its setter, so only the values that differ add undo items.
      Exported = propertiesToCopyFrom.Exported;
      TopLevel = propertiesToCopyFrom.TopLevel;
      AlwaysInclude = propertiesToCopyFrom.AlwaysInclude;
      OverridingOutputFolder = propertiesToCopyFrom.OverridingOutputFolder;
    }

    /// <summary>
    /// Returns whether the build properties are essentially the same.
    /// </summary>
    /// <param name="x">The first ComponentItemProperties to compare.</param>
    /// <param name="y">The second ComponentItemProperties to compare.</param>
    /// <returns>True if the two nodes have the same values; false otherwise.</returns>
    public static bool HasSameValues(ComponentItemProperties x, ComponentItemProperties y)
    {
      // Covers both the same instance and two nulls.
      if (ReferenceEquals(x, y))
        return true;

      if (x == null && y == null)
        return true;

      if (x == null || y == null)
        return false;

      // OverridingOutputFolder is compared ordinally, matching its setter.
      return x.Exported == y.Exported &&
             x.TopLevel == y.TopLevel &&
             x.AlwaysInclude == y.AlwaysInclude &&
             string.Equals(x.OverridingOutputFolder, y.OverridingOutputFolder);
    }
  }
}
