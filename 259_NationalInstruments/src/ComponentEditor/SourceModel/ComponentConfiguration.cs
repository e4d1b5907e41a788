using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using Envoy = NationalInstruments.SourceModel.Envoys.Envoy;

namespace NationalInstruments.ComponentEditor.SourceModel
{
  /// <summary>
  /// Models ComponentConfiguration element.
  /// </summary>
  [DebuggerDisplay("ComponentConfiguration Name:{Name}, Type:{ComponentSubtypeIdentifier}")]
  public class ComponentConfiguration : Content
  {
    private readonly Dictionary<string, IComponentSubtype> _componentSubtypesCache = new Dictionary<string, IComponentSubtype>();
    private string _name = "Configuration";
    private IEnumerable<ContentId> _associatedPaletteContentIds = new List<ContentId>();
    private string _componentSubtypeIdentifier = DefaultComponentSubtypeIdentifier;
    private bool _wasCreatedViaParseOperation;
    private Dictionary<Envoy, ComponentItemProperties> _envoyToComponentItemPropertiesMap;
    private List<Envoy> _associatedPalettes;
    private OwnerComponentCollection _components;

    /// <summary>
    /// The System.Xml.Linq.XName corresponding to this element.
    /// </summary>
    public const string ElementName = "ComponentConfiguration";

    /// <summary>
    /// Name of the Name property.
    /// </summary>
    public const string NamePropertyName = "Name";

    internal const string DefaultName = "Configuration";

    private const string AssociatedPalettesPropertyName = "AssociatedPalettes";

    /// <summary>
    /// ModelDefinitionType keyword to bind to ComponentConfiguration model definition type name in source model XML.
    /// </summary>
    public static readonly BindingKeyword ContentReferenceModelDefinitionType = new BindingKeyword(ElementName, GNamespaces.ComponentModel);

    /// <summary>
    /// The PropertySymbol to retrieve and modify the Name property.
    /// </summary>
    public static readonly PropertySymbol NamePropertySymbol =
      ExposeStaticProperty<ComponentConfiguration>(NamePropertyName,
        obj => obj.Name,
        (obj, value) => obj.Name = (string)value,
        PropertySerializers.StringSerializer,
        DefaultName);

    /// <summary>
    /// The PropertySymbol to retrieve and modify the AssociatedPalettes property.
    /// </summary>
    public static readonly PropertySymbol AssociatedPalettesPropertySymbol =
      ExposeStaticProperty<ComponentConfiguration>(AssociatedPalettesPropertyName,
        obj => obj.AssociatedPalettes.Select(e => ((Content) e).Identifier),
        (obj, value) => obj._associatedPaletteContentIds = (IEnumerable<ContentId>) value,
        new AssociatedPalettePropertySerializer(),
        new List<ContentId>());

    /// <summary>
    /// Name of the ComponentSubtypeIdentifier property.
    /// </summary>
    public static readonly string ComponentSubtypeIdentifierPropertyName = nameof(ComponentSubtypeIdentifier);

    private static readonly string DefaultComponentSubtypeIdentifier = "Source";

    /// <summary>
    /// The PropertySymbol to retrieve and modify the ComponentSubtypeIdentifier property.
    /// </summary>
    public static readonly PropertySymbol ComponentSubtypeIdentifierPropertySymbol =
      ExposeStaticProperty<ComponentConfiguration>(ComponentSubtypeIdentifierPropertyName,
        obj => obj.ComponentSubtypeIdentifier,
        (obj, value) => obj.ComponentSubtypeIdentifier = (string)value,
        PropertySerializers.StringSerializer,
        DefaultComponentSubtypeIdentifier);

    public static readonly string ComponentItemPropertyMapPropertyName = LocalizationHelpers.NotLocalized("ComponentItemPropertyMap");


    public static readonly PropertySymbol ComponentItemPropertyMapSymbol =
        ExposeStaticPropertyForLinkedContextPropagation<ComponentConfiguration>(ComponentItemPropertyMapPropertyName,
            obj => obj.EnvoyToComponentItemPropertiesMap,
            (obj, value) => obj.EnvoyToComponentItemPropertiesMap = (Dictionary<Envoy, ComponentItemProperties>)value,
            EnvoyToComponentItemPropertiesDictionarySerializer,
            new Dictionary<Envoy, ComponentItemProperties>());

    private static EnvoyToContentDictionarySerializer<ComponentItemProperties> EnvoyToComponentItemPropertiesDictionarySerializer => new EnvoyToContentDictionarySerializer<ComponentItemProperties>();

    private Dictionary<Envoy, ComponentItemProperties> EnvoyToComponentItemPropertiesMap
    {
      get { return _envoyToComponentItemPropertiesMap;}
      set
      {
        var current = _envoyToComponentItemPropertiesMap;
        if (!ReferenceEquals(current, value))
        {
          // The map is copied rather than stored by reference, so later edits to the caller's
          // dictionary cannot change this configuration behind the transaction. The undo action
          // restores the exact instance that was recorded as the old value.
          _envoyToComponentItemPropertiesMap = value == null ? null : new Dictionary<Envoy, ComponentItemProperties>(value);
          TransactionRecruiter.EnlistPropertyItem(this, ComponentItemPropertyMapPropertyName, current, _envoyToComponentItemPropertiesMap,
            (pm, _) => { _envoyToComponentItemPropertiesMap = pm; },
            TransactionHints.Semantic);
        }
      }
    }

