using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.SystemModel;
using NationalInstruments.Restricted.SystemModel.Envoys;
using NationalInstruments.SystemModel.Envoys;
using Factory = NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethodAttribute;

namespace NationalInstruments.Restricted.SourceModel
{
	/// <summary>
	/// Command to record that a source mapping was merged directly into target mapping, thus some envoys might already exist in target mapping.
	/// The command can be thought of as a container for a source mapping. It is what is actually serialized in the system parent definition file.
	/// </summary>
	internal class MergeSuperimpositionCommand : SuperimpositionBaseSerializer
    {
        private const string InitializeNewlyCopiedContentsFixupName = "InitializeNewlyCopiedContents";

        /// <summary>
        /// The ID of the mapping that is being copied into the target mapping. This it sepcified directly by a call to the non-public constructor of this class.
        /// </summary>
        private ContentId _copySourceInstanceMappingId;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, ModelCoreXmlConstants.Namespace);

        private const string ElementName = "MergeSuperimpositionCommand";

        /// <summary>
        /// Parser entry point
        /// </summary>
        /// <param name="elementCreateInfo"></param>
        /// <returns></returns>
        [Factory(ModelCoreXmlConstants.MergeSuperimpositionCommand, ModelCoreXmlConstants.Namespace)]
        public static MergeSuperimpositionCommand Create(IElementCreateInfo elementCreateInfo)
        {
            // Both arguments are null so the base receives no channel and no source mapping; Init
            // then fills the state from the XML attributes when parsing.
            var serializer = new MergeSuperimpositionCommand(null, null);
            serializer.Init(elementCreateInfo);
            return serializer;
        }

        /// <summary>
        /// The non-parse constructor of the command.
        /// </summary>
        /// <param name="superimpositionedContent"></param>
        internal MergeSuperimpositionCommand(ISystemModelContent superimpositionedContent, SystemModelContentPath parentContentPath)
            : base(superimpositionedContent as Channel, superimpositionedContent == null ? null : ((SystemModelContent)superimpositionedContent).Prototypes.First().Tree.Owner as Mapping)
        {
            // Only the non-parse path has content, from which the source mapping is taken as the
            // owner of the tree of the content's first prototype; a null argument leaves the ID
            // and parent path unset.
            if (superimpositionedContent != null)
            {
                _copySourceInstanceMappingId = SourceMapping.Identifier;
                ParentContentPath = parentContentPath;
            }
        }

        /// <summary>
        /// The content path of the source instance we are supserimposing.
        /// </summary>
        public SystemModelContentPath ParentContentPath { get; private set; }

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            if (!info.ForParse)
            {
                return;
            }

            var sourceIDString = info.XmlReader.GetAttribute("SourceInstanceId");
			// The source mapping must already be registered under its ID in the transaction
			// recruiter, so it has to be parsed before this command; a missing ID fails the whole
			// load.
			if (!TransactionRecruiter.IdentifierDictionary.TryGetValue(ContentId.Parse(sourceIDString), out var foundSrcMap))
            {
                throw new ModelParserException("Failed to find source mapping");
            }
			var sourceMapping = (Mapping)foundSrcMap;

            // Superimposing needs the source product roots, so a mapping that is found but not yet
            // inflated is rejected here rather than yielding an empty copy.
            if (sourceMapping == null || !sourceMapping.Product.Roots.Any())
            {
                // At this point we must have found the source mapping, and it should be fully inflated.
                throw new ModelParserException("Source mapping is not fully inflated");
            }
            

