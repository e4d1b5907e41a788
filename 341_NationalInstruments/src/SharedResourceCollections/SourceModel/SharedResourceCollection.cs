/*
 * Defines the source-model definition of a shared resource collection, built by the XML parser
 * factory around a single envoy superimposition container, which replaces any existing container
 * when a new one is installed. A lazily built system-model facade over that container feeds the
 * batch rules, the search service settings and content lookup by name. When the background file
 * load completes, background edits are turned off and the definition either copies identities from
 * a loaded linked definition of the same type or has the facade create content references itself.
 * The static helpers match content by system model path, rewrite identifiers, reorder mappings and
 * observers to the source order, and repair envoys inside a linker update scope. Every matched
 * item is then checked with assertions. Merging adds each incoming element as a component.
 */
using System;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemModel.Envoys;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;

namespace NationalInstruments.SharedResourceCollections.SourceModel
{
    /// <summary>
    /// Class that represents a SourceModel-style definition for a shared resource collection
    /// </summary>
    public sealed class SharedResourceCollection : Definition, IMergeTarget, ISystemModelFacadeProvider<IEnvoyFacade>, IRootEnvoyProvider, IHostContainer
    {
        /// <summary>
        /// String corresponding to CommandDefinitionType identifier
        /// </summary>
        public const string ModelDefinitionTypeString = "SharedResourceCollection";

        /// <summary>
        /// Defined BindingKeyword's corresponding to ModelDefinitionType
        /// </summary>
        public static readonly BindingKeyword ModelDefinitionTypeKeyword = new BindingKeyword(ModelDefinitionTypeString);

        /// <summary>
        /// Keyword for the SharedResourceCollection Moc
        /// </summary>
        public const string SharedResourceCollectionMocIdentifier = "NationalInstruments.SharedResourceCollection.Moc";

        /// <summary>
        /// Keyword associated with SharedResource MOCs
        /// </summary>
        public const string SharedResourceItemKeywordLocalName = "NationalInstruments.SharedResource.Moc";

        /// <summary>
        /// Keyword associated with SharedResource MOCs
        /// </summary>
        public static readonly BindingKeyword SharedResourceItemKeyword = new BindingKeyword(SharedResourceItemKeywordLocalName);

        /// <summary>
        /// Schema Uri
        /// </summary>
        public const string SchemaUri = "http://www.ni.com/SharedResourceCollection";

        /// <summary>
        /// File extension corresponding to the definition type
        /// </summary>
        public const string FileExtension = ".grsc";

        /// <summary>
        /// Created on the first read of SystemModelFacade; the factory call uses Single() on the
        /// superimposition containers, so it throws if the component list holds none or more than
        /// one at that moment.
        /// </summary>
        private Lazy<IEnvoyFacade> _facade;

        /// <summary>
        /// Root XML element local name, combined with SchemaUri both in the parser factory
        /// attribute and in XmlElementName so that reading and writing use the same qualified name.
        /// </summary>
        private const string ElementName = "SharedResourceCollection";

        /// <summary>
        /// New Instance of SharedResourceCollection parsing providing an already created definition to be filled in by the parser.
        /// </summary>
        /// <param name="elementCreateInfo">The create information</param>
        /// <returns>A new SharedResourceCollection</returns>
        [XmlParserFactoryMethod(ElementName, SchemaUri)]
        [ExportDefinitionFactory(ModelDefinitionTypeString)]
        [StaticBindingKeywords(SharedResourceCollectionMocIdentifier)]
        public static SharedResourceCollection Create(IElementCreateInfo elementCreateInfo)
        {
            // The create info must also be an IParsableCreateInfo, because the composition host
            // comes from it; any other implementation makes this cast throw InvalidCastException.
            var definition = new SharedResourceCollection(((IParsableCreateInfo)elementCreateInfo).Host);
            // By the time Initialize runs, the constructor's default container is already a
            // component; a container found while parsing replaces it through AddParsedComponent.
            definition.Initialize(elementCreateInfo);
            return definition;
        }

        private SharedResourceCollection(ICompositionHost host)
        {
            // A default container is installed at construction so the definition always has one
            // before any parsed content arrives.
            var superimposeContainer = new EnvoySuperimpositionContainer();
            SetSuperimpositionContainer(superimposeContainer);

            // The lambda captures host but reads ModelDefinitionType and Components only when
            // first evaluated, so the facade wraps whichever container is present at first access,
            // not at construction.
            _facade = new Lazy<IEnvoyFacade>(() => NationalInstruments.MetaDiagram.SourceModel.FacadeFactory.CreateFacade(
                ModelDefinitionType,
                Components.OfType<IEnvoySuperimpositionContainer>().Single(),
                host));
        }