    [XmlParserFactoryMethod(ElementName, GNamespaces.ComponentModel)]
    private static ComponentConfiguration CreateComponentConfiguration(IElementCreateInfo elementCreateInfo)
    {
      var result = new ComponentConfiguration();
      result.Init(elementCreateInfo);
      return result;
    }

    private static readonly string _fixUpPostParseName = nameof(FixUpPostParse);

    internal static ComponentConfiguration CreateComponentConfiguration(ICompositionHost host, string name, string componentSubtypeIdentifier = "Source")
    {
      var componentSubtype = ComponentSubtypeHelpers.GetComponentSubtype(host, componentSubtypeIdentifier);
      if (componentSubtype == null)
      {
        // Checking before the configuration is created means no half-built configuration is left
        // behind when the identifier is unknown.
        throw new System.ArgumentException("Missing component subtype for", componentSubtypeIdentifier);
      }

      var result = CreateComponentConfiguration(new ElementCreateInfo(host));
      result.UpdateSelfForNewComponentSubtype(componentSubtype.Value);
      // The field is set directly instead of through Name, because a new configuration has no
      // transaction history and no associated envoy to rename yet.
      result._name = name;

      return result;
    }

    protected override void Init(IElementCreateInfo info)
    {
      base.Init(info);
      _envoyToComponentItemPropertiesMap = new Dictionary<Envoy, ComponentItemProperties>();
      if (info.ForParse)
      {
        _wasCreatedViaParseOperation = true;
        // Parsed configurations defer their wiring until the whole document is read, because the
        // item properties and the symbol table are child elements that only exist once parsing
        // finishes.
        info.FixupRegistrar.RegisterPostParseFixup(this, (element, services) => FixUpPostParse(this), _fixUpPostParseName);
        // The fixup must run after id references are resolved, since the map fixup reads
        // AssociatedEnvoy from each parsed ComponentItemProperties.
        info.FixupRegistrar.AddPostParseFixupOrder("IdReferenceFixup", _fixUpPostParseName);
      }
      else
      {
        // Only configurations built in memory get a fresh symbol table here; parsed ones either
        // read theirs from XML or get one in FixUpCompilerSymbolTablePostParse.
        CompilerSymbolTable = new CompilerSymbolTable();
        AddComponent(CompilerSymbolTable);
      }
    }

    protected override void OnFirstAttach()
    {
      base.OnFirstAttach();

      // A parsed configuration already carries the state its subtype set up when it was saved, so
      // running Init again is skipped for it; only newly built configurations are initialised
      // here.
      if (!_wasCreatedViaParseOperation)
      {
        ComponentSubtype?.Init(this);
      }
    }

    private static void FixUpPostParse(ComponentConfiguration configuration)
    {
      // The symbol table is fixed before the map, but the two steps do not depend on each other.
      FixUpCompilerSymbolTablePostParse(configuration);
      FixUpComponentItemPropertiesMapPostParse(configuration);
    }

    private static void FixUpCompilerSymbolTablePostParse(ComponentConfiguration configuration)
    {
      if (configuration.CompilerSymbolTable == null)
      {
        // A symbol table read from XML is reused; a new one is added only when none was stored, so
        // there is never more than one.
        var compilerSymbolTable = configuration.Components.OfType<CompilerSymbolTable>().FirstOrDefault();
        configuration.CompilerSymbolTable = compilerSymbolTable ?? new CompilerSymbolTable();
        if (compilerSymbolTable == null)
        {
          configuration.AddComponent(configuration.CompilerSymbolTable);
        }
      }
    }

    private static void FixUpComponentItemPropertiesMapPostParse(ComponentConfiguration configuration)
    {
      foreach (var itemProperties in configuration.Properties)
      {
        // The map is not written to XML as a value that survives parsing by itself; it is rebuilt
        // from the child ComponentItemProperties, keyed by their envoy. If two children name the
        // same envoy, the last one wins.
        configuration._envoyToComponentItemPropertiesMap[itemProperties.AssociatedEnvoy] = itemProperties;
      }
    }

    private static void FixUpAssociatedPalettesPostParse(ComponentConfiguration configuration)
    {
      var palettes = new List<Envoy>();
      // Ids that no longer resolve to content are dropped silently, so a palette deleted from the
      // project simply disappears from the list.
      foreach (var contentId in configuration._associatedPaletteContentIds)
      {
        Content associatedContent;
        if (configuration.TransactionRecruiter.IdentifierDictionary.TryGetValue(contentId, out associatedContent))
        {
          palettes.Add((Envoy)associatedContent);
        }
      }

      configuration.AssociatedPalettes = palettes;
    }

    private ComponentConfiguration() { }

    /// <summary>
    /// Gets the ComponentDefinition which parents this ComponentConfiguration.
    /// </summary>
    public ComponentDefinition ComponentDefinition
    {
      get
      {
        using (AcquireModelReadLock())
        {
          return Owner as ComponentDefinition;
        }
      }
    }

    /// <summary>
    /// Gets the xml element name for this element.
    /// </summary>
    public override XName XmlElementName => XName.Get(ElementName, GNamespaces.ComponentModel);

