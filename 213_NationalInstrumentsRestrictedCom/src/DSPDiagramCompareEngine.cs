/*
 * Matches the elements of two DSP diagrams by running a fixed order of matching steps over the
 * source and target content wrappers. All steps share one MatchInfoManager, which collects the
 * matches. The first steps depend on whether this is an incremental edit: identifier matching if
 * so, otherwise wire terminal hotspot and property matching. Flooding-score matching is added only
 * when little has matched and the diagrams are small. Wireable traversal, width-first,
 * neighbor-type, position and path steps follow, and some of them run again if new matches
 * appeared. Wire matching runs last.
 */
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Comparison.Matching;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace NationalInstruments.Restricted.Comparison.MrdCompare
{
    internal class DspDiagramCompareEngine : DiagramCompareEngine
    {
        /// <summary>
        /// Only the diagram item maps of each content information are passed to the base engine, so
        /// icon and connector pane items are not matched here.
        /// </summary>
        public DspDiagramCompareEngine(DspFullContentInformation source, DspFullContentInformation target) : base(source.DspDiagramItems, target.DspDiagramItems)
        {
        }

        public override IMatchResultSet Match(IMatchResultSet definitionMatchSet)
        {
            IDictionary<Content, ContentWrapper> contentWrappersSource = ContentWrappersSource;
            IDictionary<Content, ContentWrapper> contentWrappersTarget = ContentWrappersTarget;
            // Every content key starts at false. The same two dictionaries are passed to four
            // wireable steps, so anything one step records in them is seen by the others.
            Dictionary<Content, bool> sourceContent = contentWrappersSource.ToDictionary(content => content.Key, content => false);
            Dictionary<Content, bool> targetContent = contentWrappersTarget.ToDictionary(content => content.Key, content => false);
            MatchInfoManager matchInfo = new MatchInfoManager(contentWrappersSource, contentWrappersTarget);
            MatchWireablesByTraverseUpAndDownStep wireableTraverseUpAndDownStep = new MatchWireablesByTraverseUpAndDownStep(contentWrappersSource, contentWrappersTarget, matchInfo, sourceContent, targetContent);
            MatchWireablesByNeighborTypeStep wireableNeighborTypeStep = new MatchWireablesByNeighborTypeStep(contentWrappersSource, contentWrappersTarget, matchInfo, sourceContent, targetContent);
            MatchWiresByConnectedMatchesStep wiresByConnectedMatchesStep = new MatchWiresByConnectedMatchesStep(contentWrappersSource, contentWrappersTarget, matchInfo);
            MatchWiresByConnectedTypeStep wiresByConnectedTypeStep = new MatchWiresByConnectedTypeStep(contentWrappersSource, contentWrappersTarget, matchInfo);
            // Position matching gets filtered copies that drop unplaced items and wrappers with no
            // owner, so those are never matched by position.
            MatchByPositionStep byPositionStep = new MatchByPositionStep(ExcludeUnplaceItems(contentWrappersSource), ExcludeUnplaceItems(contentWrappersTarget), matchInfo);
            MatchWireablesByMatchingPathsWithoutStartingPointsStep matchWireablesByMatchingPathsWithoutStartingPoints = new MatchWireablesByMatchingPathsWithoutStartingPointsStep(contentWrappersSource, contentWrappersTarget, matchInfo, new Collection<AdjustMatchResult>(), sourceContent, targetContent);

            //Found out matching
            if (IsIncrementalEdit())
            {
                // For an incremental edit, matching by identifier replaces the hotspot and
                // property steps in the other branch.
                new MatchByIdentifierStep(contentWrappersSource, contentWrappersTarget, matchInfo).DoMatchStep(true);
            }
            else
            {
                new MatchWireablesByWireTerminalHotspotStep(contentWrappersSource, contentWrappersTarget, matchInfo).DoMatchStep(false);
                new MatchByPropertiesStep(contentWrappersSource, contentWrappersTarget, matchInfo).DoMatchStep(false);
            }
            // Flooding runs only when no non-root element has matched yet and the pair count is
            // under 50000. For example, 200 source by 200 target items gives 40000, so it runs;
            // 200 by 300 gives 60000, so it is skipped.
            if (!matchInfo.MatchResult.IsAnyNoneRootElementMatched() && contentWrappersSource.Count() * contentWrappersTarget.Count() < 50000)
            {
                new MatchByFloodingScoreStep(contentWrappersSource, contentWrappersTarget, matchInfo).DoMatchStep(true);
            }
            wireableTraverseUpAndDownStep.DoMatchStep(false);
            // This step is built after the traversal step has run because it takes that step's
            // MatchesWithTooManyPaths.
            MatchWireablesWithinPathByWidthFirstStep matchWireablesByWidthFirstStep = new MatchWireablesWithinPathByWidthFirstStep(contentWrappersSource, contentWrappersTarget, matchInfo, new Collection<AdjustMatchResult>(), wireableTraverseUpAndDownStep.MatchesWithTooManyPaths, sourceContent, targetContent);
            matchWireablesByWidthFirstStep.DoMatchStep(true);
            wireableNeighborTypeStep.DoMatchStep(false);
            byPositionStep.DoMatchStep(true);
            matchWireablesByMatchingPathsWithoutStartingPoints.DoMatchStep(true);

            //Find new match for start node
            if (matchInfo.IsNewMatchedFound)
            {
                // When the earlier steps found new matches, the width-first, neighbor-type and
                // position steps run again so they can build on them.
                matchWireablesByWidthFirstStep.DoMatchStep(true);
                wireableNeighborTypeStep.DoMatchStep(false);
                byPositionStep.DoMatchStep(true);
            }

            // Wires are matched only after all wireable matching has finished.
            wiresByConnectedMatchesStep.DoMatchStep(true);
            wiresByConnectedTypeStep.DoMatchStep(true);
            return matchInfo.MatchResult;
        }

        private static IDictionary<Content, ContentWrapper> ExcludeUnplaceItems(IDictionary<Content, ContentWrapper> contentWrappers)
        {
            // Builds a new dictionary rather than changing the input, keeping only entries whose
            // owner exists and is not a DiagramUnplacedItems element.
            return contentWrappers.Where(content => content.Value.Owner != null && !(content.Value.Owner.Element is DiagramUnplacedItems)).ToDictionary(content => content.Key, content => content.Value);
        }
    }
}
