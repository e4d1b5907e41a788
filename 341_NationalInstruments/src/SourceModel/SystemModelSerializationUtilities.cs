using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    internal static class SystemModelSerializationUtilities
    {
        /// <summary>
        /// Path segment used for the root superimposition in place of its id; see
        /// GetIdSegmentOfSystemModelContentPath.
        /// </summary>
        internal const string RootSuperimpositionSystemModelPathSegment = ":";
        /// <summary>
        /// Matches bracketed catalog item names such as "[Catalog.ModelMapping]" non-greedily, so
        /// tokenizing strips each bracket group separately.
        /// </summary>
        internal const string CatalogItemNamePattern = @"\[(.*?)\]";

        /// <summary>
        /// The XML namespace the mapping commands (superimpositions, superimposes) are written in; their parser
        /// factories read them from the system model core namespace.
        /// </summary>
        internal const string Namespace = SystemModelCoreNamespaceSchema.ParsableNamespaceName;

        internal static string ParseSourceInfo(string parsedSourceMappingId, out ContentId sourceContentId)
        {
            string fromSourceResolutionId = ContentReferenceHelpers.Unescape(parsedSourceMappingId);

            // The raw id, not the unescaped one, is parsed; an unparsable id becomes EmptyId,
            // which ResolveSource takes as a catalog reference.
            if (!ContentId.TryParse(parsedSourceMappingId, out sourceContentId))
            {
                sourceContentId = ContentId.EmptyId;
            }
            return fromSourceResolutionId;
        }

        /// <summary>
        /// Finds the tree an instance mapping clones from: a catalog entry when the id is not a
        /// content id, else a mapping parsed earlier. Throws if none is found or it has no roots.
        /// </summary>
        internal static Tree ResolveSource(InstanceMapping toMapping,
                                           String id,
                                           String fromSourceMappingId,
                                           ICompositionHost host,
                                           IParsedMappings mappingsParsedPreviously)
        {
            ContentId sourceContentId;
            string fromSourceResolutionId = ParseSourceInfo(fromSourceMappingId, out sourceContentId);

            Tree fromSourceTree = null;

            if (sourceContentId == ContentId.EmptyId)
            {
                // When we load a model that has an instance containing a catalog path or clip files path (deserialization in a fresh detached doc environment), the SO it uses to attach the doc element to is probably scratch. If it is scratch, spin it up.
                using (NullRecruiter.Current.SwitchToScratchIdentifierDictionary())
                {
                    IContentReferenceResolver resolver;
                    if (CatalogReferenceResolver.TryCreate(host, fromSourceResolutionId, out resolver))
                    {
                        fromSourceTree = (Tree)resolver.Resolve();
                    }
                }
            }
            else
            {
                if (mappingsParsedPreviously == null)
                {
                    throw new ModelParserException("Parsed Owner of the Mapping doesn't implement IParsedMappings");
                }

                var fromSource = (SuperimpositionMapping)mappingsParsedPreviously.FindParsedMapping(fromSourceMappingId);
                if (fromSource == null)
                {
                    throw new ModelParserException("Referenced/Dependency Source mapping is not found");
                }
                fromSourceTree = fromSource.Product;
            }

            if (fromSourceTree == null || !fromSourceTree.Roots.Any())
            {
                throw new ModelParserException("Failed to find the source tree to clone from or source tree is not inflated");
            }

            return fromSourceTree;
        }

        /// <summary>
        /// Auto-inflates dependent instance mapping from the source tree.
        /// Migrates dynamic properties for each SymbolsProxy
        /// </summary>
        /// <param name="instanceMapping">instance mapping to inflate from source tree</param>
        /// <param name="instanceMappingId">serialized instance mapping id</param>
        /// <param name="fromSourceTree">tree the instance is inflating from</param>
        /// <param name="host">composition host</param>
        internal static void InflateInstanceMapping(InstanceMapping instanceMapping,
                                                    string instanceMappingId,
                                                    Tree fromSourceTree,
                                                    ICompositionHost host)
        {
            // Note: In Envoy, instances are the new subsets and they can auto-inflate
            instanceMapping.CloneContent(fromSourceTree);
            // Falls back to the serialized id when the mapping has no identifier yet, so the path
            // cache gets a real id segment.
            ContentId instanceMappingContentId = instanceMapping.Identifier == ContentId.EmptyId ? ContentId.Parse(instanceMappingId) : instanceMapping.Identifier;
            // We've loaded some, remember them
            instanceMapping.UpdatePathCacheOnRootAdded(instanceMapping.Product, instanceMappingContentId.IdToString());

            // The list is taken before migration because each proxy is deleted inside the loop,
            // which would change Components while it is enumerated.
            var proxyList = instanceMapping.Components.OfType<SymbolsProxy>().ToList();
            MigrateDynamicPropertiesFromProxyToBackingObjects(proxyList, instanceMapping.Product.Roots, instanceMapping);
        }

        /// <summary>
        /// Backing objects not created for free on serialization of a facade record - comes from prototype + transform based on parsing facade record
        /// Where possible, SO's are the source of truth (mapping morpher will not take Proxies into account in a scripted morph).
        /// </summary>
        internal static void MigrateDynamicPropertiesFromProxyToBackingObjects(IList<SymbolsProxy> proxyList, IEnumerable<ISystemModelContent> roots, ISystemModelContentPathCache cache)
        {
            foreach (var proxy in proxyList)
            {
                // This usually won't be the case because a prototype's properties are also set durig parse
                // unless they are not-applicable e g EndpointReferencePath or any IPropertyReference which fails to parse and calls RegisterPostParseFixup
                if (proxy.LocalDynamicValues.Any())
                {
                    var systemModelPath = proxy.PathToContentAbsoluteOrUnderMapping;
                    ISystemModelContent resolvedContent = ResolveRelativeOrAbsolutePath(roots, systemModelPath, cache);
                    if (resolvedContent == null)
                    {
                        throw new ModelParserException("Failed to resolve path");
                    }

                    foreach (var pair in proxy.LocalDynamicValues)
                    {
                        // Can't use SystemModelContent.SetDynamicPropertiesUnsafe cause it takes SymbolsProxy and directly modifies the SymbolsObject
                        var systemModelContent = (SystemModelContent)resolvedContent;
                        systemModelContent.SetValueUnsafe(pair.Key, pair.Value);
                    }
                }
                // Every proxy is deleted, including those with no local values, so no proxies stay
                // in the mapping.
                proxy.Delete();
            }
        }

        /// <summary>
        /// Resolve a known content id (relative to a superposition mapping) to ISystemModelContent
        /// </summary>
        /// <param name="roots">in case of superpositions - there are multiple roots - ignored by envoy because their remappings are scripted.
        /// In instance mappings, there could be more than one root in theory but typically there's expected to be one (instance mappings used to subset model items linked to their source, which could necessarily be the root of a system model)
        /// </param>
        /// <param name="escapedSystemModelPathAbsoluteOrStartingFromAContent"> The path to the system model content. It can be relative or absolute.</param>
        /// <param name="cache">cache of mapping to system model content</param>
        /// <returns>The resolved content, or null when the path is empty and there are no roots.</returns>
        internal static ISystemModelContent ResolveRelativeOrAbsolutePath(IEnumerable<ISystemModelContent> roots, String escapedSystemModelPathAbsoluteOrStartingFromAContent, ISystemModelContentPathCache cache)
        {
            // Empty path means the mapping's own root; an absolute path goes through the cache;
            // anything else is resolved below the single root. A non-empty path that resolves to
            // nothing throws.
            ISystemModelContent resolvedContent = null;
            var systemModelRoots = roots != null ? roots.ToList() : null;
            if (String.IsNullOrEmpty(escapedSystemModelPathAbsoluteOrStartingFromAContent))
            { // Mapping's content 
                if (systemModelRoots != null && systemModelRoots.Any())
                {
                    resolvedContent = systemModelRoots.First();
                    Log.Assert(935492067u, systemModelRoots.Count == 1, "Expected only one parsed content");
                }
            }
            else if (SystemModelContentPath.IsAbsolutePath(escapedSystemModelPathAbsoluteOrStartingFromAContent))
            {
                resolvedContent = cache.FindContent(escapedSystemModelPathAbsoluteOrStartingFromAContent);
            }
            else
            { // something underneath the root
                // A relative path needs exactly one root; with null or no roots, indexing below
                // throws after the assert.
                Log.Assert(2533110918u, systemModelRoots != null && systemModelRoots.Count == 1, "Expected only one parsed content");
                var systemModelRoot = systemModelRoots[0];
                var systemModelContentPathTokens = TokenizeSystemModelContentPaths(escapedSystemModelPathAbsoluteOrStartingFromAContent);
                resolvedContent = SystemModelContentPath.FindChild(systemModelRoot, systemModelContentPathTokens);
            }

            if (resolvedContent == null && !string.IsNullOrEmpty(escapedSystemModelPathAbsoluteOrStartingFromAContent))
            {
                throw new ModelParserException("Path can not be resolved to system model content");
            }
            return resolvedContent;
        }

        internal static string[] TokenizeSystemModelContentPaths(this string escapedSystemModelPathAbsoluteOrStartingFromAContent)
        {
            // Catalog item names are removed before unescaping, so "[Ns.Proto]A/B" tokenizes like
            // "A/B".
            return ContentReferenceHelpers.UnescapeModelContentPath(
                Regex.Replace(escapedSystemModelPathAbsoluteOrStartingFromAContent, CatalogItemNamePattern, string.Empty)
                )
                .ToArray();
        }

        internal static void RegisterMappingCommandPostParseCompleteFixup(IFixupRegistrar registrar, Element element, Action<Element, IElementServices> fixupAction)
        {
            registrar.RegisterPostParseFixup(element, fixupAction, SystemModelCoreSerializationConstants.MappingPostParseFixupId);

            //Note: At any moment if we have a mapping that doesn't depend on SystemModelContentSerializer's post parse then use SchedulePreResolveAttachPostParseFixup instead
            //Pre-resolve attach post parse fixups for mappings are invoked before context sensitive references are resolved, which will fail if mapping sensitive references are 
            //dependent on the mapping's content
            registrar.AddPostParseFixupOrder(SystemModelCoreSerializationConstants.MappingIdReferenceFixupId, SystemModelCoreSerializationConstants.MappingPostParseFixupId);
            // The mapping fixup must run after mapping id references are resolved but before
            // content serializer completion and the dictionary content fixup, which depend on the
            // mapping's content.
            registrar.AddPostParseFixupOrder(SystemModelCoreSerializationConstants.MappingPostParseFixupId, CoreConstants.SystemModelContentSerializerParseCompleteFixupId);
            registrar.AddPostParseFixupOrder(SystemModelCoreSerializationConstants.MappingPostParseFixupId, SystemModelCoreSerializationConstants.StringToSystemModelDictionaryContentPostParseFixupId);
        }

        internal static string GetSystemModelPath(this ISystemModelContent systemModelContent)
        {
            return ((Element)systemModelContent).GetFirstAncestorOfType<ISystemModelContentPathCache>().GetSystemModelPath(systemModelContent);
        }

        internal static ISystemModelContent ResolveSuperimposedContent(ContentId rootSuperimpositionContentId, ITransactionRecruiter transactionRecruiter, string modelContentPath, bool throwIfNotResolved)
        {
            var systemModelContentPath = new SystemModelContentPath(modelContentPath);
            return systemModelContentPath.ResolveSuperimposedContent(rootSuperimpositionContentId, transactionRecruiter, throwIfNotResolved);
        }

        /// <summary>
        /// Return the path of a system model content from its corresponding catalog root (i.e. content's the topmost parent)
        /// </summary>
        public static string PathFromCatalogRoot(this ISystemModelContent content)
        {
            // A tree is its own catalog root, so its path is empty.
            if (content is ITree)
            {
                return String.Empty;
            }
            var systemModelContent = (SystemModelContent)content;
            // loop through the prototypes until we hit the first one - the catalog root
            while (true)
            {
                // Following the first prototype each time reaches the catalog root; this loop does
                // not stop if prototypes form a cycle.
                var parentSystemModelContent = systemModelContent.Prototypes.FirstOrDefault();
                if (null == parentSystemModelContent)
                {
                    break;
                }
                systemModelContent = parentSystemModelContent;
            }

            // find the serialization root that ultimately holds the catalog root, and ask it to 
            // find the path from itself to the catalog root.
            var serializationRoot = ((Element)systemModelContent).GetFirstAncestorOfType<ISerializationRoot>();
            if (null == serializationRoot)
            {
                throw new ModelParserException();
            }

            return serializationRoot.PathFromCatalogRoot(systemModelContent);
        }

        #region PathCaching

        internal static string GetIdSegmentOfSystemModelContentPath(Mapping mapping)
        {
            var id = mapping.Identifier;
            if (id != ContentId.EmptyId)
            {
                // The root superimposition is written as ":" instead of its id; a mapping without
                // an identifier gives an empty segment.
                return mapping is SuperimpositionMapping && mapping.ProductName == BuildInCatalogNames.RootSuperimposition ? RootSuperimpositionSystemModelPathSegment : id.IdToString();
            }
            return String.Empty;
        }

        /// <summary>
        /// Update (existing) map with path from catalog root for content in tree
        /// </summary>
        /// Note: this is repetitive when updating cache for root superimposition but doesn't seem to be a risk of performance regression
        /// (since it's not even cached when done for each sub-complex mapping)
        public static void UpdateMapOfTreeContentsToRelativePathFromRoot(ITree tree, IDictionary<ISystemModelContent, string> pathFromCatalogRoot)
        {
            // Only the first root is walked; other roots of the tree are left out of the map.
            var rootContent = tree.Roots.FirstOrDefault();
            if (null != rootContent)
            {
                RecursivelyUpdateSystemModelContentToPathMap(rootContent, string.Empty, pathFromCatalogRoot);
            }
        }

        /// <summary>
        /// Depth first search of the tree to get path from the catalog root for each content and store it in 
        /// the corresponding mapping.
        /// </summary>
        static void RecursivelyUpdateSystemModelContentToPathMap(ISystemModelContent content, string parentPath, IDictionary<ISystemModelContent, string> pathFromCatalogRoot)
        {
            var path = ContentReferenceHelpers.EscapeModelContentPathTokens(new List<string>{content.Name});
            // look for possible variation content

            XName catalogItemName;
            content.TryGetValue(FacadeSymbols.CatalogItemName, out catalogItemName);

            // If the catalog item name is not empty, the path will contain the fully qualified namespace such as
            // [<namespace>.<prototype>]ModelPath.
            if (catalogItemName != null)
            {
                // A catalog item name qualifies the segment, giving "[Ns.Proto]Name", which
                // TokenizeSystemModelContentPaths later strips.
                path = "[" + catalogItemName + "]" + path;
            }
            
            // if we had a parent path, prepend that.
            if (!string.IsNullOrEmpty(parentPath))
            {
                path = string.Join(ContentReferenceHelpers.EscapedPathSeparator, new List<string>{parentPath, path});
            }

            // A content that is already mapped from an earlier call gets its path replaced.
            pathFromCatalogRoot[content] = path;

            // recur over children
            foreach (var childContent in ((Element)content).Components.OfType<SystemModelContent>())
            {
                RecursivelyUpdateSystemModelContentToPathMap(childContent, path, pathFromCatalogRoot);
            }
        }

        public static bool IsRecomposableCatalogItemContent(this ISystemModelContent content)
        {
            // A content that is not itself a catalog tree is mapped to its catalog item; either
            // way it must have a serialization root ancestor to be recomposable.
            var catalogItemContent = content as CatalogTree ?? CatalogItemUtilities.GetCatalogItem((SystemModelContent)content);

            var serializationRoot = catalogItemContent.GetAncestors().OfType<ISerializationRoot>().FirstOrDefault();
            if (null != serializationRoot)
            {
                return serializationRoot.IsRecomposable(catalogItemContent.CatalogItemName);
            }

            return false;
        }

        public static IEnumerable<string> GetNamespacesForSerialization(this ISystemModelContent rootContent)
        {
            // Gets all "parent" namespaces for flat format serialization
            // e.g.
            //   [Catalog.ModelMapping]Chassis
            //   This should return "Catalog.ModelMapping"
            foreach (SystemModelContent systemModelContent in rootContent.SelfAndDescendantContent)
            {
                XName catalogItemName;
                // Only the root must have a catalog item name; descendants without one are skipped
                // for this step, but their persisted properties are still scanned.
                if (systemModelContent.TryGetValue(FacadeSymbols.CatalogItemName, out catalogItemName))
                {
                    // Namespaces may repeat; callers get one entry per content or property that
                    // uses them.
                    yield return catalogItemName.NamespaceName;
                }
                else if (systemModelContent == rootContent)
                {
                    // The root of the tree must have a catalog item name.
                    throw new InvalidOperationException();
                }
                
                // Get dynamic properties that are being serialized into namespaces that are not System.Xml/PF
                // e.g.
                //   <Chassis FrontPanelPersist:PersistColor="Yellow">...
                //   This should return the namespace bound to the FrontPanelPersist prefix
                foreach (var propertySymbol in SymbolsProxy.GetPropertiesToPersist(systemModelContent))
                {
                    XName name = propertySymbol.FullyQualifiedName;
                    if (!string.IsNullOrEmpty(name.NamespaceName))
                    {
                        yield return name.NamespaceName;
                    }
                }
            }
        }

        #endregion
    }
}
