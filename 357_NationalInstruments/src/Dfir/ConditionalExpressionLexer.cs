/*
 * Splits a condition string into tokens. The ANTLR Lexer base calls mTokens once per token, and
 * one character of lookahead picks an operator, quoted string, white-space run or name. Names that
 * equal one of four words become Boolean literals, and every other name becomes a variable.
 * ReportError turns the first recognition error into a FormatException, so lexing stops rather
 * than recovering.
 */
using System;
using Antlr.Runtime;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// The lexer of ConditionalExpression.g, the grammar <c>ConditionalExpressionParser</c> was generated from, on the
    /// ANTLR 3 runtime: Boolean literals (Enabled, Disabled, True, False), "||", "&amp;&amp;", symbol names, "==", "!=",
    /// quoted strings and runs of white space, with the parser's token types. Text it can't read throws the
    /// <see cref="FormatException"/> that <see cref="DisableCondition"/> throws for a condition it can't read.
    /// </summary>
    public class ConditionalExpressionLexer : Lexer
    {
        /// <summary>
        /// The parser reads only these numbers, so it must use the same values.
        /// </summary>
        public const int BooleanLiteral = 5;
        public const int Or = 6;
        public const int And = 7;
        public const int Variable = 8;
        public const int Equal = 9;
        public const int NotEqual = 10;
        public const int StringLiteral = 11;
        public const int WS = 12;

        public ConditionalExpressionLexer(ICharStream input)
            : base(input)
        {
        }

        public override string GrammarFileName => "ConditionalExpression.g";

        public override void mTokens()
        {
            // For '|', '&', '=' and '!' the next character must complete the pair, or Match raises
            // a recognition error.
            int c = input.LA(1);
            switch (c)
            {
                case '|':
                    Match("||");
                    state.type = Or;
                    return;
                case '&':
                    Match("&&");
                    state.type = And;
                    return;
                case '=':
                    Match("==");
                    state.type = Equal;
                    return;
                case '!':
                    Match("!=");
                    state.type = NotEqual;
                    return;
                // A string runs to the next double quote, with no escapes. If the input ends
                // first, the closing Match fails. The token text includes both quotes.
                case '"':
                    Match('"');
                    while (input.LA(1) != '"' && input.LA(1) != CharStreamConstants.EndOfFile)
                    {
                        input.Consume();
                    }
                    Match('"');
                    state.type = StringLiteral;
                    return;
            }
            // White space becomes a WS token here rather than being dropped.
            if (char.IsWhiteSpace((char)c))
            {
                while (input.LA(1) != CharStreamConstants.EndOfFile && char.IsWhiteSpace((char)input.LA(1)))
                {
                    input.Consume();
                }
                state.type = WS;
                return;
            }
            // A name is made of letters, digits and underscores, so 42 also lexes as a Variable.
            if (IsNameCharacter(c))
            {
                while (IsNameCharacter(input.LA(1)))
                {
                    input.Consume();
                }
                // The match is case-sensitive: True is a literal, but true is a Variable. For
                // example, A == "x" && True gives Variable, WS, Equal, WS, StringLiteral, WS, And,
                // WS, BooleanLiteral.
                switch (Text)
                {
                    case "Enabled":
                    case "Disabled":
                    case "True":
                    case "False":
                        state.type = BooleanLiteral;
                        break;
                    default:
                        state.type = Variable;
                        break;
                }
                return;
            }
            throw new NoViableAltException(string.Empty, 0, 0, input);
        }

        public override void ReportError(RecognitionException e)
        {
            throw new FormatException("The condition can't be read at character " + e.CharPositionInLine + ".", e);
        }

        private static bool IsNameCharacter(int c)
        {
            // The end-of-file value is checked first so that it is never cast to a char and tested
            // as a letter.
            return c != CharStreamConstants.EndOfFile && (char.IsLetterOrDigit((char)c) || c == '_');
        }
    }
}
