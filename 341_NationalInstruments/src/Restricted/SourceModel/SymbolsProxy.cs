using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Common;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Wraps SystemModelContent to provide both a wrapper for a model object as well as
    /// saving of the wrapped object.
    /// </summary>
    internal class SymbolsProxy : Element, IParsableProxy, IPropertyLocalStorage, IDataTypeReferenceOwner
    {
        private const string ElementName = "Symbols";
        private readonly SystemModelContent _content;
        /// <summary>
        /// Only one of these two owner fields is expected to be set; BackingObject checks the
        /// mapping first.
        /// </summary>
        private Mapping _parsedMapping;
        private SuperimposeCommand _parsedSuperimposeCommand;
        /// <summary>
        /// This flag is true when a Path attribute is present, or once the Path setter runs; while
        /// false, BackingObject returns the proxy itself.
        /// </summary>
        private bool _parsingBackingObjectProperties;
        /// <summary>
        /// Caches the resolved content so the path is resolved at most once per proxy.
        /// </summary>
        private IParsable _cachedResolvedBackingObject;


        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/SystemDesigner/SystemModelCore"); }
        }

        /// <summary>
        /// This Element is the factory as indicated by XmlParserFactoryMethod attribute.
        /// </summary>
        /// <param name="elementCreateInfo"></param>
        /// <returns>new instance</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/SystemDesigner/SystemModelCore")]
        public static SymbolsProxy Create(IElementCreateInfo elementCreateInfo)
        {
            Verifier.VerifyArgumentIsNotNull(elementCreateInfo.NewOwner, "elementCreateInfo.NewOwner");
            var parsedOwner = elementCreateInfo.NewOwner;
            Verifier.VerifyValueIsNotNull(parsedOwner, "parsedOwner");

            // A missing attribute gives null, which is then passed on as the path when resolving
            // under an InstanceMapping.
            string path = elementCreateInfo.XmlReader.GetAttribute(_pathPropertName, ParsableProxyDynamicPropertyNamespace.XmlNamespace.ToString());

            var instanceMapping = parsedOwner as InstanceMapping;
            // A parse-time proxy wraps no content, so the content-based getters (Path, Id, envoy
            // ID) would throw on it; they are meant for generation only.
            var symbolsProxy = new SymbolsProxy(null)
            {
                _parsedMapping = parsedOwner as Mapping,
                _parsedSuperimposeCommand = parsedOwner as SuperimposeCommand,
                _parsingBackingObjectProperties = path != null,
            };

            // Only when parsing under an InstanceMapping is the path resolved at once, against the
            // product roots.
            if (elementCreateInfo.ForParse && instanceMapping != null)
            {
                IParsable resolvedBackingObject = null;
                try
                {
                    resolvedBackingObject = (IParsable)SystemModelSerializationUtilities.ResolveRelativeOrAbsolutePath(instanceMapping.Product.Roots, path, instanceMapping);
                }
                catch (ModelParserException)
                {
                    // We mark CatalogItemDefinitionIsChanged=true here in the load graph, which will delete corresponding mapping from the file.
                    // This is part of a fall back plan for dealing with circular mapping nest case.
                    // This case actually is caused by creating broken models in the first place.
                    LoadContext.RecordCatalogItemDefinitionIsChanged(elementCreateInfo);
                    // A failed resolve makes the proxy stand in for itself, so its parsed
                    // properties land in local storage instead of on content.
                    resolvedBackingObject = symbolsProxy;
                }

                // A null result is cached too, and BackingObject then skips the cache and goes on
                // to the deferred resolve.
                symbolsProxy._cachedResolvedBackingObject = resolvedBackingObject;
            }

            return symbolsProxy;
        }

        public SymbolsProxy(SystemModelContent content)
        {
            _content = content;
        }

        /// <summary>
        /// Resolve SystemModelContent at here to avoid it from being referenced from
        /// other original contents defined under the same mapping.
        /// Create it once if it is not yet created, otherwise, return the resolved version.
        /// </summary>
        public IParsable BackingObject
        {
            get
            {
                // Priority order: wrapped content first, then the cached resolution, then a
                // deferred resolve.
                if (_content != null)
                {
                    return _content;
                }
                else if (_cachedResolvedBackingObject != null)
                {
                    return _cachedResolvedBackingObject;
                }

                // Defer so that inflating the mapping can complete and we can ask the mapping to access its source.
                if (!_parsingBackingObjectProperties)
                {
                    // The proxy returns itself until a path is known, so properties parsed before
                    // the Path attribute are kept in local storage.
                    return this;
                }

                IEnumerable<ISystemModelContent> systemModelContents = null;
                Mapping owningMapping = null;
                // When resolving the BackingObject, determine whether we are parsing a Mapping vs a SuperimposeCommand.
                // Both kinds inherit from PortMappingStyle so have the same properties.
                // However, sometimes we need to access the ContextTree, and the two classes' ContextTree methods are slightly different.
                if (_parsedMapping != null)
                {
                    // Throwing ModelParserException here signals the parser to retry later, once
                    // the owner's roots exist.
                    if (_parsedMapping.Product == null || !_parsedMapping.Product.Roots.Any())
                    {
                        // parent mapping is not fully inflated yet.
                        // throw to defer building Symbols
                        throw new ModelParserException("Mappings not fully inflated");
                    }
                    systemModelContents = _parsedMapping.Product.Roots;
                    owningMapping = _parsedMapping;
                }
                else if (_parsedSuperimposeCommand != null)
                {
                    if (_parsedSuperimposeCommand.ParsedSystemModelContents == null)
                    {
                        // parent mapping is not fully inflated yet.
                        // throw to defer building Symbols
                        throw new ModelParserException("Mappings not fully inflated");
                    }
                    // A superimpose command needs its owning mapping to resolve relative paths,
                    // and there is no way back from its absence.
                    if (_parsedSuperimposeCommand.OwningSuperimpositionMappingAtLoad == null)
                    {
                        throw new ModelParserException("Failed to find superimposition mapping");
                    }
                    systemModelContents = _parsedSuperimposeCommand.ParsedSystemModelContents;
                    owningMapping = _parsedSuperimposeCommand.OwningSuperimpositionMappingAtLoad;
                }
                else
                {
                    throw new ModelParserException("Unknown owner of SymbolsProxy");
                }

                // The path may be absolute or relative to the owning mapping; a null result is
                // treated as a parse failure rather than cached.
                _cachedResolvedBackingObject = (IParsable)SystemModelSerializationUtilities.ResolveRelativeOrAbsolutePath(
                    systemModelContents, PathToContentAbsoluteOrUnderMapping, owningMapping);
                if (_cachedResolvedBackingObject == null)
                {
                    throw new ModelParserException("Failed to resolve path");
                }

                return _cachedResolvedBackingObject;
            }
        }
        /// <summary>
        /// Interface implementation of IParsableProxy
        /// </summary>
        public IEnumerable<PropertySymbol> BackingObjectProperties
        {
            get
            {
                // A parse-time proxy wraps no content, so it persists no backing properties.
                if (_content == null)
                {
                    return Enumerable.Empty<PropertySymbol>();
                }
                var propSymbolsToPersist = ListOfPropertiesToPersist(_content);
                return propSymbolsToPersist;
            }
        }

        /// <summary>
        /// If this symbol is an EnvoyIdentifier and EnvoyIdentifierIsContentReference isn't set we shouldn't persist it.
        /// </summary>
        /// <param name="content">The content from which to get the property</param>
        /// <param name="symbol">The symbol</param>
        /// <param name="value">The value of the symbol</param>
        /// <returns>If true this symbol is an envoy identifier of a content reference</returns>
        private static bool EnvoyIdentifierIsContentReference(SystemModelContent content, DynamicPropertySymbol symbol, object value)
        {
            // This returns true only for EnvoyIdentifier values whose ID maps to content that
            // offers a content reference service; an unknown ID gives false.
            if (symbol == SystemModel.Symbols.EnvoyIdentifier)
            {
                // This cast throws if the envoy value is not a ContentId.
                var id = (ContentId)value;
                Content associatedContent;
                if (content.TransactionRecruiter.IdentifierDictionary.TryGetValue(id, out associatedContent))
                {
                    var contentRef = associatedContent.QueryService<IContentReferenceService>().FirstOrDefault();
                    return contentRef != null;
                }
            }

            return false;
        }

        /// <summary>
        /// Generates a list of all properties (from the LocalDynamicValues) to persist based on whether each is persisted.
        /// </summary>
        /// <param name="instanceContent">SystemModelContent instance to retrieve dynamic values from</param>
        /// <returns>Enumerateable of property symbols to persist</returns>
        public static IEnumerable<DynamicPropertySymbol> ListOfPropertiesToPersist(SystemModelContent instanceContent)
        {
            //check dynamic property for IsPersisted
            return instanceContent.LocalDynamicValues.Where(x => x.Key.GetIsPersisted(instanceContent) && !EnvoyIdentifierIsContentReference(instanceContent, x.Key, x.Value))
                .Select(x => x.Key).ToList();
        }

        internal string PathToContentAbsoluteOrUnderMapping { get; private set; }

        #region IDataTypeReferenceOwner
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            ((IPropertyLocalStorage)this).TrySetValue(Symbols.DataType, dataType);
        }

        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            object baseTypeAsObject;
            ((IPropertyLocalStorage)this).TryGetValue(Symbols.DataType, out baseTypeAsObject);
            // This cast throws if no DataType was stored, because unboxing null to a struct fails.
            return (ValriTor)baseTypeAsObject;
        }
        #endregion IDataTypeReferenceOwner

        #region IPropertyLocalStorage

        private readonly BasicPropertyLocalStorage _dynamicPropertyLocalStorage = new BasicPropertyLocalStorage();

        bool IPropertyLocalStorage.TrySetValue(PropertySymbol symbol, object value)
        {
            Log.Assert(2100195945u, symbol != null, "Symbol can not be null");

            // Dynamic properties stay in the proxy's own storage, and everything else goes to the
            // Element base.
            if (symbol is DynamicPropertySymbol)
            {
                return _dynamicPropertyLocalStorage.TrySetValue(symbol, value);
            }

            return base.TrySetValue(symbol, value);
        }

        bool IPropertyLocalStorage.TryGetValue(PropertySymbol symbol, out object value)
        {
            Log.Assert(2676192129u, symbol != null, "Symbol can not be null");

            if (symbol is DynamicPropertySymbol)
            {
                return _dynamicPropertyLocalStorage.TryGetValue(symbol, out value);
            }

            return base.TryGetValue(symbol, out value);
        }

        void IPropertyLocalStorage.ClearValue(PropertySymbol symbol)
        {
            Log.Assert(591455650u, symbol != null, "Symbol can not be null");

            if (symbol is DynamicPropertySymbol)
            {
                // we are not removing dynamic property from _localDynamicValueSet
                // so it is not a "physical" remove.
                _dynamicPropertyLocalStorage.ClearValue(symbol);
            }
            else
            {
                base.ClearValue(symbol);
            }
        }

        bool IPropertyLocalStorage.IsSet(PropertySymbol symbol)
        {
            Log.Assert(2135983214u, symbol != null, "Symbol can not be null");

            if (symbol is DynamicPropertySymbol)
            {
                return _dynamicPropertyLocalStorage.IsSet(symbol);
            }
            else
            {
                return base.IsSet(symbol);
            }
        }

        #endregion

        #region IModelObject

        public override IEnumerable<KeyValuePair<PropertySymbol, object>> AllSetPropertyValues
        {
            get
            {
                // Locally stored dynamic values are added to the base values, so properties parsed
                // onto the proxy still count as set.
                return base.AllSetPropertyValues.Concat(
                       LocalDynamicValues.Select(kvp => new KeyValuePair<PropertySymbol, object>(kvp.Key, kvp.Value)));
            }
        }

        #endregion

        #region IDynamicPropertyStorage Concrete functions

        /// <summary>
        /// Gets a KeyValuePair for all of the locally parsed properties
        /// </summary>
        public IEnumerable<KeyValuePair<DynamicPropertySymbol, object>> LocalDynamicValues
        {
            get { return this._dynamicPropertyLocalStorage.AllSetPropertyValues.Where(x => x.Key is DynamicPropertySymbol).Select(x => new KeyValuePair<DynamicPropertySymbol, object>((DynamicPropertySymbol)x.Key, x.Value)); }
        }

        #endregion

        #region Properties
        private static readonly string _pathPropertName = LocalizationHelpers.NotLocalized("Path");
        private static readonly XName _pathAttributeName = XName.Get(_pathPropertName, ParsableProxyDynamicPropertyNamespace.XmlNamespace.ToString());
        /// <summary>
        /// For serialization. Stores the 'Path' attribute.
        /// </summary>
        /// <remarks> The PropertyValue attribute must be public since it is serialized using
        /// fast serialization. Hooking into the intrinsic type serialization would also
        /// require the class to be public. Since this is still contained in a file that 
        /// is not used elsewhere it will not violate it's intended level of encapsulation.
        /// </remarks>
        public static readonly PropertySymbol PathProperty = ExposeStaticProperty<SymbolsProxy>(_pathAttributeName.ToString(),
                owner =>
                {
                    // if the containing Tree is under Mapping and the this SymbolsProxy is directly located as its direct child
                    // then it is the Symbols under a TargetsAndSuperimpositions mapping, then we have to generate a absolute path based on the Catalog
                    // so that we don't have then duplicated root ":"
                    var symbols = owner._content;
                    // The content, its tree and at least one prototype must exist; First throws
                    // when there are no prototypes.
                    var tree = (Tree)owner._content.Tree;
                    var ancestor = symbols.Prototypes.First().GetFirstAncestorOfType<Mapping>();
                    // If no Mapping sits above the prototype and the tree belongs to an
                    // InstanceMapping, the path is taken from the catalog root, so the ":" root is
                    // not written twice.
                    if ((ancestor == null) && tree.Owner is InstanceMapping)
                    {
                        return SystemModelSerializationUtilities.PathFromCatalogRoot(symbols);
                    }
                    else
                    {
                        return SystemModelSerializationUtilities.GetSystemModelPath(symbols);
                    }
                },
                (owner, value) =>
                {
                    owner.PathToContentAbsoluteOrUnderMapping = (string)value;
                    // Once a path is set, BackingObject may try to resolve it and stops returning
                    // the proxy.
                    owner._parsingBackingObjectProperties = true;
                },
                PropertySerializers.StringSerializer,
                string.Empty);

        public static readonly PropertySymbol IdentifierPropertySymbol = ExposeStaticPropertyForLinkedContextPropagation<SymbolsProxy>("Id",
            (obj) => (object)(obj._content.Identifier),
            (obj, value) => { },
            PropertySerializers.IdentifierSerializer,
            null);

        public static readonly PropertySymbol EnvoyIdentifierPropertySymbol = ExposeStaticPropertyForLinkedContextPropagation<SymbolsProxy>(XName.Get("Process.AssociatedIdentifier", "http://www.ni.com/SystemDesigner/SystemModel").ToString(),
            (obj) =>
            {
                ContentId lookupId;
                if (obj._content.TryGetValue(Symbols.EnvoyIdentifier, out lookupId))
                {
                    if (EnvoyIdentifierIsContentReference(obj._content, Symbols.EnvoyIdentifier, lookupId))
                    {
                        return (object)lookupId;
                    }
                }

                // An empty ID is also the default, so a non-reference envoy is treated as unset
                // and not written.
                return ContentId.EmptyId;
            },
            (obj, value) => { },
            PropertySerializers.IdentifierSerializer,
            (object)ContentId.EmptyId);
        #endregion
    }
}