    /// <summary>
    /// Gets and sets the name of the configuration.
    /// </summary>
    public string Name
    {
      get { return _name; }
      set
      {
        var current = _name;
        // A null value throws here, because Equals is called on value.
        if (!value.Equals(current))
        {
          // The envoy is looked up before _name changes, in case the lookup depends on the current
          // name.
          var associatedEnvoy = this.FindAssociatedContentReference();
          _name = value;

          // Update the Envoy.  The associated envoy may be null during the process of initializing a new ComponentConfiguration.
          if (associatedEnvoy != null && !string.IsNullOrEmpty(_name))
          {
            associatedEnvoy.Name = new QualifiedName(_name);
            // The envoy may not accept the name exactly as given, so the result is checked and a
            // mismatch is reported instead of being thrown.
            if (associatedEnvoy.Name.Last != _name)
            {
              Log.ReportErrorInternal(2323854975, "The ComponentConfiguration and its associated ContentReference have mismatched names. Configuration: {0}, ContentReference: {1}", _name, EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(associatedEnvoy));
            }
          }

          // The new name is recorded even when no envoy was found, so undo always restores the old
          // name.
          TransactionRecruiter.EnlistPropertyItem(this, NamePropertyName, current, _name, (b, _) => { _name = b; }, TransactionHints.Semantic);
        }
      }
    }

    /// <summary>
    /// Gets an enumeration of all components within this element in no particular order.
    /// </summary>
    public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

    /// <summary>
    /// Gets the compiler symbol table of the configuration.
    /// </summary>
    public CompilerSymbolTable CompilerSymbolTable
    {
      get;
      private set;
    }

    /// <summary>
    /// Gets an enumeration of all properties of the configuration.
    /// </summary>
    public IEnumerable<ComponentItemProperties> Properties => Components.OfType<ComponentItemProperties>();

    /// <summary>
    /// Gets the properties for the given Envoy.
    /// </summary>
    /// <param name="envoy">Any Envoy in the graph containing the ComponentConfiguration.</param>
    /// <returns>ComponentItemProperties containing settings for this Envoy. If the Envoy is not one owned by the Graph, Item, or ComponentDefinition
    /// for an Application, all settings will be defaults.</returns>
    public ComponentItemProperties GetComponentItemProperties(Envoy envoy)
    {
      // Envoys from another reference to the same ComponentDefinition are first mapped to the
      // original, so every reference shares one set of settings.
      var originalEnvoy = GetOriginalEnvoyUnderComponentDefinition(envoy);
      if (originalEnvoy != null && _envoyToComponentItemPropertiesMap.TryGetValue(originalEnvoy, out var result))
      {
        return result;
      }
      // Envoys with no entry get the shared Default instance. Setters compare against it by
      // reference to decide whether a new entry must be created.
      return ComponentItemProperties.Default;
    }

    /// <summary>
    /// Gets or sets the environment palettes associated with this configuration.
    /// </summary>
    public IEnumerable<Envoy> AssociatedPalettes
    {
      get { return _associatedPalettes ?? (_associatedPalettes = new List<Envoy>()); }
      private set
      {
        var current = _associatedPalettes;
        // The cast requires a List; any other IEnumerable throws here.
        _associatedPalettes = (List<Envoy>)value;
        TransactionRecruiter.EnlistPropertyItem(this, AssociatedPalettesPropertyName, current, value,
          (b, _) => { _associatedPalettes = (List<Envoy>)b; },
          TransactionHints.Semantic);
      }
    }

    /// <summary>
    /// Registers a new palette to the list of associated palettes.
    /// </summary>
    /// <param name="paletteEnvoy">Envoy for palette to associate.</param>
    public void AddAssociatedPalette(Envoy paletteEnvoy)
    {
      if (_associatedPalettes == null)
      {
        _associatedPalettes = new List<Envoy>();
      }
      _associatedPalettes.Add(paletteEnvoy);
      TransactionRecruiter.EnlistListItem(this, AssociatedPalettesPropertyName, e => ((ComponentConfiguration)e)._associatedPalettes, ListChangeType.Add, null, paletteEnvoy, _associatedPalettes.Count - 1, TransactionHints.Semantic);
    }

    /// <summary>
    /// Unregisters a palette from the list of associated palettes.
    /// </summary>
    /// <param name="paletteEnvoy">Envoy for palette to unassociate.</param>
    /// <returns>Whether the palette instance existed and was removed from the associated palette list.</returns>
    public bool RemoveAssociatedPalette(Envoy paletteEnvoy)
    {
      if (_associatedPalettes == null)
      {
        return false;
      }
      // Equality is by reference, and the index is captured before removal so undo can reinsert
      // the palette at the same position.
      var index = _associatedPalettes.FindIndex(e => e == paletteEnvoy);

      if (index == -1)
      {
        return false;
      }

      // Remove deletes the first match, which is the same item FindIndex located.
      _associatedPalettes.Remove(paletteEnvoy);
      TransactionRecruiter.EnlistListItem(this, AssociatedPalettesPropertyName, e => ((ComponentConfiguration)e)._associatedPalettes, ListChangeType.Remove, paletteEnvoy, null, index, TransactionHints.Semantic);
      return true;
    }

