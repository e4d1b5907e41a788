/*
 * Finds elements whose stacking order changed between a matched source and target diagram and
 * records each one as a z-order difference. CompareZOrder gathers the matched wrappers that take
 * part in z-order comparison and groups them by owner. For each matched parent pair it ranks the
 * children in the parent's Components order. LongestCommonSubsequence then picks the children
 * whose relative order is unchanged, and these serve as anchors. Any other matched child that lies
 * on a different side of an anchor in source and target is reported as moved backward or forward
 * through ZOrderPropertySymbol.
 */
namespace NationalInstruments.Restricted.Comparison.CompareEngine
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Collections.ObjectModel;
    using global::System.Linq;
    using NationalInstruments.Comparison;
    using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
    using NationalInstruments.Comparison.Matching;
    using NationalInstruments.Core;
    using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
    using NationalInstruments.Restricted.Comparison.Matching;
    using NationalInstruments.SourceModel;

    /// <summary>
    /// Contains methods to compare z-order.
    /// </summary>
    public static class ZOrderCompareUtilities
    {
        /// <summary>
        /// Non-localized identifier of the artificial z-order property, passed to the symbol below.
        /// </summary>
        private static readonly string ZOrderProperty = LocalizationHelpers.NotLocalized("Element_ZOrder");

        /// <summary>
        /// Artificial property of Z order.
        /// </summary>
        public static readonly ArtificialPropertySymbol ZOrderPropertySymbol =
            new ArtificialPropertySymbol(ZOrderProperty, LocalizedStrings.Element_ZOrder_PropertyName,
                (owner, source, target, types) =>
                {
                    // The difference value must be a MoveDirection; the lambda then replaces it
                    // with display text before building the description.
                    Verifier.VerifyArgumentIsOfType<MoveDirection>(target,
                        "Argument must of type correct type");
                    // Backward and Forward get localized text, and any other MoveDirection value
                    // is shown as an empty string.
                    if (target.Equals(MoveDirection.Backward))
                    {
                        target = LocalizedStrings.MoveBackward;
                    }
                    else if (target.Equals(MoveDirection.Forward))
                    {
                        target = LocalizedStrings.MoveForward;
                    }
                    else
                    {
                        target = string.Empty;
                    }

                    return new ArtificialPropertyDifferenceDescription(owner, source, target,
                        ZOrderPropertySymbol, types);
                });

        /// <summary>
        /// Compare z-order between source and target. 
        /// </summary>
        /// <param name="matchResult">The match result from match step.</param>
        /// <param name="compareResults">Compare results.</param>
        /// <param name="isLeaf">Indicate whether a content wrapper is a leaf.</param>
        /// <param name="sourceContents">All found source content wrappers.</param>
        /// <param name="targetContents">All found target content wrappers.</param>
        public static void CompareZOrder(IMatchResultSet matchResult,
            ICollection<CompareResult> compareResults,
            Func<ContentWrapper, bool> isLeaf,
            IDictionary<Content, ContentWrapper> sourceContents,
            IDictionary<Content, ContentWrapper> targetContents)
        {
            // Both maps are keyed by the underlying Element so that
            // SortElemntWrappersBySourceModelOrder can look wrappers up while walking a parent's
            // Components. Dictionary.Add throws if the same Element is added twice.
            Dictionary<Element, ElementWrapper> sourceMatchedElements = new Dictionary<Element, ElementWrapper>();
            Dictionary<Element, ElementWrapper> targetMatchedElements = new Dictionary<Element, ElementWrapper>();
            foreach (KeyValuePair<ElementWrapper, ElementWrapper> matchedPair in matchResult.MatchedPairs)
            {
                // A mismatch is only logged; the pair is then left out by the check below, because
                // both sides must participate.
                if (matchedPair.Key.ParticipateZOrderComparison != matchedPair.Value.ParticipateZOrderComparison)
                {
                    Log.ReportErrorInternal(4257381066, "The ParticipateZOrderComparison is not the same in source and target. Source: " + GetElementWrapperInformation(matchedPair.Key) + ". Target: " + GetElementWrapperInformation(matchedPair.Value));
                }

                if (matchedPair.Key.ParticipateZOrderComparison && matchedPair.Value.ParticipateZOrderComparison)
                {
                    sourceMatchedElements.Add(matchedPair.Key.Element, matchedPair.Key);
                    targetMatchedElements.Add(matchedPair.Value.Element, matchedPair.Value);
                }
            }

            // Maps each owner wrapper on one side to the per-child information that says whether
            // that child should be compared.
            Dictionary<ElementWrapper, IEnumerable<ElementZOrderCompareInformation>> sourcePartentNodes =
                new Dictionary<ElementWrapper, IEnumerable<ElementZOrderCompareInformation>>();
            Dictionary<ElementWrapper, IEnumerable<ElementZOrderCompareInformation>> targetPartentNodes =
                new Dictionary<ElementWrapper, IEnumerable<ElementZOrderCompareInformation>>();

            foreach (var allElementsGroupSource in sourceMatchedElements.Values.GroupedWireablesByOwner())
            {
                // Only owners that are view-element parents and are themselves matched are kept,
                // since a parent without a counterpart has nothing to compare its children's order
                // against.
                if (allElementsGroupSource.Key.Element is IViewElementParent &&
                    matchResult.MatchedPairs.Any(item => item.Key == allElementsGroupSource.Key))
                {
                    sourcePartentNodes.Add(allElementsGroupSource.Key,
                        GetElementZorderCompareInformations(allElementsGroupSource, matchResult.FindMatchedTarget,
                            matchResult.FindMatchedSource));
                }
            }

            foreach (var allElementsGroupTarget in targetMatchedElements.Values.GroupedWireablesByOwner())
            {
                // Mirrors the source loop, except the owner must be the target (Value) side of a
                // matched pair and the lookup functions are swapped.
                if (allElementsGroupTarget.Key.Element is IViewElementParent &&
                    matchResult.MatchedPairs.Any(item => item.Value == allElementsGroupTarget.Key))
                {
                    targetPartentNodes.Add(allElementsGroupTarget.Key,
                        GetElementZorderCompareInformations(allElementsGroupTarget, matchResult.FindMatchedSource,
                            matchResult.FindMatchedTarget));
                }
            }

            foreach (var changedElement in FindZOrderChangedElements(
                sourcePartentNodes, targetPartentNodes, matchResult, sourceMatchedElements, targetMatchedElements))
            {
                var sourceZOrderInfo = changedElement.Item1;
                var targetZOrderInfo = changedElement.Item2;

                // The compare result is fetched or created before the index check, so a pair whose
                // offsets are both 0 still reaches GetOrCreateCompareResult without getting a
                // z-order difference.
                CompareResultModified compare = CompareResultModified.GetOrCreateCompareResult(sourceZOrderInfo.Element,
                    targetZOrderInfo.Element, compareResults, isLeaf);
                // The ZIndex values are the offsets from the anchor that CreateZOrderInfomation
                // found. With offsets +2 and -2, the element sat above the anchor in source and
                // below it in target, so it is reported as Backward; the opposite signs give
                // Forward.
                if (sourceZOrderInfo.ZIndex > targetZOrderInfo.ZIndex)
                {
                    compare.Add(ZOrderPropertySymbol.CreateDifference(compare, null, MoveDirection.Backward,
                        DifferenceTypes.VisualChanged));
                }
                else if (sourceZOrderInfo.ZIndex < targetZOrderInfo.ZIndex)
                {
                    compare.Add(ZOrderPropertySymbol.CreateDifference(compare, null, MoveDirection.Forward,
                        DifferenceTypes.VisualChanged));
                }
            }
        }

        /// <summary>
        /// Builds the text used in the error log: "SpecificKind+Identifier" for content elements,
        /// otherwise just SpecificKind.
        /// </summary>
        private static string GetElementWrapperInformation(ElementWrapper elementWrapper)
        {
            Content contentElement = elementWrapper.Element as Content;
            if (contentElement != null)
            {
                return string.Format("{0}+{1}", contentElement.SpecificKind, contentElement.Identifier);
            }

            return elementWrapper.Element.SpecificKind;
        }

        /// <summary>
        /// For each child of the group, follows its match to the other side and checks whether that
        /// match's owner maps back to this group's owner. Only then is the child marked for z-order
        /// comparison. Children with no match, or whose match has no owner, get no entry at all.
        /// </summary>
        private static IEnumerable<ElementZOrderCompareInformation> GetElementZorderCompareInformations(
            KeyValuePair<ContentWrapper, ICollection<ElementWrapper>> allElementsGroup,
            Func<ElementWrapper, ElementWrapper> findMatchedElement, Func<ElementWrapper, ElementWrapper> findMatchedElementOwner)
        {
            Collection<ElementZOrderCompareInformation> informations = new Collection<ElementZOrderCompareInformation>();
            foreach (var child in allElementsGroup.Value)
            {
                ElementWrapper matchedElement = findMatchedElement(child);
                ElementWrapper owner = matchedElement?.Owner;
                if (owner != null)
                {
                    ElementWrapper matchedOwner = findMatchedElementOwner(owner);
                    informations.Add(matchedOwner == allElementsGroup.Key
                        ? new ElementZOrderCompareInformation(child, true)
                        : new ElementZOrderCompareInformation(child, false));
                }
            }

            return informations;
        }

        /// <summary>
        /// Assigns each wrapper a rank from its position in the parent's Components. The index
        /// counts every wrapper found in elements, including the ones filtered out, so the ranks
        /// can have gaps. For example, with wrappers A, B, C where B is excluded, the result is A→0
        /// and C→2. Only relative order matters to the callers.
        /// </summary>
        private static IDictionary<ElementWrapper, int> SortMatchedElementsByZOrder(KeyValuePair<ElementWrapper, IEnumerable<ElementZOrderCompareInformation>> parentElementInformation, IDictionary<Element, ElementWrapper> elements, Func<ElementWrapper, ElementWrapper> findMatchedElement)
        {
            Dictionary<ElementWrapper, int> orderedElements = new Dictionary<ElementWrapper, int>();
            int index = 0;
            foreach (ElementWrapper elementWrapper in SortElemntWrappersBySourceModelOrder(
                elements, parentElementInformation.Key.Element.Components))
            {
                ContentWrapper contentWrapper = elementWrapper as ContentWrapper;
                ElementZOrderCompareInformation information = parentElementInformation.Value.FirstOrDefault(item => item.ElementWrapper == elementWrapper);

                // A child is ranked only if it was marked for comparison, is a content wrapper,
                // and has a counterpart on the other side.
                if (information?.ShouldCompareZOrder == true
                    && contentWrapper != null
                    && findMatchedElement(contentWrapper) != null)
                {
                    orderedElements.Add(elementWrapper, index);
                }

                index++;
            }

            return orderedElements;
        }

        /// <summary>
        /// Yields wrappers in the order the elements appear in sourceModelElements and skips
        /// elements that have no wrapper in the map.
        /// </summary>
        private static IEnumerable<ElementWrapper> SortElemntWrappersBySourceModelOrder(IDictionary<Element, ElementWrapper> elementWrappers, IEnumerable<Element> sourceModelElements)
        {
            foreach (Element element in sourceModelElements)
            {
                ElementWrapper elementWrapper = null;
                if (elementWrappers.TryGetValue(element, out elementWrapper))
                {
                    yield return elementWrapper;
                }
            }
        }

        /// <summary>
        /// Two items count as equal when the source item's matched target is the target item. The
        /// common subsequence is therefore the largest set of matched pairs whose relative order is
        /// the same on both sides.
        /// </summary>
        private static IList<Tuple<ElementWrapper, ElementWrapper>> GetOrderStabilizedElements(
            IEnumerable<ElementWrapper> source,
            IEnumerable<ElementWrapper> target,
            IMatchResultSet matchResult)
        {
            IEnumerable<Tuple<ElementWrapper, ElementWrapper>> result =
                LongestCommonSubsequence.GetLongestSequenceOfEqualElementsPair(source, target,
                    (sourceItem, targetItem) => matchResult.FindMatchedTarget(sourceItem) == targetItem);

            // LongestCommonSubsequence returns null when either side is empty; this becomes an
            // empty list so callers can test Count.
            if (result == null)
            {
                return new List<Tuple<ElementWrapper, ElementWrapper>>();
            }

            return result.ToList();
        }

        private static IEnumerable<Tuple<ZOrderInfo, ZOrderInfo>> FindZOrderChangedElements(
            IDictionary<ElementWrapper, IEnumerable<ElementZOrderCompareInformation>> sourceParents, 
            IDictionary<ElementWrapper, IEnumerable<ElementZOrderCompareInformation>> targetParents, 
            IMatchResultSet matchResult,
            IDictionary<Element, ElementWrapper> allSourceElements,
            IDictionary<Element, ElementWrapper> allTargetElements)
        {
            // Collects one source/target ZOrderInfo pair for every child that is not an anchor.
            Collection<Tuple<ZOrderInfo, ZOrderInfo>> zOrderChangedWireables = new Collection<Tuple<ZOrderInfo, ZOrderInfo>>();
            foreach (KeyValuePair<ElementWrapper, IEnumerable<ElementZOrderCompareInformation>> sourceParent in sourceParents)
            {
                ContentWrapper matchedTarget = matchResult.FindMatchedTarget(sourceParent.Key) as ContentWrapper;
                IEnumerable<ElementZOrderCompareInformation> matchedTargetZOrders = null;
                // A source parent is processed only if its match is a content wrapper that also
                // has target-side child information.
                if (matchedTarget != null && targetParents.TryGetValue(matchedTarget, out matchedTargetZOrders))
                {
                    IDictionary<ElementWrapper, int> sourceOrderedElements =
                        SortMatchedElementsByZOrder(sourceParent, allSourceElements, matchResult.FindMatchedTarget);
                    IDictionary<ElementWrapper, int> targetOrderedElements =
                        SortMatchedElementsByZOrder(
                            new KeyValuePair<ElementWrapper, IEnumerable<ElementZOrderCompareInformation>>(matchedTarget,
                                matchedTargetZOrders), allTargetElements, matchResult.FindMatchedSource);
                    // The dictionaries' key sequences are passed as the two sequences, so the LCS
                    // works on the ranked children in their insertion order.
                    IList<Tuple<ElementWrapper, ElementWrapper>> orderStabilizedElements = GetOrderStabilizedElements(
                        sourceOrderedElements.Keys, targetOrderedElements.Keys, matchResult);

                    // With no anchors there is no reference point for deciding a move, so nothing
                    // is reported for this parent.
                    if (orderStabilizedElements.Count == 0)
                    {
                        continue;
                    }

                    foreach (var matchedSource in sourceOrderedElements)
                    {
                        // Children in the stable pairs kept their relative order and are never
                        // reported. Only children outside that set are examined.
                        if (orderStabilizedElements.All(item => item.Item1 != matchedSource.Key))
                        {
                            ElementWrapper matchedTargetElementWrapper = matchResult.FindMatchedTarget(matchedSource.Key);
                            if (matchedTargetElementWrapper != null)
                            {
                                zOrderChangedWireables.Add(CreateZOrderInfomation(matchedSource.Key,
                                    matchedTargetElementWrapper, orderStabilizedElements,
                                    sourceOrderedElements, targetOrderedElements));
                            }
                        }
                    }
                }
            }

            return zOrderChangedWireables;
        }

        /// <summary>
        /// Compares the element's rank with each anchor's rank on both sides. The XOR is true when
        /// the element lies after the anchor on one side and not after it on the other, meaning it
        /// crossed that anchor.
        /// </summary>
        private static Tuple<ZOrderInfo, ZOrderInfo> CreateZOrderInfomation(ElementWrapper sourceElement, ElementWrapper targetElement,
            IEnumerable<Tuple<ElementWrapper, ElementWrapper>> stabilizedElements, IDictionary<ElementWrapper, int> orderedSource, IDictionary<ElementWrapper, int> orderedTarget)
        {
            // The indexer throws KeyNotFoundException if either element was not ranked by
            // SortMatchedElementsByZOrder.
            int sourceElementIndex = orderedSource[sourceElement];
            int targetElementindex = orderedTarget[targetElement];

            foreach (Tuple<ElementWrapper, ElementWrapper> stabilizedElement in stabilizedElements)
            {
                int sourceStableIndex = orderedSource[stabilizedElement.Item1];
                int targetStableIndex = orderedTarget[stabilizedElement.Item2];
                int sourceElementRelationWithStableElement = sourceElementIndex - sourceStableIndex;
                int targetElementRelationWithStableElement = targetElementindex - targetStableIndex;
                if ((sourceElementRelationWithStableElement > 0) ^
                    (targetElementRelationWithStableElement > 0))
                {
                    // Returns the signed offsets from the first anchor found to be crossed. For
                    // example, a source rank of 2 with an anchor at 0 gives +2, and a target rank
                    // of 1 with that anchor at 3 gives -2.
                    return new Tuple<ZOrderInfo, ZOrderInfo>(
                        new ZOrderInfo(sourceElement, sourceElementRelationWithStableElement),
                        new ZOrderInfo(targetElement, targetElementRelationWithStableElement));
                }
            }

            // No anchor was crossed, so both offsets are 0 and CompareZOrder adds no direction.
            return new Tuple<ZOrderInfo, ZOrderInfo>(new ZOrderInfo(sourceElement, 0), new ZOrderInfo(targetElement, 0));
        }
    }
}
