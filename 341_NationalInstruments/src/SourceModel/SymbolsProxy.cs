using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SourceModel
{
  /// <summary>
  /// Managess the symbol values of a <see cref="SystemModelContent"/>
  /// </summary>
  internal sealed class SymbolsProxy : Element, IParsableProxy, IParsable, IPropertyLocalStorage, IDataTypeReferenceOwner
  {
    /// <summary>
    /// Parsed elements with this local name in the system model namespace are created through
    /// Create below.
    /// </summary>
    private const string ElementName = "Symbols";
    private readonly SystemModelContent _content;
    private readonly BasicPropertyLocalStorage _dynamicPropertyLocalStorage = new BasicPropertyLocalStorage();
    private Mapping _parsedMapping;
    private SuperimposeCommand _parsedSuperimposeCommand;
    private bool _parsingBackingObjectProperties;
    private IParsable _cachedResolvedBackingObject;

    #region Static Serialization Members

    private static readonly string _pathPropertyName = "Path";
    private static readonly XName _pathAttributeName = XName.Get(_pathPropertyName, ParsableProxyDynamicPropertyNamespace.XmlNamespace.ToString());
    /// <summary>
    /// Backing instance that points to the Path on <see cref="ISystemModelContent"/>
    /// </summary>
    public static readonly PropertySymbol PathProperty = ExposeStaticProperty<SymbolsProxy>(
      _pathAttributeName.ToString(),
      (SymbolsProxy owner) =>
      {
        // global/absolute symbols are persisted as the catalog-root-relative path of the content when the content is not under a mapping
        var symbolsOwnerTree = (Tree) owner._content.Tree;
        // Content that is not under a mapping but whose tree belongs to an instance mapping is
        // saved relative to the catalog root; everything else is saved as an absolute system model
        // path.
        if (owner._content.Prototypes.First().GetFirstAncestorOfType<Mapping>() == null && symbolsOwnerTree.Owner is InstanceMapping)
        {
          return SystemModelSerializationUtilities.PathFromCatalogRoot(owner._content);
        }
        // absolute symbols are persisted as absolute paths
        return SystemModelSerializationUtilities.GetSystemModelPath(owner._content);
      },
      (SymbolsProxy owner, object value) =>
      {
        // Parsing the path attribute means the following properties belong to the content at that
        // path, not to this proxy.
        owner.PathToContentAbsoluteOrUnderMapping = (string) value;
        // only when we are creating the owner from the path
        // we start parsing the backing object properties
        owner._parsingBackingObjectProperties = true;
      },
      PropertySerializers.StringSerializer,
      string.Empty);

    #endregion

    /// <summary>
    /// Get the XML element name for this proxy
    /// </summary>
    public override XName XmlElementName { get { return System.Xml.Linq.XName.Get(ElementName, SystemModelSchema.FullXmlNamespace); } }

    #region Factory Methods

    /// <summary>
    /// Called by the parser for each Symbols element; the new owner decides how the path is
    /// resolved later.
    /// </summary>
    [XmlParserFactoryMethod("Symbols", SystemModelCoreNamespaceSchema.ParsableNamespaceName)]
    public static SymbolsProxy Create(IElementCreateInfo elementCreateInfo)
    {
      Verifier.VerifyArgumentIsNotNull(elementCreateInfo.NewOwner, "elementCreateInfo.NewOwner");

      var parsedOwner = elementCreateInfo.NewOwner;
      Verifier.VerifyValueIsNotNull(parsedOwner, "parsedOwner");

      // Null when the element has no path attribute; then the properties are read straight into
      // this proxy.
      var path = elementCreateInfo.XmlReader.GetAttribute(_pathPropertyName, ParsableProxyDynamicPropertyNamespace.XmlNamespace.ToString());

      var parsedInstanceMapping = parsedOwner as InstanceMapping;

      // Created with no content; the backing object is found through the parsed owner or the path.
      var proxy = new SymbolsProxy(null)
      {
        _parsedMapping = parsedOwner as Mapping,
        _parsedSuperimposeCommand = parsedOwner as SuperimposeCommand,
        _parsingBackingObjectProperties = path != null,
      };

      // eagerly resolve the path, because we want to load the catalog item definition information eagerly
      // during parse, since we need to update GUIDS. 
      if (elementCreateInfo.ForParse && parsedInstanceMapping != null)
      {
        // Only for parsing under an instance mapping is the path resolved here, before the rest of
        // the element is read.
        IParsable resolvedBackingObject = null;
        try
        {
          resolvedBackingObject = (IParsable) SystemModelSerializationUtilities.ResolveRelativeOrAbsolutePath(parsedInstanceMapping.Product.Roots, path, parsedInstanceMapping);
        }
        catch (ModelParserException)
        {
          // we continue even if we can't resolve because we don't want to throw out the whole content, 
          // user will see an error and can fix the symbols
          LoadContext.RecordCatalogItemDefinitionIsChanged(elementCreateInfo);
          // On a failed resolve the proxy itself holds the parsed values, so the load goes on and
          // the change is recorded.
          resolvedBackingObject = proxy;
        }
        proxy._cachedResolvedBackingObject = resolvedBackingObject;
      }
      return proxy;
    }
    #endregion
    #region Constructor
    /// <summary>
    /// Constructs the SymbolsProxy with an explicitly identified backing object
    /// </summary>
    /// <param name="content">The backing object</param>
    public SymbolsProxy(SystemModelContent content)
    {
      _content = content;
    }
    #endregion
    #region Members for IParsableProxy

    /// <summary>
    /// Order matters: live content comes first, then a resolved object kept from an earlier call,
    /// then the proxy itself when no path was parsed. Only after those is the path resolved.
    /// </summary>
    public IParsable BackingObject
    {
      get
      {        
        if (_content != null)
        {
          return _content;
        }
        if (_cachedResolvedBackingObject != null)
        {
          return _cachedResolvedBackingObject;
        }
        if (!_parsingBackingObjectProperties)
        {
          // With no path, values stay in this proxy's own storage.
          return this;
        }
        
        // Resolve relative path
        IEnumerable<ISystemModelContent> contextRoots;

        // We only expect to ever have one mapping per SymbolsProxy
        Mapping mapping;
        // A mapping owner gives the product roots as context; a superimpose command gives its
        // parsed contents and its owning mapping.
        if (_parsedMapping != null)
        {
          if (_parsedMapping.Product == null || !_parsedMapping.Product.Roots.Any())
          {
            // This shouldn't happen since the mapping is parsed not inflated
            // and it should be finished by the time we get here.
            throw new ModelParserException("Mappings not fully inflated");
          }

          contextRoots = _parsedMapping.Product.Roots;
          mapping = _parsedMapping;
        }
        else if (_parsedSuperimposeCommand != null)
        {
          if (_parsedSuperimposeCommand.ParsedSystemModelContents == null)
          {
            // This shouldn't happen since the superimpose command is parsed not inflated
            // and it should be finished by the time we get here.
            throw new ModelParserException("Mappings not fully inflated");
          }

          if (_parsedSuperimposeCommand.OwningSuperimpositionMappingAtLoad == null)
          {
            // This shouldn't happen since we don't support serializing orphan superimposition in a mapping
            throw new ModelParserException("Failed to find superimposition mapping");
          }

          contextRoots = _parsedSuperimposeCommand.ParsedSystemModelContents;
          mapping = _parsedSuperimposeCommand.OwningSuperimpositionMappingAtLoad;
        }
        else
        {
          throw new ModelParserException("Unknown owner of SymbolsProxy");
        }

        // Kept in a field so that later property reads do not resolve the path again.
        _cachedResolvedBackingObject = (IParsable)SystemModelSerializationUtilities.ResolveRelativeOrAbsolutePath(
          contextRoots,
          PathToContentAbsoluteOrUnderMapping,
          mapping);
        
        if (_cachedResolvedBackingObject == null)
        {
          throw new ModelParserException("Failed to resolve path");
        }
        return _cachedResolvedBackingObject;
      }
    }
 
    /// <summary>
    /// Empty for a proxy built by the parser, so such a proxy never writes properties of its own.
    /// </summary>
    public IEnumerable<PropertySymbol> BackingObjectProperties
    {
      get 
      {
        if (_content == null)
        {
          return Enumerable.Empty<PropertySymbol>();
        }
        return GetPropertiesToPersist(_content);
      } 
    }

    #endregion

    #region Serialization Support

    /// <summary>
    /// Unfortunately, envoy identifiers are not strictly ContentIds.
    /// It turns out they're really PersistableReferences to ISystemModelEnvoys.
    /// EnvoyIdentifierIsContentReference detects whether a dynamic property is actually
    /// a content reference by looking up the value to see if it's actually a content
    /// or envoy. However, it's too expensive to do so when iterating through all
    /// properties, as the EquateContent transaction does frequently.
    /// 
    /// To work around this, EnvoyIdentifierIsContentReference checks whether the symbol
    /// is the characterizer for envoys in the tree, whose value must be a content id.
    /// That enables it to skip the comparatively expensive content-envoy resolution
    /// used by the Is-A-Reference checks.
    /// </summary>
    /// <param name="content"></param>
    /// <param name="symbol">The symbol the passed-in value is be assigned to.</param>
    /// <param name="value">The value for the symbol.</param>
    /// <returns>True if the Dynamic property is an envoy identifier and </returns>
    private static bool EnvoyIdentifierIsContentReference(SystemModelContent content, DynamicPropertySymbol symbol, object value)
    {
      // Only the envoy identifier symbol takes the lookup; every other symbol returns false at
      // once, which keeps the check cheap when it runs over all properties.
      if (symbol == Symbols.EnvoyIdentifier)
      {
        var contentId = (ContentId)value;
        Content contentRef;
        // An identifier that is not found in the dictionary is treated as not a content reference,
        // so it is persisted.
        if (((Element)content).TransactionRecruiter.IdentifierDictionary.TryGetValue(contentId, out contentRef))
        {
          return ((Element)contentRef).QueryService<NationalInstruments.SourceModel.Envoys.IContentReferenceService>().FirstOrDefault() != null;
        }
      }
      return false;
    }
    internal static IEnumerable<PropertySymbol> GetPropertiesToPersist(SystemModelContent instanceContent)
    {
      // Local values are kept only when the symbol is persisted for this content and the value is
      // not an envoy identifier that points at a content reference. Attached values are always
      // included.
      IEnumerable<PropertySymbol> localDynamicPropertiesToPersist = instanceContent.LocalDynamicValues
        .Where(x => x.Key.GetIsPersisted(instanceContent) && !EnvoyIdentifierIsContentReference(instanceContent, x.Key, x.Value))
        .Select(x => x.Key);
      IEnumerable<PropertySymbol> attachedPropertiesToPersist = AttachedPropertyStorage.Instance.GetAttachedPropertyValues(instanceContent)
        .Select(x => x.Key);                                                     
      // Made into a list so the filters run once, even if callers enumerate the result more than
      // once.
      return localDynamicPropertiesToPersist.Concat(attachedPropertiesToPersist).ToList();     
    }

    public static bool ShouldPersistSymbolsProxy(SystemModelContent content, ElementGenerationOptions options)
    {
      ISystemModelContentSerializationStrategy serializationStrategy =
        content.QueryService<ISystemModelContentSerializationStrategy>().FirstOrDefault();
      // Without a serialization strategy, and for recomposable catalog item content, the proxy is
      // always eligible to be saved.
      if (serializationStrategy != null && !SystemModelSerializationUtilities.IsRecomposableCatalogItemContent(content))
      {
        IEnumerable<PropertySymbol> propertiesToPersist = GetPropertiesToPersist(content);
        return serializationStrategy.ShouldPersistContent(content, propertiesToPersist, options);
      }
      return true;
    }

    /// <summary>
    /// Returns true iff this proxy will be empty when generated, and thus should not be generated.
    /// </summary>
    /// <param name="options">The ElementGenerationOptions for the current content serialization.</param>
    /// <returns><see langword="true"/> iff this element should not generate any data when serialized.</returns>
    public override bool DoNotGenerateThisElement(ElementGenerationOptions options)
    {
      // Skipped when the strategy rejects the content or when there is nothing to persist, so no
      // empty Symbols element is written.
      return !ShouldPersistSymbolsProxy(_content, options) || !BackingObjectProperties.Any();
    }
    /// <summary>
    /// The deferred path to the SystemModelContent that owns these symbols
    /// </summary>
    internal string PathToContentAbsoluteOrUnderMapping { get; private set; }
    #endregion

    /// <summary>
    /// The data type is always stored under Symbols.DataType through the dynamic property storage,
    /// whatever symbol is passed.
    /// </summary>
    public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
    {
      ((IPropertyLocalStorage) this).TrySetValue(Symbols.DataType, dataType);
    }

    public ValriTor GetOwnedDataType(PropertySymbol symbol)
    {
      object value;
      ((IPropertyLocalStorage) this).TryGetValue(Symbols.DataType, out value);
      // If no data type was stored, value is left as null and the cast gives the default ValriTor.
      return (ValriTor) value;
    }

    bool IPropertyLocalStorage.TrySetValue(PropertySymbol symbol, object value)
    {
      Log.Assert(2100195945U, (object) symbol != null, "Symbol can not be null");
      // Dynamic symbols go to the proxy's own local storage; every other symbol uses the element's
      // base storage. TryGetValue, ClearValue and IsSet split the same way.
      if (symbol is DynamicPropertySymbol)
        return _dynamicPropertyLocalStorage.TrySetValue(symbol, value);
      return base.TrySetValue(symbol, value);
    }

    bool IPropertyLocalStorage.TryGetValue(PropertySymbol symbol, out object value)
    {
      Log.Assert(2676192129U, (object) symbol != null, "Symbol can not be null");
      if (symbol is DynamicPropertySymbol)
        return _dynamicPropertyLocalStorage.TryGetValue(symbol, out value);
      return base.TryGetValue(symbol, out value);
    }

    void IPropertyLocalStorage.ClearValue(PropertySymbol symbol)
    {
      Log.Assert(591455650U, (object) symbol != null, "Symbol can not be null");
      if (symbol is DynamicPropertySymbol)
        _dynamicPropertyLocalStorage.ClearValue(symbol);
      else
        base.ClearValue(symbol);
    }
    bool IPropertyLocalStorage.IsSet(PropertySymbol symbol)
    {
      Log.Assert(2135983214U, (object) symbol != null, "Symbol can not be null");
      if (symbol is DynamicPropertySymbol)
        return _dynamicPropertyLocalStorage.IsSet(symbol);
      return base.IsSet(symbol);
    }
    
    public override IEnumerable<KeyValuePair<PropertySymbol, object>> AllSetPropertyValues
    {
      get
      {
        // Base values come first, then local dynamic values, so a caller that enumerates this sees
        // both stores.
        return base.AllSetPropertyValues.Concat(LocalDynamicValues.Select(kvp => new KeyValuePair<PropertySymbol, object>(kvp.Key, kvp.Value)));
      }
    }
   
    public IEnumerable<KeyValuePair<DynamicPropertySymbol, object>> LocalDynamicValues
    {
      get { return _dynamicPropertyLocalStorage.AllSetPropertyValues.Where(x => x.Key is DynamicPropertySymbol).Select(x => new KeyValuePair<DynamicPropertySymbol, object>((DynamicPropertySymbol) x.Key, x.Value)); }
    }

    public override string ToString()
    {
      string ownerName;
      var scd = Owner as Content;
      if (scd != null)
      {
        // Content owners are shown by type and identifier; other owners by their own ToString, or
        // empty when there is no owner.
        ownerName = string.Format("{0}: Id={1}", scd.GetType().Name, scd.Identifier);
      }
      else
      {
        ownerName = Owner?.ToString();
      }
      return string.Format("{0}: Path={1}, Owner={2}", nameof(SymbolsProxy), PathToContentAbsoluteOrUnderMapping, ownerName);
    }
  }
}
