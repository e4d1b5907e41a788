using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.Comparison.Matching;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ProjectCompare
{
    /// <summary>
    /// Step for matching the nodes, shared clocks and resources at the root of the system diagram.
    /// </summary>
    internal class MatchStepForRootContentOfSystemDesigner : GenericMatchStep
    {
        /// <summary>
        /// Used in the generated match score list.
        /// This match score is used by the User Input Step to calculate the number of properties that has the same value between source and target Contents.
        /// </summary>
        private const int PropertyExistsAndHasSameValueScore = 1;

        /// <summary>
        /// Used in the generated match score list.
        /// This match score is used by the User Input Step to calculate the number of properties that has the same value between source and target Contents.
        /// </summary>
        private const int SameConnectionScore = 1;

        /// <summary>
        /// Match score used by the User Input step. This corresponds to matching both the source and target content bounds.
        /// </summary>
        private const int ExactBoundsMatchScore = 5;

        /// <summary>
        /// Match score used by the User Input step. This corresponds to matching the best possible target content wrapper candidate to match.
        /// </summary>
        private const int NearestContentMatchScore = 1;

        /// <summary>
        /// Given only when a source has exactly one candidate with its match key. In that case none
        /// of the other scores are added.
        /// </summary>
        private const int OnlyTypeThatMatchesScore = 1000;

        /// <summary>
        /// Initializes a new instance of the <see cref="MatchStepForRootContentOfSystemDesigner"/> class.
        /// </summary>
        /// <param name="contentWrappersSource">Dictionary which contains the Contents of the current Source291 merge definition and their respective wrappers.</param>
        /// <param name="contentWrappersTarget">Dictionary which contains the Contents of the current Source292-Mine merge definition and their respective wrappers.</param>
        /// <param name="matchInfoManager">The manager that stores the matching scores and results.</param>
        public MatchStepForRootContentOfSystemDesigner(
            IDictionary<Content, ContentWrapper> contentWrappersSource,
            IDictionary<Content, ContentWrapper> contentWrappersTarget,
            IMatchInfoManager matchInfoManager) : base(contentWrappersSource, contentWrappersTarget, matchInfoManager)
        {
        }

        /// <inheritdoc />
        public override void MatchStep()
        {
            // Filter the target (unmerged result) to be grouped by root content type (IProcess), into root content wrappers.
            // Note that we're assuming that the target contents has been established, wherein we have calculated
            // the analysis context information (e.g. invariant signature and adjacency map).
            var targetGroupedByRootContent = GenericMatchStepUtility.ClassifyContentWrappersByMatchKey(GetRootSystemModelContentWrappers(
                ContentWrappersTarget.Values));

            // Iterate through all the source content wrappers that has been filtered to a specific content type (IProcess)
            // We still don't know the sorted out and filtered content of the target, which should only contain IProcess
            foreach (var sourceRootContentWrapper in GetRootSystemModelContentWrappers(ContentWrappersSource.Values))
            {
                // Find all target root content wrappers that has the same analysis context StateKey (invariant signature)
                if (!targetGroupedByRootContent.TryGetValue(sourceRootContentWrapper.MatchKey, out var possibleTargetMatches))
                {
                    // A source whose match key has no target group gets no score from this step.
                    continue;
                }

                // A single candidate skips the connection, property and bounds comparisons.
                if (possibleTargetMatches.Count == 1)
                {
                    MatchInfoManager.UpdateMatchScoreList(sourceRootContentWrapper, possibleTargetMatches.First(), OnlyTypeThatMatchesScore);
                    continue;
                }

                // All three passes record scores against the same source and candidate pairs. For
                // example, a candidate with equal upstream and equal downstream counts gets
                // SameConnectionScore twice.
                UpdateMatchScoreForConnections(sourceRootContentWrapper, possibleTargetMatches);
                UpdateMatchScoreForProperties(sourceRootContentWrapper, possibleTargetMatches);
                UpdateMatchScoreForBounds(sourceRootContentWrapper, possibleTargetMatches);
            }
        }

        /// <summary>
        /// Updates the match scores between the source and the target content based on the number of property values they have in common.
        /// </summary>
        /// <param name="source">The source content wrapper.</param>
        /// <param name="possibleTargetMatches">The list of all possible target matches to match the source against.</param>
        private void UpdateMatchScoreForProperties(
            SystemModelContentWrapper source,
            IList<SystemModelContentWrapper> possibleTargetMatches)
        {
            // Materialized once and reused for every candidate.
            var sourceSystemModelPropertyKeyValuePairs = source.SystemModelContent.Values.ToList();
            foreach (var target in possibleTargetMatches)
            {
                var matchScorePropertyEquality = 0;
                foreach (var sourceProp in sourceSystemModelPropertyKeyValuePairs)
                {
                    // A property counts only if the target has the same key and the key's own
                    // comparer finds the values equal. Properties present only on the target never
                    // count, so the score ranges from 0 to the source's property count.
                    if (target.SystemModelContent.TryGetValueUnsafe(sourceProp.Key, out object targetPropValue) &&
                        sourceProp.Key.EqualityComparer.Equals(sourceProp.Value, targetPropValue))
                    {
                        matchScorePropertyEquality++;
                    }
                }

                // Recorded even when it is 0.
                MatchInfoManager.UpdateMatchScoreList(source, target, matchScorePropertyEquality);
            }
        }

        /// <summary>
        /// Updates the match scores between the source and the target content based on the number of ports they have in common.
        /// </summary>
        /// <param name="source">The source content wrapper.</param>
        /// <param name="possibleTargetMatches">The list of all possible target matches to match the source against.</param>
        private void UpdateMatchScoreForConnections(
            SystemModelContentWrapper source,
            IList<SystemModelContentWrapper> possibleTargetMatches)
        {
            // Let's match based on upstream/downstream connectors
            CountNumberOfUpstreamAndDownStreamConnectedPorts(source.SystemModelContent, out var numberOfSourceUpstreamPorts, out var numberOfSourceDownstreamPorts);
            foreach (var target in possibleTargetMatches)
            {
                CountNumberOfUpstreamAndDownStreamConnectedPorts(
                    target.SystemModelContent,
                    out var numberOfTargetUpstreamPorts,
                    out var numberOfTargetDownstreamPorts);

                // Only the counts are compared, not which ports are involved: 3 upstream against 3
                // upstream scores even if the ports differ.
                if (numberOfSourceUpstreamPorts == numberOfTargetUpstreamPorts)
                {
                    MatchInfoManager.UpdateMatchScoreList(source, target, SameConnectionScore);
                }

                // Checked independently of upstream, so a candidate gets 0, 1 or 2 times
                // SameConnectionScore.
                if (numberOfSourceDownstreamPorts == numberOfTargetDownstreamPorts)
                {
                    MatchInfoManager.UpdateMatchScoreList(source, target, SameConnectionScore);
                }
            }
        }

        /// <summary>
        /// Counts the number of upstream and downstream connected ports.
        /// </summary>
        /// <param name="contentToCheck">The source content.</param>
        /// <param name="numberOfUpstreamPorts">The upstream port count.</param>
        /// <param name="numberOfDownStreamPorts">The downstream port count.</param>
        private void CountNumberOfUpstreamAndDownStreamConnectedPorts(
            ISystemModelContent contentToCheck,
            out int numberOfUpstreamPorts,
            out int numberOfDownStreamPorts)
        {
            numberOfUpstreamPorts = 0;
            numberOfDownStreamPorts = 0;
            var portsWithUpAndDownConnectors = ConnectorHelpers.GetDescendantConnectedPorts(contentToCheck);
            foreach (var port in portsWithUpAndDownConnectors)
            {
                // A port that passes the upstream check is never counted as downstream. A port
                // that is neither is not counted.
                if (ConnectorHelpers.IsConnectorUpstream(port))
                {
                    numberOfUpstreamPorts++;
                }
                else if (ConnectorHelpers.IsConnectorDownstream(port))
                {
                    numberOfDownStreamPorts++;
                }
            }
        }

        /// <summary>
        /// Updates the match scores between the source and the target content based on how close they are of each other.
        /// </summary>
        /// <param name="source">The source content wrapper.</param>
        /// <param name="possibleTargetMatches">The list of all possible target matches to match the source against.</param>
        private void UpdateMatchScoreForBounds(
            ContentWrapper source,
            IList<SystemModelContentWrapper> possibleTargetMatches)
        {
            // An empty source rectangle means no bounds score is given to any candidate.
            SMRect sourceBounds = source.AbsoluteBounds;

            // Ignore the ones without bounds.
            if (sourceBounds.IsEmpty)
            {
                return;
            }

            // Starting at MaxValue makes the first non-exact candidate the nearest.
            var distanceFromNearestContent = float.MaxValue;
            ContentWrapper nearestContent = null;
            var hasFoundExactBoundsMatch = false;

            foreach (var target in possibleTargetMatches)
            {
                SMRect targetAbsoluteBounds = target.AbsoluteBounds;

                // Several candidates can share the source bounds, and each one gets
                // ExactBoundsMatchScore.
                if (sourceBounds == targetAbsoluteBounds)
                {
                    hasFoundExactBoundsMatch = true;
                    MatchInfoManager.UpdateMatchScoreList(source, target, ExactBoundsMatchScore);
                }
                else if (!hasFoundExactBoundsMatch)
                {
                    // Squared distance keeps the same ordering as true distance, without the
                    // square root. Once an exact match is found, later candidates are no longer
                    // measured.
                    var currentDistance = sourceBounds.Center.SquaredDistanceToOtherPoint(targetAbsoluteBounds.Center);

                    // No distance will be closer than this. It has to be an exact match and we cannot update any other score.
                    if (currentDistance.Equals(0))
                    {
                        nearestContent = target;
                        // Stops scanning. This candidate receives NearestContentMatchScore below.
                        break;
                    }

                    // Strict comparison keeps the earlier candidate when distances tie.
                    if (distanceFromNearestContent > currentDistance)
                    {
                        distanceFromNearestContent = currentDistance;
                        nearestContent = target;
                    }
                }
            }

            // If an exact bounds match was not found, we Update the "most-likely" target content with this source content.
            if (!hasFoundExactBoundsMatch && nearestContent != null)
            {
                // Only one candidate gets the nearest score, and only when no candidate had
                // identical bounds.
                MatchInfoManager.UpdateMatchScoreList(source, nearestContent, NearestContentMatchScore);
            }
        }

        /// <summary>
        /// Gets filtered <see cref="SystemModelContentWrapper"/>s that are matched to a MocContent that derives from <see cref="SystemModelContent"/> and
        /// has the Owner as null.
        /// </summary>
        /// <param name="contentWrappers">The collection to filter.</param>
        /// <returns>The filtered content to a type of MocContent.</returns>
        private IEnumerable<SystemModelContentWrapper> GetRootSystemModelContentWrappers(
            IEnumerable<ContentWrapper> contentWrappers)
        {
            // Root contents have no owner and are processes. Clocks and resources that are not
            // IProcess are excluded here.
            return contentWrappers
                .Where(contentWrapper => contentWrapper.Owner == null)
                .OfType<SystemModelContentWrapper>()
                .Where(systemModelContentWrapper => systemModelContentWrapper.SystemModelContent is IProcess);
        }
    }
}
