using NationalInstruments.Dfir;
using NationalInstruments.Compiler.ErrorStrings;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// User messages for comparison primitives blocks.
    /// </summary>
    public static class ComparisonPrimitivesUserMessages
    {
        /// <summary>
        /// User message when values are not comparable.
        /// </summary>
        public static readonly DfirMessage NotComparableError =
            new DfirMessage(
                MessageSeverity.Error,
                BuiltInMessageCategory.Semantic,
                AllModelsOfComputationErrorMessages.ValuesNotComparable);
    }
}
