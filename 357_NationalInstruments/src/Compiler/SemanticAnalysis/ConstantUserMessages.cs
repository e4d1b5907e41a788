using NationalInstruments.Dfir;
using NationalInstruments.Compiler.ErrorStrings;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// User messages for constants.
    /// </summary>
    public static class ConstantUserMessages
    {
        /// <summary>
        /// User message for an unwired constant.
        /// </summary>
        public static readonly DfirMessage UnwiredConstant =
            new DfirMessage(
                MessageSeverity.Warning,
                BuiltInMessageCategory.Semantic,
                AllModelsOfComputationErrorMessages.ConstantIsUnwired);

        /// <summary>
        /// User message for a string constant with a non-ASCII character.
        /// </summary>
        public static readonly DfirMessage StringConstantContainsNonAsciiCharacter =
            new DfirMessage(
                MessageSeverity.Warning,
                BuiltInMessageCategory.Semantic,
                AllModelsOfComputationErrorMessages.StringConstantHasNonAsciiCharacter);

        /// <summary>
        /// User message for a void constant.
        /// </summary>
        public static readonly DfirMessage VoidConstant =
            new DfirMessage(
                MessageSeverity.Error,
                BuiltInMessageCategory.Semantic, 
                AllModelsOfComputationErrorMessages.VoidTypeConstant);
    }
}
