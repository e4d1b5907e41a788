/*
 * Keeps the Mapping components (instance and superimposition mappings) of a model together with an
 * index from each source Tree to the mappings that draw on it. Mappings are created here and
 * attached as components, while the IMappingManager methods add and remove index entries, all held
 * in transacted collections. Superimpose clones a source mapping's product into a superimposition
 * mapping, can reparent each copied root under a process, and makes the copied content read-only.
 * During XML parsing, mappings are recorded by id in a temporary table that a parse-complete fixup
 * discards. Generation emits mappings after the mappings they depend on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    internal class MappingManager : Content, IMappingManager, IMergeTarget, IParsedMappings
    {
        /// <summary>
        /// Creates a new <see cref="MappingManager"/> object.
        /// </summary>
        public MappingManager()
        {
            // Backs Components, so every mapping attached through AddComponent is owned by this
            // manager.
            _mappings = new OwnerComponentCollection(this);
            // The accessor lambda maps a MappingManager back to its own _sources field.
            _sources = new TransactedDictionary<Tree, TransactedSet<Mapping>>(this, o => ((MappingManager)o)._sources);          
        }

        /// <inheritdoc cref="Element.XmlElementName" />
        public override XName XmlElementName => XName.Get(ElementName, SystemModelCoreDescriptors.PersistNamespace);

        /// <summary>
        /// Called by the framework when parser encounters an XML tag that represents this Element type.
        /// </summary>
        /// <param name="elementCreateInfo">The information on this XML tag as acquired by the parser.</param>
        /// <returns>Returns a MappingManager element that is constructed based on the values in the dictionaries.</returns>
        [XmlParserFactoryMethod(ElementName, SystemModelCoreNamespaceSchema.ParsableNamespaceName)]
        public static MappingManager Create(IElementCreateInfo elementCreateInfo)
        {
            MappingManager ret = new MappingManager();
            ret.Initialize(elementCreateInfo);

            return ret;
        }

        /// <inheritdoc />
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            
            // The fixup is registered only when parsing, so the id table filled by
            // AddParsedMapping lives only until the parse completes.
            if (info.ForParse)
            {
                info.FixupRegistrar.RegisterParseCompleteFixup(
                    this,
                    (element, services) => ((IParsedMappings) this).ClearParsedMappings());
            }
        }

        private InstanceMapping CreateMappingFromSource(SystemModelContent source)
        {
            // A source named "Pump" yields a mapping named "Pump Instance". The invariant culture
            // keeps the name the same under any locale.
            InstanceMapping mapping = new InstanceMapping(string.Format(
                CultureInfo.InvariantCulture,
                "{0} Instance",
                source.Name));
            // The mapping is attached as a component before the caller fills it with content.
            AddComponent(mapping);
            return mapping;
        }

        internal InstanceMapping CreateInstance(Tree source)
        {
            // Builds the named, attached instance mapping, then copies the whole source tree's
            // content into it.
            InstanceMapping mapping = CreateMappingFromSource(source);
            mapping.CloneContent(source);
            return mapping;
        }

        internal IEnumerable<SystemModelContent> Superimpose(Mapping source, SuperimpositionMapping destination, IProcess desiredParent)
        {
            // The parent must lie in the destination's product tree. The check runs before any
            // cloning, so a bad parent leaves the destination unchanged.
            if (desiredParent != null && desiredParent.Tree != destination.Product)
            {
                throw new InvalidOperationException("Supplied parent process must be under the destination superimposition.");
            }

            // Copies the entire source product into the destination. The loop then uses FromSource
            // to find the copy of each source root.
            destination.CloneContent(source.Product);
            var rootsAdded = new List<SystemModelContent>();
            foreach (SystemModelContent root in source.Product.Roots)
            {
                var mappedElement = destination.FromSource(root);
                if (desiredParent != null)
                {
                    // The IProcess must really be a Process, or the cast throws
                    // InvalidCastException.
                    destination.Reparent(mappedElement, (Process)desiredParent);
                }

                // Every copied root and all of its descendants become read-only.
                foreach (SystemModelContent item in mappedElement.SelfAndDescendantContent)
                {
                    item.MakePropertiesReadOnly();
                }

                // Results come back in the order of source.Product.Roots, one copy per root.
                rootsAdded.Add(mappedElement);
            }
            return rootsAdded;
        }

        internal SystemModelContent InstantiateAndSuperimpose(Tree sourceTree, Process desiredParent, SuperimpositionMapping destination)
        {
            // Only the first copied root is returned and registered in the path cache. First
            // throws if the new instance's product has no roots.
            SystemModelContent ret = Superimpose(CreateInstance(sourceTree),
                                                 destination,
                                                 desiredParent).First();
            destination.UpdatePathCacheOnRootAdded(ret);
            return ret;
        }

        internal SuperimpositionMapping CreateSuperimposition(string name)
        {
            SuperimpositionMapping mapping = new SuperimpositionMapping(name);
            AddComponent(mapping);
            return mapping;
        }

        internal IEnumerable<T> FindFromSource<T>(Tree source)
            where T : Mapping
        {
            // A tree with no entry yields an empty sequence. OfType then narrows the result to the
            // requested mapping kind.
            if (_sources.TryGetValue(source, out TransactedSet<Mapping> result))
            {
                return result.OfType<T>();
            }

            return Enumerable.Empty<T>();
        }

        internal T GetFromProduct<T>(Tree product)
            where T : Mapping
        {
            // Returns null when the product's owner is not a T.
            return product.Owner as T;
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get { return _mappings; }
        }

        /// <inheritdoc/>
        void IMappingManager.AddSource(Tree source, Mapping mapping)
        {
            // Precondition: the mapping already lists this tree among its Sources.
            Log.Assert(1066250925, mapping.Sources.Contains(source), "MappingManager assertion failure");

            // The per-tree set is created on the first mapping registered for that tree.
            if (!_sources.TryGetValue(source, out TransactedSet<Mapping> entryMappings))
            {
                entryMappings = new TransactedSet<Mapping>(this, "ResourceModelMappings", o => ((MappingManager)o)._sources[source]);
                _sources.Add(source, entryMappings);
            }

            entryMappings.Add(mapping);
        }

        /// <inheritdoc/>
        void IMappingManager.RemoveSource(Tree source, Mapping mapping)
        {
            Log.Assert(3546121563, mapping.Sources.Contains(source), "MappingManager assertion failure");

            // Removing the last mapping leaves an empty set under the key, so FindFromSource then
            // returns an empty sequence.
            if (_sources.TryGetValue(source, out TransactedSet<Mapping> entryMappings))
            {
                Log.Assert(1746378360, entryMappings.Contains(mapping), "MappingManager assertion failure");
                entryMappings.Remove(mapping);
            }
            else
            {
                Log.Assert(3199465932, false, "mapping not found");
            }
        }

        void IMappingManager.AddMapping(Mapping mapping)
        {
            AddComponent(mapping);
        }

        /// <summary>
        /// Merge mapping manager and mappings from different parts of the tree and graft those mappings under 
        /// this tree.
        /// </summary>
        /// <param name="resolver">The resolver to use.</param>
        /// <param name="toMerge">The items to merge.</param>
        /// <returns>A merge result for this merge.</returns>
        public MergeResult Merge(MergeScriptResolver resolver, IEnumerable<Element> toMerge)
        {
            var mergeResult = new MergeResult();
            var addedElements = new List<Element>();
            mergeResult.ElementsAdded = addedElements;
            // Only Mapping elements are adopted; any other elements in toMerge are ignored and
            // left out of ElementsAdded.
            foreach (var mapping in toMerge.OfType<Mapping>())
            {
                addedElements.Add(mapping);
                AddComponent(mapping);
            }

            return mergeResult;
        }

        /// <summary>
        /// Generates the components for this content.
        /// </summary>
        /// <param name="options">Options to customize what components are returned.</param>
        /// <returns>The components of this content.</returns>
        public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
        {
            var sortedMappings =
                this.Components
                    .OfType<Mapping>()
                    .OrderByDependencies(m => m.Sources.Select(source => source.Owner).OfType<Mapping>()).ToList();

            // Selects instance mappings whose Original is a recomposable catalog tree. If any
            // exist, a single UnknownCatalogItemSourceTrees element covering all of them is
            // yielded before every mapping.
            var unresolvedUlinks = sortedMappings
                .OfType<InstanceMapping>()
                .Where(x => x.Original is ICatalogTree && x.Original.IsRecomposableCatalogItemContent()).ToList();
            if (unresolvedUlinks.Any())
            {
                yield return new UnknownCatalogItemSourceTrees(Host, unresolvedUlinks);
            }

            foreach (var component in sortedMappings)
            {
                yield return component;
            }
        }

        void IParsedMappings.AddParsedMapping(string id, Mapping mapping)
        {
            if (_parsedMappings == null)
            {
                _parsedMappings = new Dictionary<string, Mapping>();
            }

            // A later mapping parsed with the same id replaces the earlier one.
            _parsedMappings[id] = mapping;
        }

        Mapping IParsedMappings.FindParsedMapping(string id)
        {
            // Returns null for an id that was never recorded. The table exists only while parsing.
            return _parsedMappings.TryGetValue(id, out Mapping mapping) ? mapping : null;
        }

        void IParsedMappings.ClearParsedMappings()
        {
            if (_parsedMappings != null)
            {
                _parsedMappings.Clear();
                // Dropping the table after the parse means it is rebuilt from scratch by the next
                // AddParsedMapping.
                _parsedMappings = null;
            }
        }

        string IParsedMappings.FindParsedRootSuperimpositionId()
        {
            if (_parsedMappings != null)
            {
                // Returns the id of a superimposition whose ProductName is "Root Superimposition",
                // or null if there is none. If several match, whichever the dictionary enumerates
                // first wins.
                foreach (var mapping in _parsedMappings)
                {
                    // We explicity use ProductName here because of 22.5 trees.
                    if (mapping.Value is SuperimpositionMapping && mapping.Value.ProductName == "Root Superimposition")
                    {
                        return mapping.Key;
                    }
                }
            }

            return null;
        }

        #region private fields...
        private readonly OwnerComponentCollection _mappings;
        /// <summary>
        /// Maps each source tree to the set of mappings that list it among their Sources.
        /// </summary>
        private readonly TransactedDictionary<Tree, TransactedSet<Mapping>> _sources;
        /// <summary>
        /// Null outside parsing; created lazily by AddParsedMapping.
        /// </summary>
        private Dictionary<string, Mapping> _parsedMappings;

        private const string ElementName = "MappingManager";
        #endregion
    }
}
