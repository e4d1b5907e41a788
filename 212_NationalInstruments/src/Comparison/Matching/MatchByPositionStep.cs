namespace NationalInstruments.Comparison.Matching
{
    #region Using Directives...
    using NationalInstruments.Comparison;
    using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
    using NationalInstruments.Core;
    using NationalInstruments.Restricted;
    using NationalInstruments.Restricted.Comparison.Matching;
    using NationalInstruments.SourceModel;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    #endregion

    /// <summary>
    /// Match based on relative position, the closer two content are located, the better they match with each other.
    /// </summary>
    public class MatchByPositionStep : GenericMatchStep
    {
        /// <summary>
        /// One tenth of the score that MatchByPropertiesStep gives for identical properties.
        /// </summary>
        private const int NearestContentMatchScore = 100;

        #region Match Steps

        /// <summary>
        /// Initializes a new instance of the <see cref="MatchByPositionStep"/> class.
        /// </summary>
        /// <param name="contentWrappersSource">The content wrappers source.</param>
        /// <param name="contentWrappersTarget">The content wrappers target.</param>
        /// <param name="matchInfoManager">The match info manager.</param>
        public MatchByPositionStep(IDictionary<Content, ContentWrapper> contentWrappersSource, IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager)
            :base(contentWrappersSource, contentWrappersTarget, matchInfoManager)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MatchByPositionStep"/> class.
        /// </summary>
        /// <param name="contentWrappersSource">The content wrappers source.</param>
        /// <param name="contentWrappersTarget">The content wrappers target.</param>
        /// <param name="matchInfoManager">The match info manager.</param>
        /// <param name="adjustMatchResult">The adjust match result.</param>
        public MatchByPositionStep(IDictionary<Content, ContentWrapper> contentWrappersSource, IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager, IEnumerable<AdjustMatchResult> adjustMatchResult)
            : base(contentWrappersSource, contentWrappersTarget, matchInfoManager, adjustMatchResult)
        {
        }

        /// <summary>
        /// Start to match the elements.
        /// </summary>
        public override void MatchStep()
        {
            //1.Get the content (not a node wrapper or a wire wrapper or a wire wrapper's children or a tunnel wrapper of an output tunnel)
            // which have no dependency neighbors both in source and target.
            var possibleMatchContentSource = ContentWrappersSource
                .Values
                .Select(contentWrapper => new { contentWrapper, wireable = contentWrapper as WireableWrapper })
                .Where(a => this.MatchInfoManager.MatchResult.FindMatchedTarget(a.contentWrapper) == null && !(a.contentWrapper is WireWrapper) && !a.contentWrapper.IsFollower &&
                    (a.wireable == null || a.wireable.NeighborWireableInfoList.IsEmpty()) && !GenericMatchStepUtility.ShouldSkipElementInGreedySteps(a.contentWrapper))
                .Select(a => a.contentWrapper);
            var possibleMatchContentTarget = ContentWrappersTarget
                .Values
                .Select(contentWrapper => new { contentWrapper, wireable = contentWrapper as WireableWrapper })
                .Where(a => this.MatchInfoManager.MatchResult.FindMatchedSource(a.contentWrapper) == null && !(a.contentWrapper is WireWrapper) && !a.contentWrapper.IsFollower &&
                    (a.wireable == null || a.wireable.NeighborWireableInfoList.IsEmpty()) && !GenericMatchStepUtility.ShouldSkipElementInGreedySteps(a.contentWrapper))
                .Select(a => a.contentWrapper);

            //Classify all the possible match content Source and Target
            var classifiedSourceDictionary = GenericMatchStepUtility.ClassifyContentWrappersByMatchKeyAndOwner(possibleMatchContentSource);
            var classifiedTargetDictionary = GenericMatchStepUtility.ClassifyContentWrappersByMatchKeyAndOwner(possibleMatchContentTarget);
            // Target groups whose owner is already matched are re-keyed with the matched source
            // owner. A source group's key then finds the target group under the counterpart owner.
            var matchedList = new Dictionary<OwnerAndKind, IList<ContentWrapper>>();
            // Groups whose owner has no match are pooled by kind alone, across all such owners,
            // and relative positions are compared within the whole pool.
            var containsEmptyOwnerClassificationsSource = new Dictionary<string, IList<ContentWrapper>>();
            var containsEmptyOwnerClassificationsTarget = new Dictionary<string, IList<ContentWrapper>>();

            foreach (var kvp in classifiedTargetDictionary)
            {
                var newOwner = MatchInfoManager.MatchResult.FindMatchedSource(kvp.Key.Owner as ContentWrapper);

                if (newOwner != null)
                {
                    matchedList.Add(new OwnerAndKind(kvp.Key.SpecificKind, newOwner), kvp.Value);
                }
                else
                {
                    // although the specific matchKey maybe same,but the owner are totally different, so we can not compare position.
                    // we can only just group the contentWrapper in a same group when we compare position
                    InsertOrAddToElementClassifications(containsEmptyOwnerClassificationsTarget, kvp.Key.SpecificKind, kvp.Value);
                }
            }

            foreach (var kvp in classifiedSourceDictionary)
            {
                if (MatchInfoManager.MatchResult.FindMatchedTarget(kvp.Key.Owner as ContentWrapper) == null)
                {
                    InsertOrAddToElementClassifications(containsEmptyOwnerClassificationsSource, kvp.Key.SpecificKind, kvp.Value);
                }
            }

            //Match by position
            MatchByPositionHelper(classifiedSourceDictionary, matchedList, MatchInfoManager);
            // Owner-matched groups are paired first. Then the pooled groups of unmatched owners
            // are paired kind by kind.
            MatchByPositionHelper(containsEmptyOwnerClassificationsSource, containsEmptyOwnerClassificationsTarget, MatchInfoManager);
        }

        /// <summary>
        /// Matches the by position helper.
        /// </summary>
        /// <typeparam name="T"> A kind of IEquatable.For Eg. string, OwnerAndKind All of which Implement there interface of IEquatable</typeparam>
        /// <param name="contentWrappersOfTypeSource">The content wrappers of type source.</param>
        /// <param name="contentWrappersOfTypeTarget">The content wrappers of type target.</param>
        /// <param name="matchInfoManager">The match info manager.</param>
        public static void MatchByPositionHelper<T>(
            IDictionary<T, IList<ContentWrapper>> contentWrappersOfTypeSource,
            IDictionary<T, IList<ContentWrapper>> contentWrappersOfTypeTarget,
            IMatchInfoManager matchInfoManager)
        {
            // Kinds with no target group are skipped, and their source elements stay unmatched
            // here.
            foreach (var sourceSpecificKind in contentWrappersOfTypeSource)
            {
                IList<ContentWrapper> targetSpecificKind;
                contentWrappersOfTypeTarget.TryGetValue(sourceSpecificKind.Key, out targetSpecificKind);

                if (targetSpecificKind != null)
                {
                    // Each side is measured from the top-left of its own union, so a whole group
                    // moved by one offset still lines up. E.g. a source at (110,50) in a union
                    // starting at (100,40) and a target at (210,90) in a union starting at
                    // (200,80) both become (10,10).
                    var sourceUnionBounds = CreateUninonBounds(sourceSpecificKind.Value);
                    var targetUnionBounds = CreateUninonBounds(targetSpecificKind);

                    // convert the AbsoluteBounds in file content coordinates to be bounds relative to the union bounds
                    var sourceDictionary = ConvertToRelativeBounds(sourceSpecificKind.Value, sourceUnionBounds);
                    var targetDictionary = ConvertToRelativeBounds(targetSpecificKind, targetUnionBounds);

                    // match each child in source with its nearest position in target
                    foreach (var sourceItem in sourceDictionary)
                    {
                        // Greedy pairing: each source, in list order, takes the nearest target
                        // still left. An earlier source can therefore take the target that a later
                        // source is closer to.
                        var minDistance = float.MaxValue;
                        var nearestValuePair = new KeyValuePair<ContentWrapper, SMRect>(null, SMRect.EmptySMRect);
                        foreach (var targetItem in targetDictionary)
                        {
                            // Identical absolute bounds win at once, even when the relative
                            // distance to another target is smaller.
                            if (sourceItem.Key.AbsoluteBounds == targetItem.Key.AbsoluteBounds)
                            {
                                nearestValuePair = targetItem;
                                break;
                            }
                            var sourceBounds = sourceItem.Value;
                            var sourceCenter = sourceBounds.Center;
                            // Squared distance keeps the same ordering as true distance without a
                            // square root.
                            var distance = sourceCenter.SquaredDistanceToOtherPoint(targetItem.Value.Center);
                            if (distance.Equals(0f))
                            {
                                nearestValuePair = targetItem;
                                break;
                            }

                            // Only a strictly smaller distance replaces the current pick, so on
                            // ties the earlier target is kept.
                            if (!(minDistance > distance))
                            {
                                continue;
                            }

                            minDistance = distance;
                            nearestValuePair = targetItem;
                        }

                        // Key stays null when every target of this kind has already been taken,
                        // and the remaining sources get no score.
                        if (nearestValuePair.Key == null)
                        {
                            continue;
                        }

                        // regarding this 2 elements as one pair matched
                        matchInfoManager.UpdateMatchScoreList(sourceItem.Key, nearestValuePair.Key, NearestContentMatchScore);
                        // Each target is paired at most once per kind.
                        targetDictionary.Remove(nearestValuePair);
                    }
                }
            }
        }

        /// <summary>
        /// Empty input yields EmptySMRect. Otherwise the result starts from the first element's
        /// AbsoluteBounds and Unions in the rest.
        /// </summary>
        private static SMRect CreateUninonBounds(IEnumerable<ContentWrapper> contents)
        {
            var enumerator = contents.GetEnumerator();
            if (!enumerator.MoveNext())
            {
                return SMRect.EmptySMRect;
            }
            var uninonBounds = enumerator.Current.AbsoluteBounds;
            while (enumerator.MoveNext())
            {
                uninonBounds.Union(enumerator.Current.AbsoluteBounds);
            }
            return uninonBounds;
        }

        /// <summary>
        /// Only Left and Top are shifted and width and height are kept, so each Center moves by the
        /// same offset as the corner.
        /// </summary>
        private static IList<KeyValuePair<ContentWrapper, SMRect>> ConvertToRelativeBounds(ICollection<ContentWrapper> contents, SMRect referenceBounds)
        {
            var dictionary = new List<KeyValuePair<ContentWrapper, SMRect>>(contents.Count);
            dictionary.AddRange(contents.Select(content =>
                new KeyValuePair<ContentWrapper, SMRect>(content,
                new SMRect(content.AbsoluteBounds.Left - referenceBounds.Left, content.AbsoluteBounds.Top - referenceBounds.Top, content.AbsoluteBounds.Width, content.AbsoluteBounds.Height))));
            return dictionary;
        }

        /// <summary>
        /// The first list stored for a kind is extended in place with later lists, so that list
        /// instance grows.
        /// </summary>
        private static void InsertOrAddToElementClassifications(Dictionary<string, IList<ContentWrapper>> classifiedElements, string specificKind, IList<ContentWrapper> contents)
        {
            IList<ContentWrapper> existingWrappers;
            classifiedElements.TryGetValue(specificKind, out existingWrappers);
            if (existingWrappers == null)
            {
                classifiedElements.Add(specificKind, contents);
            }
            else
            {
                existingWrappers.AddRange(contents);
            }
        }
        #endregion
    }
}
