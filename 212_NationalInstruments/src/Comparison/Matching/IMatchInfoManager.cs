using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison.Matching
{
    /// <summary>
    /// Holds the matches and match scores that the match steps share while matching two files' contents.
    /// </summary>
    public interface IMatchInfoManager
    {
        /// <summary>The matches found so far.</summary>
        IMatchResultSet MatchResult { get; }

        /// <summary>The matches found since the last checkpoint.</summary>
        IMatchResultSet NewlyFoundMatchResult { get; }

        /// <summary>Whether matches were found since the last checkpoint.</summary>
        bool IsNewMatchedFound { get; }

        /// <summary>Adds a score to the pair.</summary>
        void UpdateMatchScoreList(ContentWrapper contentWrapper, ContentWrapper matchedContentWrapper, int score);

        /// <summary>Sets the pair's score.</summary>
        void RefreshMatchScoreList(ContentWrapper contentWrapper, ContentWrapper matchedContentWrapper, int score);

        /// <summary>Locks the matched contents so that later steps leave them.</summary>
        void SetLockForMatched();

        /// <summary>Matches the contents by their best scores.</summary>
        void UpdateMatchingByScore();

        /// <summary>Clears the scores.</summary>
        void Reinitialize();

        /// <summary>Whether the two contents are matched with each other.</summary>
        bool IsMatched(Content contentWrapperSource, Content contentWrapperTarget);

        /// <summary>Remembers the current matches for <see cref="NewlyFoundMatchResult"/>.</summary>
        void CreateMatchStatusCheckpoint();

        /// <summary>Whether the source content's match is locked.</summary>
        bool IsSourceLocked(Content sourceContent);

        /// <summary>Whether the target content's match is locked.</summary>
        bool IsTargetLocked(Content targetContent);
    }
}