            // find out where the command lives in the model space
            if (info.NewOwner is SuperimpositionMapping owner)
            {
                var owningMappingManager = owner.GetFirstAncestorOfType<MappingManager>();
                if (owningMappingManager == null)
                {
                    throw new ModelParserException("Owning superimposition is not under mapping manager");
                }

                // The pattern match above already proved this cast; it names the owner as the
                // destination for use inside the deferred fixups.
                var destinationMapping = (SuperimpositionMapping)info.NewOwner;

                // This is a variation of SuperimposeCommand.Init. Critically, this looks to the
                // mapping that's being copied FROM (sourceMapping) for the hierarchy.
                ParsedSystemModelContents = owningMappingManager.Superimpose(sourceMapping, destinationMapping, null).ToList();
                // Reparenting and endpoint wiring are deferred until after parse, because the
                // parent process path and the endpoint ports may belong to elements that are not
                // parsed yet.
                SystemModelSerializationUtilities.RegisterMappingCommandPostParseCompleteFixup(info.FixupRegistrar, this, (mergeSuperimpose, s) =>
                {
					var catalog = destinationMapping.FindSystemModelFacade<IEnvoyFacade>();
					Process rootProcess = null;
                    // With no stored parent path, rootProcess stays null and the copied roots are
                    // reparented with a null parent.
                    if (ParentContentPath != null)
                        rootProcess = (Process)destinationMapping.FindContent(ParentContentPath.EscapedAbsoluteModelContentPath);

                    foreach (var parsedSystemModelContent in ParsedSystemModelContents)
                    {
                        foreach (var content in parsedSystemModelContent.SelfAndDescendantContent)
                        {
                            // Content whose envoy is missing, or whose envoy offers no content
                            // reference service, is skipped; the others get their content name
                            // reset to the new model path.
                            var contentEnvoy = (Envoy)content.GetAssociatedEnvoy();
                            var contentIdService = contentEnvoy?.QueryService<IContentReferenceService>().FirstOrDefault();
                            if (contentIdService != null)
                            {
                                contentIdService.ContentName = content.GetSystemModelPath();
                            }
                        }

                        Channel channel = parsedSystemModelContent as Channel;
                        if (channel != null)
                        {
                            // Endpoint resolution is registered as a further parse-complete fixup,
                            // so the ports are looked up only after the rest of the model has
                            // finished parsing.
                            info.FixupRegistrar.RegisterParseCompleteFixup(this, (e, _) =>
                            {
                                foreach (var endpointPath in this.Endpoints)
                                {
                                    Port port = (Port)SystemModelSerializationUtilities.ResolveSuperimposedContent(catalog.RootSuperimpositionIdentifier, catalog.TransactionRecruiter, endpointPath.EscapedAbsoluteModelContentPath, true);
                                    channel.AddEndpoint(port);
                                }
                            });
                        }
                        
                        // The path cache is keyed by root placement, so the old root entry is
                        // removed and the new one added after every reparent; skipping this would
                        // leave stale paths.
                        catalog.Reparent(parsedSystemModelContent, rootProcess);

                        // update the superimpostion mapping cache according to the reparent
                        destinationMapping.UpdatePathCacheOnRootContentRemoved(parsedSystemModelContent);
                        destinationMapping.UpdatePathCacheOnRootAdded(parsedSystemModelContent);
                    }
                });

                // Now that the parent of the root process has been been fixed up we must create an envoy for the process and any envoys for its child contents.
                // For each of these envoys contents we need to possibly modify their name and alias name so that they are unique within the parent scope.
                info.FixupRegistrar.RegisterParseCompleteFixup(this, (e, s) =>
                {
                    InitializeNewlyCopiedContents(this, s);
                }, InitializeNewlyCopiedContentsFixupName);
                // This ordering rule makes the "FixupMirror" fixup run before the copied contents
                // are initialized and their envoys created.
                info.FixupRegistrar.AddParseCompleteFixupOrder(
                    "FixupMirror",
                    MergeSuperimpositionCommand.InitializeNewlyCopiedContentsFixupName);
            }
            else
            {
                throw new ModelParserException("Failed to find the destination Superimposition");
            }
        }

        private static void InitializeNewlyCopiedContents(MergeSuperimpositionCommand mergeSuperimpositionCommand, IElementServices services)
        {
            var sourceMapping = mergeSuperimpositionCommand.SourceMapping;
            // Null means the parse never reached Superimpose, so there is nothing to initialize.
            if (mergeSuperimpositionCommand.ParsedSystemModelContents == null)
                return;
            var envoyManager = sourceMapping.FindSystemModelFacade<IEnvoyFacade>();
            // Only Process roots get envoys here; channel roots are handled by the endpoint fixup.
            foreach (var envoysContent in mergeSuperimpositionCommand.ParsedSystemModelContents.OfType<Process>())
            {
                // Names are made unique before the envoys are created, so the new envoys never
                // clash with siblings in the parent scope.
                UniquifyProcessNameWithRespectToEnvoys(envoysContent, envoyManager);
                envoyManager.CreateEnvoys(envoysContent, services);

                DynamicPropertySymbolObserverUtilities.OnLoadOrMerge(envoyManager, envoysContent);
            }
        }

		private static void UniquifyProcessNameWithRespectToEnvoys(ISystemModelContent pastedContent, IFacade facade)
		{
            // added check for if the envoy is null, this happens for instance mappings due to the superimposition command
			var queue = new Queue<ISystemModelContent>();
			queue.Enqueue(pastedContent);
			// Breadth-first walk. Descent stops at a scoping envoy because its children live in
			// their own scope, but it continues through content that has no envoy.
			while (queue.Count > 0)
			{
				var instance = queue.Dequeue();
				var envoy = facade.GetAssociatedEnvoy(instance);
				if (envoy != null)
				{
					var system = facade as SystemFacade;
					// The alias is renamed only when the facade is a SystemFacade and the envoy is
					// not a referenced-file envoy. For example, if two siblings resolve "AI", the
					// new one gets the name that GetUniqueName returns.
					if (!envoy.IsReferencedFileEnvoy() && EnvoyNameNotUniqueInParentScope(envoy) && system != null)
					{
						var newQualifiedName = GetUniqueNameInParentScope(envoy);
						system.SetAliasNameUnsafe(instance, newQualifiedName.Last);
					}
				}

				if (envoy == null || !envoy.IsScopingEnvoy())
				{
					queue.EnqueueRange(((Element)instance).Components.OfType<ISystemModelContent>());
				}
			}
		}
		private static bool EnvoyNameNotUniqueInParentScope(Envoy envoy)
		{
			// More than one local match means the name clashes, since the envoy itself is always
			// one of the matches.
			return envoy.ParentScope.LocalResolve(envoy.Name).HasMoreThan(1);
		}

		private static QualifiedName GetUniqueNameInParentScope(Envoy envoy)
		{
			var uniqueName =  envoy.ParentScope.GetUniqueName(envoy.Name.Last);
			return new QualifiedName(uniqueName);
		}

		protected override void AddParsedComponent(Element component)
        {
            // We only want to serialize dynamic properties defined by the user on the root source content of the mapping.
            // The dynamic properties that are defined by us (i.e. device/controller) should not be serialized, 
            // however we cannot bail early because we need the parent command in addition to its serialzied SymbolsProxy components.
            if (component is SymbolsProxy symbolsProxy && symbolsProxy.LocalDynamicValues.Any())
                base.AddParsedComponent(component);
        }

        /// <summary>
        /// Called by the merge script api. 
        /// </summary>
        internal static void AddElementToMergeScript(SystemModelContent root, MergeScriptApi api)
        {
            var addedInstanceMappings = new HashSet<InstanceMapping>();
            var envoysAddedByUs = new HashSet<Envoy>();
            var addedMergeCommands = 0;
            // Processes sort before channels (1 before 2), so a channel's parent process is
            // handled and recorded first.
            var instanceMappings = root.SelfAndDescendantContent.Where( c => c is Channel || c is Process  ).OrderBy( x => x is Channel ?  2 : 1);

            var facade = root.FindSystemModelFacade();
            foreach (SystemModelContent content in instanceMappings)
            {
                var envoy = content.FindSystemModelFacade().GetAssociatedEnvoy( content);
                if (envoy != null)
                {
                    var alreadyMergedByMergeCommandSerializer = envoysAddedByUs.Contains(envoy);
                    // An envoy whose ancestor was already added is covered by that ancestor's
                    // merge-script entry, so it is marked and skipped to avoid duplicates.
                    if (!alreadyMergedByMergeCommandSerializer && envoy.GetAncestors().OfType<Envoy>().Any(envoysAddedByUs.Contains))
                    {
                        envoysAddedByUs.Add(envoy);
                        alreadyMergedByMergeCommandSerializer = true;
                    }
                    //The reason this check is done is because this if block
                    //is to reason the pasting of process children like ai, ao, controller, etc , this code is responsible to generate the relevant envoyService serializer for it
                    //to be part of the system parent definition file. However for channels the MergeSuperimpositionSerializer takes care of this. The existing code
                    //would produce duplicate  hence this check is required.
                    if (!alreadyMergedByMergeCommandSerializer)
                    {
                        var envoyService = content.QueryService<IEnvoyManagementService>().FirstOrDefault();
                        if (envoyService != null)
                        {
                            envoyService.AddEnvoyToMergeScript(content, api, (IEnvoyFacadeHelper)facade);
                        }
                        else
                        {
                            throw new InvalidOperationException("Content has associated Envoy without IEnvoyManagementService");
                        }
                        envoysAddedByUs.Add(envoy);
                    }
                }

                // Each instance mapping produces one merge command, however many contents share
                // it.
                var mapping = content.Prototypes.First().GetFirstAncestorOfType<InstanceMapping>();
                
                if (!addedInstanceMappings.Contains(mapping))
                {
                    addedInstanceMappings.Add(mapping);

                    var parentProcess = content.Parent;
                    SystemModelContentPath parentProcessSystemModelContentPath = null;
                    // The first command gets no parent path, so its contents stay in the default
                    // place on load; later ones record their parent's path so they can be
                    // reparented.
                    if (parentProcess != null && addedMergeCommands!=0)
                    {
                        parentProcessSystemModelContentPath = new SystemModelContentPath(parentProcess.GetSystemModelPath());
                    }
                    if (envoy != null)
                    {
                        mapping.OriginatingProject = envoy.Project.Guid;
                    }
                    api.AddElement(mapping, api.MappingManagerDPath);
                    api.AddElement( new MergeSuperimpositionCommand(content, parentProcessSystemModelContentPath), api.RootSuperimpositionDPath);
                    addedMergeCommands++;
                }
            }
        }

		/// <summary>
		/// This is serialized as the SourceInstanceId attribute that Init resolves. An unset ID
		/// writes the default EmptyId.
		/// </summary>
		public static readonly PropertySymbol SourceIdPropertySymbol = ExposeStaticProperty<MergeSuperimpositionCommand>("SourceInstanceId",
			(owner) => owner._copySourceInstanceMappingId, // getter
			(owner, value) => owner._copySourceInstanceMappingId = (ContentId)value, // setter
			PropertySerializers.IdentifierSerializer,
			defaultValue: ContentId.EmptyId);


		public static readonly PropertySymbol ParentPathPropertySymbol = ExposeStaticProperty<MergeSuperimpositionCommand>("Parent", 
			(obj) => obj.ParentContentPath,
			(obj, value) => { if (value != null) obj.ParentContentPath = (SystemModelContentPath)value; },  
			SystemModelPathSerializer.Instance, 
			defaultValue: null);
    }


}
