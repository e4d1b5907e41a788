using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Factory = NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethodAttribute;

namespace NationalInstruments.Restricted.SourceModel
{
	/// <summary>
	/// Command to record that a source mapping was merged to a target mapping.  
	/// The command can be thought of as a container for a source mapping. It is what is actually serialized in the system parent definition file.
	/// </summary>
	internal class SuperimposeCommand : SuperimpositionBaseSerializer
    {
        private string ParentProcessPathRelativeToItsOwnRoot { get; set; }

        /// <summary>
        /// Non-parse constructor.
        /// </summary>
        /// <param name="superimposedCatalogChannelInstance"></param>
        /// <param name="parentProcessPathRelativeToItsOwnRoot"></param>
        /// <param name="sourceMapping"></param>
        internal SuperimposeCommand(IChannel superimposedCatalogChannelInstance, string parentProcessPathRelativeToItsOwnRoot, Mapping sourceMapping) : base(superimposedCatalogChannelInstance, sourceMapping)
        {
            // Every instance gets its own component collection, the parse instance included,
            // because Components returns it.
            _collection = new OwnerComponentCollection(this);
            this.ParentProcessPathRelativeToItsOwnRoot = parentProcessPathRelativeToItsOwnRoot;
        }

        private const string ParentAttributeName = "Parent";
        private const string ElementName = "Superimpose";

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(SuperimposeCommand.ElementName, ModelCoreXmlConstants.Namespace);

        internal SuperimpositionMapping OwningSuperimpositionMappingAtLoad { get; private set; }

        /// <summary>
        /// Parser entry point
        /// </summary>
        /// <param name="elementCreateInfo"></param>
        /// <returns></returns>
        [Factory(ModelCoreXmlConstants.Superimpose, ModelCoreXmlConstants.Namespace)]
        public static SuperimposeCommand Create(IElementCreateInfo elementCreateInfo)
        {
            var command = new SuperimposeCommand(null, null, null);
            command.Init(elementCreateInfo);
            return command;
        }

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            if (!info.ForParse)
            {
                return;
            }

            // A nested command inherits the owning superimposition mapping from its parent
            // command; the load fails if neither owner supplies one.
            this.OwningSuperimpositionMappingAtLoad = info.NewOwner as SuperimpositionMapping;
            if (info.NewOwner is SuperimposeCommand parentSuperimposeCommand)
            {
                this.OwningSuperimpositionMappingAtLoad = parentSuperimposeCommand.OwningSuperimpositionMappingAtLoad;
            }
            
            if (this.OwningSuperimpositionMappingAtLoad == null)
            {
                throw new ModelParserException("Fail to find owning superimposition");
            }

            // The Source attribute holds the ID of the source mapping, which must already have
            // been parsed by the mapping manager.
            var superimposedMappingGuid = info.XmlReader.GetAttribute(ModelCoreXmlConstants.Source);
            if (string.IsNullOrEmpty(superimposedMappingGuid))
            {
                throw new ModelParserException("Missing Source");
            }

            var rootMappingManager = OwningSuperimpositionMappingAtLoad.MappingManagerAtParse;
            if (rootMappingManager == null)
            {
                throw new ModelParserException("Fail to find owning mappingManager");
            }

            // get source mapping 
            var sourceMapping = ((IParsedMappings)rootMappingManager).FindParsedMapping(superimposedMappingGuid);
            if (sourceMapping == null)
            {
                throw new ModelParserException("Fail to find sourceMapping");
            }
            SourceMapping = sourceMapping;

            // Find the process where this channel will be superimposed 
            ParentProcessPathRelativeToItsOwnRoot = info.XmlReader.GetAttribute(ParentAttributeName);
            // get the set of channels that the instance is connecting to
            var endpoints = info.XmlReader.GetAttribute(ModelCoreXmlConstants.Endpoints);
            // A missing or empty Endpoints attribute leaves the base's Endpoints unchanged.
            if (!string.IsNullOrEmpty(endpoints))
            {
                Endpoints = SystemModelPathListSerializer.ConvertCommaSeparatedStringToSystemModelContentPathList(endpoints).ToList();
            }
            // lets pull out the roots of the superimposition we've created up to this point
            var superimposeCollectionRoot = (info.NewOwner as SuperimposeCommand)?.ParsedSystemModelContents.ToList();

            // Runs while parsing, so a parent has executed before its children parse and read its
            // ParsedSystemModelContents.
            Execute(rootMappingManager, OwningSuperimpositionMappingAtLoad, superimposeCollectionRoot, info); 
        }

        protected override void AddParsedComponent(Element component)
        {
            switch (component)
            {
                // Intentionally override, so add this in every regardless
                case SuperimposeCommand _:
                    // Nested commands bypass the base's parsed-component handling and go straight
                    // into the collection, which Execute walks afterwards.
                    base.AddComponent(component);
                    break;
                // We only want to serialize dynamic properties defined by the user on the root source content of the mapping.
                // The dynamic properties that are defined by us (i.e. device/controller) should not be serialized, 
                // however we cannot bail early because we need the parent command in addition to its serialzied SymbolsProxy components.
                case SymbolsProxy symbolsProxy when symbolsProxy.LocalDynamicValues.Any():
                    base.AddParsedComponent(component);
                    break;
            }
        }
        
