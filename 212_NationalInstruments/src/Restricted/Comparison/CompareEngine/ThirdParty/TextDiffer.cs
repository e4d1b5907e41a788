using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ThirdParty
{
    // Written new (no part declares it): the text diff the project comparison shows in changed file names
    // (ProjectDiffEditControlViewModel: FileNameDiff, which the project difference edit control highlights), over the
    // served diff-match-patch package, its pieces handed on as this folder's Diff and Operation.

    /// <summary>Computes the differences of two texts.</summary>
    public class TextDiffer
    {
        private readonly DiffMatchPatch.diff_match_patch _differ = new DiffMatchPatch.diff_match_patch();

        /// <summary>Gets the pieces that turn <paramref name="text1"/> into <paramref name="text2"/>: the text both hold,
        /// the text only the first holds (deleted) and the text only the second holds (inserted), in order.</summary>
        /// <param name="text1">The first text.</param>
        /// <param name="text2">The second text.</param>
        /// <returns>The pieces.</returns>
        public IList<Diff> DiffText(string text1, string text2)
        {
            return _differ.diff_main(text1 ?? string.Empty, text2 ?? string.Empty)
                .Select(diff => new Diff(ToOperation(diff.operation), diff.text))
                .ToList();
        }

        private static Operation ToOperation(DiffMatchPatch.Operation operation)
        {
            switch (operation)
            {
                case DiffMatchPatch.Operation.DELETE:
                    return Operation.Delete;
                case DiffMatchPatch.Operation.INSERT:
                    return Operation.Insert;
                default:
                    return Operation.Equal;
            }
        }
    }
}
