/*
 * Holds one formula diagnostic: an error code, optional attributes and a source position, plus a
 * localized description built on demand. The position comes from one of several constructors:
 * explicit indices, a parse-tree node whose error code decides which token is used, a recognition
 * exception, or a whole-formula id that gets -1 everywhere. BuildDescription maps the same code to
 * a resource string and fills its placeholders from the identifier, operator or actual-type
 * attributes. A -1 in Line, Column, StartIndex and StopIndex marks a message with no place in the
 * text, as the shared NoError instance shows.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.ConfigurationUI.FormulaAnalyzer;
using NationalInstruments.Core;
using System.Diagnostics;
using Antlr.Runtime;
using Antlr.Runtime.Tree;
using NationalInstruments.ConfigurationUI.FormulaAnalyzer.Resources;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula
{
    public class SyntaxDiagnosticMessage : SyntaxDiagnosticMessageBase
    {
        /// <summary>
        /// Shared instance for a formula with no errors; BuildDescription returns an empty string
        /// for it, and every position field is -1.
        /// </summary>
        public static readonly SyntaxDiagnosticMessage NoError =
            new SyntaxDiagnosticMessage(
                (int)FormulaSyntaxFacts.ErrorCode.NoError,
                startIndex: -1,
                stopIndex: -1,
                line: -1,
                column: -1,
                attributes: null);

        /// <summary>
        /// The position is not passed in but derived from the tree and the code in
        /// SetSemanticErrorPosition, which reads ErrorCode after the base constructor has run.
        /// </summary>
        public SyntaxDiagnosticMessage(int code, CommonTree tree, IDictionary<ErrorMessageAttributes, object> attributes = null)
            : base(code, attributes)
        {
            // Semantic errors have a specified position
            SetSemanticErrorPosition(tree);
        }

        /// <summary>
        /// Takes positions as given with no checking; pass -1 for all four to mark an unplaced
        /// message.
        /// </summary>
        public SyntaxDiagnosticMessage(int code, int startIndex, int stopIndex, int line, int column, Dictionary<ErrorMessageAttributes, object> attributes = null)
            : base(code, attributes)
        {
            StartIndex = startIndex;
            StopIndex = stopIndex;
            Line = line;
            Column = column;
        }

        /// <summary>
        /// Used for a message that has no place in the formula (written new: the analysis reports an expression that
        /// names no channel this way).
        /// </summary>
        public SyntaxDiagnosticMessage(SyntaxDiagnosticMessageId id)
            : this((int)id, -1, -1, -1, -1)
        {
        }

        /// <summary>
        /// Takes its position from an ANTLR recognition exception instead of a tree node, for
        /// errors raised while the text is being recognized.
        /// </summary>
        public SyntaxDiagnosticMessage(int code, RecognitionException exception, IDictionary<ErrorMessageAttributes, object> attributes = null)
            : base(code, attributes)
        {
            SetRecognitionErrorPosition(exception);
        }

        /// <summary>
        /// Set semantic error's position based on error code.
        /// </summary>
        private void SetSemanticErrorPosition(CommonTree tree)
        {
            // Every placed case dereferences the tree, and the first-child cases also require at
            // least one child for Children[0].
            Debug.Assert(tree != null);

            switch ((FormulaSyntaxFacts.ErrorCode)ErrorCode)
            {
                case FormulaSyntaxFacts.ErrorCode.InvalidChannelName:
                case FormulaSyntaxFacts.ErrorCode.InvalidConstantName:
                case FormulaSyntaxFacts.ErrorCode.NumericConstantOutOfRange:
                case FormulaSyntaxFacts.ErrorCode.OperatorMixModeInvalid:
                case FormulaSyntaxFacts.ErrorCode.OperatorRequiresDigital:
                case FormulaSyntaxFacts.ErrorCode.OperatorRequiresAnalog:
                    {
                        // Error position is the primary identifier
                        var token = (CommonToken)tree.Token;
                        // ANTLR lines are 1-based and CharPositionInLine is 0-based; StartIndex
                        // and StopIndex are inclusive character offsets, so a three-character name
                        // at offset 4 gives 4 and 6.
                        Line = token.Line;
                        Column = token.CharPositionInLine;
                        StartIndex = token.StartIndex;
                        StopIndex = token.StopIndex;
                        break;
                    }
                case FormulaSyntaxFacts.ErrorCode.InvalidFunctionName:
                case FormulaSyntaxFacts.ErrorCode.InvalidArgumentNumber:
                case FormulaSyntaxFacts.ErrorCode.Function_AnalogRequired:
                case FormulaSyntaxFacts.ErrorCode.ConditionNotBoolean:
                    {
                        // Error position is the first child of the tree
                        var token = (CommonToken)((CommonTree)tree.Children[0]).Token;
                        // Here the first child's token stands for the whole error, for example the
                        // function name of a call whose name or argument count is wrong.
                        Line = token.Line;
                        Column = token.CharPositionInLine;
                        StartIndex = token.StartIndex;
                        StopIndex = token.StopIndex;
                        break;
                    }
                case FormulaSyntaxFacts.ErrorCode.ConditionalExpressionTypeNotDetermined:
                    {
                        // The span runs from the leftmost token's start to the rightmost token's
                        // stop, so the whole conditional expression is marked rather than one
                        // token; Line and Column follow its start.
                        var leftMostToken = GetLeftMostToken(tree);
                        Line = leftMostToken.Line;
                        Column = leftMostToken.CharPositionInLine;
                        StartIndex = leftMostToken.StartIndex;

                        var rightMostToken = GetRightMostToken(tree);
                        StopIndex = rightMostToken.StopIndex;
                        break;
                    }
                default:
                    {
                        // Codes not listed, such as NonExistChannelName, are reported without a
                        // position even though a tree is given.
                        Line = -1;
                        Column = -1;
                        StartIndex = -1;
                        StopIndex = -1;
                        break;
                    }
            }
        }

        /// <summary>
        /// Build description with ErrorCode and its argument.
        /// </summary>
        /// <returns>the description of this message in string format.</returns>
        public override string BuildDescription()
        {
            // Codes are grouped by the message they share; any code without a case gets the
            // generic message, as do the four listed first.
            switch ((FormulaSyntaxFacts.ErrorCode)ErrorCode)
            {
                case FormulaSyntaxFacts.ErrorCode.NoError:
                    return string.Empty;
                case FormulaSyntaxFacts.ErrorCode.GenericError:
                case FormulaSyntaxFacts.ErrorCode.UnsupportedCharacter:
                case FormulaSyntaxFacts.ErrorCode.WrongExpression:
                case FormulaSyntaxFacts.ErrorCode.CannotMatchOperator:
                    return LocalizedStrings.Error_GenericErrorMessage;
                case FormulaSyntaxFacts.ErrorCode.Lexer_MismatchedTokenError:
                    // GetIdentifierNameFromAttributes is read as a property; for lexer and parser
                    // mismatches it holds the token text or token name that the helpers below
                    // expect.
                    return FormatLexerMismatchedTokenError(GetIdentifierNameFromAttributes);
                case FormulaSyntaxFacts.ErrorCode.Parser_MismatchedTokenError:
                    return FormatParserMismatchedTokenError(GetIdentifierNameFromAttributes);

                case FormulaSyntaxFacts.ErrorCode.InvalidChannelName:
                case FormulaSyntaxFacts.ErrorCode.NonExistChannelName:
                    // Both codes share one text, so a name that breaks the syntax rules and a name
                    // whose channel does not exist read alike to the user.
                    return FormatInvalidChannelNameError(GetIdentifierNameFromAttributes);

                case FormulaSyntaxFacts.ErrorCode.InvalidFunctionName:
                    return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.Error_InvalidFunctionName, GetIdentifierNameFromAttributes);

                case FormulaSyntaxFacts.ErrorCode.InvalidArgumentNumber:
                    return FormatInvalidArgumentNumberError(GetIdentifierNameFromAttributes);

                case FormulaSyntaxFacts.ErrorCode.InvalidConstantName:
                    return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.Error_InvalidConstantName, GetIdentifierNameFromAttributes);

                case FormulaSyntaxFacts.ErrorCode.CyclicReference:
                    return string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.Error_CyclicReference, GetIdentifierNameFromAttributes);

                case FormulaSyntaxFacts.ErrorCode.ChannelRequired:
                    return LocalizedStrings.Error_NoChannelsUsed;

                case FormulaSyntaxFacts.ErrorCode.ExpressionRequiresGreaterThanInt32Precision:
                case FormulaSyntaxFacts.ErrorCode.UnsupportedConsumerDataType:
                    // A precision problem is reported with the same text as an unsupported
                    // consumer data type, filled with the identifier name.
                    return string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.Error_UnsupportedConsumerDataType, GetIdentifierNameFromAttributes);

                case FormulaSyntaxFacts.ErrorCode.InvalidConsumerSource:
                    return string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.Error_InvalidConsumerSource, GetIdentifierNameFromAttributes);

                case FormulaSyntaxFacts.ErrorCode.DisabledConsumerSource:
                    return string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.Error_DisabledConsumerSource, GetIdentifierNameFromAttributes);

                case FormulaSyntaxFacts.ErrorCode.UnavailableConsumerSource:
                    return string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.Error_UnavailableConsumerSource, GetIdentifierNameFromAttributes);

                case FormulaSyntaxFacts.ErrorCode.NumericConstantOutOfRange:
                    return LocalizedStrings.Error_NumericConstantOutOfRange;

                case FormulaSyntaxFacts.ErrorCode.OperatorRequiresAnalog:
                    // Operator messages take the operator from the attributes, not the identifier
                    // name.
                    return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.Error_Operator_AnalogRequired, GetOperatorFromAttributes);

                case FormulaSyntaxFacts.ErrorCode.OperatorRequiresDigital:
                    return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.Error_Operator_DigitalRequired, GetOperatorFromAttributes);

                case FormulaSyntaxFacts.ErrorCode.OperatorMixModeInvalid:
                    return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.Error_Operator_MixAnalogAndDigital, GetOperatorFromAttributes);

                case FormulaSyntaxFacts.ErrorCode.Function_AnalogRequired:
                    return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.Error_Function_AnalogRequired, GetIdentifierNameFromAttributes);

                case FormulaSyntaxFacts.ErrorCode.OutputTypeMismatch_ExpectNumeric:
                    {
                        // The actual-type attribute fills the placeholder; the expected type is
                        // fixed by which of the two codes was raised.
                        string actualType = GetActualTypeFromAttributes;
                        return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.Error_OutputTypeMismatch_ExpectNumeric, actualType);
                    }
                case FormulaSyntaxFacts.ErrorCode.OutputTypeMismatch_ExpectBoolean:
                    {
                        string actualType = GetActualTypeFromAttributes;
                        return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.Error_OutputTypeMismatch_ExpectBoolean, actualType);
                    }
                case FormulaSyntaxFacts.ErrorCode.ConditionNotBoolean:
                    return LocalizedStrings.Error_ConditionNotBoolean;

                case FormulaSyntaxFacts.ErrorCode.ConditionalExpressionTypeNotDetermined:
                    return LocalizedStrings.Error_ConditionalExpressionTypeNotDetermined;

                default:
                    return LocalizedStrings.Error_GenericErrorMessage;
            }
        }

        private string FormatLexerMismatchedTokenError(string tokenString)
        {
            // The token text arrives quoted, so a lone single quote appears as three quotes;
            // trimming would leave an empty string, so this case gets its own unpaired-quote
            // message.
            if (tokenString == "'''")
            {
                return string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.Error_UnpairedSingleQuote);
            }
            else
            {
                // Trim removes every leading and trailing single quote, so "'#'" is shown as #.
                return string.Format(
                    provider: CultureInfo.CurrentCulture,
                    format: LocalizedStrings.Error_MismatchedCharacter,
                    arg0: tokenString.Trim('\'')
                    );
            }
        }

        private string FormatParserMismatchedTokenError(string tokenString)
        {
            switch (tokenString)
            {
                // Parser tokens come by name; these two are turned into user text, and any other
                // name is trimmed and shown as it is.
                case "RIGHTPARENTHESIS":
                    return LocalizedStrings.Error_MismatchedParenthesis;
                case "COLON":
                    return string.Format(
                        provider: CultureInfo.CurrentCulture,
                        format: LocalizedStrings.Error_MismatchedCharacter,
                        arg0: ":"
                        );
                default:
                    return string.Format(
                        provider: CultureInfo.CurrentCulture,
                        format: LocalizedStrings.Error_MismatchedCharacter,
                        arg0: tokenString.Trim('\'')
                        );
            }
        }

        private string FormatInvalidChannelNameError(string tokenString)
        {
            return string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.Error_InvalidChannelName, tokenString);
        }

        private string FormatInvalidArgumentNumberError(string functionName)
        {
            // Find invalid parameter number name as second parameter.
            int parameterNumber = 0;

            // If function name cannot be found, log an error.
            if (!FormulaSyntaxFacts.Functions.TryGetValue(functionName, out parameterNumber))
            {
                // On a lookup miss, the message is still built after logging, using whatever count
                // the failed lookup left in parameterNumber.
                Log.ReportErrorInternal(2802821633u, "Invalid number of arguments error for an unknown function.");
            }

            // The second placeholder is the count stored for the function in
            // FormulaSyntaxFacts.Functions, so an entry of 2 shows 2 next to the function name.
            return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.Error_WrongNumberOfArguments,
                functionName, parameterNumber);
        }
    }

    /// <summary>
    /// Messages that stand for a whole formula (written new, from FormulaAnalysisService's use).
    /// </summary>
    public enum SyntaxDiagnosticMessageId
    {
        /// <summary>The formula uses no channel.</summary>
        EmptyExpression = ErrorCodes.NoChannelsUsed
    }
}