    /// <summary>
    /// Checks for exportable and if it can be exported will mark it as exported.
    /// </summary>
    /// <param name="envoy">An envoy to check for exportable and export it if it can be.</param>
    /// <returns>Indication if component is exportable and is exported or not.</returns>
    public bool MakeExportedIfAllowed(Envoy envoy)
    {
      var componentSubtype = ComponentSubtype;
      // ComponentSubtype is null when the configuration is not rooted, and this call then throws.
      if (componentSubtype.CanBeExported(envoy.OverridingModelDefinitionType))
      {
        this.SetExported(envoy, true);
        return true;
      }
      else
      {
        return false;
      }
    }

    private void RemoveComponentItemPropertiesIfDefault(Envoy envoyUnderComponent, ComponentItemProperties properties)
    {
      // Entries whose values all match the defaults are removed, so the map and the saved XML only
      // hold envoys that differ from the defaults.
      if (ComponentItemProperties.HasSameValues(properties, ComponentItemProperties.Default))
      {
        RemoveComponentItemProperties(envoyUnderComponent);
      }
    }

    /// <summary>
    /// Sets whether an Envoy is exported from the component for this configuration.
    /// </summary>
    /// <param name="envoy">Envoy under the configuration to set exported value for. Can be an unconfigured Envoy in this Graph but not under
    /// this ComponentConfiguration if the same ComponentDefinition is referenced multiple times. If this Envoy is from a different ComponentDefinition
    /// or different instance of the same ComponentDefinition, an exception is thrown.</param>
    /// <param name="value">Value to set for Exported.</param>
    public void SetExported(Envoy envoy, bool value)
    {
      var originalEnvoy = GetOriginalEnvoyUnderComponentDefinition(envoy);
      if (originalEnvoy != null)
      {
        var properties = GetComponentItemProperties(originalEnvoy);
        // Unlike the other setters, this one returns early when the value equals the default, so
        // it does not create an entry only to delete it again.
        if (properties == ComponentItemProperties.Default)
        {
          if (value == ComponentItemProperties.Default.Exported)
          {
            return;
          }
          properties = AddOrReplaceComponentItemProperties(originalEnvoy);
        }
        properties.Exported = value;
        RemoveComponentItemPropertiesIfDefault(originalEnvoy, properties);
      }
      else
      {
        ExceptionGenerator.ThrowArgument("Cannot set properties for an Envoy not owned by the same ComponentDefinition as this ComponentConfiguration or a SparseEnvoyManager referring to the same ComponentDefinition EnvoyManager.");
      }
    }

    /// <summary>
    /// Gets the Envoy's exported from this component using the current ComponentSubtype.
    /// </summary>
    public IEnumerable<Envoy> ExportedEnvoys => Properties.Where(properties => properties.Exported).Select(properties => properties.AssociatedEnvoy);

    /// <summary>
    /// Gets whether an envoy is exported for this ComponentConfiguration.
    /// </summary>
    /// <param name="envoy">Envoy under the configuration to get exported value for. Can be an unconfigured Envoy in this Graph but not under
    /// this ComponentConfiguration if the same ComponentDefinition is referenced multiple times.</param>
    /// <returns>Whether the envoy is exported.</returns>
    public bool IsExportedEnvoy(Envoy envoy)
    {
      return GetComponentItemProperties(envoy).Exported;
    }