        /// <inheritdoc />
        public IEnvoyFacade SystemModelFacade
        {
            // The first read builds the facade and later reads return that same instance, so it
            // keeps using the container it was built with even if the container is replaced
            // afterwards.
            get { return _facade.Value; }
        }

        private void SetSuperimpositionContainer(EnvoySuperimpositionContainer container)
        {
            // ToArray snapshots the matches so that RemoveComponent does not modify the sequence
            // still being enumerated; with every old container removed, at most one remains after
            // the add.
            foreach (var item in Components
                .Where(component => component is EnvoySuperimpositionContainer)
                .ToArray())
            {
                RemoveComponent(item);
            }
            AddComponent(container);
        }

        private EnvoySuperimpositionContainer EnvoySuperimpositionContainer
        {
            // Yields null when no container is a component.
            get { return Components.OfType<EnvoySuperimpositionContainer>().FirstOrDefault(); }
        }

        /// <inheritdoc />
        public override BindingKeyword ModelDefinitionType => ModelDefinitionTypeKeyword;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, SchemaUri);

        /// <inheritdoc />
        protected override void CreateBatchRules(ICollection<ModelBatchRule> rules)
        {
            // Reading the property here forces facade creation, so batch rules can only be built
            // once exactly one superimposition container is present.
            var facade = SystemModelFacade;

            // The composite rule groups the facade-aware transaction cache factories and rules,
            // and it is added to the collection ahead of the MocCommon, content, wiring and wire
            // comment rules.
            var systemRule = new CompositedMasterFilteredRule(Host, ModelDefinitionType);
            systemRule.RegisterFactory(new SuperimpositionFilteredTransactionCacheFactory(facade));
            systemRule.RegisterFactory(new SuperimpositionOwnerChangeFilteredTransactionCacheFactory(facade));
            systemRule.RegisterFactory(new SystemModelOwnerChangeFilteredTransactionCacheFactory());
            systemRule.RegisterRule(new DynamicPropertyRule(null));
            systemRule.RegisterRule(new SystemDiagramAssociatedContentPropertyChangedRule(facade));

            rules.Add(systemRule);
            rules.Add(new MocCommonBatchRule());
            rules.Add(new ContentBatchRule());
            rules.Add(new WiringBatchRule());
            rules.Add(new WireCommentBatchRule());
        }

        /// <inheritdoc />
        public MergeResult Merge(MergeScriptResolver resolver, IEnumerable<Element> toMerge)
        {
            // Each element of toMerge is added as a component and recorded in ElementsAdded in
            // input order; the resolver is not consulted, and an empty sequence yields an empty
            // ElementsAdded list.
            var result = new MergeResult
            {
                ElementsAdded = new List<Element>()
            };
            foreach (var element in toMerge)
            {
                AddComponent(element);
                result.ElementsAdded.Add(element);
            }

            return result;
        }

        /// <inheritdoc />
        public override QueryResult<TService> QueryService<TService>()
        {
            // Only ISearchable requests are intercepted; every other service type goes straight to
            // the base implementation.
            if (typeof(TService) == typeof(ISearchable))
            {
                // An existing search service from the base is reused, otherwise a
                // DefaultSearchableService for this definition is created; in both cases the four
                // settings below are overwritten on every query.
                var searchService = base.QueryService<ISearchable>().FirstOrDefault();
                if (searchService == null)
                {
                    searchService = new DefaultSearchableService(this);
                }
                // The definition acts as the editor's root but is not itself a search hit; its
                // searchable children are the facade's root tree roots.
                searchService.IsRootElementForEditor = true;
                searchService.Searchable = false;
                // Cast is deferred, so the roots are read when the search enumerates them, and a
                // root that is not an Element throws InvalidCastException at that point.
                searchService.ChildElements = SystemModelFacade.RootTree.Roots.Cast<Element>();
                searchService.SearchStyle = SearchStyleTypes.EditorDisplayFilter | SearchStyleTypes.CaseInsensitive | SearchStyleTypes.WholeTextMatch;
                // TService is ISearchable in this branch, so the as conversion yields the
                // configured service itself.
                return new QueryResult<TService>(searchService as TService);
            }

            return base.QueryService<TService>();
        }

