/*
 * Pairs up the contents of a source and a target block diagram by running a fixed sequence of
 * match steps. Every step gets the same two content dictionaries and one shared MatchInfoManager,
 * so each step sees the matches made by the steps before it. The path-based steps also share two
 * traversed-flag dictionaries, which carry over between passes. Each step is handed callbacks that
 * prune matches: one clears data accessor matches that bind one data item to several data items on
 * the other side. Another clears pairs where only one side belongs to a restricted type group.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.Comparison.Matching;
using NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers;

namespace NationalInstruments.Restricted.Comparison.VICompare
{
    /// <summary>
    /// Matches the items of two sets of block diagram contents together.
    /// </summary>
    public class BlockDiagramMatcher
    {
        /// <summary>
        /// Compared against the product of the source and target counts, not a single count. For
        /// example, 20 source by 20 target contents gives 400, which meets the threshold, so an
        /// incremental edit is matched by identifier.
        /// </summary>
        private static readonly int MinNumberOfContentsToUseMatchByIdentifier = 400;

        /// <summary>
        /// Default adjust callbacks given to most steps. The traverse up/down step gets its own
        /// list, which also adds the type-restriction check.
        /// </summary>
        private IEnumerable<AdjustMatchResult> _adjustMatchResults =
            new Collection<AdjustMatchResult>
                { RemoveDataAccessorMatchConflicts };

        /// <summary>
        /// Shared result returned by FindDataAccessorsConflicts when a group has no conflict.
        /// Because it is one shared instance, callers only read or union it and never add to it.
        /// </summary>
        private static Tuple<ICollection<DataItemWrapper>, ICollection<DataItemWrapper>> _emptyDataItemsTuple =
            new Tuple<ICollection<DataItemWrapper>, ICollection<DataItemWrapper>>(
                new Collection<DataItemWrapper>(), new Collection<DataItemWrapper>());

        /// <summary>
        /// Each inner collection is one restriction group. A matched pair where exactly one side
        /// derives from a type in the group is unmatched. The only group here holds DataAccessor
        /// and Literal.
        /// </summary>
        private static readonly IEnumerable<IEnumerable<Type>> _matchTypeRestrictions =
            new Collection<IEnumerable<Type>>
            {
                new Collection<Type> { typeof(DataAccessor), typeof(Literal) }
            };

        /// <summary>
        /// Match two set of content wrappers from source and target.
        /// </summary>
        /// <param name="contentWrappersSource">Items in source.</param>
        /// <param name="contentWrappersTarget">Items in target.</param>
        /// <param name="isIncrementalEdit">Whether it should use incremental edit matching algorithm.</param>
        /// <returns>Result set of matched items between source and target.</returns>
        public IMatchResultSet Match(IDictionary<Content, ContentWrapper> contentWrappersSource,
            IDictionary<Content, ContentWrapper> contentWrappersTarget, bool isIncrementalEdit)
        {
            // Every content starts as not traversed. These maps are passed into the path-based
            // steps and into both MatchSteps passes, so their flags persist across them.
            var traversedSource = contentWrappersSource.ToDictionary(content => content.Key, content => false);
            var traversedTarget = contentWrappersTarget.ToDictionary(content => content.Key, content => false);

            // Single store of match results shared by every step below. Its MatchResult is what
            // the method finally returns.
            var matchInfoManager = new MatchInfoManager(contentWrappersSource, contentWrappersTarget);
            var matchWireablesByWireTerminalHotspotStep = new MatchWireablesByWireTerminalHotspotStep(
                contentWrappersSource,
                contentWrappersTarget,
                matchInfoManager,
                _adjustMatchResults);
            var matchByPropertiesStep = new MatchByPropertiesStep(
                contentWrappersSource,
                contentWrappersTarget,
                matchInfoManager,
                _adjustMatchResults);
            var matchDataAccessorByNameStep = new MatchDataAccessorByNameStep(
                contentWrappersSource,
                contentWrappersTarget,
                matchInfoManager,
                _adjustMatchResults);
            var matchByFloodingScoreStep = new MatchByFloodingScoreStep(
                contentWrappersSource,
                contentWrappersTarget,
                matchInfoManager,
                _adjustMatchResults);
            var matchWiresByConnectedMatchesStep = new MatchWiresByConnectedMatchesStep(
                contentWrappersSource,
                contentWrappersTarget,
                matchInfoManager,
                _adjustMatchResults);
            var matchWireablesByMatchingPathsWithoutStartingPointsStep =
                new MatchWireablesByMatchingPathsWithoutStartingPointsStep(
                    contentWrappersSource, contentWrappersTarget,
                    matchInfoManager, _adjustMatchResults, traversedSource, traversedTarget);

            // Example: 15 source by 30 target contents gives 450, which is at least 400. An
            // incremental edit of that size then uses the identifier step instead of the hotspot
            // and property steps.
            if (isIncrementalEdit &&
                contentWrappersSource.Count * contentWrappersTarget.Count >=
                MinNumberOfContentsToUseMatchByIdentifier)
            {
                new MatchByIdentifierStep(
                    contentWrappersSource,
                    contentWrappersTarget,
                    matchInfoManager,
                    _adjustMatchResults).DoMatchStep(true);
            }
            else
            {
                matchWireablesByWireTerminalHotspotStep.DoMatchStep(false);
                matchByPropertiesStep.DoMatchStep(false);
            }

            // Runs on both branches above.
            matchDataAccessorByNameStep.DoMatchStep(false);
            var byFloodingScoreStepAlreadyApplied = false;
            var matchWireablesByMatchingPathStepAlreadyApplied = false;
            // If nothing but the root has been matched yet and the size product is below 50000,
            // the flooding score step runs early. For example, 200 by 200 gives 40000 and
            // qualifies, while 300 by 200 gives 60000 and waits until after MatchSteps.
            if (!matchInfoManager.MatchResult.IsAnyNoneRootElementMatched() &&
                contentWrappersSource.Count * contentWrappersTarget.Count < 50000)
            {
                matchByFloodingScoreStep.DoMatchStep(true);
                byFloodingScoreStepAlreadyApplied = true;
            }

            // Checked again after the flooding step, so the path search without starting points
            // runs early only while no non-root element is matched.
            if (!matchInfoManager.MatchResult.IsAnyNoneRootElementMatched())
            {
                matchWireablesByMatchingPathsWithoutStartingPointsStep.DoMatchStep(false);
                matchWireablesByMatchingPathStepAlreadyApplied = true;
            }

            // Main refinement pass, which builds on whatever matches exist at this point.
            MatchSteps(contentWrappersSource, contentWrappersTarget, isIncrementalEdit, matchInfoManager, traversedSource, traversedTarget);

            // With the flag, the flooding score step runs exactly once on every path: either early
            // above or here.
            if (!byFloodingScoreStepAlreadyApplied)
            {
                matchByFloodingScoreStep.DoMatchStep(true);
            }

            // When the path step runs only now and it finds new matches, MatchSteps is repeated so
            // the other steps can extend from them. When it ran early, no second pass is made.
            if (!matchWireablesByMatchingPathStepAlreadyApplied)
            {
                matchWireablesByMatchingPathsWithoutStartingPointsStep.DoMatchStep(false);
                if (matchInfoManager.IsNewMatchedFound)
                {
                    MatchSteps(contentWrappersSource, contentWrappersTarget, isIncrementalEdit, matchInfoManager,
                        traversedSource, traversedTarget);
                }
            }

            // Runs last, after all other steps have settled their matches.
            matchWiresByConnectedMatchesStep.DoMatchStep(true);

            return matchInfoManager.MatchResult;
        }

        /// <summary>
        /// Builds fresh step objects on every call and runs them in a fixed order. Each repeated
        /// call of a step works from the matches its earlier calls and the other steps have added.
        /// Only the traversed maps and the match manager outlive the call.
        /// </summary>
        public void MatchSteps(IDictionary<Content, ContentWrapper> contentWrappersSource,
            IDictionary<Content, ContentWrapper> contentWrappersTarget, bool isIncrementalEdit, MatchInfoManager matchInfoManager,
            IDictionary<Content, bool> traversedSource, IDictionary<Content, bool> traversedTarget)
        {
            var matchStructureBySubitemsStep = new MatchStructureBySubitemsStep(
                contentWrappersSource,
                contentWrappersTarget,
                matchInfoManager,
                _adjustMatchResults);
            var matchStructureBuiltInAndCaseStructuresBySubitems = new MatchStructureBuiltInAndNestedDiagramStep(
                contentWrappersSource,
                contentWrappersTarget,
                matchInfoManager,
                _adjustMatchResults);
            var matchWireablesByNeighborTypeStep = new MatchWireablesByNeighborTypeStep(
                contentWrappersSource,
                contentWrappersTarget,
                matchInfoManager,
                _adjustMatchResults, traversedSource, traversedTarget);
            // Unlike the other steps, this one is also given the type-restriction callback.
            var matchWireablesByTraverseUpAndDownStep = new MatchWireablesByTraverseUpAndDownStep(
                contentWrappersSource,
                contentWrappersTarget,
                matchInfoManager,
                new Collection<AdjustMatchResult>
                {
                    RemoveDataAccessorMatchConflicts,
                    RemoveMatchNotSatisfyTypeRestriction
                }, traversedSource, traversedTarget);
            // Items owned by the diagram or front panel unplaced-items wrappers are left out of
            // position matching. The other steps still see them.
            var matchContentsByPositionStep = new MatchByPositionStep(
                ExcludeUnplaceItems(contentWrappersSource),
                ExcludeUnplaceItems(contentWrappersTarget),
                matchInfoManager,
                _adjustMatchResults);
            // MatchesWithTooManyPaths is read from the traverse step here, before that step first
            // runs below.
            var matchWireablesWithinPathByWidthFirstStep =
                new MatchWireablesWithinPathByWidthFirstStep(contentWrappersSource, contentWrappersTarget,
                    matchInfoManager, _adjustMatchResults, matchWireablesByTraverseUpAndDownStep.MatchesWithTooManyPaths, traversedSource, traversedTarget);

            // First run without border nodes. MatchBorderNode is switched on afterwards and stays
            // on for every later run of this step in this call.
            matchWireablesByTraverseUpAndDownStep.DoMatchStep(false);
            // Structures are matched after the wireables and again later, because new wireable
            // matches give the subitem comparison more to work with.
            matchStructureBySubitemsStep.DoMatchStep(false);
            matchStructureBuiltInAndCaseStructuresBySubitems.DoMatchStep(true);
            matchWireablesByTraverseUpAndDownStep.MatchBorderNode = true;
            matchWireablesByTraverseUpAndDownStep.DoMatchStep(false);
            matchWireablesWithinPathByWidthFirstStep.DoMatchStep(true);
            matchStructureBySubitemsStep.DoMatchStep(false);
            matchStructureBuiltInAndCaseStructuresBySubitems.DoMatchStep(true);
            matchWireablesByTraverseUpAndDownStep.DoMatchStep(false);
            matchWireablesByNeighborTypeStep.DoMatchStep(true);
            matchWireablesByTraverseUpAndDownStep.DoMatchStep(false);
            matchContentsByPositionStep.DoMatchStep(false);
            matchStructureBySubitemsStep.DoMatchStep(true);
            matchStructureBuiltInAndCaseStructuresBySubitems.DoMatchStep(true);
        }

        /// <summary>
        /// Each item is mapped to its matched item on the other side, and unmatched items are
        /// dropped. The result may be shorter than the input.
        /// </summary>
        internal static ICollection<ElementWrapper> GetMatchedItems(
            IEnumerable<ContentWrapper> content, IMatchResultSet blockDiagramMatchResultSet)
        {
            // Input order is kept. Items for which FindMatchedItem returns null are skipped.
            Collection<ElementWrapper> matchedResults = new Collection<ElementWrapper>();
            foreach (ElementWrapper matchedItem in content.Select(blockDiagramMatchResultSet.FindMatchedItem)
                .Where(matchedItem => matchedItem != null))
            {
                matchedResults.Add(matchedItem);
            }

            return matchedResults;
        }

        /// <summary>
        /// Groups the data accessors on each side by the data item they bind to. A data item is in
        /// conflict when its accessors' matches bind to more than one data item on the other side.
        /// For example, source item A has accessors a1 and a2, where a1 matches t1 bound to X and
        /// a2 matches t2 bound to Y. Then A is a source conflict, and X and Y are target conflicts.
        /// In each conflicting group, an accessor is unmatched when its partner's DataItemName
        /// differs from its own.
        /// </summary>
        internal static void RemoveDataAccessorMatchConflicts(
            IDictionary<Content, ContentWrapper> contentWrappersSource,
            IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager)
        {
            // The anonymous projection only filters the wrappers down to DataAccessorWrapper
            // instances.
            IDictionary<DataItemWrapper, ICollection<DataAccessorWrapper>> dataAccessorGroupsSource =
                ClassifyDataAccessorByBindedDataItem(contentWrappersSource.Values
                    .Select(contentSource => new { contentSource, dataAccessorWrapper = contentSource as DataAccessorWrapper })
                    .Where(a => a.dataAccessorWrapper != null).Select(a => a.dataAccessorWrapper));
            IDictionary<DataItemWrapper, ICollection<DataAccessorWrapper>> dataAccessorGroupsTarget =
                ClassifyDataAccessorByBindedDataItem(contentWrappersTarget.Values
                    .Select(contentTarget => new { contentTarget, dataAccessorWrapper = contentTarget as DataAccessorWrapper })
                    .Where(a => a.dataAccessorWrapper != null).Select(a => a.dataAccessorWrapper));
            Tuple<IEnumerable<DataItemWrapper>, IEnumerable<DataItemWrapper>> conflictDataItems =
                GetDataItemsOfConflicts(matchInfoManager, dataAccessorGroupsSource, dataAccessorGroupsTarget);

            foreach (DataItemWrapper dataItemSource in conflictDataItems.Item1)
            {
                foreach (DataAccessorWrapper dataAccessorSource in dataAccessorGroupsSource[dataItemSource])
                {
                    DataAccessorWrapper dataAccessorMatchTarget =
                        matchInfoManager.MatchResult.FindMatchedTarget(dataAccessorSource) as DataAccessorWrapper;
                    if ((null != dataAccessorMatchTarget) &&
                        (dataAccessorMatchTarget.SpecificDataAccessor.DataItemName !=
                         dataAccessorSource.SpecificDataAccessor.DataItemName))
                    {
                        // A null partner leaves this source accessor unmatched. Accessors whose
                        // partner has the same DataItemName keep their match.
                        matchInfoManager.MatchResult.UpdateMatchedResult(dataAccessorSource, null);
                    }
                }
            }

            // Mirrors the source loop, looking up partners through FindMatchedSource.
            foreach (DataItemWrapper dataItemTarget in conflictDataItems.Item2)
            {
                foreach (DataAccessorWrapper dataAccessorTarget in dataAccessorGroupsTarget[dataItemTarget])
                {
                    DataAccessorWrapper dataAccessorMatchSource =
                        matchInfoManager.MatchResult.FindMatchedSource(dataAccessorTarget) as DataAccessorWrapper;
                    if ((null != dataAccessorMatchSource) &&
                        (dataAccessorMatchSource.SpecificDataAccessor.DataItemName !=
                         dataAccessorTarget.SpecificDataAccessor.DataItemName))
                    {
                        matchInfoManager.MatchResult.UpdateMatchedResult(null, dataAccessorTarget);
                    }
                }
            }
        }
        
        /// <summary>
        /// For each matched source content, walks the restriction groups in order. When exactly one
        /// side derives from a group type, both sides are updated with a null partner. As soon as
        /// either side falls in a group, the remaining groups are skipped. For example, a
        /// DataAccessor matched to a Literal is kept, but a DataAccessor matched to a type outside
        /// the group is unmatched.
        /// </summary>
        internal static void RemoveMatchNotSatisfyTypeRestriction(
            IDictionary<Content, ContentWrapper> contentWrappersSource,
            IDictionary<Content, ContentWrapper> contentWrappersTarget,
            IMatchInfoManager matchInfoManager)
        {
            foreach (Tuple<ElementWrapper, ElementWrapper> sourcePair in contentWrappersSource.Values
                .Select(contentSource => new { contentSource, matchTarget = matchInfoManager.MatchResult.FindMatchedTarget(contentSource) })
                .Where(a => a.matchTarget != null)
                .Select(a => new Tuple<ElementWrapper, ElementWrapper>(a.contentSource, a.matchTarget)))
            {
                foreach (IEnumerable<Type> matchTypesRestriction in _matchTypeRestrictions)
                {
                    Type sourceType = sourcePair.Item1.Element.GetType();
                    Type targetType = sourcePair.Item2.Element.GetType();
                    bool sourceIsRestricted = FindSutiableRestriction(sourceType, matchTypesRestriction);
                    bool targetIsRestricted = FindSutiableRestriction(targetType, matchTypesRestriction);
                    if (sourceIsRestricted != targetIsRestricted)
                    {
                        matchInfoManager.MatchResult.UpdateMatchedResult(sourcePair.Item1, null);
                        matchInfoManager.MatchResult.UpdateMatchedResult(null, sourcePair.Item2);
                    }

                    if (sourceIsRestricted || targetIsRestricted)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Walks up the base type chain and returns true when any type in it appears in the group.
        /// The walk stops on reaching Element, so Element itself is never tested.
        /// </summary>
        private static bool FindSutiableRestriction(Type type, IEnumerable<Type> matchTypesRestriction)
        {
            while (type != typeof(Element))
            {
                if (matchTypesRestriction.Contains(type))
                {
                    return true;
                }

                type = type.BaseType;
            }

            return false;
        }

        /// <summary>
        /// Source groups yield source keys in Item1 and target data items in Item2. For target
        /// groups the roles are reversed, which is why their unions are swapped. Union drops
        /// duplicates, so a data item is listed once even when several groups report it.
        /// </summary>
        private static Tuple<IEnumerable<DataItemWrapper>, IEnumerable<DataItemWrapper>> GetDataItemsOfConflicts(
            IMatchInfoManager matchInfoManager,
            IDictionary<DataItemWrapper, ICollection<DataAccessorWrapper>> dataAccessorGroupsSource,
            IDictionary<DataItemWrapper, ICollection<DataAccessorWrapper>> dataAccessorGroupsTarget)
        {
            IEnumerable<DataItemWrapper> sourceConflictDataItems = new Collection<DataItemWrapper>();
            IEnumerable<DataItemWrapper> targetConflictDataItems = new Collection<DataItemWrapper>();
            foreach (KeyValuePair<DataItemWrapper, ICollection<DataAccessorWrapper>> dataAccessorGroup in
                dataAccessorGroupsSource)
            {
                Tuple<ICollection<DataItemWrapper>, ICollection<DataItemWrapper>> findResult =
                    FindDataAccessorsConflicts(matchInfoManager, dataAccessorGroup);

                sourceConflictDataItems = sourceConflictDataItems.Union(findResult.Item1);
                targetConflictDataItems = targetConflictDataItems.Union(findResult.Item2);
            }

            foreach (KeyValuePair<DataItemWrapper, ICollection<DataAccessorWrapper>> dataAccessorGroup in
                dataAccessorGroupsTarget)
            {
                Tuple<ICollection<DataItemWrapper>, ICollection<DataItemWrapper>> findResult =
                    FindDataAccessorsConflicts(matchInfoManager, dataAccessorGroup);

                targetConflictDataItems = targetConflictDataItems.Union(findResult.Item1);
                sourceConflictDataItems = sourceConflictDataItems.Union(findResult.Item2);
            }

            return new Tuple<IEnumerable<DataItemWrapper>, IEnumerable<DataItemWrapper>>(
                sourceConflictDataItems, targetConflictDataItems);
        }

        /// <summary>
        /// Maps the group's accessors to their matched partners, then regroups those partners by
        /// their bound data item. More than one resulting group means accessors of one data item
        /// match accessors of different data items.
        /// </summary>
        private static Tuple<ICollection<DataItemWrapper>, ICollection<DataItemWrapper>> FindDataAccessorsConflicts(
            IMatchInfoManager matchInfoManager, KeyValuePair<DataItemWrapper, ICollection<DataAccessorWrapper>> dataAccessorGroup)
        {
            Collection<DataItemWrapper> keyConflictDataItems = new Collection<DataItemWrapper>();
            Collection<DataItemWrapper> valuesConflictDataItems = new Collection<DataItemWrapper>();
            IDictionary<DataItemWrapper, ICollection<DataAccessorWrapper>> dataAccessorGroups =
                ClassifyDataAccessorByBindedDataItem(GetMatchedItems(dataAccessorGroup.Value, matchInfoManager.MatchResult)
                    .Select(matched => new { matched, dataAccessor = matched as DataAccessorWrapper })
                    .Where(a => a.dataAccessor != null)
                    .Select(a => a.dataAccessor));
            // With zero or one partner group there is no conflict, so the shared empty tuple is
            // returned.
            if (dataAccessorGroups.Count > 1)
            {
                // The group's own data item is reported together with every data item its
                // accessors' partners bind to.
                keyConflictDataItems.Add(dataAccessorGroup.Key);
                foreach (KeyValuePair<DataItemWrapper, ICollection<DataAccessorWrapper>> dataAccessorOfMatch in
                    dataAccessorGroups)
                {
                    valuesConflictDataItems.Add(dataAccessorOfMatch.Key);
                }

                return new Tuple<ICollection<DataItemWrapper>, ICollection<DataItemWrapper>>(keyConflictDataItems,
                    valuesConflictDataItems);
            }

            return _emptyDataItemsTuple;
        }

        /// <summary>
        /// Groups accessors by their DataItem, keeping input order within each group. An empty
        /// input gives an empty dictionary.
        /// </summary>
        internal static IDictionary<DataItemWrapper, ICollection<DataAccessorWrapper>>
            ClassifyDataAccessorByBindedDataItem(IEnumerable<DataAccessorWrapper> dataAccessors)
        {
            Dictionary<DataItemWrapper, ICollection<DataAccessorWrapper>> dataAccessorGroup =
                new Dictionary<DataItemWrapper, ICollection<DataAccessorWrapper>>();

            foreach (DataAccessorWrapper dataAccessor in dataAccessors)
            {
                if (dataAccessorGroup.ContainsKey(dataAccessor.DataItem))
                {
                    dataAccessorGroup[dataAccessor.DataItem].Add(dataAccessor);
                }
                else
                {
                    dataAccessorGroup.Add(dataAccessor.DataItem, new Collection<DataAccessorWrapper> { dataAccessor });
                }
            }

            return dataAccessorGroup;
        }

        /// <summary>
        /// Returns a new dictionary, so the caller's dictionary is left unchanged.
        /// </summary>
        private static IDictionary<Content, ContentWrapper> ExcludeUnplaceItems(
            IDictionary<Content, ContentWrapper> contentWrappers)
        {
            return contentWrappers.Where(content =>
                    !(content.Value.Owner is DiagramUnplacedItemsWrapper) &&
                    !(content.Value.Owner is FrontPanelUnplacedItemsWrapper))
                .ToDictionary(content => content.Key, content => content.Value);
        }
    }
}
