/*
 * Finds extra matches by position for source and target content that no earlier step has matched.
 * Wires are ignored, and only elements of the listed types (just Literal) are used. MatchStep
 * reads the current match result to pick the unmatched wrappers on each side and buckets each side
 * by type. It then hands both dictionaries and the match manager to
 * MatchByPositionStep.MatchByPositionHelper, which does the pairing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.VICompare.ElementMatcher
{
    /// <summary>
    /// VICompare use a above implement to find new matchs which can't be find by value or exactly match.
    /// This step only focus on algorithm of by position match. It will ignore match location restrain. 
    /// </summary>
    public class MatchContentOfSameTypeByPosition : GenericMatchStep
    {
        /// <summary>
        /// IsInstanceOfType is used on this list, so subclasses of Literal also land in the Literal
        /// bucket.
        /// </summary>
        private readonly IEnumerable<Type> _typeOfElementCanBeMatchedByPosition = new Collection<Type>
        {
            typeof (Literal)
        };

        public MatchContentOfSameTypeByPosition(IDictionary<Content, ContentWrapper> contentWrappersSource,
            IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager, IEnumerable<AdjustMatchResult> adjustMatchResult)
            : base(contentWrappersSource, contentWrappersTarget, matchInfoManager, adjustMatchResult)
        {
            
        }

        public override void MatchStep()
        {
            // An item counts as unmatched when FindMatchedTarget returns null for it; wires are
            // excluded on both sides.
            var contentsNotMatch = ContentWrappersSource.Values.Where(contentWrapper
                => MatchInfoManager.MatchResult.FindMatchedTarget(contentWrapper) == null && !(contentWrapper is WireWrapper));
            var contentInTargetNotMatched = ContentWrappersTarget.Values.Where(contentWrapper
                => MatchInfoManager.MatchResult.FindMatchedSource(contentWrapper) == null && !(contentWrapper is WireWrapper));

            // Both queries are deferred, so the match result is re-read each time the classifier
            // walks them, once per listed type.
            var sourceDict = ClassifyContentBySpecifiedType(contentsNotMatch);
            var targetDict = ClassifyContentBySpecifiedType(contentInTargetNotMatched);

            MatchByPositionStep.MatchByPositionHelper(sourceDict, targetDict, MatchInfoManager);
        }

        private IDictionary<Type, IList<ContentWrapper>> ClassifyContentBySpecifiedType(
            IEnumerable<ContentWrapper> contents)
        {
            var result = new Dictionary<Type, IList<ContentWrapper>>();

            foreach (var type in _typeOfElementCanBeMatchedByPosition)
            {
                var collection = new Collection<ContentWrapper>();
                foreach (var content in contents)
                {
                    // The test uses the wrapped Element, not the wrapper, so wrapper subclasses
                    // don't affect which bucket an item goes to.
                    if (type.IsInstanceOfType(content.Element))//store by the concreate type
                    {
                        collection.Add(content);
                    }
                }
                // Types with no candidates are left out, so a side with no unmatched literals
                // gives an empty dictionary.
                if (collection.Count > 0)
                {
                    result.Add(type, collection);
                }
            }

            return result;
        }
    }
}
