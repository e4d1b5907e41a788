using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.Matching;
using System;
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison.Matching
{
    /// <summary>
    /// Match structure built-in and nested diagram step class
    /// </summary>
    public class MatchStructureBuiltInAndNestedDiagramStep : GenericMatchStep
    {
        private const int MaxNestedDiagramSubItemMatchScore = 100;
        private const int OnePropertySameScore = 1;
        //If structure with nested diagram, and matched structure also have just one nested diagram,
        //the structure should be matched based on this high score. 
        private const int StructureWithOnlyOneNestedDiagramMatchedScore = 1000;
        /// <summary>
        /// Constructor with matchinfo manager 
        /// </summary>
        /// <param name="contentWrappersSource">Source Content wrappers</param>
        /// <param name="contentWrappersTarget">Target Content wrappers</param>
        /// <param name="matchInfoManager">Match info  manager</param>
        public MatchStructureBuiltInAndNestedDiagramStep(IDictionary<Content, ContentWrapper> contentWrappersSource, IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager)
            : base(contentWrappersSource, contentWrappersTarget, matchInfoManager)
        {
        }

        /// <summary>
        /// Constructor with matchinfo manager and MatchAdjustPolicies
        /// </summary>
        /// <param name="contentWrappersSource">Source Content wrappers</param>
        /// <param name="contentWrappersTarget">Target Content wrappers</param>
        /// <param name="matchInfoManager">Match info  manager</param>
        /// <param name="adjustMatchResult">Adjust Match Result</param>
        public MatchStructureBuiltInAndNestedDiagramStep(IDictionary<Content, ContentWrapper> contentWrappersSource, IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager, IEnumerable<AdjustMatchResult> adjustMatchResult)
            : base(contentWrappersSource, contentWrappersTarget, matchInfoManager, adjustMatchResult)
        {
        }

        /// <summary>
        /// Match primary items in the structures that have been matched
        /// </summary>
        public override void MatchStep()
        {
            // Only matched pairs where both the source and the target are structures are visited
            // here. Pairs of any other element kind are dropped.
            var structureMatches =
                MatchInfoManager.MatchResult.MatchedPairs
                    .Select(match => new { match, structureWrapperPair = new { sourceStructure = match.Key as StructureWrapper, targetStructure = match.Value as StructureWrapper } })
                    .Where(a => a.structureWrapperPair.sourceStructure != null && a.structureWrapperPair.targetStructure != null).Select(a=> new KeyValuePair<StructureWrapper, StructureWrapper>(a.structureWrapperPair.sourceStructure,a.structureWrapperPair.targetStructure));
            foreach (var match in structureMatches)
            {
                StructureWrapper sourceGrowable = match.Key;
                StructureWrapper targetGrowable = match.Value;
                // Every built-in content must have an entry in the wrapper dictionary, or the
                // indexer throws KeyNotFoundException. These queries are lazy, so the target one
                // is re-run for each source wrapper.
                var sourceBuiltInContents = sourceGrowable.BuiltInElementsContents.Select(builtInContent => ContentWrappersSource[builtInContent]);
                var targetBuiltInContents = targetGrowable.BuiltInElementsContents.Select(builtInContent => ContentWrappersTarget[builtInContent]);

                foreach (var sourceWrapper in sourceBuiltInContents)
                {
                    foreach (var targetWrapper in targetBuiltInContents)
                    {
                        // Every source built-in is scored against every target built-in of the
                        // same matched structure. Two built-ins on each side give four scores, low
                        // ones included.
                        int matchScore = sourceWrapper.CompareForMatch(targetWrapper, MatchInfoManager.MatchResult);
                        MatchInfoManager.UpdateMatchScoreList(sourceWrapper,targetWrapper, matchScore);
                    }
                }
                
                #region match nested diagram contents in matched structure
                
                //High score if the structure have only one nested diagram for both source and target
                if (sourceGrowable.NestedDiagramContents.Count() == 1 && targetGrowable.NestedDiagramContents.Count() == 1)
                {
                    // Only the one-to-one and many-to-many cases are scored. If one side has a
                    // single nested diagram and the other has several, or either side has none,
                    // this step adds no nested diagram score.
                    ContentWrapper sourceNestedDiagram = ContentWrappersSource[sourceGrowable.NestedDiagramContents.First()];
                    ContentWrapper targetNestedDiagram = ContentWrappersTarget[targetGrowable.NestedDiagramContents.First()];

                    // This fixed score is ten times MaxNestedDiagramSubItemMatchScore and does not
                    // look at the diagrams' contents.
                    this.MatchInfoManager.UpdateMatchScoreList(sourceNestedDiagram,targetNestedDiagram,
                    StructureWithOnlyOneNestedDiagramMatchedScore);
                }                    
                else if (sourceGrowable.NestedDiagramContents.Count() > 1 && targetGrowable.NestedDiagramContents.Count() > 1)
                {
                    //Match nested diagram by score of matched sub items
                    MatchNestedDiagramOfStruturesAlreadyMatched(sourceGrowable);
                }


                #endregion match nested diagram contents in matched structure
            }
        }

        /// <summary>
        /// If two structures are already matched, they itself have no match score, but their subitems have score for match each other.
        /// In MatchStructureBuiltInAndNestedDiagramStep class, we will match nested diagram besed on subitems already matched.
        /// </summary>
        /// <param name="structureWrapperSource">Source structure that is already matched</param>
        private void MatchNestedDiagramOfStruturesAlreadyMatched(StructureWrapper structureWrapperSource)
        {
            // Every nested diagram content must map to a NestedDiagramWrapper. Any other wrapper
            // becomes null here and fails when its sub items are read below.
            IEnumerable<NestedDiagramWrapper> sourceNestedDiagrams = structureWrapperSource.NestedDiagramContents.Select(nestedDiagramWrapperContent => ContentWrappersSource[nestedDiagramWrapperContent] as NestedDiagramWrapper);
            // The target is looked up again from the match result, so the caller must pass a
            // source structure already matched to a StructureWrapper. ToList keeps this list from
            // being rebuilt for each source diagram.
            var targetNestedDiagrams = ((StructureWrapper)MatchInfoManager.MatchResult.FindMatchedTarget(structureWrapperSource)).NestedDiagramContents.Select(nestedDiagramWrapperContent => ContentWrappersTarget[nestedDiagramWrapperContent] as NestedDiagramWrapper).ToList();
            
            //For each source nested diagram of the structure already matched, 
            foreach (NestedDiagramWrapper sourceNestedDiagram in sourceNestedDiagrams)
            {
                IEnumerable<ContentWrapper> sourceSubItems = sourceNestedDiagram.SubWrapperContents.Select(subItem => ContentWrappersSource[subItem]);
                        
                //Match target's nested diagram by source nested diagram
                foreach (NestedDiagramWrapper targetNestedDiagram in targetNestedDiagrams)
                {
                    HashSet<ContentWrapper> targetSubColl = new HashSet<ContentWrapper>(targetNestedDiagram.SubWrapperContents.Select(subItem => ContentWrappersTarget[subItem]));
                    int matchScore = 0;
                    int matchedSubItemCount = 0; //Count of sub item matched in another nested diagram

                    //Calculate how many sub items in source nested diagram be matched
                    foreach (var subElement in sourceSubItems)
                    {
                        // A sub item counts only if an earlier step matched it and its match lies
                        // inside this target diagram. A sub item matched into another diagram adds
                        // nothing.
                        ElementWrapper matchedChild = this.MatchInfoManager.MatchResult.FindMatchedTarget(subElement);
                        if (matchedChild != null && targetSubColl.Contains(matchedChild))
                        {
                            matchedSubItemCount++;
                        }
                    }

                    //match score of nested diagram is proportional to
                    //number of matched subItems, and max matchScore is 100
                    if (targetNestedDiagram.SubWrapperContents.Count + sourceNestedDiagram.SubWrapperContents.Count != 0)
                    {
                        // Integer division over both diagrams' sub item counts. For example, 3
                        // matched with 3 source and 5 target sub items gives 300 / 8 = 37. The
                        // check above skips this when both diagrams are empty.
                        matchScore += (MaxNestedDiagramSubItemMatchScore * matchedSubItemCount) / (targetNestedDiagram.SubWrapperContents.Count + sourceNestedDiagram.SubWrapperContents.Count);
                    }
                    //if match score is 0,we still count the compare result in the sub items
                    matchScore += sourceNestedDiagram.CompareForMatch(targetNestedDiagram, this.MatchInfoManager.MatchResult);

                    this.MatchInfoManager.UpdateMatchScoreList(sourceNestedDiagram, targetNestedDiagram, matchScore);
                }
            }
        }
    }
}
