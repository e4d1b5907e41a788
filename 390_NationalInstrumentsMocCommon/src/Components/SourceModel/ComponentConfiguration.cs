using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Component Configuration Source Model Element
    /// </summary>
    [DebuggerDisplay("ComponentConfiguration Name:{Name}, Type:{ComponentSubtypeIdentifier}")]
    public class ComponentConfiguration : Content
    {
        #region Member variables

        /// <summary>
        /// The full name of this element as it appears in a serialized GComponent element.
        /// </summary>
        public const string ElementName = "ComponentConfiguration";

        /// <summary>
        /// The name of the Name property.
        /// </summary>
        public const string NamePropertyName = "Name";

        // Must not be changed, persisted in tests
        internal const string DefaultName = "Configuration";

        /// <summary>
        /// Declaration of the internal "AssociatedPalettes" propertyName
        /// </summary>
        private const string AssociatedPalettesPropertyName = "AssociatedPalettes";

        private string _name = DefaultName;

        private List<Envoy> _associatedPalettes;

        private IEnumerable<ContentId> _associatedPaletteContentIds = new List<ContentId>();

        private Dictionary<ContentId, ComponentItemProperties> _contentIdToComponentItemPropertiesMap;

        private const string DefaultComponentSubtypeIdentifier = "G Library";
        private string _componentSubtypeIdentifier = DefaultComponentSubtypeIdentifier;

        #endregion

        #region Construction

        private ComponentConfiguration() { }

        /// <inheritdoc/>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            // The map is always created empty here. For parsed elements it is filled only in the
            // post-parse fixup.
            _contentIdToComponentItemPropertiesMap = new Dictionary<ContentId, ComponentItemProperties>();
            if (info.ForParse)
            {
                _wasCreatedViaParseOperation = true;
                // The fixup runs once per configuration after parsing, and it needs palettes,
                // properties and the subtype to be resolvable, which only holds once every element
                // in the document has been parsed and registered.
                info.FixupRegistrar.RegisterPostParseFixup(this, (element, services) => FixUpPostParse(this), _fixUpPostParseName);
                // Must be after the Envoy Manager fixup (ID fix up), since we use IdentifierDictionary in the FixUpPostParse
                info.FixupRegistrar.AddPostParseFixupOrder("IdReferenceFixup", _fixUpPostParseName);
            }
            else
            {
                // A new configuration gets its symbol table here. A parsed one gets it in
                // FixUpCompilerSymbolTablePostParse instead, because its serialized children do
                // not exist yet at this point.
                this.CompilerSymbolTable = new CompilerSymbolTable();
                AddComponent(this.CompilerSymbolTable);
            }
        }

        /// <inheritdoc/>
        protected override void OnFirstAttach()
        {
            base.OnFirstAttach();
            // Parsed configurations already hold the subtype state that was saved with them, so
            // Initialize runs only for configurations created in code. ComponentSubtype is null
            // until the element is rooted, and that is why the null-conditional call is used.
            if (!_wasCreatedViaParseOperation)
            {
                //If ComponentConfiguration is created by user, we should initialize it if ComponentSubtype isn't null
                ComponentSubtype?.Initialize(this);
            }
        }

        /// <summary>
        /// Create a new <see cref="ComponentConfiguration"/> element from parsed XML
        /// </summary>
        /// <param name="elementCreateInfo">Creation information for the element</param>
        /// <returns>An fully initialized or partially (if creating in a parse operation) initialized content reference</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/GComponent.xsd")]
        private static ComponentConfiguration CreateComponentConfiguration(IElementCreateInfo elementCreateInfo)
        {
            var componentConfiguration = new ComponentConfiguration();
            componentConfiguration.Initialize(elementCreateInfo);

            return componentConfiguration;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="ComponentConfiguration"/>
        /// </summary>
        /// <param name="host">Host for creating the component subtype instance</param>
        /// <param name="name">The name of the configuration</param>
        /// <param name="componentSubtypeIdentifier">The subtype of the component to create.</param>
        /// <returns>A new instance of a content reference</returns>
        internal static ComponentConfiguration CreateComponentConfiguration(ICompositionHost host, string name,
            string componentSubtypeIdentifier = DefaultComponentSubtypeIdentifier)
        {
            var componentSubtype = ComponentSubtypeHelpers.GetComponentSubtype(host, componentSubtypeIdentifier);
            var property = CreateComponentConfiguration(new ElementCreateInfo(host));
            // GetComponentSubtype is resolved from the host before the element exists. The
            // subtype's Initialize call is left to OnFirstAttach, because the configuration needs
            // an owner first.
            property.UpdateSelfForNewComponentSubtype(componentSubtype.Value);
            //We can't set the name directly to avoid extra things enlisted into the transaction
            //Careful when setting the _name directly
            property._name = name;
            return property;
        }

        private static void FixUpPostParse(ComponentConfiguration configuration)
        {
            FixUpCompilerSymbolTablePostParse(configuration);
            FixUpComponentItemPropertiesMapPostParse(configuration);
            FixUpComponentSubtypePropertiesPostParse(configuration);
        }

        #region Post-Parse fixups

        private static void FixUpCompilerSymbolTablePostParse(ComponentConfiguration configuration)
        {
            if (configuration.CompilerSymbolTable == null)
            {
                var compilerSymbolTable = configuration.Components.OfType<CompilerSymbolTable>().FirstOrDefault(); //Assume only 1
                configuration.CompilerSymbolTable = compilerSymbolTable ?? new CompilerSymbolTable();
                if (compilerSymbolTable == null) //If it didn't exist, add it. If it did exist this is already taken care of.
                {
                    configuration.AddComponent(configuration.CompilerSymbolTable);
                }
            }
        }

        private static void FixUpComponentItemPropertiesMapPostParse(ComponentConfiguration configuration)
        {
            foreach (var componentItemProperty in configuration.Properties)
            {
                configuration._contentIdToComponentItemPropertiesMap[componentItemProperty.AssociatedEnvoyInformation.Identifier] =
                    componentItemProperty;
            }
        }

        private static void FixUpAssociatedPalettesPostParse(ComponentConfiguration configuration)
        {
            var palettes = new List<Envoy>();
            foreach (var paletteId in configuration._associatedPaletteContentIds)
            {
                if (configuration.TransactionRecruiter.IdentifierDictionary.TryGetValue(paletteId, out var content))
                {
                    palettes.Add((Envoy) content);
                }
            }
            // Goes through the setter, so the resolved list is enlisted in the transaction like
            // any other palette change.
            configuration.AssociatedPalettes = palettes;
        }

        private static void FixUpComponentSubtypePropertiesPostParse(ComponentConfiguration configuration)
        {
            // Try to create the IProvideComponentProperties object from our serialized properties. In the case of multiple
            // IProvideComponentProperties objects (which should not happen) we will use the first one only.
            if (configuration.ComponentSubtypeProperties == null) // No IProvideComponentProperties object for this ComponentItem in the serialize objects.
            {
                IComponentSubtype componentSubtype;
                try
                {
                    // A subtype identifier that no host export recognizes surfaces as
                    // InvalidOperationException. It is rethrown as a user-visible error that names
                    // the identifier.
                    componentSubtype = configuration.GetComponentSubtypeCore();
                }
                catch (InvalidOperationException)
                {
                    // Throw user visable exception
                    throw new UserVisibleException(string.Format(CultureInfo.CurrentCulture,
                                                        LocalizedStrings.ComponentItem_UnknownSubtype,
                                                        configuration.ComponentSubtypeIdentifier));
                }

                // If the subtype supports it, create a new instance of the IProvideComponentProperties object for this ComponentItem.
                var componentSubtypeProperties = componentSubtype.CreateComponentSubtypeProperties();
                if (componentSubtypeProperties != null)
                {
                    configuration.AddComponent((Content)componentSubtypeProperties);
                }
            }
        }
        #endregion

        #endregion

        #region Properties

        /// <inheritdoc/>
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        private OwnerComponentCollection _components;

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/GComponent.xsd");

        /// <summary>
        /// Gets the owner of the <see cref="ComponentConfiguration"/> content reference
        /// </summary>
        public ComponentDefinition ComponentDefinition
        {
            get
            {
                using (AcquireModelReadLock())
                {
                    // This is null until the configuration is owned by a ComponentDefinition, so
                    // members that dereference it need an owned configuration.
                    return Owner as ComponentDefinition; //After its rooted, it's usually an ComponentDefinition
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the configuration.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                var originalValue = _name;
                if (string.Equals(value, originalValue))
                {
                    return;
                }

                // The associated content reference is looked up before _name changes, so the
                // lookup still sees the old name.
                var contentReference = ComponentConfigurationExtensions.FindAssociatedContentReference(this);
                _name = value;

                // Don't update the Envoy's name if _name was set to null/empty. The name will be corrected during generation if necessary.
                if (contentReference != null && !string.IsNullOrEmpty(_name))
                {
                    // The linked content reference is renamed together with the configuration so
                    // the two stay in step. A mismatch afterwards is only logged, not reverted.
                    contentReference.Name = new QualifiedName(_name);

                    // Verify that the names were both set correctly.
                    if (contentReference.Name.Last != _name)
                    {
                        Log.ReportErrorInternal("The ComponentConfiguration and its associated ContentReference have mismatched names. Configuration: {0}, ContentReference: {1}",
                                                _name, EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(contentReference));
                    }
                }

                // Undo and redo restore the field directly through the setter callback, so the
                // content reference is not renamed again during a transaction replay.
                TransactionRecruiter.EnlistPropertyItem(this, NamePropertyName, originalValue, _name, (newValue, _) => _name = newValue, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Gets the palettes associated with this configuration.
        /// </summary>
        public IEnumerable<Envoy> AssociatedPalettes
        {
            get { return _associatedPalettes ?? (_associatedPalettes = new List<Envoy>()); }
            private set
            {
                var previousValue = _associatedPalettes;
                // The cast requires value to be a List<Envoy>. Any other IEnumerable throws
                // InvalidCastException before anything is enlisted.
                _associatedPalettes = (List<Envoy>)value;

                TransactionRecruiter.EnlistPropertyItem(this, AssociatedPalettesPropertyName,
                                                        previousValue, value, (newVal, reason) => _associatedPalettes = (List<Envoy>)newVal,
                                                        TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Gets <see langword="true"/> if this ComponentConfiguration element is the default configuration in the ComponentDefinition; otherwise <see langword="false"/>.
        /// </summary>
        public bool IsDefault
        {
            get
            {
                using (AcquireModelReadLock())
                {
                    // The default configuration is identified by reference, not by name.
                    return ComponentDefinition != null && ReferenceEquals(this, ComponentDefinition.DefaultConfiguration);
                }
            }
        }

        /// <summary>
        /// Gets or sets the subtype name of the component.
        /// </summary>
        public string ComponentSubtypeIdentifier
        {
            get
            {
                return _componentSubtypeIdentifier;
            }
            set
            {
                var originalValue = _componentSubtypeIdentifier;
                if (value != originalValue)
                {
                    _componentSubtypeIdentifier = value;
                    TransactionRecruiter.EnlistPropertyItem(this,
                        ComponentSubtypeIdentifierPropertyName, originalValue, _componentSubtypeIdentifier,
                        (newValue, reason) => _componentSubtypeIdentifier = (string) newValue, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// The name of the component subtype identifier.
        /// </summary>
        public static readonly string ComponentSubtypeIdentifierPropertyName = "ComponentSubtypeIdentifier";

        /// <summary>
        /// The symbol for the <see cref="ComponentSubtypeIdentifier"/> property.
        /// </summary>
        public static readonly PropertySymbol ComponentSubtypeIdentifierPropertySymbol = ExposeStaticProperty<ComponentConfiguration>(
            ComponentSubtypeIdentifierPropertyName, obj => obj.ComponentSubtypeIdentifier, (obj, value) => obj.ComponentSubtypeIdentifier = (string)value,
            PropertySerializers.StringSerializer, string.Empty);

        /// <summary>
        /// The symbol for the <see cref="Name"/> property.
        /// </summary>
        public static readonly PropertySymbol NamePropertySymbol = ExposeStaticProperty<ComponentConfiguration>(
                NamePropertyName, obj => obj.Name, (obj, value) => obj.Name = (string)value,
                PropertySerializers.StringSerializer, DefaultName);

        /// <summary>
        /// The symbol for the <see cref="AssociatedPalettes"/> property.
        /// </summary>
        public static readonly PropertySymbol AssociatedPalettesPropertySymbol = ExposeStaticProperty<ComponentConfiguration>(
                AssociatedPalettesPropertyName, obj => obj.AssociatedPalettes.Select(e => e.Identifier),
                (obj, value) => obj._associatedPaletteContentIds = (IEnumerable<ContentId>)value,
                new AssociatedPalettePropertySerializer(), new List<ContentId>());

        /// <summary>
        /// A dictionary between envoy identifier and the ComponentItemProperties associated with them.
        /// </summary>
        public static readonly string ComponentItemPropertyMapPropertyName = "ComponentItemPropertyMap";

        /// <summary>
        /// The symbol for the <see cref="ComponentItemPropertyMap"/> property.
        /// This symbol is no longer used (9/5/2018)
        /// </summary>
        [Obsolete("This property symbol is no longer used (9/5/2018)")]
        public static readonly PropertySymbol ComponentItemPropertyMapSymbol =
            new PropertySymbol(ComponentItemPropertyMapPropertyName, null);

        // Do not change the name of this fixup it is serialized.
        private static readonly string _fixUpPostParseName = "FixUpPostParse";
        #endregion

        #region Static member variables

        /// <summary>
        /// Binding keyword for content reference.
        /// </summary>
        public static readonly BindingKeyword ContentReferenceModelDefinitionType =
            new BindingKeyword(ElementName, "http://www.ni.com/GComponent.xsd");

        #endregion

        private class AssociatedPalettePropertySerializer : BasePropertySerializer
        {
            public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
            {
                var propertyValue = value as IEnumerable<ContentId>;
                StringBuilder stringBuilder = new StringBuilder();
                foreach (var contentId in propertyValue)
                {
                    stringBuilder.Append(contentId).Append(",");
                }
                if (stringBuilder.Length > 0)
                {
                    // Drops the trailing separator. The length check guards the empty case, where
                    // there is nothing to remove.
                    stringBuilder.Length = stringBuilder.Length - 1; // chomp the last comma.
                }
                generator.WriteValue(stringBuilder.ToString());
            }

            public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
            {
                // The stored value is a comma-separated list of identifiers, for example "a,b"
                // becomes two ContentIds. The split runs on the raw reader value, and the result
                // is a set, so duplicate identifiers collapse to one.
                var palettes = parser.Parser.XmlReader.Value.Split(',');
                value = new HashSet<ContentId>(palettes.Select(id => ContentId.Parse(id)));
                // Envoys can only be looked up once the whole document is parsed, so resolution is
                // deferred to a post-parse fixup.
                parser.RegisterPostParseFixup((element, services) => FixUpAssociatedPalettesPostParse((ComponentConfiguration)element), "PostParseAssociatedPalettes");

                return true;
            }

            public override bool IsSet(SerializablePropertySymbol symbol, Element element, object currentValue, object defaultValue)
            {
                return (currentValue as IEnumerable<ContentId>)?.Any() == true;
            }

            public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
            {
                get
                {
                    yield return new ParsableNamespaceVersionCompatibility(
                        "http://www.ni.com/GComponent.xsd",
                        NamespaceSchema.VersionZero);
                }
            }
        }

        #region Component Item Map related methods

        /// <summary>
        /// This is the only readonly property exposed by <see cref="ComponentConfiguration"/>
        /// since users need to be able to see the property objects, but not be able to mutate the list.
        /// </summary>
        public IEnumerable<ComponentItemProperties> Properties => this.Components.OfType<ComponentItemProperties>();

        /// <summary>
        /// Gets the Envoys which will always be top-level in this graph with the current ComponentSubtype (the older
        /// version's member, which 259's run and debug service reads).
        /// </summary>
        public IEnumerable<Envoy> TopLevelEnvoys => Properties.Where(properties => properties.TopLevel).Select(properties => properties.AssociatedEnvoy);

        /// <summary>
        /// Serializer for the ComponentItemProperties mapping property.
        /// </summary>
        private static EnvoyToContentDictionarySerializer<ComponentItemProperties> EnvoyToComponentItemPropertiesDictionarySerializer =>
            new EnvoyToContentDictionarySerializer<ComponentItemProperties>();

        private Dictionary<ContentId, ComponentItemProperties> ContentIdToComponentItemPropertiesMap
        {
            get { return _contentIdToComponentItemPropertiesMap; }
            set
            {
                var originalValue = _contentIdToComponentItemPropertiesMap;
                if (ReferenceEquals(originalValue, value))
                {
                    return;
                }

                // The assigned map is copied, so later changes to the caller's dictionary do not
                // reach this element. Assigning null stores null, and any later lookups in the map
                // then fail.
                _contentIdToComponentItemPropertiesMap = value == null
                                                             ? null
                                                             : new Dictionary<ContentId, ComponentItemProperties>(value);
                TransactionRecruiter.EnlistPropertyItem(this, ComponentItemPropertyMapPropertyName, originalValue, _contentIdToComponentItemPropertiesMap,
                                                        (newValue, _) => _contentIdToComponentItemPropertiesMap = newValue,
                                                        TransactionHints.Semantic);
            }
        }

        private class EnvoyToContentDictionarySerializer<T> : BasePropertySerializer
            where T : Content
        {
            public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
            {
                // Expects a Dictionary<Envoy, T>. Entries are joined as "envoyId,contentId" pairs
                // separated by ";", so two entries give "e1,c1;e2,c2". An empty map writes an
                // empty string.
                var dictionary = (Dictionary<Envoy, T>)value;
                if (dictionary.Count == 0)
                {
                    generator.WriteValue(String.Empty);
                }
                else
                {
                    // Writing the first pair outside the loop avoids a leading separator.
                    var first = dictionary.First(); // Don't need to handle the 0, nothing to persist in that case.
                    var stringBuilder = new StringBuilder();
                    AppendEnvoyToContentKeyValue(stringBuilder, first);

                    foreach (var envoyToContentKeyValue in dictionary.Skip(1))
                    {
                        stringBuilder.Append(";");
                        AppendEnvoyToContentKeyValue(stringBuilder, envoyToContentKeyValue);
                    }

                    generator.WriteValue(stringBuilder.ToString());
                }
            }

            private static void AppendEnvoyToContentKeyValue(StringBuilder stringBuilder,
                KeyValuePair<Envoy, T> envoyToContentKeyValue)
            {
                stringBuilder.Append(envoyToContentKeyValue.Key.Identifier.IdToString());
                stringBuilder.Append(",");
                stringBuilder.Append(envoyToContentKeyValue.Value.Identifier.IdToString());
            }

            public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
            {
                value = null;
                var propertyValue = parser.PropertyValue;

                var idDictionary = new Dictionary<ContentId, ContentId>();
                // An empty or null value yields an empty map, but the fixup is still registered,
                // so the property ends up set to an empty dictionary.
                if (!string.IsNullOrEmpty(propertyValue))
                {
                    var keys = propertyValue.Split(';');
                    foreach (var key in keys)
                    {
                        var keyValue = key.Split(',');
                        // Any pair that does not have exactly two parts rejects the whole
                        // property, including pairs with stray commas.
                        if (keyValue.Length != 2)
                        {
                            return false;
                        }
                        try
                        {
                            var parsedEnvoyId = ContentId.Parse(keyValue[0]);
                            var parsedContentId = ContentId.Parse(keyValue[1]);
                            // A repeated envoy identifier overwrites the earlier entry, so the
                            // last pair wins.
                            idDictionary[parsedEnvoyId] = parsedContentId;
                        }
                        catch (ArgumentException)
                        {
                            return false;
                        }
                    }
                }

                parser.RegisterPostParseFixup((element, services) => PostParseTranslateContentIds(element, symbol, idDictionary,
                                              services.GetTransactionServices()), "PostParseTranslateContentIds");

                return true;
            }

            private void PostParseTranslateContentIds(Element element, SerializablePropertySymbol symbol, Dictionary<ContentId, ContentId> dictionary, ITransactionServices services)
            {
                // Without transaction services there is no identifier dictionary to resolve
                // against, so parsing fails.
                if (services == null)
                {
                    throw new InvalidParseException("ITransactionServices is null when attempting to fixup id references");
                }

                var id2ObjectDictionary = new Dictionary<Envoy, T>();
                foreach (var keyValue in dictionary)
                {
                    var foundFirst = services.TransactionRecruiter.IdentifierDictionary.TryGetValue(keyValue.Key, out Content firstContent);
                    var foundSecond = services.TransactionRecruiter.IdentifierDictionary.TryGetValue(keyValue.Value, out Content secondContent);

                    // Every identifier must resolve, and the key must be an Envoy and the value
                    // must be a T. Any failure aborts the parse instead of dropping the entry.
                    if (!foundFirst)
                    {
                        throw new InvalidParseException(FormattableString.Invariant($"Element {element.GetType().Name} failed to resolve to content with Id={keyValue.Key}"));
                    }
                    if (!foundSecond)
                    {
                        throw new InvalidParseException(FormattableString.Invariant($"Element {element.GetType().Name} failed to resolve to content with Id={keyValue.Value}"));
                    }

                    if (!(firstContent is Envoy envoy))
                    {
                        throw new InvalidParseException(FormattableString.Invariant($"Element {element.GetType().Name} failed to resolve to an Envoy content for ID ={keyValue.Key}, actual content type {firstContent.GetType().Name}"));
                    }
                    if (!(secondContent is T secondTypeContent))
                    {
                        throw new InvalidParseException(FormattableString.Invariant($"Element {element.GetType().Name} failed to resolve to a {typeof(T).Name} content for ID ={keyValue.Value}, actual content type {secondContent.GetType().Name}"));
                    }

                    id2ObjectDictionary[envoy] = secondTypeContent;
                }
                element.SetPropertyValue(symbol, id2ObjectDictionary);
            }

            public override bool IsSet(SerializablePropertySymbol symbol, Element element, object currentValue, object defaultValue)
            {
                var value = currentValue as Dictionary<Envoy, T>;
                return value != null && value.Count != 0;
            }

            public override bool TryDeepCopy(SerializablePropertySymbol symbol, Element owner, out object copiedValue)
            {
                // Do not copy these properties over.
                copiedValue = null;
                return false;
            }

            public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
            {
                get
                {
                    yield return new ParsableNamespaceVersionCompatibility(
                        "http://www.ni.com/GComponent.xsd", NamespaceSchema.VersionZero);
                }
            }
        }

        /// <summary>
        /// Retrieves the <see cref="ComponentItemProperties"></see> object for a given Envoy.
        /// </summary>
        /// <param name="envoy">An envoy in the Component</param>
        /// <returns>The <see cref="ComponentItemProperties"/> for the specified envoy.</returns>
        public ComponentItemProperties GetComponentItemProperties(Envoy envoy)
        {
            var envoyUnderComponent = GetOriginalEnvoyUnderComponentDefinition(envoy);
            // Only the envoy linked under this configuration's ComponentDefinition has an entry.
            // Envoys from elsewhere, or with no such link, get the shared Default instance.
            if (envoyUnderComponent != null && _contentIdToComponentItemPropertiesMap.TryGetValue(envoyUnderComponent.Identifier, out var currentProperties))
            {
                return currentProperties;
            }
            // Callers tell "no entry" apart by reference-comparing the result with
            // ComponentItemProperties.Default, and that shared object must never be mutated.
            return ComponentItemProperties.Default;
        }

        /// <summary>
        /// Retrieves the <see cref="ComponentItemProperties"></see> object for a given <see cref="EnvoyInformation"/>.
        /// </summary>
        /// <param name="envoyInformation">information about an envoy in the Component</param>
        /// <returns>The <see cref="ComponentItemProperties"/> for the specified envoy.</returns>
        public ComponentItemProperties GetComponentItemProperties(EnvoyInformation envoyInformation)
        {
            if (_contentIdToComponentItemPropertiesMap.TryGetValue(envoyInformation.Identifier, out var currentProperties))
            {
                return currentProperties;
            }
            return ComponentItemProperties.Default;
        }

        /// <summary>
        /// Adds the given palette to this component configuration's AssociatedPalettes list.
        /// This method does NOT remove the palette from other configurations or verify that the palette is used by the component in any way.
        /// </summary>
        /// <param name="paletteEnvoy">The palette to add.</param>
        public void AddAssociatedPalette(Envoy paletteEnvoy)
        {
            _associatedPalettes ??= new List<Envoy>();
            // The list may hold the same palette twice, because there is no check for one already
            // present.
            _associatedPalettes.Add(paletteEnvoy);
            TransactionRecruiter.EnlistListItem(this, AssociatedPalettesPropertyName,
                element => ((ComponentConfiguration)element)._associatedPalettes,
                ListChangeType.Add,
                null, //ItemBeforeChange (null in add and addRange)
                paletteEnvoy, //ItemAfterChange
                (_associatedPalettes.Count - 1), // Another add can happen inside a rewind op, which has all the undo steps played forward (adds to the end of the list), but can happen in any order - no harm to let mutate method recompute.
                TransactionHints.Semantic);
        }

        /// <summary>
        /// Removes the given palette from this component configuration's AssociatedPalettes list.
        /// </summary>
        /// <param name="paletteEnvoy">The palette to remove.</param>
        /// <returns>True if the palette was removed; otherwise false.</returns>
        public bool RemoveAssociatedPalette(Envoy paletteEnvoy)
        {
            if (_associatedPalettes == null)
            {
                return false;
            }

            // Lookup is by reference. The recorded index lets undo reinsert the palette at its
            // original position.
            var index = _associatedPalettes.FindIndex(e => ReferenceEquals(e, paletteEnvoy));
            if (index == -1)
            {
                return false;
            }

            // List.Remove uses Equals rather than reference equality, so it removes the first
            // equal item, which is the one FindIndex found when Envoy keeps reference equality.
            _associatedPalettes.Remove(paletteEnvoy);
            TransactionRecruiter.EnlistListItem(this, AssociatedPalettesPropertyName,
                element => ((ComponentConfiguration)element)._associatedPalettes,
                ListChangeType.Remove,
                paletteEnvoy, //ItemBeforeChange
                null, //ItemAfterChange
                 index, // Index of the removed item.
                 TransactionHints.Semantic);
            return true;
        }

        /// <summary>
        /// Mark the specified envoy to be always included in this configuration if allowed.
        /// </summary>
        /// <param name="envoy">The envoy being marked.</param>
        /// <returns>True if envoy can be marked always include otherwise false.</returns>
        public bool MakeAlwaysIncludeIfAllowed(Envoy envoy)
        {
            if (ComponentSubtypeHelpers.CanBeAlwaysIncluded(ComponentSubtype, envoy.OverridingModelDefinitionType))
            {
                SetAlwaysInclude(envoy, true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Mark the specified envoy to be exported in this configuration if allowed.
        /// </summary>
        /// <param name="envoy">The envoy being marked.</param>
        /// <returns>True if envoy can be marked exported otherwise false.</returns>
        public bool MakeExportedIfAllowed(Envoy envoy)
        {
            if (ComponentSubtypeHelpers.CanBeExported(ComponentSubtype, envoy.OverridingModelDefinitionType))
            {
                SetExported(envoy, true);
                return true;
            }
            return false;
        }

        private void RemoveComponentItemPropertiesIfDefault(Envoy envoyUnderComponent, ComponentItemProperties properties)
        {
            if (ComponentItemProperties.HasSameValues(properties, ComponentItemProperties.Default))
            {
                RemoveComponentItemProperties(envoyUnderComponent);
            }
        }

        /// <summary>
        /// Set the value of an envoy's ComponentItemProperties.Exported property.
        /// </summary>
        /// <param name="envoy">The envoy for the ComponentItemProperties being modified.</param>
        /// <param name="value">The new value for the property.</param>
        public void SetExported(Envoy envoy, bool value)
        {
            Envoy envoyUnderComponent = GetOriginalEnvoyUnderComponentDefinition(envoy);
            if (envoyUnderComponent != null)
            {
                var properties = GetComponentItemProperties(envoyUnderComponent);
                // Setting the default value on an envoy without an entry changes nothing, so no
                // entry is created. For other values, an entry is created before it is mutated.
                if (ReferenceEquals(properties, ComponentItemProperties.Default))
                {
                    if (value == ComponentItemProperties.Default.Exported)
                    {
                        return;
                    }
                    properties = AddOrReplaceComponentItemProperties(envoyUnderComponent);
                }
                properties.Exported = value;
                // The map holds only non-default entries. An entry that returns to the defaults is
                // removed and deleted, which keeps the file small.
                RemoveComponentItemPropertiesIfDefault(envoyUnderComponent, properties);
                return;
            }
            ExceptionGenerator.ThrowArgument("Cannot set properties for an Envoy not owned by the same ComponentDefinition as this ComponentConfiguration.");
        }

        /// <summary>
        /// Returns the EnvoyInformation for all members marked exported
        /// </summary>
        public IEnumerable<EnvoyInformation> ExportedMembers => from ComponentItemProperties properties in Properties
                                                                    where properties.Exported
                                                                    select properties.AssociatedEnvoyInformation;

        /// <summary>
        /// Returns true if the Envoy is exported
        /// </summary>
        public bool IsExportedEnvoy(Envoy envoy)
        {
            return GetComponentItemProperties(envoy).Exported;
        }
        
        /// <summary>
        /// Mark the specified envoy to be top level in this configuration if allowed.
        /// </summary>
        /// <param name="envoy">The envoy being marked.</param>
        /// <returns>True if envoy can be marked top level otherwise false.</returns>
        public bool MakeTopLevelIfAllowed(Envoy envoy)
        {
            if (ComponentSubtypeHelpers.CanBeTopLevel(ComponentSubtype, envoy.OverridingModelDefinitionType))
            {
                SetTopLevel(envoy, true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Set the value of an envoy's ComponentItemProperties.TopLevel property.
        /// </summary>
        /// <param name="envoy">The envoy for the ComponentItemProperties being modified.</param>
        /// <param name="value">The new value for the property.</param>
        public void SetTopLevel(Envoy envoy, bool value)
        {
            Envoy envoyUnderComponent = GetOriginalEnvoyUnderComponentDefinition(envoy);
            if (envoyUnderComponent != null)
            {
                var properties = GetComponentItemProperties(envoyUnderComponent);
                if (ReferenceEquals(properties, ComponentItemProperties.Default))
                {
                    // An entry is created even when the value equals the default, and
                    // RemoveComponentItemPropertiesIfDefault deletes it straight away in that
                    // case.
                    properties = AddOrReplaceComponentItemProperties(envoyUnderComponent);
                }
                properties.TopLevel = value;
                RemoveComponentItemPropertiesIfDefault(envoyUnderComponent, properties);
                return;
            }
            ExceptionGenerator.ThrowArgument("Cannot set properties for an Envoy not owned by the same ComponentDefinition as this ComponentConfiguration.");
        }

        /// <summary>
        /// Returns the EnvoyInformation for all top level members
        /// </summary>
        public IEnumerable<EnvoyInformation> TopLevelMembers => from ComponentItemProperties properties in Properties
                                                                    where properties.TopLevel
                                                                    select properties.AssociatedEnvoyInformation;

        /// <summary>
        /// Returns true if the Envoy is already marked top level
        /// </summary>
        public bool IsTopLevelEnvoy(Envoy envoy)
        {
            return GetComponentItemProperties(envoy).TopLevel;
        }

        /// <summary>
        /// Set the value of an envoy's ComponentItemProperties.Include property.
        /// </summary>
        /// <param name="envoy">The envoy for the ComponentItemProperties being modified.</param>
        /// <param name="value">The new value for the property.</param>
        public void SetAlwaysInclude(Envoy envoy, bool value)
        {
            Envoy envoyUnderComponent = GetOriginalEnvoyUnderComponentDefinition(envoy);
            if (envoyUnderComponent != null)
            {
                var properties = GetComponentItemProperties(envoyUnderComponent);
                if (ReferenceEquals(properties, ComponentItemProperties.Default))
                {
                    properties = AddOrReplaceComponentItemProperties(envoyUnderComponent);
                }
                properties.AlwaysInclude = value;
                RemoveComponentItemPropertiesIfDefault(envoyUnderComponent, properties);
                return;
            }
            ExceptionGenerator.ThrowArgument("Cannot set properties for an Envoy not owned by the same ComponentDefinition as this ComponentConfiguration.");
        }

        /// <summary>
        /// Returns the EnvoyInformation for all members marked always included
        /// </summary>
        public IEnumerable<EnvoyInformation> AlwaysIncludedMembers => from ComponentItemProperties properties in Properties
                                                                          where properties.AlwaysInclude
                                                                          select properties.AssociatedEnvoyInformation;

        /// <summary>
        /// Returns true if the Envoy is already marked always included
        /// </summary>
        public bool IsAlwaysIncludedEnvoy(Envoy envoy)
        {
            return GetComponentItemProperties(envoy).AlwaysInclude;
        }

        /// <summary>
        /// Copies the propeties from <see cref="ComponentItemProperties"/> to the properties of the specific envoy.
        /// </summary>
        /// <param name="propertiesToCopyFrom"> The properties to copy propeties from. </param>
        /// <param name="envoyToApplySettingsTo"> The envoy to set the properties for.</param>
        public void CopySettingsFrom(ComponentItemProperties propertiesToCopyFrom, Envoy envoyToApplySettingsTo)
        {
            Envoy envoyUnderComponent = GetOriginalEnvoyUnderComponentDefinition(envoyToApplySettingsTo);
            if (envoyUnderComponent != null)
            {
                // Edits to a locked document are rejected before any transaction item is enlisted.
                if (ComponentDefinition.IsDocumentLocked())
                {
                    ExceptionGenerator.ThrowArgument("Cannot set properties for an Envoy owned by a ComponentDefinition with a locked document.");
                }
                var currentProperties = GetComponentItemProperties(envoyUnderComponent);
                // A new entry is created only when the source carries non-default settings.
                // Copying Default onto an envoy with no entry leaves the map untouched.
                if ((ReferenceEquals(currentProperties, ComponentItemProperties.Default)) &&
                    !(ReferenceEquals(propertiesToCopyFrom, ComponentItemProperties.Default)))
                {
                    currentProperties = AddOrReplaceComponentItemProperties(envoyUnderComponent);
                }
                currentProperties.CopySettingsFrom(propertiesToCopyFrom);
                RemoveComponentItemPropertiesIfDefault(envoyUnderComponent, currentProperties);
                return;
            }
            ExceptionGenerator.ThrowArgument("Cannot set properties for an Envoy not owned by the same ComponentDefinition as this ComponentConfiguration.");
        }

        /// <summary>
        /// Returns this component's Envoy that references the ComponentDefinition Envoy. Returns null if none found.
        /// </summary>
        public Envoy GetOriginalEnvoyUnderComponentDefinition(Envoy envoy)
        {
            using (envoy.AcquireModelReadLock())
            {
                // Returns the envoy itself when it already belongs to this definition. Otherwise
                // it returns the first linked envoy that does, or null when there is none.
                if (ReferenceEquals(envoy.GetSelfOrOwningComponentDefinitionEnvoy(), ComponentDefinition.ReferencingEnvoy))
                {
                    return envoy;
                }
                return envoy.LinkedEnvoys.FirstOrDefault(e => ReferenceEquals(e.GetSelfOrOwningComponentDefinitionEnvoy(), ComponentDefinition.ReferencingEnvoy));
            }
        }

        /// <summary>
        /// Creates a default-value Component MemberProperty object, adds it to the members map keyed on the
        /// supplied envoyUnderComponent and returns it.
        /// </summary>
        internal ComponentItemProperties AddOrReplaceComponentItemProperties(Envoy envoy)
        {
            // The envoy must be managed under this configuration's definition. Entries for other
            // definitions would never be found by GetComponentItemProperties.
            if (!ReferenceEquals(envoy.EnvoyManager.ReferencingEnvoy, ComponentDefinition.ReferencingEnvoy))
            {
                ExceptionGenerator.ThrowArgument("Cannot add ComponentItemProperties for an envoy that is not owned by the same ComponentDefinition envoy as this ComponentConfiguration.");
            }
            var exists = _contentIdToComponentItemPropertiesMap.TryGetValue(envoy.Identifier, out var previousPropertyValue);
            var newPropertyValue = new ComponentItemProperties { AssociatedEnvoy = envoy };
            // A replaced entry stays a child component, but it is no longer in the map, so
            // ComponentsForGenerate stops writing it.
            _contentIdToComponentItemPropertiesMap[envoy.Identifier] = newPropertyValue;
            AddComponent(newPropertyValue);
            // Save a transaction item for the dictionary.
            TransactionRecruiter.EnlistObservableDictionaryItem(
                this,
                ComponentItemPropertyMapPropertyName,
                e => _contentIdToComponentItemPropertiesMap,
                exists ? DictionaryChangeType.Replace : DictionaryChangeType.Add,
                previousPropertyValue,
                newPropertyValue,
                envoy.Identifier,
                TransactionHints.Semantic);
            
            return newPropertyValue;
        }

        internal void RemoveComponentItemProperties(Envoy envoy)
        {
            if (_contentIdToComponentItemPropertiesMap.TryGetValue(envoy.Identifier, out var itemProperties))
            {
                // Since the item properties is removed, we need to save a transaction
                TransactionRecruiter.EnlistObservableDictionaryItem(
                    this, ComponentItemPropertyMapPropertyName, e => _contentIdToComponentItemPropertiesMap,
                    DictionaryChangeType.Remove, itemProperties, null, envoy.Identifier, TransactionHints.Semantic);
                _contentIdToComponentItemPropertiesMap.Remove(envoy.Identifier);
                // Deleting the properties element also removes it from the children, so Properties
                // and the member lists no longer report it.
                itemProperties.Delete();
            }
        }

        #endregion

        #region Component Subtype related methods

        private bool _wasCreatedViaParseOperation;

        /// <summary>
        /// Gets the <see cref="IProvideComponentProperties"/> associated with this <see cref="ComponentConfiguration"/>.
        /// </summary>
        public IProvideComponentProperties ComponentSubtypeProperties
            => this.Components.OfType<IProvideComponentProperties>().FirstOrDefault();

        /// <summary>
        /// Gets the currently associated <see cref="IComponentSubtype"/>. If no subtype is associated with
        /// this ComponentConfiguration then returns null.
        /// </summary>
        public IComponentSubtype ComponentSubtype
        {
            get
            {
                // Subtype lookup needs the host, which is only reachable once the element is
                // rooted, so an unattached configuration reports null.
                if (Rooted)
                {
                    return GetComponentSubtypeCore();
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Sets the associated <see cref="IComponentSubtype"/> for this component.  If the subtype
        /// is already set the operation does nothing.  It is an error to attempt to change between
        /// "Application" and "Library" component types.
        /// </summary>
        /// <param name="newComponentSubtype">The new component subtype.</param>
        public void SetComponentSubtype(IComponentSubtype newComponentSubtype)
        {
            // if nothing has changed, we don't need to do anything
            if (ReferenceEquals(newComponentSubtype, ComponentSubtype))
            {
                return;
            }

            // ComponentDefinition must be set here, so this method needs an owned configuration.
            ComponentType type = ComponentDefinition.ComponentType;

            //regular changes
            if (newComponentSubtype.ComponentType != ComponentType.Application || type != ComponentType.Application)
            {
                //if the new one isn't an application or the previous one isn't, check the type
                //unless we're currently both at "none"
                if (newComponentSubtype.ComponentType != ComponentType.None || type != ComponentType.None)
                {
                    if (ComponentDefinition.ReferencingEnvoy.Name != DefaultComponentHelpers.DefaultComponentName)
                        throw new InvalidOperationException("Cannot change between Application and Library");
                }
            }

            // clean up the settings from the old configuration
            ResetComponentSubtype();

            // update myself
            UpdateSelfForNewComponentSubtype(newComponentSubtype);

            // initialize the component subtype
            newComponentSubtype.Initialize(this);
        }

        private void UpdateSelfForNewComponentSubtype(IComponentSubtype newComponentSubtype)
        {
            ComponentSubtypeIdentifier = newComponentSubtype.XmlName;

            // if the new subtype requires properties, create them
            IProvideComponentProperties properties = newComponentSubtype.CreateComponentSubtypeProperties();
            if (properties != null)
            {
                AddComponent((Content)properties);
            }
        }

        /// <summary>
        /// Resets and cleans up the configuration so that it no longer
        /// exists as a specialized component subtype.
        /// </summary>
        public void ResetComponentSubtype()
        {
            var oldComponentSubtype = ComponentSubtype;
            // The identifier goes back to the default string, while cleanup still uses the subtype
            // resolved beforehand.
            ComponentSubtypeIdentifier = DefaultComponentSubtypeIdentifier;

            // if we have a previous config subtype then clean it up
            if (oldComponentSubtype != null)
            {
                // let the config subtype clean itself up
                oldComponentSubtype.Cleanup(this);

                // remove the properties
                if (ComponentSubtypeProperties != null)
                {
                    RemoveComponent((Content)ComponentSubtypeProperties);
                }
            }
        }

        private IComponentSubtype GetComponentSubtypeCore()
        {
            // An empty identifier, or a missing host, yields null instead of throwing. An
            // identifier the host does not know throws InvalidOperationException from
            // GetComponentSubtype.
            if (!string.IsNullOrEmpty(_componentSubtypeIdentifier))
            {
                var host = Host;
                if (host == null)
                {
                    return null; //can't get the plugin
                }

                var configSubtype = ComponentSubtypeHelpers.GetComponentSubtype(host, _componentSubtypeIdentifier);
                return configSubtype.Value;
            }

            return null;
        }
        #endregion

        #region CompilerSymbolTable

        /// <summary>
        /// The instance of the <see cref="CompilerSymbolTable"/> for this component configuration or <see langword="null"/>.
        /// </summary>
        public CompilerSymbolTable CompilerSymbolTable { get; private set; }

        #endregion

        /// <inheritdoc/>
        public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
        {
            foreach (var component in Components)
            {
                // Only the symbol table, persisted subtype properties and entries still present in
                // the map are written out. Entries that were replaced but not removed are
                // therefore skipped.
                if (ReferenceEquals(component, CompilerSymbolTable)
                    || (ReferenceEquals(component, ComponentSubtypeProperties) && ComponentSubtypeProperties.IsPersisted)
                    || component is ComponentItemProperties properties && _contentIdToComponentItemPropertiesMap.ContainsValue(properties))
                {
                    yield return component;
                }
            }
        }

        /// <inheritdoc/>
        public override void ClearValue(PropertySymbol symbol)
        {
            base.ClearValue(symbol);
            // Clearing palettes is also enlisted as a list clear, so that the clear can be undone.
            // The list itself is emptied after the enlistment.
            if (symbol == AssociatedPalettesPropertySymbol)
            {
                TransactionRecruiter.EnlistListItem(this, AssociatedPalettesPropertyName,
                element => ((ComponentConfiguration)element)._associatedPalettes,
                ListChangeType.Clear,
                null, //ItemBeforeChange
                null, //ItemAfterChange
                 -1, // The beforeChange list is empty.
                 TransactionHints.Semantic);
                _associatedPalettes?.Clear();
            }
        }
    }
}