        private void Execute(MappingManager mappingManager, SuperimpositionMapping superimpositionMapping, IEnumerable<ISystemModelContent> rootsOfParentCatalogItem, IElementCreateInfo info)
        {
            // this means this is a cached object being executed again.
            if (ParsedSystemModelContents != null)
            {
                return;
            }

            // let's resolve the one we are trying to merge into
            IProcess mergingTargetProcess = null;
            try
            {
                mergingTargetProcess = (IProcess)SystemModelSerializationUtilities.ResolveRelativeOrAbsolutePath(rootsOfParentCatalogItem, ParentProcessPathRelativeToItsOwnRoot, superimpositionMapping);
            }
            catch (ModelParserException)
            {
                // An unresolved parent means the source definition has changed. This is recorded,
                // and the contents are then superimposed with a null target process.
                LoadContext.RecordCatalogItemDefinitionIsChanged(info);
            }

            if (this.SourceMapping.Product.Roots.FirstOrDefault() == null)
            {
                throw new ModelParserException("Source Mapping is not inflated");
            }

            ParsedSystemModelContents = mappingManager.Superimpose(SourceMapping, superimpositionMapping, mergingTargetProcess).ToList();

            if (ParsedSystemModelContents != null)
            {
                // this is the root seting it to itself so the ResolveSuperimposedContent should work
                var rootSuperimpositionId = superimpositionMapping.Identifier;
                if (GlobalTestingState.IsDebugOrTestCode)
                {
                    // In debug or test builds, the ID comes from the parsed root superimposition
                    // instead of this mapping's own ID.
                    rootSuperimpositionId = ContentId.Parse(((IParsedMappings)mappingManager).FindParsedRootSuperimpositionId());
                }

                if (rootSuperimpositionId == ContentId.EmptyId)
                {
                    throw new ModelParserException("Failed to find root superimposition mapping Id");
                }

                var dynamicPropertyProxies = Components.OfType<SymbolsProxy>().ToList();
                // Dynamic properties are moved onto the new objects before endpoints are wired and
                // caches updated.
                SystemModelSerializationUtilities.MigrateDynamicPropertiesFromProxyToBackingObjects(dynamicPropertyProxies, ParsedSystemModelContents, superimpositionMapping);

                foreach (var parsedSystemModelContent in ParsedSystemModelContents)
                {
                    if (parsedSystemModelContent is Channel channel)
                    {
                        foreach (var endpointPath in Endpoints)
                        {
                            // The lookup passes false, and a null port is simply skipped, so a
                            // missing endpoint does not fail the load.
                            Port port = (Port)endpointPath.ResolveSuperimposedContent(rootSuperimpositionId, mappingManager.TransactionRecruiter, false);
                            if (port != null)
                            {
                                channel.AddEndpoint(port);
                            }
                        }
                    }
                }
                foreach (var parsedSystemModelContent in ParsedSystemModelContents)
                {
                    // update the superimpostion mapping cache according to the new root
                    superimpositionMapping.UpdatePathCacheOnRootAdded(parsedSystemModelContent);
                }
            }

            // Children run after this command's contents exist, because they resolve their parent
            // path against these roots.
            foreach (var childSuperimposeCommand in Components.OfType<SuperimposeCommand>())
            {
                childSuperimposeCommand.Execute(mappingManager, superimpositionMapping, ParsedSystemModelContents, info);
            }
        }

        /// <summary>
        /// called by the SuperimpositionSerializerMigrationService.TransformToBackingObjectForm to migrate
        /// dynamic property values (symbols) from SourceSuperimposition to TargetSuperimposition
        /// </summary>
        /// <param name="parentSuperimposeCommand"></param>
        /// <param name="child"></param>
        private static void GenerateSymbols(SuperimposeCommand parentSuperimposeCommand, ISystemModelContent child)
        {
            var properties = SymbolsProxy.ListOfPropertiesToPersist((SystemModelContent)child).ToArray();
            // A proxy is added only when there is something to persist, which keeps empty proxies
            // out of the file.
            if (properties.Any())
            {
                var parsedComponent = new SymbolsProxy((SystemModelContent)child);
                parentSuperimposeCommand.AddComponent(parsedComponent);
            }
        }

