using System.Collections.Generic;
using Antlr.Runtime.Tree;
using NationalInstruments.ConfigurationUI.FormulaAnalyzer;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula
{
    /// <summary>
    /// Common functions for the calculated channel plug-in.
    /// </summary>
    internal class FormulaSyntaxFacts
    {
        /// <summary>
        /// A collection of valid functions.
        /// </summary>
        /// <remarks>Key = function name; value = num args.</remarks>
        internal static readonly Dictionary<string, int> Functions = GetFunctions();

        /// <summary>
        /// A collection of valid constants.
        /// </summary>
        internal static readonly List<string> Constants = GetSupportedConstants();

        /// <summary>
        /// Escapes any single quotes in the passed in alias.
        /// </summary>
        /// <param name="alias">The alias to escape quotes in.</param>
        /// <returns>The alias with any quotes escaped.</returns>
        internal static string EscapeQuotes(string alias)
        {
            // Doubling quotes is the inverse of GetChannelName: O'Brien becomes O''Brien, and with
            // quotes added, 'O''Brien'.
            return alias.Replace("'", "''");
        }

        /// <summary>
        /// Uses the passed in text to extract out the channel name.
        /// </summary>
        /// <param name="text">Text to extract out name from.</param>
        /// <returns>The unescaped and unquoted channel name.</returns>
        internal static string GetChannelName(string text)
        {
            // Expects text to be wrapped in one quote at each end, and fails on anything shorter
            // than two characters. For example 'a''b' gives a'b.
            return text.Substring(1, text.Length - 2).Replace("''", "'");
        }

        /// <summary>
        /// Converts a constant in the tree to a string.
        /// </summary>
        /// <param name="tree">The tree node to convert to a string.</param>
        /// <returns>A string of what the constant is.</returns>
        internal static string GetConstant(CommonTree tree)
        {
            return GetTreeText(tree);
        }

        /// <summary>
        /// Gets the function name out of the passed in call tree.
        /// </summary>
        /// <param name="tree">Tree to extract function name from.</param>
        /// <returns>The function name from the tree.</returns>
        internal static string GetFunctionName(CommonTree tree)
        {
            if (tree.ChildCount < 1)
            {
                // Only logs the problem; the indexing below still runs and throws when there are
                // no children.
                Log.ReportErrorInternal(2404290287, "Tree is not a call node - Call has no child!");
            }

            // Function name is first child.
            return ((CommonTree)tree.Children[0]).Text;
        }

        /// <summary>
        /// Converts an operator in the tree to a string.
        /// </summary>
        /// <param name="tree">The tree node to convert to a string.</param>
        /// <returns>A string of what the operator is.</returns>
        internal static string GetOperator(CommonTree tree)
        {
            return GetTreeText(tree);
        }

        /// <summary>
        /// Checks to see if the passed in constant node is valid.
        /// </summary>
        /// <param name="tree">Tree representing the constant node.</param>
        /// <returns>Back the error reference if it is invalid.</returns>
        internal static int IsValidConstant(CommonTree tree)
        {
            // The comparison is case-sensitive, so "PI" is reported as error 103 while "pi" is
            // accepted.
            if (Constants.Contains(tree.Text))
            {
                // Supported constant, nothing to report.
                return 0;
            }

            return 103;
        }

        /// <summary>
        /// Checks to see if the passed in function call is an error.
        /// </summary>
        /// <param name="tree">Tree to check to see if the call node is an error.</param>
        /// <returns>The error number of the call if invalid received.</returns>
        internal static int IsValidFunctionCall(CommonTree tree)
        {
            string functionName = GetFunctionName(tree);

            int numArgsExpected;
            if (!Functions.TryGetValue(functionName, out numArgsExpected))
            {
                return 101;
            }

            // Ensure expected number of args are provided. Note that ChildCount is one more than the function arg,
            // since function name is the first child.
            if (tree.ChildCount - 1 != numArgsExpected)
            {
                return 102;
            }

            // No errors
            return 0;
        }

        /// <summary>
        /// Gets a list of the supported functions.
        /// </summary>
        /// <returns>A dictionary of the supported functions and the number of arguments each take.</returns>
        private static Dictionary<string, int> GetFunctions()
        {
            // Every supported function takes exactly one argument; adding a function here also
            // adds it to auto-completion.
            return new Dictionary<string, int>
            {
                {"sin", 1},
                {"cos", 1},
                {"tan", 1},
                {"arcsin", 1},
                {"arccos", 1},
                {"arctan", 1},
                {"abs", 1},
                {"log", 1},
                {"log10", 1}
            };
        }

        /// <summary>
        /// Gets the list of supported constants.
        /// </summary>
        /// <returns>A list of constant names.</returns>
        private static List<string> GetSupportedConstants()
        {
            // These names are also offered as completion items.
            return new List<string>
            {
                "pi",
                "true",
                "false",
                "e"
            };
        }

        /// <summary>
        /// Returns the text property of the tree node.
        /// </summary>
        /// <param name="tree">The tree whose text property should be retrieved.</param>
        /// <returns>The text property of <paramref name="tree"/>.</returns>
        private static string GetTreeText(CommonTree tree)
        {
            return tree.Text;
        }

        /// <summary>
        /// The formula's error codes (written new: the messages switch on these names, the analyzers and 361's
        /// exception helper give the numbers: 361's <see cref="ErrorCodes"/>, then this plug-in's custom codes).
        /// </summary>
        internal enum ErrorCode
        {
            NoError = ErrorCodes.NoError,
            GenericError = ErrorCodes.LexerFail,
            Lexer_MismatchedTokenError = ErrorCodes.LexerMismatchedToken,
            CannotMatchOperator = ErrorCodes.ParserMissingToken,
            Parser_MismatchedTokenError = ErrorCodes.ParserMismatchedToken,
            WrongExpression = ErrorCodes.ParserFail,
            UnsupportedCharacter = ErrorCodes.UnwantedToken,
            InvalidChannelName = ErrorCodes.InvalidChannelName,
            InvalidFunctionName = ErrorCodes.UnknownFunctionName,
            InvalidArgumentNumber = ErrorCodes.InvalidArgumentNumber,
            InvalidConstantName = ErrorCodes.UnknownConstantName,
            ChannelRequired = ErrorCodes.NoChannelsUsed,
            NumericConstantOutOfRange = ErrorCodes.LiteralOutOfRange,
            OperatorMixModeInvalid = ErrorCodes.OperatorMixAnalogAndDigital,
            OperatorRequiresDigital = ErrorCodes.OperatorDigitalRequired,
            OperatorRequiresAnalog = ErrorCodes.OperatorAnalogRequired,
            Function_AnalogRequired = ErrorCodes.FunctionAnalogRequired,
            OutputTypeMismatch_ExpectBoolean = ErrorCodes.OutputTypeMismatchExpectBoolean,
            OutputTypeMismatch_ExpectNumeric = ErrorCodes.OutputTypeMismatchExpectNumeric,
            ExpressionRequiresGreaterThanInt32Precision = ErrorCodes.UnsupportedInputDataType,
            ConditionNotBoolean = ErrorCodes.ConditionNotBoolean,
            ConditionalExpressionTypeNotDetermined = ErrorCodes.ConditionalExpressionTypeNotDetermined,
            UnsupportedConsumerDataType = CustomErrorCodes.UnsupportedConsumerDataType,
            InvalidConsumerSource = CustomErrorCodes.InvalidConsumerSource,
            DisabledConsumerSource = CustomErrorCodes.DisabledConsumerSource,
            NonExistChannelName = CustomErrorCodes.UnknownConsumerSource,
            UnavailableConsumerSource = CustomErrorCodes.UnavailableConsumerSource,
            CyclicReference = CustomErrorCodes.CyclicReference
        }
    }
}
