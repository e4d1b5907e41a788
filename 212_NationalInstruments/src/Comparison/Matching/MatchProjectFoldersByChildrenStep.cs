using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Comparison.Matching
{
    /// <summary>
    /// Matches project folders using their children matches
    /// </summary>    
    public class MatchProjectFoldersByChildrenStep : GenericMatchStep
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MatchProjectFoldersByChildrenStep"/> class.
        /// </summary>
        /// <param name="contentWrappersSource">Content wrappers in source hierarchy</param>
        /// <param name="contentWrappersTarget">Content wrappers in target hierarchy</param>
        /// <param name="matchInfoManager">Match info manager</param>
        public MatchProjectFoldersByChildrenStep(IDictionary<Content, ContentWrapper> contentWrappersSource, IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager) : base(contentWrappersSource, contentWrappersTarget, matchInfoManager)
        {
        }

        /// <summary>
        /// Match execution in this step
        /// </summary>
        public override void MatchStep()
        {
            // No need to look further if no artificial project folder exists in the target tree
            if (!ContentWrappersTarget.Values.OfType<EnvoyWrapper>().Where(wrapper => wrapper.IsArtificialFolder).Any())
            {
                // Without an artificial folder on the target side there is nothing a source folder
                // could pair with.
                return;
            }

            // Iterate source artificial project folder nodes
            foreach (var sourceFolderWrapper in ContentWrappersSource.Values.OfType<EnvoyWrapper>().Where(wrapper => wrapper.IsArtificialFolder))
            {
                // Ignore matched folders
                if (MatchInfoManager.MatchResult.ContainsSource(sourceFolderWrapper.Element))
                {
                    // A folder matched by an earlier step keeps its match.
                    continue;
                }

                // Build a map of visited target parents to the corresponding match count
                var parentCountMap = new Dictionary<ElementWrapper, int>();

                // Iterate the source hierarchy recursively to count matching contents
                foreach (var child in ((Element)sourceFolderWrapper.Envoy).Components.OfType<Envoy>())
                {
                    // Find the target of this source child
                    var childMatchedTarget = MatchInfoManager.MatchResult.FindMatchedTarget(child)?.Owner;

                    // The matching target should match the target project folder and the latter should not be already matched
                    if (childMatchedTarget == null ||
                        !childMatchedTarget.CanBeMatched(sourceFolderWrapper) ||
                        MatchInfoManager.MatchResult.ContainsTarget(childMatchedTarget.Element))
                    {
                        // Only a child's matched target that has an owner counts. That owner must
                        // accept the source folder and must not already be matched.
                        continue;
                    }

                    // Increment the count for projectFolderWrapper
                    int currentCount;
                    // A missing key starts the count at zero, so the first hit stores 1.
                    if (!parentCountMap.TryGetValue(childMatchedTarget, out currentCount))
                    {
                        currentCount = 0;
                    }

                    currentCount++;
                    // Example: three children whose targets share owner A and one whose target's
                    // owner is B give A=3 and B=1.
                    parentCountMap[childMatchedTarget] = currentCount;
                }

                // Pick the target project folder with max matching children
                if (parentCountMap.Any())
                {
                    // The owner with the highest count wins; with A=3 and B=1, A is matched.
                    var targetFolderWrapper = parentCountMap.MaxByOrDefault(kvp => kvp.Value);
                    MatchInfoManager.MatchResult.UpdateMatchedResult(sourceFolderWrapper, targetFolderWrapper.Key);
                }
            }
        }
    }
}
