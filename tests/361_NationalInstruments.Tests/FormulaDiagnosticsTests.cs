using System.Collections.Generic;
using Antlr.Runtime;
using NationalInstruments.ConfigurationUI.FormulaAnalyzer;
using Xunit;

namespace NationalInstruments.CBSCommon.Tests
{
    /// <summary>
    /// The formula analyzer's diagnostics for a formula that ends too late (an extra closing parenthesis) and for
    /// warnings.
    /// </summary>
    public class FormulaDiagnosticsTests
    {
        [Fact]
        public void MismatchExpectingTheEndOfTheFormula_NamesEof()
        {
            // "res + 2)": the parser stops at ")" expecting the end of the formula.
            Dictionary<ErrorMessageAttributes, object> attributes = null;
            AntlrSourceExceptionHelper.MessageCreator capture = (code, exception, found) =>
            {
                attributes = found;
                return new Message(code);
            };

            ISyntaxDiagnosticMessage message = AntlrSourceExceptionHelper.HandleParserExceptions(
                new MismatchedTokenException(TokenTypes.EndOfFile, null), new NamedParser(), capture);

            Assert.Equal(ErrorCodes.ParserMismatchedToken, message.ErrorCode);
            Assert.Equal("EOF", attributes[ErrorMessageAttributes.IdentifierName]);
        }

        [Fact]
        public void WarningsAloneAreNoError()
        {
            Assert.False(SyntaxDiagnosticMessageHelper.ContainsError(new ISyntaxDiagnosticMessage[] { new Message(ErrorCodes.WarningLargeSampleRateDifference) }));
        }

        /// <summary>A parser with the token names a generated formula parser has.</summary>
        private sealed class NamedParser : Parser
        {
            public NamedParser()
                : base(new CommonTokenStream())
            {
            }

            public override string[] TokenNames => new[] { "<invalid>", "<EOR>", "<DOWN>", "<UP>", "RPAREN" };
        }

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
