/*
 * Pairs source and target contents that share an identifier, as a GenericMatchStep. The
 * constructor builds the identifier lookup once from the target wrappers. MatchStep then walks
 * each non-wire source and looks up a target listed under the source key's identifier. When
 * instance names, specific kinds and CanBeMatched all agree, it records the pair in the match
 * result and scores it 1 through the match info manager. Conflicts are left to the base class's
 * UpdateMatchingByScore call.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.Matching;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison.Matching
{
    public class MatchByIdentifierStep : GenericMatchStep
    {
        private IDictionary<Core.ContentId, ICollection<Content>> _targetContentsWithIdentifier = null;
        /// <summary>
        /// Score added per identifier hit; because ScoreInformation.DefaultScore is -1, a single
        /// hit is enough to become a candidate.
        /// </summary>
        private const int MatchScore = 1;

        public MatchByIdentifierStep(IDictionary<Content, ContentWrapper> contentWrappersSource, IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager)
            : base(contentWrappersSource, contentWrappersTarget, matchInfoManager)
        {
            _targetContentsWithIdentifier = GenericMatchStepUtility.GetContentsWithIdentifier(contentWrappersTarget);
        }

        public MatchByIdentifierStep(IDictionary<Content, ContentWrapper> contentWrappersSource, IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager, IEnumerable<AdjustMatchResult> adjustMatchResult)
            : base(contentWrappersSource, contentWrappersTarget, matchInfoManager, adjustMatchResult)
        {
            _targetContentsWithIdentifier = GenericMatchStepUtility.GetContentsWithIdentifier(contentWrappersTarget);
        }

        public override void MatchStep()
        {
            foreach (var sourceContentWrapperEntry in ContentWrappersSource)
            {
                // Wire wrappers are skipped and never receive an identifier match from this step.
                if (!(sourceContentWrapperEntry.Value is WireWrapper))
                {
                    using (sourceContentWrapperEntry.Value.Element.AcquireModelReadLock())
                    {
                        ContentWrapper targetContentWrapper = null;
                        ICollection<Content> contents = null;
                        // A missing identifier leaves contents null and the source unmatched; when
                        // several target contents share the identifier, only the first one is
                        // tried.
                        _targetContentsWithIdentifier.TryGetValue(sourceContentWrapperEntry.Key.Identifier, out contents);
                        if (contents != null)
                        {
                            ContentWrappersTarget.TryGetValue(contents.First(), out targetContentWrapper);
                        }
                        if (targetContentWrapper != null
                            && this.InstanceNamesMatch(sourceContentWrapperEntry.Value.Element, targetContentWrapper.Element)
                            && sourceContentWrapperEntry.Value.SpecificKind == targetContentWrapper.SpecificKind
                            && sourceContentWrapperEntry.Value.CanBeMatched(targetContentWrapper))
                        {
                            // The pair is written to the match result right away and also scored,
                            // so UpdateMatchingByScore can weigh it against other candidates.
                            this.MatchInfoManager.MatchResult.UpdateMatchedResult(sourceContentWrapperEntry.Value, targetContentWrapper);
                            this.MatchInfoManager.UpdateMatchScoreList(sourceContentWrapperEntry.Value, targetContentWrapper, MatchScore);
                        }
                    }
                }
            }
        }

        public bool IgnoreInstanceNames { get; set; }

        private bool InstanceNamesMatch(Element source, Element target)
        {
            if (IgnoreInstanceNames)
            {
                return true;
            }
            // A null source instance name never matches, even when the target's is also null.
            return source.Documentation.InstanceName?.Equals(target.Documentation.InstanceName) ?? false;
        }
    }
}
