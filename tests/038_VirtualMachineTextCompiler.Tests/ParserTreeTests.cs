using Xunit;

namespace VirtualMachine.TextCompiler.Tests
{
    /// <summary>What the text compiler accepts, and the tree it builds.</summary>
    public class ParserTreeTests
    {
        private static string Parse(string expression)
        {
            var parser = new Parser();
            var ast = parser.BuildAst(expression);
            Assert.Equal(string.Empty, parser.ErrorMessage);
            Assert.Equal(-1, parser.ErrorPosition);
            return ast.ToString();
        }

        [Theory]
        [InlineData("1+2*x", "+(1, *(2, x))")]        // products bind tighter than sums
        [InlineData("a-b-c", "-(-(a, b), c)")]        // one level associates left
        [InlineData("2^3^2%4", "%(^(^(2, 3), 2), 4)")]
        [InlineData("(1+2)*3", "*(+(1, 2), 3)")]      // parentheses override precedence
        [InlineData("-a*b", "*(-(a), b)")]            // unary minus binds tightest
        [InlineData("a - --b", "-(a, -(-(b)))")]      // repeated signs nest
        public void OperatorsFollowPrecedenceAndAssociativity(string expression, string tree)
        {
            Assert.Equal(tree, Parse(expression));
        }

        [Fact]
        public void FunctionCallTakesArgumentsSeparatedBySemicolons()
        {
            Assert.Equal("max(1, +(x, 2), sqrt(y))", Parse("max(1; x+2; sqrt(y))"));
        }

        [Theory]
        [InlineData("sin(1;2)", "sin")]   // fixed count not met
        [InlineData("min()", "min")]      // any-count function with no argument
        public void WrongArgumentCountMarksTheCallBogusWithoutAnError(string expression, string printed)
        {
            var parser = new Parser();
            var ast = parser.BuildAst(expression);
            Assert.Equal(-1, parser.ErrorPosition);
            Assert.Equal(TokenType.Bogus, ast.Op.TokenType);
            Assert.Equal(printed, ast.ToString());
        }

        [Fact]
        public void FunctionsAddedByTheCallerAreParsedAsCalls()
        {
            var parser = new Parser();
            parser.FunctionDefinitions.Add("Avg", -1);
            Assert.Equal("Avg(a, b)", parser.BuildAst("Avg(a;b)").ToString());
            // Names are case-sensitive: "avg" stays a plain name, so the "(" after it is extra input.
            parser.BuildAst("avg(a)");
            Assert.StartsWith("E4", parser.ErrorMessage);
        }

        [Fact]
        public void TokensKeepTheirKindAndPosition()
        {
            // Digits stay in a name after its first letter; "," and "." belong to numbers.
            var ast = new Parser().BuildAst("x2_a + 1,5");
            Assert.Equal("+(x2_a, 1,5)", ast.ToString());
            Assert.Equal(TokenType.Op, ast.Op.TokenType);
            Assert.Equal(5, ast.Op.Start);
            Assert.Equal(5, ast.Op.End);
            Assert.Equal(TokenType.Name, ast.Children[0].Op.TokenType);
            Assert.Equal(0, ast.Children[0].Op.Start);
            Assert.Equal(3, ast.Children[0].Op.End);
            Assert.Equal(TokenType.Number, ast.Children[1].Op.TokenType);
            Assert.Equal(7, ast.Children[1].Op.Start);
            Assert.Equal(9, ast.Children[1].Op.End);
        }

        [Theory]
        [InlineData(' ', TokenType.Space)]
        [InlineData('.', TokenType.Number)]
        [InlineData('_', TokenType.Name)]
        [InlineData(')', TokenType.Op)]
        [InlineData(';', TokenType.Separator)]
        [InlineData('\t', TokenType.Bogus)]
        public void CharactersAreClassified(char c, TokenType type)
        {
            Assert.Equal(type, new Parser().GetCharType(c));
        }
    }
}
