/*
 * Turns element trees into compare wrappers and then tidies the resulting map from Content to
 * ContentWrapper. Build walks each element's Components depth first and gets a wrapper for each
 * element from a provider set up for one model definition type. It records non-intermediate
 * content wrappers in the map and attaches non-content wrappers to their owner as followers.
 * FinishBuildingWrapperHierarchy is meant to run on that map afterward. It runs each wrapper's
 * post-parsing step, removes followers that do not match standalone, and finally folds wrappers
 * found below a leaf into their owners.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine.WrapperFactories;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison.SourceModel
{
    /// <summary>
    /// Builds the wrapper hierarchy for an element hierarchy
    /// </summary>
    public class WrapperHierarchyBuilder
    {
        private readonly DefaultCompareWrapperProvider _compareWrapperProvider;

        public WrapperHierarchyBuilder(ICompositionHost host, BindingKeyword modelDefinitionType)
        {
            // The provider is created and set up for the model definition type once, before any
            // Build call, and is shared by all later builds on this instance.
            _compareWrapperProvider = DefaultCompareWrapperProvider.CreateDefaultCompareWrapperProvider(host);
            _compareWrapperProvider.InitializeWrapperConstructorsForType(modelDefinitionType);
        }

        /// <summary>
        /// Creates a model to model wrapper hierarchy recursing from the provided elements.  If predicate is
        /// provided it will terminate early if it encounters an element that does not match the predicate.
        /// </summary>
        /// <param name="elements">Source elements</param>
        /// <param name="needToWrap">Predicate used to terminate sections that don't match (can be null)</param>
        /// <returns>The top level wrappers.</returns>
        public IDictionary<Content, ContentWrapper> Build(
            IEnumerable<Element> elements,
            Predicate<Element> needToWrap = null)
        {
            // Each Build starts a new map. Dictionary.Add throws if the same Content is reached
            // twice, for example when the given elements overlap.
            Dictionary<Content, ContentWrapper> contentWrappers = new Dictionary<Content, ContentWrapper>();
            foreach (Element element in elements)
            {
                // Top-level elements start with no owner, so their wrappers are never adopted as
                // followers.
                WrapContentRecursively(element, null, contentWrappers, needToWrap);
            }

            return contentWrappers;
        }

        public static void FinishBuildingWrapperHierarchy(IDictionary<Content, ContentWrapper> models, Predicate<ContentWrapper> isLeafModel)
        {
            // Post-parsing runs first, so each wrapper still sees the whole map, including
            // followers that the next step removes.
            InvokePostParsingAction(models);
            RemoveFollowersFromDictionary(models);
            PruneWrappersUnderLeaves(models, isLeafModel);
        }

        private static void RemoveFollowersFromDictionary(IDictionary<Content, ContentWrapper> models)
        {
            // The matches are copied with ToList because removing entries while enumerating the
            // dictionary would throw.
            foreach (var model in models.Where(model => model.Value.IsFollower && !model.Value.FollowerMatchAsStandalone).ToList())
            {
                models.Remove(model);
            }
        }

        private static void PruneWrappersUnderLeaves(IDictionary<Content, ContentWrapper> models, Predicate<ContentWrapper> isLeafModel)
        {
            HashSet<KeyValuePair<Content, ContentWrapper>> wrappersUnderLeaves = new HashSet<KeyValuePair<Content, ContentWrapper>>();
            // Maps each wrapper already handled to the outermost leaf among it and its ancestors,
            // or to null if none was found. Later walks stop as soon as they reach a mapped
            // wrapper.
            Dictionary<ContentWrapper, ContentWrapper> ancestorBecomeLeaves = new Dictionary<ContentWrapper, ContentWrapper>();
            
            // Starting at the leaf, add to ancestors until leaf
            foreach (var model in models)
            {
                ContentWrapper wrapper = model.Value;
                if (!ancestorBecomeLeaves.ContainsKey(wrapper))
                {
                    List<ContentWrapper> ancestorsOfWrapper = new List<ContentWrapper>();
                    ContentWrapper leaf = null;
                    // Climbs through LogicalOwner. A leaf found higher up replaces one found lower
                    // down, so the outermost leaf wins. Example: for chain A > B(leaf) > C,
                    // processing C gives leaf B.
                    for (ContentWrapper current = wrapper; current != null;
                        current = current.LogicalOwner as ContentWrapper)
                    {
                        if (ancestorBecomeLeaves.ContainsKey(current))
                        {
                            if (ancestorBecomeLeaves[current] == null)
                            {
                                break;
                            }

                            // A result stored for an ancestor replaces any leaf found lower on
                            // this walk. A stored null leaves the lower leaf unchanged.
                            leaf = ancestorBecomeLeaves[current];
                            break;
                        }
                        if (isLeafModel(current))
                        {
                            leaf = current;
                        }
                        ancestorsOfWrapper.Add(current);
                    }
                    // Stores the result for the wrapper and its ancestors up to and including the
                    // leaf. In the example C and B map to B, while A above the leaf is left
                    // unmapped.
                    foreach (ContentWrapper ancestor in ancestorsOfWrapper)
                    {
                        ancestorBecomeLeaves[ancestor] = leaf;
                        if (ancestor == leaf)
                        {
                            break;
                        }
                    }
                }
                // A wrapper that maps to itself is a leaf and is kept. Only wrappers strictly
                // below a leaf are pruned, so C is pruned and B remains.
                if (ancestorBecomeLeaves.ContainsKey(wrapper) &&
                    ancestorBecomeLeaves[wrapper] != null && ancestorBecomeLeaves[wrapper] != wrapper)
                {
                    wrappersUnderLeaves.Add(model);
                }
            }

            foreach (var wrapper in wrappersUnderLeaves)
            {
                // Pruned wrappers are collected first and changed afterward, so the map is never
                // modified while it is being enumerated. Each one is adopted by its Owner, which
                // can differ from the LogicalOwner used above.
                wrapper.Value.Owner.AdoptFollower(wrapper.Value);
                models.Remove(wrapper);
            }
        }

        private static void InvokePostParsingAction(IDictionary<Content, ContentWrapper> models)
        {
            foreach (ContentWrapper wrapper in models.Values)
            {
                // Each wrapper receives the full map so that its post-parsing step can look up
                // other content.
                wrapper.PostParsingAction(models);
            }
        }

        private void WrapContentRecursively(
            Element element,
            ElementWrapper ownerWrapper,
            IDictionary<Content, ContentWrapper> contentWrappers,
            Predicate<Element> needToWrap)
        {
            // Check that we need to wrap.
            if (needToWrap != null && !needToWrap(element))
            {
                return;
            }

            // We can only connect hierarchy within ContentWrappers, return if we are part of a larger parent
            if (ownerWrapper != null && !(ownerWrapper is ContentWrapper))
            {
                return;
            }

            ElementWrapper wrapper = _compareWrapperProvider.CreateWrapperForElement(element, ownerWrapper);
            ContentWrapper contentWrapper = wrapper as ContentWrapper;

            // A non-content wrapper with no owner is neither adopted nor placed in the map.
            if (ownerWrapper != null && contentWrapper == null)
            {
                ownerWrapper.AdoptFollower(wrapper);
            }

            ElementWrapper hierarchyOwner;
            // An intermediate wrapper passes its own owner down to its children and is not
            // recorded in the map, even if it is a content wrapper.
            if (wrapper.IsIntermediateLayer)
            {
                hierarchyOwner = ownerWrapper;
            }
            else
            {
                hierarchyOwner = wrapper;
                if (contentWrapper != null)
                {
                    contentWrappers.Add(contentWrapper.Content, contentWrapper);
                }
            }

            foreach (Element child in element.Components)
            {
                WrapContentRecursively(child, hierarchyOwner, contentWrappers, needToWrap);
            }
        }
    }
}
