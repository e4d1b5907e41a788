using Xunit;

namespace VirtualMachine.TextCompiler.Tests
{
    /// <summary>What the text compiler rejects: the message code and the position it reports.</summary>
    public class ParserErrorTests
    {
        [Theory]
        [InlineData("1 # 2", "E1:Illegal character \"#\".", 2)]
        [InlineData("(1+2", "E2:Expected \")\".", 4)]      // points past the last character
        [InlineData("sin x", "E2:Expected \"(\".", 4)]
        [InlineData("max(1 2)", "E2:Expected \")\".", 6)] // arguments without a separator
        [InlineData("1+*2", "E3:Unexpected end of expression.", 2)]
        public void SyntaxErrorsReturnNoTree(string expression, string message, int position)
        {
            var parser = new Parser();
            Assert.Null(parser.BuildAst(expression));
            Assert.Equal(message, parser.ErrorMessage);
            Assert.Equal(position, parser.ErrorPosition);
        }

        [Fact]
        public void TrailingInputKeepsThePartialTreeAndReportsE4()
        {
            var parser = new Parser();
            var ast = parser.BuildAst("1+x 2");
            Assert.Equal("+(1, x)", ast.ToString());
            Assert.Equal("E4:Extra characters.", parser.ErrorMessage);
            Assert.Equal(4, parser.ErrorPosition);
        }

        [Fact]
        public void ReusedParserForgetsThePreviousExpression()
        {
            var parser = new Parser();
            // Lexing stops at "#" with "1" already queued; the next expression must not see it.
            parser.BuildAst("1 #");
            var ast = parser.BuildAst("2");
            Assert.Equal("2", ast.ToString());
            Assert.Equal(string.Empty, parser.ErrorMessage);
            Assert.Equal(-1, parser.ErrorPosition);
        }
    }
}