        /// <summary>
        /// Called by the SuperimpositionSerializerMigrationService.TransformToBackingObjectForm to turn
        /// SourceSuperimposition(s) to TargetSuperimposition prior to serialization.
        /// </summary>
        /// <param name="superimpositionMapping"></param>
        internal static IEnumerable<SuperimposeCommand> GenerateComponents(SuperimpositionMapping superimpositionMapping)
        {
            var nestedProcessesOrChannels = superimpositionMapping.Superimposition.Roots
                .Where(x => x is IProcess || x is IChannel)
                .OrderBy(x => x is IProcess ? 1 : 2);
            
            // keep track of superimposes that we have already generated
            var generatedSuperimposeForSourceMapping = new Dictionary<Mapping, SuperimposeCommand>();
			foreach (var root in nestedProcessesOrChannels)
			{
				var parent = root;
				// owner of source tree is the instance mapping associated with this content.
                var instanceMapping = (Mapping)SuperimpositionBaseSerializer.GetSourceTree(root, superimpositionMapping).Owner;
				SuperimposeCommand parentCommand;

				// One command per source instance mapping. Roots that share a mapping add their
				// symbols to the existing command, which is yielded only once.
				var canCreateParentSuperimposeCommand = !generatedSuperimposeForSourceMapping.TryGetValue(instanceMapping, out parentCommand);
				if (canCreateParentSuperimposeCommand)
				{
					parentCommand = CreateSuperimpose(root, superimpositionMapping);
					generatedSuperimposeForSourceMapping[instanceMapping] = parentCommand;
				}

				GenerateSymbols(parentCommand, parent);
				GenerateDescendentComponent(parent, parentCommand, superimpositionMapping, generatedSuperimposeForSourceMapping);

				if (canCreateParentSuperimposeCommand)
				{
					yield return parentCommand;
				}
			}
        }
        
        private static void GenerateDescendentComponent(ISystemModelContent parentContent, SuperimposeCommand parentSuperimposeCommand, SuperimpositionMapping superimpositionMapping, Dictionary<Mapping, SuperimposeCommand> generatedSuperimposeForSourceMapping)
        {
			var parentTree = SuperimpositionBaseSerializer.GetSourceTree(parentContent, superimpositionMapping);
            foreach (var child in ((Element)parentContent).Components.OfType<ISystemModelContent>()
                .Where(x => x is IProcess || x is IChannel)
                .OrderBy(x => x is IProcess ? 1 : 2))
            {
                var childTree = SuperimpositionBaseSerializer.GetSourceTree(child, superimpositionMapping);
                // A child from a different source tree gets its own nested command. If that
                // mapping already has a command, it is reused and not added a second time.
                if (parentTree != childTree)
				{
					var childInstanceMapping = (Mapping)childTree.Owner;
					SuperimposeCommand childCommand;
					if (!generatedSuperimposeForSourceMapping.TryGetValue(childInstanceMapping, out childCommand))
					{
						childCommand = CreateSuperimpose(child, superimpositionMapping);
						generatedSuperimposeForSourceMapping[childInstanceMapping] = childCommand;
                    	parentSuperimposeCommand.AddComponent(childCommand);
					}

                    GenerateSymbols(childCommand, child);
                    GenerateDescendentComponent(child, childCommand, superimpositionMapping, generatedSuperimposeForSourceMapping);
                }
                else
                {
                    GenerateSymbols(parentSuperimposeCommand, child);
                    GenerateDescendentComponent(child, parentSuperimposeCommand, superimpositionMapping, generatedSuperimposeForSourceMapping);
                }
            }
        }

        private static SuperimposeCommand CreateSuperimpose(ISystemModelContent superimpositionedContent, SuperimpositionMapping superimpositionMapping)
        {
            Verifier.VerifyArgumentIsNotNull(superimpositionedContent, nameof(superimpositionedContent));

            var sourceMapping = (Mapping)SuperimpositionBaseSerializer.GetSourceTree(superimpositionedContent, superimpositionMapping).Owner;
            Verifier.VerifyValueIsNotNull(sourceMapping, nameof(sourceMapping));

            Channel parentChannel = null;
            var path = string.Empty;
            if (superimpositionedContent != null)
            {
                var parent = superimpositionedContent.Parent;
                if (parent != null)
                {
                    path = parent.GetSystemModelPath();
                }

                // here we need to check it this is copied into another superiomposition or just a target mapping, 
                //// if it is from a superimposition, we need to check the endpoints in a later case when restoring from xml
                if (sourceMapping is InstanceMapping instanceMapping && !(instanceMapping.Original.Owner is SuperimpositionMapping))
                {
                    parentChannel = superimpositionedContent as Channel;
                }
            }

            return new SuperimposeCommand(parentChannel, path, sourceMapping);
        }

        public override IEnumerable<Element> Components => _collection;
        private readonly OwnerComponentCollection _collection;

        public static readonly PropertySymbol ParentProcessPathRelativeToItsOwnRootPropertySymbol =
            ExposeStaticProperty<SuperimposeCommand>("Parent",
                obj => string.IsNullOrEmpty(obj.ParentProcessPathRelativeToItsOwnRoot) ? string.Empty : obj.ParentProcessPathRelativeToItsOwnRoot,
                (obj, value) => { obj.ParentProcessPathRelativeToItsOwnRoot = (string)value; }, 
                PropertySerializers.StringSerializer,
                defaultValue: string.Empty);
    }
}
