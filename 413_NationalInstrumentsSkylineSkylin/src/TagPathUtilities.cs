namespace NationalInstruments.Skyline.SkylineUtilities
{
    using System;
    using System.Linq;

    /// <summary>
    /// Utilities for tag paths or potential tag paths
    /// </summary>
    public static class TagPathUtilities
    {
        /// <summary>
        /// The minion id field name.
        /// </summary>
        public const string MinionId = "minionId";

        /// <summary>
        /// Gets the minion id from a tag path.
        /// </summary>
        /// <param name="path">The tag path.</param>
        /// <returns>The minion id</returns>
        public static string GetMinionIdFromTagPath(string path)
        {
            // The text before the first '.' is returned. For example, "node1.cpu.load" gives
            // "node1". A path with no dot is returned whole.
            return string.IsNullOrEmpty(path) ? string.Empty : path.Split('.').First();
        }

        /// <summary>
        /// Determines if the search paths intersect.
        /// </summary>
        /// <param name="searchPathOne">Search path one (containing a wildcard)</param>
        /// <param name="searchPathTwo">Search path two (containing a wildcard)</param>
        /// <returns>Whether the search paths contain like strings.</returns>
        public static bool Intersects(string searchPathOne, string searchPathTwo)
        {
            // Both paths must contain a '*'. Two identical literal paths still return false.
            if (searchPathOne == null || !searchPathOne.Contains("*") || searchPathTwo == null || !searchPathTwo.Contains("*"))
            {
                return false;
            }

            return IntersectsInternal(searchPathOne, searchPathTwo);
        }

        /// <summary>
        /// Recursive check that some string matches both patterns. A '*' may match nothing or take
        /// characters from the other side. For example, "a*c" and "ab*" intersect through "abc".
        /// </summary>
        private static bool IntersectsInternal(string searchPathOne, string searchPathTwo)
        {
            var searchPathOneIsEmpty = string.IsNullOrEmpty(searchPathOne);
            var searchPathTwoIsEmpty = string.IsNullOrEmpty(searchPathTwo);
            var searchPathOneOnlyContainsWildcards = !searchPathOneIsEmpty && string.IsNullOrEmpty(searchPathOne.Replace("*", string.Empty));
            var searchPathTwoOnlyContainsWildcards = !searchPathTwoIsEmpty && string.IsNullOrEmpty(searchPathTwo.Replace("*", string.Empty));

            // A pattern made only of '*' matches every string, including the empty one, so it
            // intersects anything.
            if (searchPathOneOnlyContainsWildcards || searchPathTwoOnlyContainsWildcards)
            {
                return true;
            }

            // Both patterns are used up together, so a common match exists.
            if (searchPathOneIsEmpty && searchPathTwoIsEmpty)
            {
                return true;
            }
            else if (string.IsNullOrEmpty(searchPathOne) || string.IsNullOrEmpty(searchPathTwo))
            {
                return false;
            }

            char searchPathOneFirstChar = searchPathOne.First();
            string searchPathOneWithoutFirstChar = searchPathOne.Substring(1);
            char searchPathTwoFirstChar = searchPathTwo.First();
            string searchPathTwoWithoutFirstChar = searchPathTwo.Substring(1);

            // Equal first characters, including two '*', are consumed together.
            if (searchPathOneFirstChar == searchPathTwoFirstChar)
            {
                if (IntersectsInternal(searchPathOneWithoutFirstChar, searchPathTwoWithoutFirstChar))
                {
                    return true;
                }
            }

            // A leading '*' either matches nothing, which drops it, or takes one character from
            // the other pattern, which drops that character while the '*' stays.
            if (searchPathOneFirstChar == '*' || searchPathTwoFirstChar == '*')
            {
                if (IntersectsInternal(searchPathOneWithoutFirstChar, searchPathTwo) || IntersectsInternal(searchPathOne, searchPathTwoWithoutFirstChar))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
