using System.Collections.Generic;

namespace NationalInstruments.ConfigurationUI.FormulaAnalyzer
{
    /// <summary>
    /// Error codes used in formula expression parsing process.
    /// </summary>
    public static class ErrorCodes
    {
        /// <summary>
        /// No error.
        /// </summary>
        public const int NoError = 0;
        #region Lexer Error Codes
        /// <summary>
        /// Lexer failure.
        /// </summary>
        public const int LexerFail = 1;
        /// <summary>
        /// Lexer mismatched token error.
        /// </summary>
        public const int LexerMismatchedToken = 2;
        #endregion

        #region Parser Error Codes
        /// <summary>
        /// Parser missing token error.
        /// </summary>
        public const int ParserMissingToken = 10;
        /// <summary>
        /// Parser mismatched token error.
        /// </summary>
        public const int ParserMismatchedToken = 11;
        /// <summary>
        /// Parser failure.
        /// </summary>
        public const int ParserFail = 12;
        /// <summary>
        /// Unwanted token error.
        /// </summary>
        public const int UnwantedToken = 13;
        #endregion

        #region Semantic Error Codes
        // Semantic errors
        /// <summary>
        /// Invalid channel name error.
        /// </summary>
        public const int InvalidChannelName = 100;
        /// <summary>
        /// Unknown function name error.
        /// </summary>
        public const int UnknownFunctionName = 101;
        /// <summary>
        /// Invalid argument number error.
        /// </summary>
        public const int InvalidArgumentNumber = 102;
        /// <summary>
        /// Unknown constant name error.
        /// </summary>
        public const int UnknownConstantName = 103;
        /// <summary>
        /// No channels used error.
        /// </summary>
        public const int NoChannelsUsed = 104;
        /// <summary>
        /// Literal out of range error.
        /// </summary>
        public const int LiteralOutOfRange = 105;
        /// <summary>
        /// Mixing of analog and digital operators error.
        /// </summary>
        public const int OperatorMixAnalogAndDigital = 106;
        /// <summary>
        /// Digital type required by operator error.
        /// </summary>
        public const int OperatorDigitalRequired = 107;
        /// <summary>
        /// Analog type required by operator error.
        /// </summary>
        public const int OperatorAnalogRequired = 108;
        /// <summary>
        /// Analog type required by function error.
        /// </summary>
        public const int FunctionAnalogRequired = 109;
        /// <summary>
        /// Output type mismatch: expect boolean error.
        /// </summary>
        public const int OutputTypeMismatchExpectBoolean = 110;
        /// <summary>
        /// Output type mismatch: expect numeric error.
        /// </summary>
        public const int OutputTypeMismatchExpectNumeric = 111;
        /// <summary>
        /// Unsupported input data type error.
        /// </summary>
        public const int UnsupportedInputDataType = 112;
        /// <summary>
        /// Condition not boolean error.
        /// </summary>
        public const int ConditionNotBoolean = 113;
        /// <summary>
        /// Conditional expression type not determined error.
        /// </summary>
        public const int ConditionalExpressionTypeNotDetermined = 114;
        #endregion

        /// <summary>
        /// Warning of large difference in sample rate of analog signals.
        /// </summary>
        public const int WarningLargeSampleRateDifference = 300;
    }

    /// <summary>
    /// Error kind.
    /// </summary>
    public enum ErrorKind
    {
        /// <summary>
        /// No error.
        /// </summary>
        NoError,
        /// <summary>
        /// Lexer error.
        /// </summary>
        LexerError,
        /// <summary>
        /// Parser error.
        /// </summary>
        ParserError,
        /// <summary>
        /// Semantic error.
        /// </summary>
        SemanticError,
        /// <summary>
        /// Formula custom error.
        /// </summary>
        FormulaCustomError,
        /// <summary>
        /// Warning.
        /// </summary>
        Warning,
        /// <summary>
        /// An error of a processing element about a channel the formula names (number not in the tree).
        /// </summary>
        PESemantic,
        /// <summary>
        /// An error, as the formula's view model ranks its messages (number not in the tree).
        /// </summary>
        Error,
        /// <summary>
        /// An information, as the formula's view model ranks its messages (number not in the tree).
        /// </summary>
        Information
    }

    /// <summary>
    /// Error message attributes used to return detailed parsing error information to FormulaPrompt font-end.
    /// </summary>
    public enum ErrorMessageAttributes
    {
        /// <summary>
        /// Name of the identifier.
        /// </summary>
        IdentifierName,
        /// <summary>
        /// Which token (the value of the token)
        /// </summary>
        ErrorSourceToken,
        /// <summary>
        /// An invalid character
        /// </summary>
        SingleCharacterIndex,
        /// <summary>
        /// Token group. For example, the error source token is + , and the category is {"+", "-"}
        /// </summary>
        Category,
        /// <summary>
        /// Name of the operator.
        /// </summary>
        Operator,
        /// <summary>
        /// Expected (target) type.
        /// </summary>
        ExpectedType,
        /// <summary>
        /// Actual (source) type.
        /// </summary>
        ActualType,
        /// <summary>
        /// Public name of the channel an error is about (number not in the tree).
        /// </summary>
        Name
    }

    /// <summary>
    /// Channel type by which the two producers are further differentiated.
    /// </summary>
    public enum FormulaProducerType
    {
        /// <summary>
        /// Analog producer type.
        /// </summary>
        Analog,
        /// <summary>
        /// Digital producer type.
        /// </summary>
        Digital,
        /// <summary>
        /// Automatic producer type.
        /// </summary>
        Automatic,
        // Named by 372's calculated channels: the kinds of formula a user adds and the table shows are the analog (numeric)
        // and digital (Boolean) producer types under other names; Unknown and InlineChannelExpression take the next free
        // values (numbers not in the tree).
        Formula = Analog,
        NumericFormula = Analog,
        FormulaWithDigitalOutput = Digital,
        BooleanFormula = Digital,
        Boolean = Digital,
        Unknown = 3,
        InlineChannelExpression = 4
    }

    /// <summary>
    /// Formula lexer interface.
    /// </summary>
    public interface IFormulaLexer
    {
        /// <summary>
        /// Coordinate index of the current token’s first character.
        /// </summary>
        int CurrentTokenStart { get; }
    }

    /// <summary>
    /// Syntax diagnostic message interface.
    /// </summary>
    public interface ISyntaxDiagnosticMessage
    {
        /// <summary>
        /// Error code.
        /// </summary>
        int ErrorCode { get; }

        /// <summary>
        /// Line index.
        /// </summary>
        int Line { get; }

        /// <summary>
        /// Column index
        /// </summary>
        int Column { get;}
     
        /// <summary>
        /// Start coordinate index.
        /// </summary>
        int StartIndex { get; }

        /// <summary>
        /// Stop coordinate index.
        /// </summary>
        int StopIndex { get; }

        /// <summary>
        /// Dictionary of error attributes.
        /// </summary>
        IDictionary<ErrorMessageAttributes, object> Attributes { get; }

        /// <summary>
        /// Try to get the value of the error attributes.
        /// </summary>
        /// <param name="key">Attributes key.</param>
        /// <param name="value">Attributes value.</param>
        /// <returns></returns>
        bool TryGetAttribute(ErrorMessageAttributes key, out object value);

        /// <summary>
        /// Build the error description.
        /// </summary>
        /// <returns></returns>
        string BuildDescription();

        /// <summary>
        /// Build the error description with position information.
        /// </summary>
        /// <param name="formula">Owner formula name.</param>
        /// <returns></returns>
        string BuildDescriptionWithPositionInfo(string formula);
    }
}
