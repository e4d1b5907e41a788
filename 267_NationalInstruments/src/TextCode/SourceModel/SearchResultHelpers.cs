/*
 * Extension predicates on SearchResult, each comparing the value against exactly one enum member,
 * so callers can test a search outcome by name instead of writing the equality.
 */
namespace NationalInstruments.TextCode.SourceModel
{
    internal static class SearchResultHelpers
    {
        public static bool IsSuccess(this SearchResult searchResult)
        {
            return searchResult == SearchResult.Success;
        }

        public static bool NoneMatched(this SearchResult searchResult)
        {
            return searchResult == SearchResult.NoMatchFound;
        }

        public static bool IsInvalidRegex(this SearchResult searchResult)
        {
            return searchResult == SearchResult.InvalidRegex;
        }

        /// <summary>
        /// Wrapped is a separate member, so a wrapped result makes IsSuccess return false.
        /// </summary>
        public static bool Wrapped(this SearchResult searchResult)
        {
            return searchResult == SearchResult.Wrapped;
        }
    }
}
