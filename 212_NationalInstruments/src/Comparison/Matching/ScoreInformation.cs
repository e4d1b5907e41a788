/*
 * Holds one content's matching state on one side of the comparison: scores keyed by counterpart
 * content, the best current candidate, the committed Score of its pair, and a lock flag.
 * DefaultScore (-1) marks both "no score" and "no candidate".
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison.Matching
{
    class ScoreInformation
    {
        public const int DefaultScore = -1;

        public ScoreInformation(ContentWrapper contentWrapper)
        {
            Score = DefaultScore;
            CandidateMatchingScore = DefaultScore;
            ContentWrapper = contentWrapper;
            CandidateMatchingContent = null;
            MatchScoreList = new Dictionary<Content, int>();
            LockMatchedState = false;
        }

        public Dictionary<Content, int> MatchScoreList { get; private set; }
        public ContentWrapper ContentWrapper { get; set; }
        public Content CandidateMatchingContent { get; set; }
        public int Score { get; set; }
        public int CandidateMatchingScore { get; set; }
        public bool LockMatchedState { get; set; }

        /// <summary>
        /// Adds to the stored score: two calls of 1 for the same counterpart leave 2. On a target
        /// record the counterpart passed in is a source.
        /// </summary>
        public void UpdateMatchScoreList(ContentWrapper contentWrapperTarget, int score)
        {
            if (MatchScoreList.ContainsKey(contentWrapperTarget.Content))
            {
                MatchScoreList[contentWrapperTarget.Content] += score;
            }
            else
            {
                MatchScoreList.Add(contentWrapperTarget.Content, score);
            }
        }

        /// <summary>
        /// Overwrites the stored score: a stored 2 refreshed with 5 becomes 5, and an unknown
        /// counterpart is added.
        /// </summary>
        public void RefreshMatchScoreList(ContentWrapper contentWrapper, int score)
        {
            if (MatchScoreList.ContainsKey(contentWrapper.Content))
            {
                MatchScoreList[contentWrapper.Content] = score;
            }
            else
            {
                MatchScoreList.Add(contentWrapper.Content, score);
            }
        }
    }
}
