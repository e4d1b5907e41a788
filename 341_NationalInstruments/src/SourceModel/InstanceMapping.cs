using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A mapping from a System Model Content instance to its original <see cref="Tree"/> descriptor
    /// </summary>
    internal class InstanceMapping : Mapping
    {
        /// <summary>
        /// Element name used both when writing the mapping and, through the parser factory
        /// attribute, when matching it on read, so changing it breaks reading existing files.
        /// </summary>
        private const string ElementName = "Instance";

        /// <summary>
        /// Constructor for a mapping
        /// </summary>
        /// <param name="name">name of mapping</param>
        protected internal InstanceMapping(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Gets the orignal tree that this mapping reflects
        /// </summary>
        public Tree Original
        {
            get
            {
                // Null when no source has been added yet; Copy adds exactly one source, so the
                // first is treated as the original.
                return Sources.FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets the instantiated tree that is mirroring the original
        /// </summary>
        public Tree Instance
        {
            get
            {
                return Product;
            }
        }

        /// <summary>
        /// Only serialized outward: the setter ignores values, and parsing reads the Source
        /// attribute directly in Create and Initialize instead.
        /// </summary>
        public static readonly PropertySymbol SourceTreePropertySymbol = ExposeStaticProperty<InstanceMapping>(
            "Source",
            owner => owner.Original,
            (owner, value) => { /* WriteOnly property, do nothing */ },
            SourceTreeReferenceSerializer.Instance,
            defaultValue: string.Empty);
        /// <summary>
        /// Also write-only; Create compares the saved project against the referencing project
        /// instead of restoring it through this symbol.
        /// </summary>
        public static readonly PropertySymbol OriginatingProjectPropertySymbol = ExposeStaticProperty<InstanceMapping>(
            "OriginatingProject",
            owner => owner.OriginatingProject,
            (owner, value) => { /* WriteOnly property, do nothing */ },
            PropertySerializers.GuidSerializer,
            defaultValue: string.Empty,
            attributes: PropertySymbolAttributes.Internal);

        internal Guid OriginatingProject { get; set; }

        /// <summary>
        /// Creates a copy of the current instance map
        /// </summary>
        /// <param name="manager">The mapping manager to attach the copy to</param>
        /// <param name="symbolCopySelector">Filter to speciy which symbols should be copied</param>
        /// <returns>The new instance map copy</returns>
        public InstanceMapping Copy(IMappingManager manager, SymbolCopySelector symbolCopySelector)
        {
            // The copy must be registered with the manager before sources and links are added to
            // it.
            var copy = new InstanceMapping(this.Instance.Name);
            manager.AddMapping(copy);
            copy.AddSource(Original);
            // Each cloned pair maps old content to new content, so the link ties the new content
            // to the same source the old content mapped to.
            foreach (var pair in copy.Instance.CloneContent(this.Instance, false, symbolCopySelector))
            {
                copy.LinkContent(this.ToSource(pair.Key), pair.Value);
            }

            return copy;
        }

        /// <summary>
        /// Gets the namespace version compatibility for all of the namespaces of this element and it's
        /// descendants.
        /// </summary>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                // Without a serialization root no namespaces can be collected, so an empty
                // sequence is returned.
                var root = GetFirstAncestorOfType<ISerializationRoot>();
                if (root != null)
                {
                    // A set, so a namespace used by several roots is reported once.
                    var serializedNamespaces = new HashSet<string>();
                    foreach (ISystemModelContent content in Product.Roots)
                    {
                        serializedNamespaces.AddRange(root.GetNamespacesForSerialization(content));
                    }

                    return serializedNamespaces.Select(x =>
                        new ParsableNamespaceVersionCompatibility(x, NamespaceSchema.VersionZero));
                }

                return Enumerable.Empty<ParsableNamespaceVersionCompatibility>();
            }
        }

        public override XName XmlElementName
            => XName.Get(ElementName, SystemModelSerializationNamespace.NamespaceName);

        /// <summary>
        /// Factory method to create and parse an Instance mapping from an xml node
        /// </summary>
        /// <param name="elementCreateInfo">Information used to create the mapping</param>
        /// <returns>The created InstanceMapping</returns>
        [XmlParserFactoryMethod(ElementName, SystemModelCoreNamespaceSchema.ParsableNamespaceName)]
        public static InstanceMapping Create(IElementCreateInfo elementCreateInfo)
        {
            // Source is required; its absence stops parsing before any object is created.
            var sourceAttribute = elementCreateInfo.XmlReader.GetAttribute(SourceTreePropertySymbol.Name);
            if (String.IsNullOrEmpty(sourceAttribute))
            {
                throw new ModelParserException("Missing Source attribute");
            }

            // check to make sure that moving content into other projects isn't happening
            var projectIdString = elementCreateInfo.XmlReader.GetAttribute(OriginatingProjectPropertySymbol.Name);
            // An absent or empty project id skips the check, and Guid.Empty or an unknown
            // referencing project is also let through.
            if (!String.IsNullOrEmpty(projectIdString))
            {
                // A malformed id throws a FormatException here instead of a parser exception.
                var originatingProjectId = new Guid(projectIdString);
                var referencingProject = elementCreateInfo.NewOwner.ElementServices.ReferencingEnvoy.Project;
                if (referencingProject != null && originatingProjectId != Guid.Empty && referencingProject.Guid != originatingProjectId)
                {
                    throw new InvalidParseException("Moving content from the system diagram to another project isn't supported");
                }
            }

            ContentId contentId;
            var filePath = SystemModelSerializationUtilities.ParseSourceInfo(ContentReferenceHelpers.Unescape(sourceAttribute), out contentId);

            // The mapping is named after the file path part of the source; the parsed content id
            // is not used here.
            var sourceTree = new InstanceMapping(filePath);
            sourceTree.Initialize(elementCreateInfo);

            return sourceTree;
        }

        /// <summary>
        /// Initializes a newly created element
        /// </summary>
        protected override void Initialize(IElementCreateInfo info)
        {
            ContentId oldContentId;
            base.Initialize(info);

            // Only parsing reads source and id attributes; other creation paths just run the base
            // initialization.
            if (info.ForParse)
            {
                var sourceInfo = ContentReferenceHelpers.Unescape(info.XmlReader.GetAttribute("Source"));
                var parsedMappings = info.NewOwner as IParsedMappings;
                var id = info.XmlReader.GetAttribute("Id");
                if (String.IsNullOrEmpty(id))
                {
                    throw new ModelParserException("Missing id");
                }

                Tree tree = null;

                try
                {
                    // this can throw if we "hit" a catalog item & it cannot be resolved
                    tree = SystemModelSerializationUtilities.ResolveSource(this, id, sourceInfo, info.Host, parsedMappings);
                }
                catch (UserVisibleException)
                {
                    // If the source couldn't be resolved and this is a provider mapping, we should create a missing content tree instead
                    var filePath = SystemModelSerializationUtilities.ParseSourceInfo(sourceInfo, out var _);
                    // A missing catalog item may still be replaced by a placeholder tree; if none
                    // can be made, the original exception is rethrown unchanged.
                    tree = LoadContext.ResolveMissingCatalogItem(info, filePath);

                    if (tree is null)
                    {
                        throw;
                    }
                }

                // Registration under the id comes after inflation, so later lookups get a filled
                // mapping.
                SystemModelSerializationUtilities.InflateInstanceMapping(this, id, tree, info.Host);

                if (parsedMappings != null)
                {
                    parsedMappings.AddParsedMapping(id, this);
                }

                // If the identifier changed while parsing, refresh the path cache of the containing models
                oldContentId = ContentId.Parse(id);
                // Deferred until after parsing, because the identifier can change while the rest
                // of the file is read.
                info.FixupRegistrar.RegisterPostParseFixup(this, (element, services) =>
                {
                    if (this.Identifier != oldContentId)
                    {
                        // Removing then re-adding the product roots rebuilds the path cache under
                        // the new identifier.
                        UpdatePathCacheOnRootContentRemoved(this.Product);
                        UpdatePathCacheOnRootAdded(Product);
                    }
                });
            }
        }

        /// <summary>
        /// Adds a parsed element to this mapping
        /// </summary>
        /// <param name="component">Element which should be added to this mapping</param>
        protected override void AddParsedComponent(Element component)
        {
            // Proxies without local values are dropped, since they carry nothing to restore.
            if (component is SymbolsProxy symbolsProxy)
            {
                // preserve the proxy
                if (symbolsProxy.LocalDynamicValues.Any())
                {
                    base.AddParsedComponent(component);
                }
            }
            else if (!(component is SystemModelContent))
            {
                // Content is not added here, but any other element type is an error.
                throw new ModelParserException("Unexpected component is added to InstanceMapping");
            }
        }

        /// <summary>
        /// The products that should be serialized under this element
        /// </summary>
        /// <param name="options">Explains what sort of generation parameters should be used.</param>
        /// <returns>The elements used in the serialization of this element.</returns>
        public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
        {
            foreach (var content in Product.Roots)
            {
                foreach (var subContent in content.SelfAndDescendantContent.OfType<SystemModelContent>())
                {
                   // One proxy per content item at every depth, not just per root, so nested
                   // symbols are saved too.
                   yield return new SymbolsProxy(subContent);
                }
            }
        }
        
        /// <summary>
        /// Explains if this element shouldn't be generated.
        /// </summary>
        /// <param name="options">Explains what sort of generation parameters should be used.</param>
        /// <returns>indicates if this element shouldn't be generated.</returns>
        public override bool DoNotGenerateThisElement(ElementGenerationOptions options)
        {
            // do not generate the InstanceMapping
            // when all of its content SymbolsProxies are not to generate
            if (Product.Roots.Cast<SystemModelContent>().All(c => !SymbolsProxy.ShouldPersistSymbolsProxy(c, options)))
            {
                // Also true when there are no roots, since All over an empty set is true. A root
                // that is not SystemModelContent makes the cast throw.
                return true;
            }
            return false;
        }

        /// <inheritdoc />
        protected override void OnAncestorDeleting()
        {
            // Detaches from the manager before the base runs, while Original is still reachable.
            Manager?.RemoveSource(this.Original, this);
            base.OnAncestorDeleting();
        }
    }
}
