/*
 * Extension methods that each report whether a FindCompleteAction value contains one particular
 * flag, so callers can test combined values without writing bit masks.
 */
namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal
{
    internal static class FindCompletionAcionHelpers
    {
        public static bool ShouldCheckCanFind(this FindCompleteAction completionAction)
        {
            // The mask keeps only the CheckCanFind bits, so a value that combines this flag with
            // others still returns true.
            return (completionAction & FindCompleteAction.CheckCanFind) == FindCompleteAction.CheckCanFind;
        }

        public static bool ShouldQueryTotalResults(this FindCompleteAction completionAction)
        {
            return (completionAction & FindCompleteAction.QueryTotalResults) == FindCompleteAction.QueryTotalResults;
        }

        public static bool ShouldSelectResult(this FindCompleteAction completionAction)
        {
            // HasFlag makes the same all-bits-set test as the explicit masks above.
            return completionAction.HasFlag(FindCompleteAction.SelectResult);
        }
    }
}
