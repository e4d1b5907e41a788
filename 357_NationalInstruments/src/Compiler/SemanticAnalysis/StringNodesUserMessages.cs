/*
 * Builds the error and warning messages that semantic analysis attaches for format-specifier
 * problems in string nodes. Most factory methods take the offending specifier text and pass it
 * with the "FormatSpecifier" key, so each call returns a fresh message carrying that text. The
 * type-mismatch factory instead records its two types as attributes after construction. The
 * messages under Common take no arguments, so they are static readonly fields shared by every
 * caller rather than built per call. Errors and warnings differ only in the severity passed and
 * the message identifier chosen.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    public static class StringNodesUserMessages
    {
        /// <summary>
        /// Error severity; the rejected specifier text travels with the message under the
        /// "FormatSpecifier" key so the report can show what was rejected.
        /// </summary>
        public static DfirMessage CreateInvalidFormatSpecifier(string invalidSpecifier)
        {
            return new DfirMessage(
                MessageSeverity.Error,
                BuiltInMessageCategory.Semantic,
                AllModelsOfComputationErrorMessages.InvalidFormatSpecifier,
                "FormatSpecifier", invalidSpecifier);
        }

        /// <summary>
        /// Unlike the string-based factories, the two types are attached with AddAttribute under
        /// "FormatSpecifierType" and "AssignedType" after the message is created. Callers must
        /// therefore pass the specifier's type first and the assigned type second, or the two will
        /// be reported swapped.
        /// </summary>
        public static DfirMessage CreateFormatSpecifierTypeMismatch(ValriTor originalType,
             ValriTor mismatchType)
        {
            DfirMessage result = new DfirMessage(MessageSeverity.Error,
                    BuiltInMessageCategory.Semantic,
                    AllModelsOfComputationErrorMessages.FormatSpecifierTypeMismatch);
            result.AddAttribute("FormatSpecifierType", originalType);
            result.AddAttribute("AssignedType", mismatchType);
            return result;
        }

        /// <summary>
        /// Same shape as the invalid-specifier factory but with the EmptyTimeFormat identifier; the
        /// passed text is still stored under the "FormatSpecifier" key.
        /// </summary>
        public static DfirMessage CreateEmptyTimeFormat(string invalidSpecifier)
        {
            return new DfirMessage(
                MessageSeverity.Error,
                BuiltInMessageCategory.Semantic,
                AllModelsOfComputationErrorMessages.EmptyTimeFormat,
                "FormatSpecifier", invalidSpecifier);
        }

        public static DfirMessage CreateCannotUseDollarModifier(string invalidSpecifier)
        {
            return new DfirMessage(
                MessageSeverity.Error,
                BuiltInMessageCategory.Semantic,
                AllModelsOfComputationErrorMessages.CannotUseDollarModifier,
                "FormatSpecifier", invalidSpecifier);
        }

        /// <summary>
        /// From here through CreateInvalidTimeSpecifierWarning the factories use Warning severity
        /// instead of Error, and each call still returns a new message holding the given specifier
        /// text.
        /// </summary>
        public static DfirMessage CreateModifiersWillBeIgnoredWarning(string invalidSpecifier)
        {
            return new DfirMessage(
                MessageSeverity.Warning,
                BuiltInMessageCategory.Semantic,
                AllModelsOfComputationErrorMessages.FormatModifiersWillBeIgnored,
                "FormatSpecifier", invalidSpecifier);
        }

        public static DfirMessage CreateCaretSpecifierWarning(string formatSpecifier)
        {
            return new DfirMessage(
                MessageSeverity.Warning,
                BuiltInMessageCategory.Semantic,
                AllModelsOfComputationErrorMessages.CaretSpecifierWarning,
                "FormatSpecifier", formatSpecifier);
        }

        public static DfirMessage CreateMinusWithoutWidthWarning(string formatSpecifier)
        {
            return new DfirMessage(
                MessageSeverity.Warning,
                BuiltInMessageCategory.Semantic,
                AllModelsOfComputationErrorMessages.MinusWithoutWidthWarning,
                "FormatSpecifier", formatSpecifier);
        }

        public static DfirMessage CreateZeroWithoutWidthWarning(string formatSpecifier)
        {
            return new DfirMessage(
                MessageSeverity.Warning,
                BuiltInMessageCategory.Semantic,
                AllModelsOfComputationErrorMessages.ZeroWithoutWidthWarning,
                "FormatSpecifier", formatSpecifier);
        }

        public static DfirMessage CreateZeroWithMinusWarning(string formatSpecifier)
        {
            return new DfirMessage(
                MessageSeverity.Warning,
                BuiltInMessageCategory.Semantic,
                AllModelsOfComputationErrorMessages.ZeroWithMinusWarning,
                "FormatSpecifier", formatSpecifier);
        }

        public static DfirMessage CreatePoundWithIntegerWarning(string formatSpecifier)
        {
            return new DfirMessage(
                MessageSeverity.Warning,
                BuiltInMessageCategory.Semantic,
                AllModelsOfComputationErrorMessages.PoundWithIntegerWarning,
                "FormatSpecifier", formatSpecifier);
        }

        public static DfirMessage CreateWidthSmallerThanPrecisionWarning(string formatSpecifier)
        {
            return new DfirMessage(
                MessageSeverity.Warning,
                BuiltInMessageCategory.Semantic,
                AllModelsOfComputationErrorMessages.WidthSmallerThanPrecisionWarning,
                "FormatSpecifier", formatSpecifier);
        }

        public static DfirMessage CreateWidthSmallerThanSignificantDigitsWarning(string formatSpecifier)
        {
            return new DfirMessage(
                MessageSeverity.Warning,
                BuiltInMessageCategory.Semantic,
                AllModelsOfComputationErrorMessages.WidthSmallerThanSignificantDigitsWarning,
                "FormatSpecifier", formatSpecifier);
        }

        public static DfirMessage CreateInvalidTimeSpecifierWarning(string formatSpecifier)
        {
            return new DfirMessage(
                MessageSeverity.Warning,
                BuiltInMessageCategory.Semantic,
                AllModelsOfComputationErrorMessages.InvalidTimeSpecifierWarning,
                "FormatSpecifier", formatSpecifier);
        }

        #region Common
        /// <summary>
        /// These argument-free messages are single static instances, so calling AddAttribute on one
        /// would change it for every later place that reports it.
        /// </summary>
        public static readonly DfirMessage TooFewFormatSpecifiers = new DfirMessage(
            MessageSeverity.Error,
            BuiltInMessageCategory.Semantic,
            AllModelsOfComputationErrorMessages.TooFewFormatSpecifiers);

        public static readonly DfirMessage TooManyFormatSpecifiers = new DfirMessage(
            MessageSeverity.Error,
            BuiltInMessageCategory.Semantic,
            AllModelsOfComputationErrorMessages.TooManyFormatSpecifiers);

        public static readonly DfirMessage NotAllTerminalsAssigned = new DfirMessage(
            MessageSeverity.Error,
            BuiltInMessageCategory.Semantic,
            AllModelsOfComputationErrorMessages.NotAllTerminalsAssigned);

        /// <summary>
        /// Unlike the other three messages in this region, this error is filed under the Connection
        /// category from SemanticAnalysisMessageCategories rather than the built-in Semantic
        /// category.
        /// </summary>
        public static readonly DfirMessage InvalidElementWired = new DfirMessage(
            MessageSeverity.Error,
            SemanticAnalysisMessageCategories.Connection,
            AllModelsOfComputationErrorMessages.InvalidElementWired);
        #endregion

    }
}
