using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison.Matching
{
    /// <summary>
    /// This class provides extension method for IMatchResultSet
    /// </summary>
    public static class MatchResultExtensions
    {
        /// <summary>
        /// Determines whether the result contains the given source content or not
        /// </summary>
        /// <param name="matchResult">The IMatchResultSet on which this method is called</param>
        /// <param name="source">Given source content in SourceModel.Content</param>
        /// <returns>true or false</returns>
        public static bool ContainsSource(this IMatchResultSet matchResult, Element source)
        {
            // Matches are stored in both directions, so a non-null matched target means the source
            // has a match.
            return null != matchResult.FindMatchedTarget(source);
        }

        /// <summary>
        /// Determines whether the result contains the given target content or not
        /// </summary>
        /// <param name="matchResult">The IMatchResultSet on which this method is called</param>
        /// <param name="target">Given target content in SourceModel.Content</param>
        /// <returns>true or false</returns>
        public static bool ContainsTarget(this IMatchResultSet matchResult, Element target)
        {
            // Mirrors ContainsSource through the target-to-source mapping.
            return null != matchResult.FindMatchedSource(target);
        }
    }
}
