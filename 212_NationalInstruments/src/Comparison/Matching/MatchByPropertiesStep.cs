namespace NationalInstruments.Comparison.Matching
{
    #region Using Directives...
    using NationalInstruments.Comparison;
    using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
    using NationalInstruments.Restricted;
    using NationalInstruments.Restricted.Comparison.Matching;
    using NationalInstruments.SourceModel;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    #endregion

    /// <summary>
    /// Match elements by their property.If they have exactly same properties, they are matched.
    /// </summary>
    public class MatchByPropertiesStep : GenericMatchStep
    {
        /// <summary>
        /// Ten times the score that MatchByPositionStep gives for nearest position.
        /// </summary>
        private const int SamePropertyScore = 1000;
        private const int MaxNumOfSameTypeNodesToDealWith = 20;

        #region Match steps

        /// <summary>
        /// Initializes a new instance of the <see cref="MatchByPropertiesStep"/> class.
        /// </summary>
        /// <param name="contentWrappersSource">The content wrappers source.</param>
        /// <param name="contentWrappersTarget">The content wrappers target.</param>
        /// <param name="matchInfoManager">The match info manager.</param>
        public MatchByPropertiesStep(IDictionary<Content, ContentWrapper> contentWrappersSource, IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager)
            : base(contentWrappersSource, contentWrappersTarget, matchInfoManager)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MatchByPropertiesStep"/> class.
        /// </summary>
        /// <param name="contentWrappersSource">The content wrappers source.</param>
        /// <param name="contentWrappersTarget">The content wrappers target.</param>
        /// <param name="matchInfoManager">The match info manager.</param>
        /// <param name="adjustMatchResult">The adjust match result.</param>
        public MatchByPropertiesStep(IDictionary<Content, ContentWrapper> contentWrappersSource, IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager, IEnumerable<AdjustMatchResult> adjustMatchResult)
            : base(contentWrappersSource, contentWrappersTarget, matchInfoManager, adjustMatchResult)
        {
        }

        /// <summary>
        /// Start to match the elements.
        /// </summary>
        public override void MatchStep()
        {
            // Differences only in position or owner do not prevent two elements from being regarded as having the same properties.
            var commomDescriptions = new[] { ContentWrapper.PositionPropertySymbol, ElementWrapper.OwnerPropertySymbol };

            // The contentWrapper of type BoarderNodeWrapper will be compared in other steps,we don't want to compare them here such as StructPremitive.
            var possibleMatchContentSource = new List<ContentWrapper>(ContentWrappersSource.Values.Where(contentWrapper => !(contentWrapper is BorderNodeWrapper) && MatchInfoManager.MatchResult.FindMatchedTarget(contentWrapper) == null));
            var possibleMatchContentTarget = new List<ContentWrapper>(ContentWrappersTarget.Values.Where(contentWrapper => !(contentWrapper is BorderNodeWrapper) && MatchInfoManager.MatchResult.FindMatchedSource(contentWrapper) == null));
            var classifiedSourceDictionary = GenericMatchStepUtility.ClassifyContentWrappersBySpecificKind(possibleMatchContentSource);
            var classifiedTargetDictionary = GenericMatchStepUtility.ClassifyContentWrappersBySpecificKind(possibleMatchContentTarget);
            foreach (var sourceSpecificKindPair in classifiedSourceDictionary)
            {
                // Marks source elements found equal to an earlier source of the same kind; those
                // are never matched here.
                var foundEqualContentsInSpecificKind = new bool[sourceSpecificKindPair.Value.Count];
                IList<ContentWrapper> wrappersOfSameTypeTarget;
                classifiedTargetDictionary.TryGetValue(sourceSpecificKindPair.Key, out wrappersOfSameTypeTarget);
                // A kind is tried only when its source count times the number of target kinds is
                // at most 20*20 = 400. E.g. 25 source elements with 17 target kinds gives 425, and
                // the kind is skipped. Wire kinds, judged by the first element, and kinds missing
                // from the target are also skipped.
                if (sourceSpecificKindPair.Value.Count * classifiedTargetDictionary.Count <= MaxNumOfSameTypeNodesToDealWith * MaxNumOfSameTypeNodesToDealWith &&
                    !(sourceSpecificKindPair.Value.First() is WireWrapper) && wrappersOfSameTypeTarget != null)
                {
                    var wrappersOfSameTypeSource = sourceSpecificKindPair.Value;

                    for (var i = 0; i < wrappersOfSameTypeSource.Count; i++)
                    {
                        var sourceContent = wrappersOfSameTypeSource.ElementAt(i);
                        if (GenericMatchStepUtility.ShouldSkipElementInGreedySteps(sourceContent) || foundEqualContentsInSpecificKind[i])
                        {
                            continue;
                        }
                        var hasSameProperitiesInSourceSpecificKind = false;
                        // Only later elements are compared, since earlier ones have already
                        // flagged any equal partner.
                        for (var j = i + 1; j < wrappersOfSameTypeSource.Count; j++)
                        {
                            var sourceContentCompareWith = wrappersOfSameTypeSource.ElementAt(j);
                            // Only elements of the same runtime element type are compared.
                            if (sourceContent.Element.GetType() != sourceContentCompareWith.Element.GetType() ||
                                GenericMatchStepUtility.ShouldSkipElementInGreedySteps(sourceContentCompareWith) || foundEqualContentsInSpecificKind[j])
                            {
                                continue;
                            }

                            var comparingResult = sourceContent.Compare(sourceContentCompareWith, null);
                            // Counted as equal when there are no differences, or only differences
                            // in position or owner.
                            if (comparingResult.DifferenceCount == 0 || CompareResultModified.OnlyContainsPositionOrOwnerChange(comparingResult))
                            {
                                hasSameProperitiesInSourceSpecificKind = true;
                                foundEqualContentsInSpecificKind[j] = true;
                            }
                        }

                        // A source with an equal twin is ambiguous, so neither it nor the twin is
                        // matched by properties.
                        if (hasSameProperitiesInSourceSpecificKind)
                        {
                            continue;
                        }

                        ContentWrapper theOnlyPossibleMatchContent = null;
                        // Exactly one equal target must exist. A second one clears the pick and
                        // stops the search.
                        foreach (var target in wrappersOfSameTypeTarget)
                        {
                            if (sourceContent.Element.GetType() != target.Element.GetType())
                            {
                                continue;
                            }

                            var comparingResultWithTarget = sourceContent.Compare(target, null);
                            // Targets that differ only in position or owner still count as equal.
                            if (comparingResultWithTarget.DifferenceCount != 0 && !CompareResultModified.OnlyContainsPositionOrOwnerChange(comparingResultWithTarget))
                            {
                                continue;
                            }

                            if (theOnlyPossibleMatchContent == null)
                            {
                                // first match
                                theOnlyPossibleMatchContent = target;
                                continue;
                            }

                            // second match, break out and try to match something else.
                            theOnlyPossibleMatchContent = null;
                            break;
                        }

                        if (theOnlyPossibleMatchContent != null)
                        {
                            // The target stays in the list, so it can still be compared with later
                            // sources.
                            MatchInfoManager.UpdateMatchScoreList(sourceContent, theOnlyPossibleMatchContent, SamePropertyScore);
                        }

                    }
                }
            }
        }

        #endregion
    }
}
