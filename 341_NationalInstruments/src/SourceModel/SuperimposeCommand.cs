/*
 * Reads and writes the Superimpose XML elements that record how a superimposition mapping was
 * built from source mappings. On save, GenerateComponents walks the superimposition's processes
 * and channels and groups the content by the source mapping its source tree belongs to. Each
 * source mapping gets one command, nested under the command of the content above it, and that
 * command holds one SymbolsProxy per content item. On load, Initialize finds the owning
 * SuperimpositionMapping, either directly or through a parent command, and resolves the Source
 * attribute to an already-parsed mapping. Execute then superimposes it, restores channel endpoints
 * and proxied values, and recurses into nested commands, passing its parsed contents down as the
 * roots for their Parent paths. The base class holds the source mapping, endpoint paths and parsed
 * contents that both directions share.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
    internal sealed class SuperimposeCommand : SuperimpositionBaseSerializer
    {
        /// <summary>
        /// Exposes the Parent attribute; a null or empty path is read back as an empty string,
        /// which is also the property's default.
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol ParentProcessPathRelativeToItsOwnRootPropertySymbol =
            ExposeStaticProperty(ParentAttributeName,
                (SuperimposeCommand obj) =>
                    string.IsNullOrEmpty(obj.ParentProcessPathRelativeToItsOwnRoot)
                        ? string.Empty
                        : obj.ParentProcessPathRelativeToItsOwnRoot,
                (obj, value) => { obj.ParentProcessPathRelativeToItsOwnRoot = (string)value; }, PropertySerializers.StringSerializer,
                string.Empty);

        private const string ParentAttributeName = "Parent";

        private const string ElementName = "Superimpose";

        /// <summary>
        /// Backs Components and receives both nested SuperimposeCommand children and SymbolsProxy
        /// children, whether they were added during generation or during parse.
        /// </summary>
        private readonly OwnerComponentCollection _collection;

        /// <summary>
        /// This path is resolved on load against the parent command's parsed contents, or against
        /// null roots for a top-level command.
        /// </summary>
        private string ParentProcessPathRelativeToItsOwnRoot { get; set; }

        internal SuperimposeCommand(IChannel superimposedCatalogChannelInstance,
            string parentProcessPathRelativeToItsOwnRoot, Mapping sourceMapping)
            : base(superimposedCatalogChannelInstance, sourceMapping)
        {
            // The collection needs this instance as its owner, so it must be created in the
            // constructor.
            _collection = new OwnerComponentCollection(this);
            ParentProcessPathRelativeToItsOwnRoot = parentProcessPathRelativeToItsOwnRoot;
        }

        public override XName XmlElementName => XName.Get(ElementName,
            SystemModelSerializationUtilities.Namespace);

        /// <summary>
        /// Set only during parse; nested commands copy it from their parent command so that every
        /// level reaches the same MappingManagerAtParse.
        /// </summary>
        internal SuperimpositionMapping OwningSuperimpositionMappingAtLoad { get; private set; }

        [XmlParserFactoryMethod(ElementName,
            SystemModelCoreNamespaceSchema.ParsableNamespaceName)]
        public static SuperimposeCommand Create(IElementCreateInfo elementCreateInfo)
        {
            // All arguments are null, so the base constructor sets nothing; the source mapping,
            // parent path and endpoints are all filled from the XML in Initialize.
            var superimposeCommand = new SuperimposeCommand(null, null, null);
            superimposeCommand.Initialize(elementCreateInfo);
            return superimposeCommand;
        }

        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            if (info.ForParse)
            {
                // A top-level command is owned by the mapping itself, while a nested command is
                // owned by another command and inherits that command's mapping.
                OwningSuperimpositionMappingAtLoad = info.NewOwner as SuperimpositionMapping;

                var parentOfCommand = info.NewOwner as SuperimposeCommand;
                if (parentOfCommand != null)
                {
                    OwningSuperimpositionMappingAtLoad = parentOfCommand.OwningSuperimpositionMappingAtLoad;
                }

                if (OwningSuperimpositionMappingAtLoad == null)
                {
                    throw new ModelParserException("Fail to find owning superimposition");
                }

                string sourceId = info.XmlReader.GetAttribute("Source");
                if (string.IsNullOrEmpty(sourceId))
                {
                    throw new ModelParserException("Missing Source");
                }

                MappingManager mm = OwningSuperimpositionMappingAtLoad.MappingManagerAtParse;
                if (mm == null)
                {
                    throw new ModelParserException("Fail to find owning mappingManager");
                }
                // Source carries the Id that SuperimpositionMapping.Initialize registered through
                // AddParsedMapping, so an Id that was never registered fails here.
                Mapping sourceMapping = ((IParsedMappings)mm).FindParsedMapping(sourceId);
                if (sourceMapping == null)
                {
                    throw new ModelParserException("Fail to find sourceMapping");
                }
                SourceMapping = sourceMapping;

                ParentProcessPathRelativeToItsOwnRoot = info.XmlReader.GetAttribute(ParentAttributeName);
                // A missing or empty Endpoints attribute leaves Endpoints null, and Execute then
                // adds no endpoints.
                string endpointListInString = info.XmlReader.GetAttribute("Endpoints");
                if (!string.IsNullOrEmpty(endpointListInString))
                {
                    Endpoints = SystemModelPathListSerializer
                        .ConvertCommaSeparatedStringToSystemModelContentPathList(endpointListInString).ToList();
                }

                // Null for a top-level command; for a nested one, the parent command's parsed
                // contents are the roots the Parent path is resolved against.
                var rootsOfParentCatalogItem = parentOfCommand?.ParsedSystemModelContents.ToList();
                Execute(mm, OwningSuperimpositionMappingAtLoad, rootsOfParentCatalogItem, info);
            }
        }

        /// <summary>
        /// Only nested commands and proxies that carry local dynamic values are kept; proxies
        /// without values and any other component are dropped without error.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            if (component is SuperimposeCommand)
            {
                AddComponent(component);
            }
            else if (component is SymbolsProxy symbolsProxy && symbolsProxy.LocalDynamicValues.Any())
            {
                base.AddParsedComponent(component);
            }
        }

        /// <summary>
        /// Superimposes SourceMapping into the mapping under the resolved parent process, restores
        /// endpoints and local values on the result, registers the new roots in the path cache, and
        /// then runs the nested commands with this command's contents as their roots.
        /// </summary>
        private void Execute(MappingManager mappingManager, SuperimpositionMapping superimpositionMapping,
            IEnumerable<ISystemModelContent> rootsOfParentCatalogItem, IElementCreateInfo info)
        {
            // preserve current content in multiple incremental loading case so that catalog references will be resolved properly.
            if (ParsedSystemModelContents != null)
            {
                // Returning here also skips the recursion into nested commands, so their existing
                // contents stay as they are as well.
                return;
            }

            IProcess parentProcess = null;
            // If the Parent path no longer resolves, the change is recorded on the load context
            // and superimposition continues with a null parent process instead of aborting the
            // load.
            try
            {
                parentProcess = (IProcess)SystemModelSerializationUtilities.ResolveRelativeOrAbsolutePath(
                    rootsOfParentCatalogItem, ParentProcessPathRelativeToItsOwnRoot, superimpositionMapping);
            }
            catch (ModelParserException)
            {
                LoadContext.RecordCatalogItemDefinitionIsChanged(info);
            }

            // A source mapping without a first root has nothing to superimpose, so the load stops
            // here.
            if (SourceMapping.Product.Roots.FirstOrDefault() == null)
            {
                throw new ModelParserException("Source Mapping is not inflated");
            }

            ParsedSystemModelContents =
                mappingManager.Superimpose(SourceMapping, superimpositionMapping, parentProcess).ToList();

            if (ParsedSystemModelContents != null)
            {
                // when either the graph editor collapses an inherited node or the user changes an
                // inherited value in a panel, a new local value is stored, which must be propagated throughout
                // the superimposition. Otherwise, it will be overridden by the superimposed value.
                var id = superimpositionMapping.Identifier;
                // In debug or test code, the id comes from the root superimposition id recorded in
                // the parsed mappings instead of from this mapping's Identifier.
                if (GlobalTestingState.IsDebugOrTestCode)
                {
                    id = ContentId.Parse(((IParsedMappings)mappingManager).FindParsedRootSuperimpositionId());
                }

                if (id == ContentId.EmptyId)
                {
                    throw new ModelParserException("Failed to find root superimposition mapping Id");
                }

                // Moves the values stored on the parsed SymbolsProxy children onto the matching
                // superimposed objects, so locally changed inherited values are not overwritten.
                SystemModelSerializationUtilities.MigrateDynamicPropertiesFromProxyToBackingObjects(
                    Components.OfType<SymbolsProxy>().ToList(), ParsedSystemModelContents, superimpositionMapping);

                foreach (ISystemModelContent content in ParsedSystemModelContents)
                {
                    // Endpoints are restored only onto channels; each saved path is resolved
                    // inside the superimposition identified by id, and any path that resolves to
                    // null is skipped.
                    if (content is Channel channel && Endpoints != null)
                    {
                        foreach (SystemModelContentPath desiredEndpointPath in Endpoints)
                        {
                            var port = (Port)desiredEndpointPath.ResolveSuperimposedContent(id,
                                mappingManager.TransactionRecruiter, false);
                            if (port != null)
                            {
                                channel.AddEndpoint(port);
                            }
                        }
                    }
                }

                // Every new root is added to the mapping's path cache before the nested commands
                // below execute.
                foreach (ISystemModelContent content in ParsedSystemModelContents)
                {
                    superimpositionMapping.UpdatePathCacheOnRootAdded(content);
                }
            }

            foreach (SuperimposeCommand command in Components.OfType<SuperimposeCommand>())
            {
                command.Execute(mappingManager, superimpositionMapping, ParsedSystemModelContents, info);
            }
        }

        /// <summary>
        /// One proxy is added per content item, and this is how that item's values are written out.
        /// </summary>
        private static void GenerateSymbols(SuperimposeCommand parentSuperimposeCommand,
            ISystemModelContent child)
        {
            var symbolsProxy = new SymbolsProxy((SystemModelContent)child);
            parentSuperimposeCommand.AddComponent(symbolsProxy);
        }

        /// <summary>
        /// Processes are generated before channels, and a command is yielded only when a root's
        /// source mapping first appears. For example, with roots P1 and P2 from mapping M and
        /// channel C from mapping N, commands for M and N are yielded, and M holds proxies for P1
        /// and P2. Because the dictionary is shared with the descendant walk, a root whose mapping
        /// already received a nested command adds to that command and yields nothing.
        /// </summary>
        internal static IEnumerable<SuperimposeCommand> GenerateComponents(
            SuperimpositionMapping superimpositionMapping,
            ElementGenerationOptions options)
        {
            var downstreamProcessesAndChannels = superimpositionMapping.Superimposition.Roots
                .Where(x => x is IProcess || x is IChannel)
                .OrderBy(x => x is IProcess ? 1 : 2); //Generate Processes first

            // Maps each source mapping to its single command across the whole generation,
            // including every nested level.
            var generatedSuperimposeForSourceMapping = new Dictionary<Mapping, SuperimposeCommand>();
            foreach (ISystemModelContent downstreamProcessOrChannel in downstreamProcessesAndChannels)
            {
                ISystemModelContent rootChild = downstreamProcessOrChannel;
                var sourceMapping =
                    (Mapping)GetSourceTree(downstreamProcessOrChannel, superimpositionMapping).Owner;
                // Content whose source mapping the options exclude is skipped together with its
                // whole subtree.
                if (sourceMapping.DoNotGenerateThisElement(options)) continue;
                bool alreadyHasSuperimposeCommand = false;
                if (!generatedSuperimposeForSourceMapping.TryGetValue(sourceMapping, out var command))
                {
                    command = CreateSuperimpose(downstreamProcessOrChannel, superimpositionMapping);
                    generatedSuperimposeForSourceMapping[sourceMapping] = command;
                    // Set only when the command is created here, so each command is yielded at
                    // most once.
                    alreadyHasSuperimposeCommand = true;
                }

                GenerateSymbols(command, rootChild);
                GenerateDescendentComponents(rootChild, command, superimpositionMapping,
                    generatedSuperimposeForSourceMapping, options);

                if (alreadyHasSuperimposeCommand) yield return command;
            }
        }

        /// <summary>
        /// A child that comes from the same source tree as its parent goes into the parent's
        /// command. A child from another source tree goes into the command for its source mapping,
        /// which is created and nested under the current command the first time that mapping
        /// appears. The walk then recurses with whichever command received the child.
        /// </summary>
        private static void GenerateDescendentComponents(ISystemModelContent parentContent,
            SuperimposeCommand parentSuperimposeCommand, SuperimpositionMapping superimpositionMapping,
            Dictionary<Mapping, SuperimposeCommand> generatedSuperimposeForSourceMapping,
            ElementGenerationOptions options)
        {
            var parentSource = GetSourceTree(parentContent, superimpositionMapping);

            var downstreamProcessesAndChannelsAsSystemModelContent = ((Element)parentContent).Components
                .OfType<ISystemModelContent>()
                .Where(x => x is IProcess || x is IChannel)
                .OrderBy(x => x is IProcess ? 1 : 2); //Generate Processes first

            foreach (ISystemModelContent downstreamProcessOrChannelAsSystemModelContent in
                     downstreamProcessesAndChannelsAsSystemModelContent)
            {
                var currentSource = GetSourceTree(downstreamProcessOrChannelAsSystemModelContent, superimpositionMapping);
                var sourceMapping = (Mapping)currentSource.Owner;
                if (!sourceMapping.DoNotGenerateThisElement(options))
                {
                    // Compares source trees rather than mappings, which decides whether the child
                    // shares the parent's command.
                    if (parentSource == currentSource)
                    {
                        GenerateSymbols(parentSuperimposeCommand, downstreamProcessOrChannelAsSystemModelContent);
                        GenerateDescendentComponents(downstreamProcessOrChannelAsSystemModelContent,
                            parentSuperimposeCommand, superimpositionMapping, generatedSuperimposeForSourceMapping,
                            options);
                    }
                    else
                    {
                        if (!generatedSuperimposeForSourceMapping.TryGetValue(sourceMapping, out var command))
                        {
                            command = CreateSuperimpose(downstreamProcessOrChannelAsSystemModelContent, superimpositionMapping);
                            generatedSuperimposeForSourceMapping[sourceMapping] = command;
                            // Only a newly created command is nested here; a reused command stays
                            // under the command where it was first added.
                            parentSuperimposeCommand.AddComponent(command);
                        }

                        GenerateSymbols(command, downstreamProcessOrChannelAsSystemModelContent);
                        GenerateDescendentComponents(downstreamProcessOrChannelAsSystemModelContent, command,
                            superimpositionMapping, generatedSuperimposeForSourceMapping, options);
                    }
                }
            }
        }

        /// <summary>
        /// Records the parent's system model path and the source mapping. The channel is passed on
        /// only when the source is an instance mapping whose original is not owned by a
        /// superimposition, so that the base constructor captures its endpoints.
        /// </summary>
        private static SuperimposeCommand CreateSuperimpose(ISystemModelContent superimposedContent,
            SuperimpositionMapping superimpositionMapping)
        {
            Verifier.VerifyArgumentIsNotNull(superimposedContent, nameof(superimposedContent));
            var sourceMapping =
                (Mapping)GetSourceTree(superimposedContent, superimpositionMapping).Owner;
            Verifier.VerifyValueIsNotNull(sourceMapping, nameof(sourceMapping));
            Channel superimposedChannelInstance = null;
            string parentProcessPathRelativeToItsOwnRoot = string.Empty;
            if (superimposedContent != null)
            {
                var parent = superimposedContent.Parent;
                if (parent != null)
                {
                    parentProcessPathRelativeToItsOwnRoot = SystemModelSerializationUtilities.GetSystemModelPath(parent);
                }

                if (sourceMapping is InstanceMapping instanceMapping &&
                    !(instanceMapping.Original.Owner is SuperimpositionMapping))
                {
                    superimposedChannelInstance = superimposedContent as Channel;
                }
            }

            var superimposeCommand =
                new SuperimposeCommand(superimposedChannelInstance, parentProcessPathRelativeToItsOwnRoot,
                    sourceMapping);
            return superimposeCommand;
        }

        public override IEnumerable<Element> Components => _collection;
    }

    /// <summary>
    /// Holds the state both directions share: Source and Endpoints are exposed as static properties
    /// for serialization, and ParsedSystemModelContents holds what a load produced.
    /// </summary>
    internal abstract class SuperimpositionBaseSerializer : Element
    {
        public static readonly DynamicProperties.PropertySymbol SourceMappingPropertySymbol =
            ExposeStaticProperty("Source",
                (SuperimpositionBaseSerializer owner) => owner.SourceMapping,
                (owner, value) => { owner.SourceMapping = (Mapping)value; }, MappingIdReferenceSerializer.Instance,
                null);

        public static readonly DynamicProperties.PropertySymbol EndpointsPropertySymbol =
            ExposeStaticProperty("Endpoints",
                (SuperimpositionBaseSerializer obj) => obj.Endpoints,
                (obj, value) => { obj.Endpoints = (IReadOnlyList<SystemModelContentPath>)value; },
                SystemModelPathListSerializer.Instance, null);

        protected Mapping SourceMapping { get; set; }

        protected IReadOnlyList<SystemModelContentPath> Endpoints { get; set; }

        /// <summary>
        /// Maps superimposed content back to its source and returns that source's tree; the callers
        /// cast the tree's Owner to the source mapping.
        /// </summary>
        protected static Tree GetSourceTree(ISystemModelContent content, SuperimpositionMapping superimpositionMapping)
        {
            return (Tree)superimpositionMapping.ToSource((SystemModelContent)content).GetTree();
        }

        protected internal IEnumerable<SystemModelContent> ParsedSystemModelContents { get; protected set; }

        /// <summary>
        /// Nothing is set when sourceMapping is null. When the source is an instance mapping whose
        /// original belongs to a superimposition, endpoints are not captured. Otherwise a channel's
        /// ports are stored as system model paths so they can be resolved again on load.
        /// </summary>
        protected SuperimpositionBaseSerializer(IChannel superimposedChannel, Mapping sourceMapping)
        {
            if (sourceMapping != null)
            {
                SourceMapping = sourceMapping;
                if (sourceMapping is InstanceMapping instanceMapping &&
                    instanceMapping.Original.Owner is SuperimpositionMapping)
                {
                    return;
                }

                if (superimposedChannel != null)
                {
                    Endpoints = superimposedChannel.Endpoints.Select(port =>
                        new SystemModelContentPath(SystemModelSerializationUtilities.GetSystemModelPath(port)))
                        .ToList();
                }
            }
        }
    }
}