    /// <summary>
    /// Checks whether the envoy can be top-level and if so marks it as top-level.
    /// </summary>
    /// <param name="envoy">An envoy to check and mark as top-level if it can be.</param>
    /// <returns>Indication if the envoy can be top-level and was marked as top-level or not.</returns>
    public bool MakeTopLevelIfAllowed(Envoy envoy)
    {
      var componentSubtype = ComponentSubtype;
      if (componentSubtype.CanBeTopLevel(envoy.OverridingModelDefinitionType))
      {
        this.SetTopLevel(envoy, true);
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Sets whether an Envoy is always a top-level instance in this graph for this configuration.
    /// </summary>
    /// <param name="envoy">Envoy under the configuration to set top-level value for. Can be an unconfigured Envoy in this Graph but not under
    /// this ComponentConfiguration if the same ComponentDefinition is referenced multiple times. If this Envoy is from a different ComponentDefinition
    /// or different instance of the same ComponentDefinition, an exception is thrown.</param>
    /// <param name="value">Value to set for Always Top Level.</param>
    public void SetTopLevel(Envoy envoy, bool value)
    {
      var originalEnvoy = GetOriginalEnvoyUnderComponentDefinition(envoy);
      if (originalEnvoy != null)
      {
        var properties = GetComponentItemProperties(originalEnvoy);
        if (properties == ComponentItemProperties.Default)
        {
          // A fresh entry is created even when value equals the default.
          // RemoveComponentItemPropertiesIfDefault then deletes it at once, so the net effect is
          // the same.
          properties = AddOrReplaceComponentItemProperties(originalEnvoy);
        }
        properties.TopLevel = value;
        RemoveComponentItemPropertiesIfDefault(originalEnvoy, properties);
      }
      else
      {
        ExceptionGenerator.ThrowArgument("Cannot set properties for an Envoy not owned by the same ComponentDefinition as this ComponentConfiguration or a SparseEnvoyManager referring to the same ComponentDefinition EnvoyManager.");
      }
    }

    /// <summary>
    /// Gets the Envoys which will always be top-level in this graph with the current ComponentSubtype. If an Envoy is included here
    /// but referenced multiple times within this graph, each appearance will be top-level.
    /// </summary>
    public IEnumerable<Envoy> TopLevelEnvoys => Properties.Where(properties => properties.TopLevel).Select(properties => properties.AssociatedEnvoy);

    /// <summary>
    /// Gets whether an envoy is top-level in all instances in this graph for this ComponentConfiguration.
    /// </summary>
    /// <param name="envoy">Envoy under the configuration to get top-level value for. Can be an unconfigured Envoy in this Graph but not under
    /// this ComponentConfiguration if the same ComponentDefinition is referenced multiple times.</param>
    /// <returns>Whether the envoy is always top-level.</returns>
    public bool IsTopLevelEnvoy(Envoy envoy)
    {
      return GetComponentItemProperties(envoy).TopLevel;
    }

    /// <summary>
    /// Sets whether an Envoy should be loaded when an instance of a ComponentDefinition containing this ComponentConfiguration is loaded.
    /// This includes top-level Envoys in other VIs on disk the instance of this ComponentDefinition is in, so they can be found when
    /// loading the top-level VI.
    /// </summary>
    /// <param name="envoy">Envoy under the configuration to set always included value for. Can be an unconfigured Envoy in this Graph but not under
    /// this ComponentConfiguration if the same ComponentDefinition is referenced multiple times. If this Envoy is from a different ComponentDefinition
    /// or different instance of the same ComponentDefinition, an exception is thrown.</param>
    /// <param name="value">Value to set for Always Include.</param>
    public void SetAlwaysInclude(Envoy envoy, bool value)
    {
      var originalEnvoy = GetOriginalEnvoyUnderComponentDefinition(envoy);
      if (originalEnvoy != null)
      {
        var properties = GetComponentItemProperties(originalEnvoy);
        if (properties == ComponentItemProperties.Default)
        {
          properties = AddOrReplaceComponentItemProperties(originalEnvoy);
        }
        properties.AlwaysInclude = value;
        RemoveComponentItemPropertiesIfDefault(originalEnvoy, properties);
      }
      else
      {
        ExceptionGenerator.ThrowArgument("Cannot set properties for an Envoy not owned by the same ComponentDefinition as this ComponentConfiguration or a SparseEnvoyManager referring to the same ComponentDefinition EnvoyManager.");
      }
    }

    /// <summary>
    /// Gets the Envoys which will be fully loaded any time an instance of the ComponentDefinition containing this ComponentConfiguration is loaded.
    /// </summary>
    public IEnumerable<Envoy> AlwaysIncludedEnvoys => Properties.Where(properties => properties.AlwaysInclude).Select(properties => properties.AssociatedEnvoy);

    /// <summary>
    /// Gets whether an envoy will be fully loaded any time an instance of the ComponentDefinition containing this ComponentConfiguration is loaded.
    /// </summary>
    /// <param name="envoy">Envoy under the configuration to get always included value for. Can be an unconfigured Envoy in this Graph but not under
    /// this ComponentConfiguration if the same ComponentDefinition is referenced multiple times.</param>
    /// <returns>Whether the envoy will always be fully loaded.</returns>
    public bool IsAlwaysIncludedEnvoy(Envoy envoy)
    {
      return GetComponentItemProperties(envoy).AlwaysInclude;
    }

    /// <summary>
    /// Resets the ComponentSubtype. The current ComponentSubtype's Cleanup method is called, any component related to that ComponentSubtype is removed.
    /// The ComponentSubtypeIdentifier is then reset to the default.
    /// </summary>
    public void ResetComponentSubtype()
    {
      var oldComponentSubtype = ComponentSubtype;
      // The identifier is reset before Cleanup, so Cleanup sees the configuration already on the
      // default subtype id while the old subtype object is still held.
      ComponentSubtypeIdentifier = "Source";
      if (oldComponentSubtype != null)
      {
        oldComponentSubtype.Cleanup(this);
        // Remove the extra model, if any
        if (ComponentSubtypeProperties != null)
        {
          RemoveComponent((Content)ComponentSubtypeProperties);
        }
      }
    }

    /// <summary>
    /// Copies settings from the provided ComponentItemProperties to the ComponentItemProperties item for the supplied Envoy (which is clamped to ITEM).
    /// </summary>
    /// <param name="propertiesToCopyFrom">The ComponentItemProperties to copy settings from.</param>
    /// <param name="envoyToApplySettingsTo">
    /// Envoy to attach supplied ComponentItemProperties to. Can be an unconfigured Envoy in this Graph but not under
    /// this ComponentConfiguration if the same ComponentDefinition is referenced multiple times. If this Envoy is from a different ComponentDefinition
    /// or different instance of the same ComponentDefinition, an exception is thrown.
    /// </param>
    public void CopySettingsFrom(ComponentItemProperties propertiesToCopyFrom, Envoy envoyToApplySettingsTo)
    {
      var originalEnvoy = GetOriginalEnvoyUnderComponentDefinition(envoyToApplySettingsTo);
      if (originalEnvoy != null)
      {
        // The lock check applies only to copying; SetExported, SetTopLevel and SetAlwaysInclude do
        // not check it.
        if (ComponentDefinition.IsDocumentLocked())
        {
          ExceptionGenerator.ThrowArgument("Cannot set properties for an Envoy owned by a ComponentDefinition with a locked document.");
        }

        var properties = GetComponentItemProperties(originalEnvoy);
        // No entry is created when the source is itself the shared Default, because copying
        // defaults onto defaults changes nothing.
        if (properties == ComponentItemProperties.Default && propertiesToCopyFrom != ComponentItemProperties.Default)
        {
          properties = AddOrReplaceComponentItemProperties(originalEnvoy);
        }
        properties.CopySettingsFrom(propertiesToCopyFrom);

        RemoveComponentItemPropertiesIfDefault(originalEnvoy, properties);
      }
      else
      {
        ExceptionGenerator.ThrowArgument("Cannot set properties for an Envoy not owned by the same ComponentDefinition as this ComponentConfiguration or a SparseEnvoyManager referring to the same ComponentDefinition EnvoyManager.");
      }
    }

    /// <summary>
    /// Gets true if this ComponentConfiguration is the default for its ComponentDefinition.
    /// </summary>
    public bool IsDefault
    {
      get
      {
        using (AcquireModelReadLock())
        {
          return ComponentDefinition != null && ReferenceEquals(this, ComponentDefinition.DefaultConfiguration);
        }
      }
    }

    /// <summary>
    /// Gets the Envoy in the ComponentDefinition owning this ComponentConfiguration that matches the one provided. That matching Envoy may be the same instance that was provided.
    /// </summary>
    /// <param name="envoy">Envoy under the configuration to match. This may be an Envoy anywhere in the graph containing this ComponentConfiguration. However, if its ComponentDefinition
    /// does not match this ComponentConfiguration's ComponentDefinition, then it will be returned. If the ComponentDefinition matches, a matching Envoy under the configuration in question is provided, based on the graph configurations.</param>
    /// <returns>An Envoy in the ComponentDefinition that is an equivalent to that provided, whether they are the same instance or not.</returns>
    public Envoy GetOriginalEnvoyUnderComponentDefinition(Envoy envoy)
    {
      using (envoy.AcquireModelReadLock())
      {
        // The comparison is on the ComponentDefinition's referencing envoy, so an envoy already
        // under this definition is returned unchanged.
        if (envoy.GetSelfOrOwningComponentDefinitionEnvoy() == ComponentDefinition.ReferencingEnvoy)
        {
          return envoy;
        }
        // Returns null when no linked envoy belongs to this definition; callers treat null as a
        // foreign envoy.
        return envoy.LinkedEnvoys.FirstOrDefault(e => e.GetSelfOrOwningComponentDefinitionEnvoy() == ComponentDefinition.ReferencingEnvoy);
      }
    }

    internal ComponentItemProperties AddOrReplaceComponentItemProperties(Envoy envoy)
    {
      // ThrowArgument stops the call, so an envoy from another definition never enters the map.
      if (envoy.EnvoyManager.ReferencingEnvoy != ComponentDefinition.ReferencingEnvoy)
      {
        ExceptionGenerator.ThrowArgument("Cannot add ComponentItemProperties for an envoy that is not owned by the same ComponentDefinition envoy as this ComponentConfiguration.");
      }
      // The old value is kept so undo can restore it; a Replace is recorded when an entry already
      // existed.
      var currentValueExists = _envoyToComponentItemPropertiesMap.TryGetValue(envoy, out var currentValue);
      var result = new ComponentItemProperties
      {
        AssociatedEnvoy = envoy
      };
      _envoyToComponentItemPropertiesMap[envoy] = result;
      // The new properties become a child element so they are saved; the old replaced child is not
      // deleted here.
      AddComponent(result);
      TransactionRecruiter.EnlistObservableDictionaryItem(this, ComponentItemPropertyMapPropertyName,
        element => _envoyToComponentItemPropertiesMap, currentValueExists ? DictionaryChangeType.Replace : DictionaryChangeType.Add,
        currentValue, result, envoy,
        TransactionHints.Semantic);
      return result;
    }

    internal void RemoveComponentItemProperties(Envoy envoy)
    {
      if (_envoyToComponentItemPropertiesMap.TryGetValue(envoy, out var itemProperties))
      {
        // The removal is recorded before the map changes, so the transaction captures the entry
        // still present.
        TransactionRecruiter.EnlistObservableDictionaryItem(this, ComponentItemPropertyMapPropertyName,
          element => _envoyToComponentItemPropertiesMap, DictionaryChangeType.Remove, itemProperties, null, envoy,
          TransactionHints.Semantic);
        _envoyToComponentItemPropertiesMap.Remove(envoy);
        // Deleting the child element keeps Properties and the map in step.
        itemProperties.Delete();
      }
    }

    /// <summary>
    /// Gets the IProvideComponentProperties for the ComponentSubtype, if any.
    /// </summary>
    public IProvideComponentProperties ComponentSubtypeProperties => Components.OfType<IProvideComponentProperties>().FirstOrDefault();

    /// <summary>
    /// Gets the IComponentSubtype associated with ComponentSubtypeIdentifier.
    /// </summary>
    public IComponentSubtype ComponentSubtype
    {
      get
      {
        // Lookup needs the Host, so an unrooted configuration reports no subtype.
        if (Rooted && !string.IsNullOrEmpty(_componentSubtypeIdentifier))
        {
          // The cache is keyed by identifier, so switching identifiers reuses subtypes already
          // resolved. The lock guards concurrent first lookups.
          lock (_componentSubtypesCache)
          {
            if (_componentSubtypesCache.TryGetValue(_componentSubtypeIdentifier, out var subtype))
            {
              return subtype;
            }

            var lazy = ComponentSubtypeHelpers.GetComponentSubtype(Host, _componentSubtypeIdentifier);
            if (lazy != null)
            {
              // An unknown identifier is not cached, so it is looked up again on every access.
              _componentSubtypesCache.Add(_componentSubtypeIdentifier, lazy.Value);
              return lazy.Value;
            }
          }
        }

        return null;
      }
    }

    public void SetComponentSubtype(IComponentSubtype newComponentSubtype)
    {
      if (ReferenceEquals(newComponentSubtype, ComponentSubtype))
      {
        return;
      }

      var oldComponentType = ComponentDefinition.ComponentType;
      // Switching is allowed only within the same component type, except on the default component,
      // which may change between Application and Library.
      if (!(newComponentSubtype.ComponentType == ComponentType.Application && oldComponentType == ComponentType.Application) &&
        !(newComponentSubtype.ComponentType == ComponentType.Library && oldComponentType == ComponentType.Library) &&
        !(ComponentDefinition.ReferencingEnvoy.Name == DefaultComponentHelpers.DefaultComponentName))
      {
        throw new System.InvalidOperationException("Cannot change between Application and Library");
      }

      // The old subtype is cleaned up before the new one is applied, so its properties model is
      // removed before the new model is added.
      ResetComponentSubtype();
      UpdateSelfForNewComponentSubtype(newComponentSubtype);

      // Init runs last, after the identifier and the properties model are in place.
      newComponentSubtype.Init(this);
    }

    private void UpdateSelfForNewComponentSubtype(IComponentSubtype newComponentSubtype)
    {
      ComponentSubtypeIdentifier = newComponentSubtype.XmlName;

      // Add custom component model, if any
      var componentModel = newComponentSubtype.CreateComponentSubtypeProperties();
      if (componentModel != null)
      {
        AddComponent((Content)componentModel);
      }
    }

    public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
    {
      foreach (var childElement in Components)
      {
        // Only the symbol table, a persisted subtype model, and item properties still held by the
        // map are written. Children removed from the map are not saved even if they are still
        // attached.
        if (ReferenceEquals(childElement, CompilerSymbolTable) ||
            (ReferenceEquals(childElement, ComponentSubtypeProperties) && ComponentSubtypeProperties.IsPersisted || childElement is ComponentItemProperties && _envoyToComponentItemPropertiesMap.ContainsValue((ComponentItemProperties)childElement)))
        {
          yield return childElement;
        }
      }
    }

    public override void ClearValue(PropertySymbol symbol)
    {
      base.ClearValue(symbol);

      if (ReferenceEquals(symbol, AssociatedPalettesPropertySymbol))
      {
        if (_associatedPalettes == null)
        {
          _associatedPalettes = new List<Envoy>();
        }
        TransactionRecruiter.EnlistListItem(this, AssociatedPalettesPropertyName,
          element => ((ComponentConfiguration)element)._associatedPalettes, ListChangeType.Clear, null, null, -1, TransactionHints.Semantic);
        // The list is created above when no palette was ever added, so Clear always has a list.
        _associatedPalettes.Clear();
      }
    }

    /// <summary>
    /// Gets the model's type id to provide to the component editor to decide how to create the graphical view.
    /// </summary>
    public string ComponentSubtypeIdentifier
    {
      get { return _componentSubtypeIdentifier; }
      set
      {
        var current = _componentSubtypeIdentifier;
        if (value != current)
        {
          _componentSubtypeIdentifier = value;
          TransactionRecruiter.EnlistPropertyItem(this, ComponentSubtypeIdentifierPropertyName, current, _componentSubtypeIdentifier,
            (b, _) => { _componentSubtypeIdentifier = b; },
            TransactionHints.Semantic);
        }
      }
    }

    private class AssociatedPalettePropertySerializer : BasePropertySerializer
    {
      #region User-defined public Methods

      public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
      {
        var references = value as IEnumerable<ContentId>;
        var intermediateValue = new StringBuilder();
        foreach (var refernce in references)
        {
          intermediateValue.Append(refernce).Append(",");
        }
        if (intermediateValue.Length > 0)
        {
          // For ids a, b and c this writes "a,b,c"; with no ids it writes an empty string.
          intermediateValue.Length = intermediateValue.Length - 1; // remove last comma
        }
        generator.WriteValue(intermediateValue.ToString());
      }

      public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
      {
        // An empty attribute splits into one empty id, which ContentId.Parse is then given.
        var contentIds = parser.Parser.XmlReader.Value.Split(new[] { ',' });
        value = new HashSet<ContentId>(contentIds.Select(id => ContentId.Parse(id)));
        // Ids resolve to palettes only after the whole document is parsed, because palettes may
        // appear later in the file.
        parser.RegisterPostParseFixup((element, services) => FixUpAssociatedPalettesPostParse((ComponentConfiguration)element), "PostParseAssociatedPalettes");
        return true;
      }

      /// <summary>
      /// An empty list is not written, so a configuration with no palettes omits the attribute.
      /// </summary>
      public override bool IsSet(SerializablePropertySymbol symbol, Element element, object currentValue, object defaultValue)
      {
        var contentIds = currentValue as IEnumerable<ContentId>;
        return contentIds != null && contentIds.Any();
      }

      public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
      {
        get { yield return new ParsableNamespaceVersionCompatibility(GNamespaces.ComponentModel, NamespaceSchema.VersionZero); }
      }

      #endregion
    }

    private class EnvoyToContentDictionarySerializer<T> : BasePropertySerializer where T : Content
    {
      public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
      {
        var envoyToContent = (Dictionary<Envoy, T>)value;
        // An empty map is written as an empty string; TryParse then yields an empty map.
        if (envoyToContent.Count == 0)
        {
          generator.WriteValue(string.Empty);
          return;
        }

        // The first pair is written without a separator so the output is "e1,p1;e2,p2" with no
        // trailing semicolon.
        var envoyToContentPair = envoyToContent.First();

        var stringBuilder = new StringBuilder();
        AppendEnvoyToContentKeyValue(stringBuilder, envoyToContentPair);
        foreach (var additionalEnvoyToContentPair in envoyToContent.Skip(1))
        {
          stringBuilder.Append(";");
          AppendEnvoyToContentKeyValue(stringBuilder, additionalEnvoyToContentPair);
        }

        generator.WriteValue(stringBuilder.ToString());
      }

      private static void AppendEnvoyToContentKeyValue(StringBuilder stringBuilder, KeyValuePair<Envoy, T> envoyToContentKeyValue)
      {
        stringBuilder.Append(envoyToContentKeyValue.Key.Identifier.IdToString());
        stringBuilder.Append(",");
        stringBuilder.Append(envoyToContentKeyValue.Value.Identifier.IdToString());
      }

      public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
      {
        value = null;
        var intermediateValue = parser.PropertyValue;
        var mapping = new Dictionary<ContentId, ContentId>();
        if (!string.IsNullOrEmpty(intermediateValue))
        {
          var idTuples = intermediateValue.Split(';');
          foreach (var idTuple in idTuples)
          {
            var IdPair = idTuple.Split(',');
            // Each entry must be exactly one envoy id and one content id; anything else fails the
            // whole property.
            if (IdPair.Length != 2)
            {
              return false;
            }
            try
            {
              mapping[ContentId.Parse(IdPair[0])] = ContentId.Parse(IdPair[1]);
            }
            catch (System.ArgumentException)
            {
              return false;
            }
          }
        }

        // Ids become objects only after parsing, once every referenced element exists in the
        // identifier dictionary.
        parser.RegisterPostParseFixup(
          (element, services) => PostParseTranslateContentIds(element, symbol, mapping, services.GetTransactionServices()),
          "PostParseTranslateContentIds");

        return true;
      }

      private void PostParseTranslateContentIds(Element element, SerializablePropertySymbol symbol, Dictionary<ContentId, ContentId> dictionary, ITransactionServices services)
      {
        if (services == null)
        {
          throw new InvalidParseException("ITransactionServices is null when attempting to fixup id references");
        }
        var result = new Dictionary<Envoy, T>();
        foreach (var ids in dictionary)
        {
          var successContentKey = services.TransactionRecruiter.IdentifierDictionary.TryGetValue(ids.Key, out var contentKey);
          var successContentValue = services.TransactionRecruiter.IdentifierDictionary.TryGetValue(ids.Value, out var contentValue);
          // Any id that cannot be resolved, or resolves to the wrong type, fails the whole parse
          // instead of being skipped.
          if (!successContentKey)
          {
            throw new InvalidParseException(System.FormattableString.Invariant($"Element {element.GetType().Name} failed to resolve to content with Id={ids.Key}"));
          }
          if (!successContentValue)
          {
            throw new InvalidParseException(System.FormattableString.Invariant($"Element {element.GetType().Name} failed to resolve to content with Id={ids.Value}"));
          }
          var envoyContentKey = contentKey as Envoy;
          if (envoyContentKey == null)
          {
            throw new InvalidParseException(System.FormattableString.Invariant($"Element {element.GetType().Name} failed to resolve to an Envoy content for ID ={ids.Key}, actual content type {contentKey.GetType().Name}"));
          }
          var tContentValue = contentValue as T;
          if (tContentValue == null)
          {
            throw new InvalidParseException(System.FormattableString.Invariant($"Element {element.GetType().Name} failed to resolve to a {typeof(T).Name} content for ID ={ids.Value}, actual content type {contentValue.GetType().Name}"));
          }
          result[envoyContentKey] = tContentValue;
        }

        // Setting the value goes through EnvoyToComponentItemPropertiesMap, which copies the
        // dictionary and records the change.
        element.SetPropertyValue(symbol, result);
      }

      public override bool IsSet(SerializablePropertySymbol symbol, Element element, object currentValue, object defaultValue)
      {
        var envoyToContent = currentValue as Dictionary<Envoy, T>;
        return envoyToContent != null && envoyToContent.Count != 0;
      }

      public override bool TryDeepCopy(SerializablePropertySymbol symbol, Element owner, out object copiedValue)
      {
        // Returning false declines to deep copy this map, so the copy is left to the caller.
        copiedValue = null;
        return false;
      }

      public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
      {
        get { yield return new ParsableNamespaceVersionCompatibility(GNamespaces.ComponentModel, NamespaceSchema.VersionZero); }
      }
    }
  }
}
