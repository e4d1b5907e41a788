using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Fixup strategy to perform additional initializations on pasted contents. This fixup uses the parsed content (pointed to by ParsedSystemModelContents)
    /// and the source mapping (pointed to by CopySourceId) simultaneously. Hence certain information, which is not available in pasted contents
    ///  can be assigned in the this fixup. Refer the code of the called function for more details.
    /// </summary>
    internal sealed class MergeSuperimpositionCommand : SuperimpositionBaseSerializer
    {
        private const string InitializeNewlyCopiedContentsFixupName = "InitializeNewlyCopiedContents";
        /// <summary>
        /// Passing null builds an empty command for the parser; the base then receives null for
        /// both channel and mapping and no source id or parent path is captured.
        /// </summary>
        internal MergeSuperimpositionCommand(ISystemModelContent superimposedContent, SystemModelContentPath parentContentPath)
            : base(superimposedContent as Channel, (superimposedContent == null) ? null : ((Element)((SystemModelContent)superimposedContent).Prototypes.First().Tree).Owner as Mapping)
        {
            if (superimposedContent != null)
            {
                // Recorded so the SourceInstanceId property can be serialized; on parse it is read
                // back to look up the source mapping in the identifier dictionary.
                _copySourceInstanceMappingId = SourceMapping.Identifier;
                ParentContentPath = parentContentPath;
            }
        }

        private NationalInstruments.Core.ContentId _copySourceInstanceMappingId;

        /// <summary>
        /// Parent Content Path
        /// </summary>
        public SystemModelContentPath ParentContentPath { get; private set; }

        private const string ElementName = "MergeSuperimpositionCommand";

        /// <summary>
        /// Gets the XmlElementName
        /// </summary>
        public override System.Xml.Linq.XName XmlElementName
        {
            get => System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/SystemDesigner/SystemModelCore");
        }


        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethodAttribute(ElementName, "http://www.ni.com/SystemDesigner/SystemModelCore")]
        public static MergeSuperimpositionCommand Create(IElementCreateInfo elementCreateInfo)
        {
            // The parser path starts from an empty command, and Initialize fills it from the XML
            // attributes.
            MergeSuperimpositionCommand newSuperimposition = new MergeSuperimpositionCommand(null, null);
            newSuperimposition.Initialize(elementCreateInfo);
            return newSuperimposition;
        }

        /// <summary>
        /// Initialize the element
        /// </summary>
        /// <param name="info">Context information used to initialize elements.</param>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            if (info.ForParse)
            {
                // Only a parse carries an XML reader, which is why this block runs only when
                // ForParse is true.
                string copySourceIdentifierString = ((NationalInstruments.DynamicProperties.IParsableCreateInfo)info).XmlReader.GetAttribute("SourceInstanceId");
                NationalInstruments.Core.ContentId copySourceId = NationalInstruments.Core.ContentId.Parse(copySourceIdentifierString);
                Content result;
                if (TransactionRecruiter.IdentifierDictionary.TryGetValue(copySourceId, out result))
                {
                    Mapping mapping = (Mapping)result; // source mapping
                    // The source mapping must already be parsed with at least one product root, or
                    // there is nothing to superimpose.
                    if ((mapping is null) || !(mapping.Product.Roots.Any()))
                    {
                        throw new ModelParserException("Source mapping is not fully inflated");
                    }

                    SuperimpositionMapping destinationMapping = info.NewOwner as SuperimpositionMapping;
                    if (destinationMapping is null)
                    {
                        throw new ModelParserException("Failed to find the destination Superimposition");
                    }
                    MappingManager destMappingManager = destinationMapping.GetFirstAncestorOfType<MappingManager>();
                    if (destMappingManager is null)
                    {
                        throw new ModelParserException("Owning superimposition is not under mapping manager");
                    }

                    // Materialized with ToList so the fixups below and
                    // InitializeNewlyCopiedContents walk the same set of contents without running
                    // Superimpose again.
                    ParsedSystemModelContents = destMappingManager.Superimpose(mapping, destinationMapping, null).ToList();

                    SystemModelSerializationUtilities.RegisterMappingCommandPostParseCompleteFixup(
                        info.FixupRegistrar,
                        this,
                        (mergeSuperimpose, s) =>
                            {
                                // Resolved inside the fixup so the facade is looked up once
                                // parsing has finished.
                                var sourceInstanceEnvoyManager = SystemModelCoreUtilities.FindSystemModelFacade<NationalInstruments.Restricted.SystemModel.Envoys.IEnvoyFacade>(destinationMapping);
                                Process parentProcess = null;
                                if (ParentContentPath != null)
                                {
                                    // A null parent path leaves parentProcess null, so the content
                                    // is reparented with no parent process.
                                    parentProcess = (Process)destinationMapping.FindContent(ParentContentPath.EscapedAbsoluteModelContentPath);
                                }

                                foreach (SystemModelContent systemModelContent in ParsedSystemModelContents)
                                {
                                    // This is only needed for system designer so doing that here.
                                    // Ideally, this has to be part of firing event for SystemModeContent deserialization but
                                    // would need changes in the semantic, so limiting the scope for now.
                                    foreach (ISystemModelContent childContent in systemModelContent.SelfAndDescendantContent)
                                    {
                                        var envoy = NationalInstruments.SystemModel.Envoys.EnvoyManagementUtilities.GetAssociatedEnvoy(childContent);
                                        if (envoy?.QueryService<NationalInstruments.SourceModel.Envoys.IContentReferenceService>().FirstOrDefault() is { } contentReferenceService)
                                        {
                                            contentReferenceService.ContentName = SystemModelSerializationUtilities.GetSystemModelPath(childContent);
                                        }
                                    }

                                    // We need to add the endpoints after the channel is parsed. We don't want to update the endpoint SM path on the channel.
                                    if (systemModelContent is Channel channel)
                                    {
                                        // Endpoints are resolved in a later parse-complete fixup,
                                        // so every superimposed port already exists when
                                        // AddEndpoint runs.
                                        info.FixupRegistrar.RegisterParseCompleteFixup(this, (e, _) =>
                                        {
                                            foreach (var ep in Endpoints)
                                            {
                                                Port superPort = (Port)SystemModelSerializationUtilities.ResolveSuperimposedContent(
                                                    sourceInstanceEnvoyManager.RootSuperimpositionIdentifier, sourceInstanceEnvoyManager.TransactionRecruiter, ep.EscapedAbsoluteModelContentPath, true);
                                                channel.AddEndpoint(superPort);
                                            }
                                        });
                                    }

                                    // Runs before the path cache update so the cached paths
                                    // reflect the new parent.
                                    sourceInstanceEnvoyManager.Reparent(systemModelContent, parentProcess);

                                    // We need to recompute path cache only on CSM nodes which have changed as a result of paste.
                                    destinationMapping.UpdatePathCacheOnRootContentRemoved(systemModelContent);
                                    // Removing and then adding the root again refreshes the cached
                                    // paths only for this pasted subtree.
                                    destinationMapping.UpdatePathCacheOnRootAdded(systemModelContent);
                                }
                            });

                    // Registered under a name so the ordering call below can refer to it.
                    info.FixupRegistrar.RegisterParseCompleteFixup(this, (e, s) => InitializeNewlyCopiedContents(this, s), InitializeNewlyCopiedContentsFixupName);

                    // We want to ensure common Mirror fixups are done after all IDs
                    info.FixupRegistrar.AddParseCompleteFixupOrder(
                       "FixupMirror",
                       InitializeNewlyCopiedContentsFixupName);
                }
                else
                {
                    throw new ModelParserException("Failed to find source mapping");
                }
            }
        }

        /// <summary>
        /// Initialize newly copied contents to the link environment
        /// </summary>
        private static void InitializeNewlyCopiedContents(MergeSuperimpositionCommand mergeSuperimpositionCommand, IElementServices services)
        {
            // ParsedSystemModelContents is null when the parse was abandoned, and in that case
            // nothing is initialized.
            var sourceMergeMapping = mergeSuperimpositionCommand.SourceMapping;
            // in the case of abandonment, parsed contents will be null
            if (!(mergeSuperimpositionCommand.ParsedSystemModelContents is null))
            {
                var envoyFacade = SystemModelCoreUtilities.FindSystemModelFacade<NationalInstruments.Restricted.SystemModel.Envoys.IEnvoyFacade>(sourceMergeMapping);
                foreach (var topLevelProcess in mergeSuperimpositionCommand.ParsedSystemModelContents.OfType<Process>())
                {
                    // Uniquify the name of the newly created envoys.
                    UniquifyProcessNameWithRespectToEnvoys(topLevelProcess, envoyFacade);
                    // Names are made unique before the envoys are created, so the new envoys never
                    // share a name in their scope.
                    envoyFacade.CreateEnvoys(topLevelProcess, services);
                    DynamicPropertySymbolObserverUtilities.OnLoadOrMerge(topLevelProcess);
                }
            }
        }

        /// <summary>
        /// Uniquifies the names of the envoys associated with the pasted content so that no duplicate envoys exist.
        /// </summary>
        private static void UniquifyProcessNameWithRespectToEnvoys(ISystemModelContent pastedContent, IFacade facade)
        {
            // Only a SystemFacade can set alias names; for any other facade the names are left
            // unchanged.
            if (!(facade is NationalInstruments.SourceModel.SystemFacade envoyFacade))
            {
                return;
            }
            foreach (var childWithEnvoy in
                pastedContent.SelfAndDescendantContent.Where(x => NationalInstruments.SystemModel.Envoys.EnvoyManagementUtilities.GetAssociatedEnvoy(facade, x) != null).ToList())
            {
                var envoy = NationalInstruments.SystemModel.Envoys.EnvoyManagementUtilities.GetAssociatedEnvoy(facade, childWithEnvoy);
                if (SourceModel.Envoys.ReferencedFileServiceHelpers.IsReferencedFileEnvoy(envoy))
                {
                    // Referenced-file envoys keep the name they already have.
                    continue;
                }
                var envoyManagementService = childWithEnvoy.QueryService<NationalInstruments.SystemModel.Envoys.IEnvoyManagementService>().FirstOrDefault();
                NationalInstruments.Verifier.VerifyValueIsNotNull(envoyManagementService, nameof(envoyManagementService),
                    "SystemModelContent with a corresponding Envoy should have an IEnvoyManagementService");
                // With Sibling uniqueness a new name is always generated, even when the current
                // name resolves only once.
                if (EnvoyNameNotUniqueInParentScope(envoy) || envoyManagementService.NameUniqueness == SourceModel.Envoys.NameUniqueness.Sibling)
                {
                    string name = NationalInstruments.SystemModel.Envoys.EnvoyUtilities.GetUniqueNameForRename(envoy, envoy.Name.Last, envoyManagementService.NameUniqueness);
                    envoyFacade.SetAliasNameUnsafe(childWithEnvoy, name);
                }
            }
        }

        /// <summary>
        /// Returns true if another Envoy has the same name and is in the same scope as 'envoy'
        /// </summary>
        private static bool EnvoyNameNotUniqueInParentScope(SourceModel.Envoys.Envoy envoy) =>
            ((Element) envoy).ParentScope.LocalResolve(envoy.Name).HasMoreThan(1);

        /// <summary>
        /// Returns envoy.Name with the Last name component uniquified with respect to the envoy's parent scope
        /// </summary>
        private static NationalInstruments.Core.QualifiedName GetUniqueNameInParentScope(SourceModel.Envoys.Envoy envoy) =>
            new NationalInstruments.Core.QualifiedName(NationalInstruments.Linking.QualifiedScopeExtensions.GetUniqueName(((Element) envoy).ParentScope, envoy.Name.Last));

        /// <summary>
        /// Adds the passed in component to the component list.
        /// </summary>
        /// <param name="component">The component which needs to be added to the component list.</param>
        protected override void AddParsedComponent(Element component)
        {
            // Only symbol proxies that hold at least one local dynamic value are kept; every other
            // component is dropped.
            if (component is NationalInstruments.SourceModel.SymbolsProxy symbolProxy && symbolProxy.LocalDynamicValues.Any())
            {
                base.AddParsedComponent(component);
            }
        }

        /// <summary>
        /// Add element to merge script
        /// </summary>
        internal static void AddElementToMergeScript(SystemModelContent root, MergeScriptApi api)
        {
            var instanceMappings = new HashSet<InstanceMapping>();
            var envoysHandled = new HashSet<SourceModel.Envoys.Envoy>();
            // Counts the commands emitted so far; at zero the node is the first top-level element
            // and gets no parent path.
            int mirrorScriptId = 0;
            var effectiveFacade = ((ISystemModelContent)root).FindSystemModelFacade();

            // Since processes are dependents of the outer scope, we need to resolve them to their Indirections as soon as possible.
            // As such we need to process "Process" first
            foreach (SystemModelContent node in root.SelfAndDescendantContent
                .Where(x => x is Channel || x is Process)
                .OrderBy(x => x is Channel ? 2 : 1))
            {
                var envoy = NationalInstruments.SystemModel.Envoys.EnvoyManagementUtilities.GetAssociatedEnvoy(((ISystemModelContent)node).FindSystemModelFacade(), node);
                // if the envoy is null, we will treat it as if is "part" of whatever content holds it.
                // in deserialization, this will cause the content to create it.
                if (envoy != null)
                {
                    var handled = envoysHandled.Contains(envoy);
                    // An envoy whose ancestor envoy was already added counts as handled, since it
                    // is written as part of that ancestor.
                    if (!handled &&
                        envoy.GetAncestors().OfType<NationalInstruments.SourceModel.Envoys.Envoy>().Any(envoysHandled.Contains))

                    {
                        envoysHandled.Add(envoy);
                        handled = true;
                    }
                    // Make sure we add the envoy manager itself because the translator needs edits for EM and then Envoy.
                    if (!handled)
                    {
                        var envoyManagementService = node.QueryService<NationalInstruments.SystemModel.Envoys.IEnvoyManagementService>().FirstOrDefault();
                        if (envoyManagementService != null)
                        {
                            // The envoy manager edits go into the script before the content's own
                            // commands, which the translator needs.
                            envoyManagementService.AddEnvoyToMergeScript(node, api, (NationalInstruments.SystemModel.Envoys.IEnvoyFacadeHelper)effectiveFacade);
                        }
                        else
                        {
                            throw new InvalidOperationException("Content has associated Envoy without IEnvoyManagementService");
                        }

                        envoysHandled.Add(envoy);
                    }                    
                }

                var mapping = node.Prototypes.First().GetFirstAncestorOfType<InstanceMapping>();
                // Each instance mapping is emitted once; later nodes sharing the mapping add
                // nothing further.
                if (instanceMappings.Add(mapping))
                {
                    var parentContent = node.Parent;
                    SystemModelContentPath parentContentPath = null;

                    // Persist the parent content path except in original top level elements in which case we want to keep the parent null
                    if (parentContent != null && mirrorScriptId != 0)
                    {
                        parentContentPath = new SystemModelContentPath(SystemModelSerializationUtilities.GetSystemModelPath(parentContent));
                    }
                    if (envoy != null)
                    {
                        // Capture the source project guid for unplacing the mapping fragments when any project is removed
                        mapping.OriginatingProject = envoy.Project.Guid;
                    }
                    api.AddElement(mapping, api.MappingManagerDPath);
                    api.AddElement(new MergeSuperimpositionCommand(node, parentContentPath), api.RootSuperimpositionDPath);
                    mirrorScriptId++;
                }
            }
        }


        /// <summary>
        /// SourceInstanceIdProperty
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol SourceIdPropertySymbol =
            Element.ExposeStaticProperty<MergeSuperimpositionCommand>(
                "SourceInstanceId",
                (owner) => owner._copySourceInstanceMappingId,
                (owner, value) => owner._copySourceInstanceMappingId = (NationalInstruments.Core.ContentId)value,
                NationalInstruments.SourceModel.Persistence.PropertySerializers.IdentifierSerializer,
                NationalInstruments.Core.ContentId.EmptyId);

        /// <summary>
        /// ParentContent property symbol
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol ParentPathPropertySymbol = Element.ExposeStaticProperty<MergeSuperimpositionCommand>("Parent",
                (MergeSuperimpositionCommand obj) => obj.ParentContentPath,
                (MergeSuperimpositionCommand obj, object value) =>
                {
                    // A null value is ignored, so an earlier parent path is never cleared back to
                    // null.
                    if (value != null)
                        obj.ParentContentPath = ((SystemModelContentPath)value);
                },
                SystemModelPathSerializer.Instance,
                null);
    }
}
