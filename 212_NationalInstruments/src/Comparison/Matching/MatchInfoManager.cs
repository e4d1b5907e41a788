/*
 * Keeps the shared matching state that match steps read and change: one match result set, a cloned
 * checkpoint of it, and a ScoreInformation record per source and per target content.
 * GenericMatchStep and IterativeMatchStep call it in a fixed order: checkpoint, then Reinitialize
 * to clear candidates and score lists, then matching code adds scores, then UpdateMatchingByScore.
 * That method picks each unlocked source's single best unlocked target and reconciles it with
 * existing pairs by comparing committed scores. SetLockForMatched freezes current pairs so later
 * passes skip them. NewlyFoundMatchResult reports the pairs added since the checkpoint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementMatcher;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison.Matching
{
    public class MatchInfoManager : IMatchInfoManager
    {
        private readonly IMatchResultSet _matchResult = new MatchResultSet();
        /// <summary>
        /// Clone made by CreateMatchStatusCheckpoint; it is null until that call, so
        /// NewlyFoundMatchResult must not be read before it.
        /// </summary>
        private IMatchResultSet _lastMatchInformation;

        /// <summary>
        /// Each dictionary key gets its own record; content not passed here makes the indexer-based
        /// methods below throw KeyNotFoundException.
        /// </summary>
        public MatchInfoManager(IDictionary<Content, ContentWrapper> contentWrappersSource, IDictionary<Content, ContentWrapper> contentWrappersTarget)
        {
            ScoreInformationSource = new Dictionary<Content, ScoreInformation>();
            ScoreInformationTarget = new Dictionary<Content, ScoreInformation>();
            foreach (var wrapperSourceKeyValue in contentWrappersSource)
            {
                var scoreInformation = new ScoreInformation(wrapperSourceKeyValue.Value);
                ScoreInformationSource.Add(wrapperSourceKeyValue.Key, scoreInformation);
            }
            foreach (var wrapperTargetKeyValue in contentWrappersTarget)
            {
                var scoreInformation = new ScoreInformation(wrapperTargetKeyValue.Value);
                ScoreInformationTarget.Add(wrapperTargetKeyValue.Key, scoreInformation);
            }
        }

        public IMatchResultSet MatchResult => _matchResult;

        public IMatchResultSet NewlyFoundMatchResult
        {
            get
            {
                // Holds only pairs present now but absent from the checkpoint; pairs removed since
                // the checkpoint are not reported.
                var newlyMatchResult = new MatchResultSet();
                foreach (var matchedPair in _matchResult.MatchedPairs)
                {
                    if (!_lastMatchInformation.MatchedPairs.Contains(matchedPair))
                    {
                        newlyMatchResult.UpdateMatchedResult(matchedPair.Key, matchedPair.Value);
                    }
                }
                return newlyMatchResult;
            }
        }

        internal Dictionary<Content, ScoreInformation> ScoreInformationSource { get; private set; }

        internal Dictionary<Content, ScoreInformation> ScoreInformationTarget { get; private set; }

        /// <summary>
        /// Symmetric: the source record adds the score against the target and the target record
        /// against the source, so both keep the same total.
        /// </summary>
        public void UpdateMatchScoreList(ContentWrapper contentWrapper, ContentWrapper matchedContentWrapper, int score)
        {
            ScoreInformationSource[contentWrapper.Content].UpdateMatchScoreList(matchedContentWrapper, score);
            ScoreInformationTarget[matchedContentWrapper.Content].UpdateMatchScoreList(contentWrapper, score);
        }

        /// <summary>
        /// Same symmetric update, but it overwrites the pair's score instead of adding to it.
        /// </summary>
        public void RefreshMatchScoreList(ContentWrapper contentWrapper, ContentWrapper matchedContentWrapper, int score)
        {
            ScoreInformationSource[contentWrapper.Content].RefreshMatchScoreList(matchedContentWrapper, score);
            ScoreInformationTarget[matchedContentWrapper.Content].RefreshMatchScoreList(contentWrapper, score);
        }

        /// <summary>
        /// Locks the matched state of every source and target that is currently matched
        /// </summary>
        public void SetLockForMatched()
        {
            foreach (var sourceValue in ScoreInformationSource.Values)
            {
                if (_matchResult.FindMatchedTarget(sourceValue.ContentWrapper) != null)
                {
                    sourceValue.LockMatchedState = true;
                }
            }
            foreach (var targetValue in ScoreInformationTarget.Values)
            {
                if (_matchResult.FindMatchedSource(targetValue.ContentWrapper) != null)
                {
                    targetValue.LockMatchedState = true;
                }
            }
        }

        public void UpdateMatchingByScore()
        {
            // First pass: all candidates are chosen before any pairing changes, so they depend
            // only on this pass's score lists.
            foreach (var scoreInformation in ScoreInformationSource.Values)
            {
                if (!scoreInformation.LockMatchedState)
                {
                    SetCandidatedMatchingByHighestScore(scoreInformation);
                }
            }

            // Sources are resolved one at a time, so a pair committed for an earlier source
            // becomes the existing match that a later source with the same candidate must beat.
            foreach (var sourceEntries in ScoreInformationSource.Values)
            {
                // No need to update matching by source if locked or candidate matching content is null
                if (!sourceEntries.LockMatchedState)
                {
                    // A ControlDefinitionPanelWrapper source is handled even without a candidate;
                    // both records then stay null and the conflict check passes a null target to
                    // UpdateMatchedResult.
                    if (sourceEntries.CandidateMatchingContent != null || sourceEntries.ContentWrapper is ControlDefinitionPanelWrapper)
                    {
                        ScoreInformation targetScoreInfo = null;
                        ScoreInformation previousSourceMatchScoreInfo = null;
                        if (sourceEntries.CandidateMatchingContent != null)
                        {
                            ScoreInformationTarget.TryGetValue(sourceEntries.CandidateMatchingContent, out targetScoreInfo);
                        }
                        if (targetScoreInfo != null)
                        {
                            var previousSource = _matchResult.FindMatchedSource(targetScoreInfo.ContentWrapper) as ContentWrapper;
                            if (previousSource != null)
                            {
                                ScoreInformationSource.TryGetValue(previousSource.Content, out previousSourceMatchScoreInfo);
                            }
                        }
                        DetectAndResolveConflict(sourceEntries, targetScoreInfo, previousSourceMatchScoreInfo, sourceEntries.CandidateMatchingScore);
                    }
                }
            }
        }

        /// <summary>
        /// Reinitialize the candidate matching and match scores of all ScoreInformation objects.
        /// </summary>
        public void Reinitialize()
        {
            // Committed Score values, locks and the match result are kept, so pairs and scores
            // from earlier steps still take part in later conflict checks.
            foreach (var scoreInformationSource in ScoreInformationSource.Values)
            {
                scoreInformationSource.CandidateMatchingScore = ScoreInformation.DefaultScore;
                scoreInformationSource.CandidateMatchingContent = null;
                scoreInformationSource.MatchScoreList.Clear();
            }
            foreach (var scoreInformationTarget in ScoreInformationTarget.Values)
            {
                scoreInformationTarget.CandidateMatchingScore = ScoreInformation.DefaultScore;
                scoreInformationTarget.CandidateMatchingContent = null;
                scoreInformationTarget.MatchScoreList.Clear();
            }
        }

        /// <summary>
        /// True only when the source is known and has a matched target that is a ContentWrapper,
        /// and that target's content equals the given one.
        /// </summary>
        public bool IsMatched(Content contentWrapperSource, Content contentWrapperTarget)
        {
            ScoreInformation scoreInformation;
            ScoreInformationSource.TryGetValue(contentWrapperSource, out scoreInformation);
            if (scoreInformation != null)
            {
                var matchedContent = _matchResult.FindMatchedTarget(scoreInformation.ContentWrapper) as ContentWrapper;
                if (matchedContent != null)
                {
                    return matchedContent.Content.Equals(contentWrapperTarget);
                }
            }
            return false;
        }
        
        public bool IsNewMatchedFound => !_matchResult.Equals(_lastMatchInformation);

        public void CreateMatchStatusCheckpoint()
        {
            _lastMatchInformation = (IMatchResultSet)_matchResult.Clone();
        }

        public bool IsSourceLocked(Content sourceContent)
        {
            return ScoreInformationSource[sourceContent].LockMatchedState;
        }

        public bool IsTargetLocked(Content targetContent)
        {
            return ScoreInformationTarget[targetContent].LockMatchedState;
        }

        /// <summary>
        /// Ties cancel: an equal score clears the candidate but keeps highestScore, so only a
        /// strictly higher later score can set a new one. For A:3, B:3, C:5 in that enumeration
        /// order, A is chosen, B clears it and C wins; for A:5, B:3, C:5 there is no candidate.
        /// Scores of -1 or lower never become candidates, and locked targets are ignored.
        /// </summary>
        private void SetCandidatedMatchingByHighestScore(ScoreInformation scoreInformation)
        {
            scoreInformation.CandidateMatchingScore = ScoreInformation.DefaultScore;
            scoreInformation.CandidateMatchingContent = null;
            var highestScore = ScoreInformation.DefaultScore;

            foreach (var matchScore in scoreInformation.MatchScoreList)
            {
                if (!ScoreInformationTarget[matchScore.Key].LockMatchedState)
                {
                    if (matchScore.Value > highestScore)
                    {
                        highestScore = matchScore.Value;
                        scoreInformation.CandidateMatchingScore = matchScore.Value;
                        scoreInformation.CandidateMatchingContent = matchScore.Key;
                    }
                    else if (matchScore.Value == highestScore)
                    {
                        scoreInformation.CandidateMatchingScore = ScoreInformation.DefaultScore;
                        scoreInformation.CandidateMatchingContent = null;
                    }
                }
            }
        }
        
        /// <summary>
        /// Example with an existing pair P–T, where P.Score and T.Score are 2: a new source S
        /// scoring 3 takes T and P.Score becomes -1. If S scores 2, S, T and P are all unpaired and
        /// reset. If S scores 1, P–T is left unchanged.
        /// </summary>
        private void DetectAndResolveConflict(ScoreInformation scoreInformationSource, ScoreInformation newMatchCandidateScoreInformation, ScoreInformation existedTargetMatchedScoreInformation, int newCandidateScore)
        {
            // If no other source holds the target, or that source has the same identifier as this
            // one, the candidate is committed directly.
            if (existedTargetMatchedScoreInformation == null || 
                existedTargetMatchedScoreInformation.ContentWrapper.Identifier.Equals(scoreInformationSource.ContentWrapper.Identifier))
            {
                scoreInformationSource.Score = newCandidateScore;
                if (newMatchCandidateScoreInformation != null)
                {
                    newMatchCandidateScoreInformation.Score = newCandidateScore;
                }
                _matchResult.UpdateMatchedResult(scoreInformationSource.ContentWrapper, newMatchCandidateScoreInformation?.ContentWrapper);
            }
            else
            {
                // The target record is non-null in these branches, because a competing source is
                // only looked up once the candidate target's record has been found.
                if (existedTargetMatchedScoreInformation.Score < newCandidateScore)
                {
                    existedTargetMatchedScoreInformation.Score = ScoreInformation.DefaultScore;
                    scoreInformationSource.Score = newCandidateScore;
                    newMatchCandidateScoreInformation.Score = newCandidateScore;
                    _matchResult.UpdateMatchedResult(scoreInformationSource.ContentWrapper, newMatchCandidateScoreInformation.ContentWrapper);
                }
                else
                {
                    // The existing pair scores at least as high here; only an equal committed
                    // target score cancels every claim, and otherwise the existing pair stays.
                    if (newMatchCandidateScoreInformation.Score == newCandidateScore)
                    {
                        scoreInformationSource.Score = ScoreInformation.DefaultScore;
                        newMatchCandidateScoreInformation.Score = ScoreInformation.DefaultScore;
                        existedTargetMatchedScoreInformation.Score = ScoreInformation.DefaultScore;
                        _matchResult.UpdateMatchedResult(scoreInformationSource.ContentWrapper, null);
                        _matchResult.UpdateMatchedResult(null, newMatchCandidateScoreInformation.ContentWrapper);
                        _matchResult.UpdateMatchedResult(existedTargetMatchedScoreInformation.ContentWrapper, null);
                    }
                }
            }
        }
    }
}
