using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Constructs user messages related to output type override validation.
    /// </summary>
    internal static class OutputTypeOverrideUserMessages
    {   			
        /// <summary>
        /// Creates an error for wrong configuration with DblWithFxp representation
        /// </summary>
        public static void SetIncompatibleWithOverrideError(Node node)
        {
            // The same shared static instance is attached to every node, so it must not be changed
            // per node.
            DfirMessageHelper.SetDfirMessage(node, IncompatibleWithOverride);
        }

        /// <summary>
        /// Creates an error for max word length violation
        /// </summary>
        public static void SetWordLengthLimitExceededError(Node node, ValriTor dataType)
        {
            // A new message is made for each call because it carries the computed type of this
            // node; the shared static field has no such attribute.
            DfirMessage wordLengthLimitExceeded = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.FixedPointTypeExceededConfiguredWordLengthLimit);
            wordLengthLimitExceeded.AddAttribute("ComputedType", dataType);
            DfirMessageHelper.SetDfirMessage(node, wordLengthLimitExceeded);
        }
        
        /// <summary>
        /// Creates a message for an ignored override type.
        /// </summary>
        public static DfirMessage GetIgnoreOutputOverrideMessage()
        {
            // Informational severity: the override is ignored and the compile is not blocked.
            return new DfirMessage(MessageSeverity.Informational, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.IgnoringOutputOverride);
        }

        public  static readonly DfirMessage IncompatibleWithOverride = new DfirMessage(MessageSeverity.Warning, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.DoubleWithFixedPointLimits);
        public static readonly DfirMessage WordLengthLimitExceeded = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.FixedPointTypeExceededConfiguredWordLengthLimit);
    }
}
