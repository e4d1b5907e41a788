/*
 * Checks the formula analyzer's error classification: ErrorCodeHelper maps each code to the kind
 * of its range, HandleParserExceptions turns ANTLR parser exceptions into codes, and ContainsError
 * decides whether a list of diagnostics holds an error.
 */
using System.Collections.Generic;
using Antlr.Runtime;
using NationalInstruments.ConfigurationUI.FormulaAnalyzer;
using Xunit;

namespace NationalInstruments.CBSCommon.Tests
{
    /// <summary>
    /// How the formula analyzer the calculated-channel provider uses sorts its diagnostics: the ranges of the error
    /// codes and the codes the parser's exceptions map to.
    /// </summary>
    public class FormulaTests
    {
        [Fact]
        public void ErrorCodesFallIntoTheKindOfTheirRange()
        {
            Assert.Equal(ErrorKind.NoError, ErrorCodeHelper.GetErrorKind(ErrorCodes.NoError));
            Assert.Equal(ErrorKind.LexerError, ErrorCodeHelper.GetErrorKind(ErrorCodes.LexerMismatchedToken));
            Assert.Equal(ErrorKind.ParserError, ErrorCodeHelper.GetErrorKind(ErrorCodes.ParserMissingToken));
            Assert.Equal(ErrorKind.SemanticError, ErrorCodeHelper.GetErrorKind(ErrorCodes.ConditionalExpressionTypeNotDetermined));
            // The custom range's start value is itself classed as a custom error, so that bound is
            // inclusive.
            Assert.Equal(ErrorKind.FormulaCustomError, ErrorCodeHelper.GetErrorKind(ErrorCodeHelper.ErrorFormulaCustomStart));
            Assert.Equal(ErrorKind.Warning, ErrorCodeHelper.GetErrorKind(ErrorCodes.WarningLargeSampleRateDifference));
            // IsError is false for NoError.
            Assert.False(ErrorCodeHelper.IsError(ErrorCodes.NoError));
        }

        [Fact]
        public void ParserExceptionsMapToTheirErrorCodes()
        {
            // The creator ignores the exception and the attributes and builds a message from the
            // code alone, so the assertions see only the chosen code; no parser is passed.
            AntlrSourceExceptionHelper.MessageCreator codeOf = (code, exception, attributes) => new Message(code);

            Assert.Equal(ErrorCodes.UnwantedToken, AntlrSourceExceptionHelper.HandleParserExceptions(new UnwantedTokenException(), null, codeOf).ErrorCode);
            Assert.Equal(ErrorCodes.ParserMissingToken, AntlrSourceExceptionHelper.HandleParserExceptions(new MissingTokenException(), null, codeOf).ErrorCode);
            Assert.Equal(ErrorCodes.ParserFail, AntlrSourceExceptionHelper.HandleParserExceptions(new NoViableAltException(), null, codeOf).ErrorCode);
            // One error-level code among NoError messages makes the list count as containing an
            // error, and NoChannelsUsed counts as one.
            Assert.True(SyntaxDiagnosticMessageHelper.ContainsError(new ISyntaxDiagnosticMessage[] { new Message(ErrorCodes.NoError), new Message(ErrorCodes.NoChannelsUsed) }));
            Assert.False(SyntaxDiagnosticMessageHelper.ContainsError(new ISyntaxDiagnosticMessage[] { new Message(ErrorCodes.NoError) }));
        }

        /// <summary>
        /// A minimal diagnostic that carries only its code, with an empty description.
        /// </summary>
        private sealed class Message : SyntaxDiagnosticMessageBase
        {
            public Message(int code)
                : base(code, null)
            {
            }

            public override string BuildDescription() => string.Empty;
        }
    }
}