        /// <inheritdoc />
        protected override void OnSourceFileBackgroundLoadComplete()
        {
            // The base completion runs first; background edits are then disabled before the
            // synchronization transactions below run.
            base.OnSourceFileBackgroundLoadComplete();
            TransactionManager.BackgroundEditsAllowed = false;
            SynchronizeLinkedSharedResourceCollectionOnLoad();
        }

        /// <inheritdoc />
        public override Content FindContent(string contentName)
        {
            // Content is resolved by name within the current superimposition's identifier through
            // the transaction recruiter, and the result is cast to Content.
            return (Content)SystemModelSerializationUtilities.ResolveSuperimposedContent(EnvoySuperimpositionContainer.Superimposition.Identifier, TransactionRecruiter, contentName, false);
        }

        /// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            // A parsed superimposition container replaces the default one instead of being added
            // beside it, which keeps the single container that the facade's Single() call
            // requires.
            var container = component as EnvoySuperimpositionContainer;
            if (container != null)
            {
                SetSuperimpositionContainer(container);
                return;
            }
            base.AddParsedComponent(component);
        }

        private void SynchronizeLinkedSharedResourceCollectionOnLoad()
        {
            // The first loaded synchronized linked envoy whose reference definition is a
            // SharedResourceCollection becomes the source; envoys referencing other definition
            // types are skipped, and with none found the source stays null.
            SharedResourceCollection sharedResourceCollectionSource = null;
            //If we have a loaded linked envoy we should copy values from its definition
            foreach (Envoy linkedParentEnvoy in ReferencingEnvoy.LoadedSynchronizedLinkedEnvoys)
            {
                sharedResourceCollectionSource = linkedParentEnvoy.ReferenceDefinition as SharedResourceCollection;
                if (sharedResourceCollectionSource != null) break;
            }

            if (sharedResourceCollectionSource != null)
            {
                // With a linked source, identifiers are copied from it inside one top-level
                // transaction that is discarded, and in debug or test code the sanity check runs
                // inside that same transaction.
                TransactionManager.TransactTopLevelAndDiscard(
                    "Finish Synchronizing linked definition Content Ids on Load",
                    () =>
                    {
                        SyncSystemModelContentId(sharedResourceCollectionSource, this);
                        if (GlobalTestingState.IsDebugOrTestCode)
                        {
                            ResourceModelSanityCheck.SanityCheck(SystemModelFacade, true);
                        }
                    });
            }
            else
            {
                // Without a linked source the facade builds content references and envoys itself;
                // in this branch the debug sanity check runs after the transaction completes.
                TransactionManager.TransactTopLevelAndDiscard(
                    "Create Content References",
                    () => SystemModelFacade.SynchronizeContentAndEnvoysOnLoad());
                if (GlobalTestingState.IsDebugOrTestCode)
                {
                    ResourceModelSanityCheck.SanityCheck(SystemModelFacade, true);
                }
            }
        }

        /// <summary>
        /// Makes the destination's system model content match the source by system model path:
        /// identifiers first, then mapping order, then dependency observers, then envoys, and
        /// finally assertions; every destination path must exist in the source or the dictionary
        /// indexers throw KeyNotFoundException.
        /// </summary>
        private static void SyncSystemModelContentId(SharedResourceCollection sourceLinkedDefinition, SharedResourceCollection destinationLinkedDefinition)
        {
            // Build map by Path from the source linked of the system model content that has a real id (not synchronized).
            var untwinnedSourceContent = new Dictionary<string, ISystemModelContent>();
            // Content is keyed by path in breadth-first order, so if two items share a path the
            // one visited last wins.
            foreach (var content in sourceLinkedDefinition.GetDescendantsBreadthFirst(null).OfType<ISystemModelContent>())
            {
                untwinnedSourceContent[content.GetSystemModelPath()] = content;
            }

            // Build map by Path from the destination content that is synchronized.
            var destinationContent = new Dictionary<string, ISystemModelContent>();
            foreach (var content in destinationLinkedDefinition.GetDescendantsBreadthFirst(null).OfType<ISystemModelContent>())
            {
                destinationContent[content.GetSystemModelPath()] = content;
            }

            //Synchronize things
            foreach (var sourceToDestContent in destinationContent)
            {
                var systemModelPath = sourceToDestContent.Key;
                var destinationSystemModelContent = sourceToDestContent.Value;
                var synchronizedId = destinationSystemModelContent.Identifier;
                // The source entry for the same path supplies the identifier the destination
                // content must end up with.
                var realId = untwinnedSourceContent[systemModelPath].Identifier;

                if (synchronizedId != realId)
                {
                    // Clear the id of any other content that already uses the real id.
                    Content removeContent;
                    // Any destination content already holding realId is first set to EmptyId so
                    // two items never share it; for example, if A at path P has id 7, the source
                    // item at P has id 9 and B holds 9, then B becomes empty and A becomes 9, and
                    // B receives its own source id when its path is processed.
                    if (destinationLinkedDefinition.TransactionRecruiter.IdentifierDictionary.TryGetValue(realId, out removeContent) && removeContent != null)
                    {
                        // UpdateIdentifier throws InvalidParseException if the content holding
                        // realId is not a type it knows how to patch.
                        UpdateIdentifier(removeContent, ContentId.EmptyId);
                    }

                    // Assert that the real id is now unused
                    Content existingContent;
                    // The assertion expects the identifier dictionary to no longer hold an entry
                    // for realId once the other content has been cleared.
                    Log.Assert(960423120, !destinationLinkedDefinition.TransactionRecruiter.IdentifierDictionary.TryGetValue(realId, out existingContent), "Id is not unused");

                    UpdateIdentifier((Content)destinationSystemModelContent, realId);
                }
            }

            // Fix order (assume ordering is not part of equallity)
            foreach (var mapping in destinationLinkedDefinition.GetDescendantsBreadthFirst(null).OfType<Mapping>())
            {
                // The destination mapping is found in the source by its identifier; mappings
                // missing from the source keep their current position.
                Content untwinnedMappingElement;
                // target might not be present when we have a system that does not support our current moc's 
                if (sourceLinkedDefinition.TransactionRecruiter.IdentifierDictionary.TryGetValue(mapping.Identifier, out untwinnedMappingElement))
                {
                    // Each mapping is moved to its source index among its owner's components, only
                    // when the indexes differ and the owner collection is an
                    // IOwnerComponentCollection; for example, a source index of 2 and a current
                    // index of 0 leads to Move(2, mapping).
                    var desiredIndex = ListHelper.IndexOf(untwinnedMappingElement.Owner.Components, untwinnedMappingElement);
                    var currentIndex = ListHelper.IndexOf(mapping.Owner.Components, mapping);
                    if (desiredIndex != currentIndex)
                    {
                        (mapping.Owner.Components as IOwnerComponentCollection)?.Move(desiredIndex, mapping);
                    }
                }
                //Name is expected to match
            }

            // Fix dependency symbols order and identity
            var destinationFacade = destinationLinkedDefinition.SystemModelFacade;
            // Observer repair, like the envoy repair below, covers only destination content that
            // belongs to the facade's root tree.
            foreach (var sourceToDestContent in destinationContent.Where(x => x.Value.GetTree() == destinationFacade.RootTree))
            {
                var popPath = sourceToDestContent.Key;
                var synchronizedDestinationContent = sourceToDestContent.Value;
                var realSourceContent = untwinnedSourceContent[popPath];

                // Only Process sources carry target export changed observers, so any other content
                // is skipped here.
                var emitter = realSourceContent as Process;
                if (emitter != null)
                {
                    // Correct the twinned observers
                    foreach (DependencySymbolTargetExportChanged observer in emitter.TargetExportChangedObservers)
                    {
                        // The source observer's identifier is the one its destination twin must
                        // take.
                        var realInstanceId = observer.Identifier;
                        //Restore the value of the twin with has wrong value
                        var value = realSourceContent.GetValueUnsafe<object>(observer.Symbol);
                        // When the symbol is observable and has an observer, the source content's
                        // value is announced again against the destination content so the twin
                        // picks up that value.
                        var observableSymbol = observer.Symbol as IObservableDynamicPropertySymbol;
                        observableSymbol?.Observer?.OnAdded(synchronizedDestinationContent, observer.Symbol, value);
                        // First throws InvalidOperationException if no destination observer
                        // matches on symbol, dependency target and type, and the cast throws if
                        // the destination content is not a Process.
                        var twinnedContent = ((Process)synchronizedDestinationContent).TargetExportChangedObservers.First(x => IsCorrespondingObserver(observer, x));
                        UpdateIdentifier(twinnedContent, realInstanceId);

                        //Fix the order if it is diferent
                        var desiredIndex = ListHelper.IndexOf(observer.Owner.Components, observer);
                        // The twin is moved to the source observer's index under the same rule as
                        // mappings: only when the indexes differ and the owner supports Move.
                        var currentIndex = ListHelper.IndexOf(twinnedContent.Owner.Components, twinnedContent);
                        if (currentIndex != desiredIndex)
                        {
                            (twinnedContent.Owner.Components as IOwnerComponentCollection)?.Move(desiredIndex, twinnedContent);
                        }
                        //Name is expected to match
                    }
                }
            }

            //Correct Envoys and Ids
            using (destinationLinkedDefinition.ParentScope?.Linker.BeginLinkerUpdates())
            {
                // Correct any envoys that are wrong (make sure they map to same names)
                // Correct envoy references and parent
                foreach (var sourceToDestContent in destinationContent.Where(x => x.Value.GetTree() == destinationFacade.RootTree))
                {
                    // Envoy repair for one path begins from the envoy associated with the source
                    // content at that path.
                    var systemModelPath = sourceToDestContent.Key;
                    var destinationSystemModelContent = sourceToDestContent.Value;
                    var sourceSystemModelContent = untwinnedSourceContent[systemModelPath];
                    var sourceEnvoy = sourceSystemModelContent.GetAssociatedEnvoy();

                    // A null or empty name means the source envoy is not a content reference or
                    // exposes no content name, and that path is skipped.
                    var contentName = ContentReferenceContentName(sourceEnvoy);
                    if (string.IsNullOrEmpty(contentName)) continue;
                    Content destinationEnvoyParent;
                    // The destination must already contain content whose identifier equals that of
                    // the source envoy's owner; otherwise the whole synchronization aborts with
                    // InvalidOperationException.
                    if (!destinationLinkedDefinition.TransactionRecruiter.IdentifierDictionary.TryGetValue(((Content)sourceEnvoy.Owner).Identifier, out destinationEnvoyParent))
                    {
                        throw new InvalidOperationException("Failed to find corresponding parent envoy in linked definition");
                    }

                    // The cast throws InvalidCastException if the content found under that
                    // identifier is not an Envoy.
                    var destinationEnvoyParentSpecific = (Envoy)destinationEnvoyParent;
                    // Since we know not to use names that may not be valid (contain "." etc.)
                    // we can search for the sub-envoys by name
                    // we will then determine checking by the name (which we know will always be with condition to make it valid identifier)
                    var destinationEnvoy = destinationEnvoyParentSpecific.Envoys.FirstOrDefault(x => ContentReferenceContentName(x) == contentName);
                    // When no child envoy of the parent carries the same content name, a duplicate
                    // of the source envoy is added under the destination parent.
                    if (destinationEnvoy == null)
                    {
                        destinationEnvoy = destinationEnvoyParentSpecific.AddDuplicateEnvoy(sourceEnvoy);
                    }
                    // Update envoy identifiers, recursively through envoys
                    UpdateEnvoyIdentifiers(destinationEnvoy, sourceEnvoy);

                    ((IPropertyValueSetter)destinationFacade).SetValue(destinationSystemModelContent, NationalInstruments.SystemModel.Symbols.EnvoyIdentifier, destinationEnvoy.Identifier);
                    // The process mapping is registered after the content's EnvoyIdentifier value
                    // has been set to the envoy identifier that UpdateEnvoyIdentifiers has just
                    // assigned.
                    destinationFacade.AddEnvoyProcessMapping(destinationEnvoy, destinationSystemModelContent);
                }
            }

            // Verify the ids and envoy identifiers against the source linked definition
            foreach (var sourceToDestContent in destinationContent)
            {
                // This pass covers all destination content, not only the root tree, and only
                // reports mismatches through Log.Assert without changing anything.
                var systemModelPath = sourceToDestContent.Key;
                var destinationSystemModelContent = sourceToDestContent.Value;
                Log.Assert(265563642, destinationSystemModelContent.Identifier != ContentId.EmptyId, "Invalid Id");
                Content currentContent;
                if (!destinationLinkedDefinition.TransactionRecruiter.IdentifierDictionary.TryGetValue(destinationSystemModelContent.Identifier, out currentContent))
                {
                    Log.Assert(3819771393, false, "Identifier is missing from the IdentifierDictionary");
                }
                // If the lookup above failed, currentContent is null, so this assertion also
                // fires.
                Log.Assert(467539451, currentContent == destinationSystemModelContent, "Identifier mismatch");
                var sourceSystemModelContent = untwinnedSourceContent[systemModelPath];
                // After synchronization, every destination item must carry exactly the identifier
                // of its source counterpart.
                Log.Assert(1302079497, destinationSystemModelContent.Identifier == sourceSystemModelContent.Identifier, "Mismatch");
                // Verify envoy identifiers
                var sourceEnvoy = sourceSystemModelContent.GetAssociatedEnvoy();
                // Envoy checks run only when the source content has an associated envoy.
                if (sourceEnvoy != null)
                {
                    var expectedEnvoyId = sourceEnvoy.Identifier;
                    var destinationEnvoy = destinationSystemModelContent.GetAssociatedEnvoy();
                    if (destinationEnvoy.Identifier != expectedEnvoyId)
                    {
                        Log.Assert(94769711, false, "Envoy identifier missmatch");
                    }
                    // might be null if we had some sort of bug, if this happens we might be soft loaded
                    if (!destinationLinkedDefinition.TransactionRecruiter.IdentifierDictionary.TryGetValue(destinationEnvoy.Identifier, out currentContent))
                    {
                        // The destination envoy's identifier must also be registered in the
                        // destination identifier dictionary.
                        Log.Assert(2192245390, false, "Identifier is missing from the IdentifierDictionary");
                    }
                }
            }
        }

        /// <summary>
        /// Two observers correspond when their symbol, dependency target and runtime type are all
        /// equal; identifiers are not compared because they are the values being repaired.
        /// </summary>
        private static bool IsCorrespondingObserver(DependencySymbolTargetExportChanged first, DependencySymbolTargetExportChanged second)
        {
            return first.Symbol == second.Symbol &&
                first.Dependency.Target == second.Dependency.Target &&
                first.GetType() == second.GetType();
        }

        /// <summary>
        /// Returns without change when the identifier already matches; system model content,
        /// content reference envoys and target export changed observers take the new identifier,
        /// and any other type throws InvalidParseException.
        /// </summary>
        private static void UpdateIdentifier(Content content, ContentId newId)
        {
            if (content.Identifier == newId) return;
            if (content is ISystemModelContent || (content as Envoy)?.IsContentReference() == true) content.Identifier = newId;
            else if (content is DependencySymbolTargetExportChanged) content.Identifier = newId;
            else throw new InvalidParseException("Based on the type of the object further patching may be required");
        }

        /// <summary>
        /// Copies identifiers from the source envoy tree onto the destination tree, pairing child
        /// envoys by position and recursing into each pair.
        /// </summary>
        private static void UpdateEnvoyIdentifiers(Envoy destinationEnvoy, Envoy sourceEnvoy)
        {
            // NB: This assumes envoys are de-duplicated
            if (destinationEnvoy.Name != sourceEnvoy.Name)
            {
                // A name mismatch logs an error and stops this branch, so neither this envoy nor
                // any of its children are updated.
                Log.LogError(1023148995, null, "Envoys name are expected to match");
                return;
            }

            UpdateIdentifier(destinationEnvoy, sourceEnvoy.Identifier);
            var sourceEnumerator = sourceEnvoy.Envoys.GetEnumerator();
            var destinationEnumerator = destinationEnvoy.Envoys.GetEnumerator();
            // Pairing stops at the shorter child list; for example, three source children against
            // two destination children updates two pairs and ignores the third source child.
            while (sourceEnumerator.MoveNext() && destinationEnumerator.MoveNext())
            {
                UpdateEnvoyIdentifiers(destinationEnumerator.Current, sourceEnumerator.Current);
            }
        }

        /// <summary>
        /// Gets the <see cref="Envoy"/> containing the <see cref="EmbeddedEnvoyManager"/> for this definition.
        /// </summary>
        public Envoy RootEnvoy
        {
            get
            {
                // The root envoy is the embedded envoy manager scope found for this definition's
                // File.
                return EnvoyManager.FindEmbeddedEnvoyManagerScope(File);
            }
        }

        private static string ContentReferenceContentName(Envoy envoy)
        {
            // Yields null for an envoy that is not a content reference or exposes no
            // IContentReferenceService; otherwise it yields that service's content name.
            return !envoy.IsContentReference() ? null : envoy.QueryService<IContentReferenceService>().FirstOrDefault()?.ContentName;
        }
    }
}
