/*
 * Keeps one instantiated tree (the product) linked to the tree it was made from (the first
 * source), and lets it be copied, saved and reloaded. Copy builds a new mapping in a manager and
 * links each cloned item back to the original tree's content. When loading, Create checks the
 * attributes and builds the mapping, and Init then resolves the source tree, rebuilds the instance
 * from it and registers a fixup that refreshes the path cache if the identifier changes. When
 * saving, ComponentsForGenerate writes symbol proxies, and AddParsedComponent reads back only the
 * proxies that hold local values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Represents a mapping between a tree and an instance of that tree
    /// </summary>
    internal class InstanceMapping : Mapping
    {
        /// <summary>
        /// XmlElementName and the parser factory attribute both use this one name, so saving and
        /// loading agree on the element tag.
        /// </summary>
        private const string ElementName = "Instance";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Name of mapping</param>
        protected internal InstanceMapping(string name)
            : base(name)
        {
        }

        /// <summary>
        /// The tree that this instance mapping was instantiated from
        /// </summary>
        public Tree Original => Sources.FirstOrDefault();

        /// <summary>
        /// The tree that is the instance
        /// </summary>
        public Tree Instance => Product;

        /// <summary>
        /// The originating project of the tree (that is, the project where the tree came from (and
        /// thus any source files are located
        /// </summary>
        internal Guid OriginatingProject
        {
            get;
            set;
        }

        /// <summary>
        /// Copies this instance map into the given manager
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="symbolCopySelector">Selector to filter which symbols should be copied</param>
        /// <returns>The copy</returns>
        public InstanceMapping Copy(IMappingManager manager, SymbolCopySelector symbolCopySelector)
        {
            // The constructor gets a non-null name and so creates a product tree, which AddSource
            // requires (it asserts that Product exists).
            InstanceMapping mapping = new InstanceMapping(this.Instance.Name);
            manager.AddMapping(mapping);
            // The original tree is registered as the copy's source rather than cloned again, so
            // both mappings share the same original.
            mapping.AddSource(Original);
            // Cloning with link false copies this instance's product into the new product. Each
            // key is content of this instance, so ToSource turns it back into original-tree
            // content. For example, if original A maps to A1 here and A1 is cloned as A2, the copy
            // links A to A2.
            foreach (var pair in mapping.Instance.CloneContent(this.Instance, false, symbolCopySelector))
            {
                mapping.LinkContent(this.ToSource(pair.Key), pair.Value);
            }
            return mapping;
        }

        /// <inheritdoc />
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                // Namespaces are reported only when the mapping sits under a serialization root;
                // otherwise the result is empty.
                var root = this.GetFirstAncestorOfType<ISerializationRoot>();
                if (root != null)
                {
                    // The HashSet removes namespaces that several roots share, and each remaining
                    // namespace is reported with version zero.
                    var namespaces = new HashSet<string>();
                    foreach (var content in this.Product.Roots)
                    {
                        namespaces.AddRange(root.GetNamespacesForSerialization(content));
                    }

                    return namespaces.Select(x => new ParsableNamespaceVersionCompatibility(x, NamespaceSchema.VersionZero));
                }
                return Enumerable.Empty<ParsableNamespaceVersionCompatibility>();
            }
        }

        #region Parser
        /// <inheritdoc />
        public override XName XmlElementName => System.Xml.Linq.XName.Get(ElementName, SystemModelNamespaces.SystemModelCore);

        /// <summary>
        /// Create method for xml parser.
        /// </summary>
        /// <param name="elementCreateInfo">Describes the creation.</param>
        /// <returns>InstanceMapping element.</returns>
        [XmlParserFactoryMethod(ElementName, SystemModelNamespaces.SystemModelCore)]
        public static InstanceMapping Create(IElementCreateInfo elementCreateInfo)
        {
            // The Source attribute is required. OriginatingProject is optional, and when present
            // it must parse as a Guid or the Guid constructor throws.
            string source = elementCreateInfo.XmlReader.GetAttribute(SystemModelXmlNames.SourceName);
            string originatingProjectString = elementCreateInfo.XmlReader.GetAttribute(SystemModelXmlNames.OriginatingProjectName);
            if (string.IsNullOrEmpty(source))
            {
                throw new ModelParserException("Missing Source attribute");
            }
            ContentId sourceId;
            if (!string.IsNullOrEmpty(originatingProjectString))
            {
                Guid originatingProject = new Guid(originatingProjectString);
                Project project = elementCreateInfo.NewOwner.ElementServices.ReferencingEnvoy.Project;
                // Loading is refused only when the owning project is known, the stored Guid is not
                // empty and the two differ.
                if (project != null && originatingProject != Guid.Empty && project.Guid != originatingProject)
                {
                    throw new InvalidParseException("Moving content from the system diagram to another project isn't supported");
                }
            }
            // The mapping is named from the parsed source info; the parsed source id is not used
            // here.
            InstanceMapping mapping = new InstanceMapping(SystemModelSerializationUtilities.ParseSourceInfo(ContentReferenceHelpers.Unescape(source), out sourceId));
            mapping.Init(elementCreateInfo);
            return mapping;
        }

        /// <summary>
        /// Initializes the instance mapping
        /// </summary>
        /// <param name="info">Class with info about the initialization</param>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            if (info.ForParse)
            {
                // On parse, the Source path and the Id attribute are read again here because Init,
                // not Create, rebuilds the instance content.
                string stringPathToTreeToClone = ContentReferenceHelpers.Unescape(info.XmlReader.GetAttribute(SystemModelXmlNames.SourceName));
                var tempMapping = info.NewOwner as IParsedMappings;
                string productId = info.XmlReader.GetAttribute("Id");
                if (string.IsNullOrEmpty(productId))
                {
                    throw new ModelParserException("Missing id");
                }

                Tree sourceTree = null;

                // If the source tree can't be resolved from its path, a catalog item with the same
                // tree name is tried. If that also finds nothing, the original exception is
                // rethrown.
                try
                {
                    sourceTree = SystemModelSerializationUtilities.ResolveSource(this, productId, stringPathToTreeToClone, info.Host, tempMapping);
                }
                catch (UserVisibleException)
                {
                    var nameOfSourceTree = SystemModelSerializationUtilities.ParseSourceInfo(stringPathToTreeToClone, out _);
                    sourceTree = LoadContext.ResolveMissingCatalogItem(info, nameOfSourceTree);

                    if (sourceTree == null)
                        throw;
                }

                // The instance is inflated only after a source tree has been found, so it always
                // has something to clone from.
                SystemModelSerializationUtilities.InflateInstanceMapping(this, productId, sourceTree, info.Host);

                // Owners that collect parsed mappings index this one by its Id string so later
                // content can find it.
                if (tempMapping != null)
                {
                    tempMapping.AddParsedMapping(productId, this);
                }

                // After the whole parse, the product may have been given a different identifier
                // than the saved Id. Removing and re-adding the product rebuilds the cached paths
                // with the new id segment.
                ContentId oldContentId = ContentId.Parse(productId);
                info.FixupRegistrar.RegisterPostParseFixup(this, (e, s) =>
                {
                    if (this.Identifier != oldContentId)
                    {
                        this.UpdatePathCacheOnRootContentRemoved(this.Product);
                        this.UpdatePathCacheOnRootAdded(this.Product);
                    }
                });
            }
        }
        #endregion

        /// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            // Symbol proxies are kept only if they carry local dynamic values. Other
            // SystemModelContent children are dropped without error, and any other element type
            // aborts the parse.
            SymbolsProxy proxy = component as SymbolsProxy;
            if (proxy != null)
            {
                if ((proxy.LocalDynamicValues).Any())
                {
                    base.AddParsedComponent(component);
                }
            }
            else if (!(component is SystemModelContent))
            {
                throw new ModelParserException("Unexpected component is added to InstanceMapping");
            }
        }

        /// <inheritdoc />
        public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
        {
            // One proxy is written for each SystemModelContent under each product root. For
            // diagram-edit generation every item is written; otherwise only items that have
            // properties to persist are written, which matches what AddParsedComponent keeps.
            foreach (var product in Product.Roots)
            {
                foreach (var content in product.SelfAndDescendantContent.OfType<SystemModelContent>())
                {
                    if (options.GenerationReason == GenerationReason.ApplyDiagramEditContent ||
                        SymbolsProxy.ListOfPropertiesToPersist(content).Any())
                        yield return new SymbolsProxy(content);
                }
            }
        }
        
        /// <inheritdoc />
        protected override void OnAncestorDeleting()
        {
            // The source is removed from the manager before the base call, because the base clears
            // the source set and Original would then be null.
            IMappingManager manager = Manager;
            if (manager != null)
                manager.RemoveSource(Original, this);
            base.OnAncestorDeleting();
        }

        #region Persisted Properties

        /// <summary>
        /// Symbol for the Source tree property cache
        /// </summary>
        public static readonly PropertySymbol SourceTreePropertySymbol = ExposeStaticProperty<InstanceMapping>(
            SystemModelXmlNames.SourceName,
            owner => owner.Original,
            (owner, value) => { },
            SourceTreeReferenceSerializer.Instance,
            string.Empty);

        /// <summary>
        /// Symbol for the OriginatingProject property
        /// </summary>
        public static readonly PropertySymbol OriginatingProjectPropertySymbol = ExposeStaticProperty(
            SystemModelXmlNames.OriginatingProjectName,
            (InstanceMapping owner) => owner.OriginatingProject,
            (owner, value) => { },
            PropertySerializers.GuidSerializer,
            string.Empty,
            PropertySymbolAttributes.ReadOnly);

        /// <summary>
        /// Symbol for the map between tree path and ids.
        /// </summary>
        public static readonly PropertySymbol PathToIdMapPropertySymbol = ExposeStaticPropertyForLinkedContextPropagation(
            "ProductTreeId",
            (InstanceMapping obj) => obj.Product.Identifier,
            (InstanceMapping obj, object value) =>
            {
                // On propagation, the product tree takes the passed ContentId as its identifier;
                // the value must be a ContentId or the cast throws.
                obj.Product.SetIdentifier((ContentId)value);
            },
            PropertySerializers.IdentifierSerializer,
            null);
        #endregion
    }
}
