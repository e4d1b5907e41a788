// Written new: the formula grammar's lexer, which FormulaAnalysisService uses and the tree does not hold. A recognizer
// on the ANTLR 3 runtime in the form of a generated one; its token types are FormulaParser's, its errors go through
// 361's AntlrSourceExceptionHelper (an unpaired quote is a mismatch expecting ''', any other character is a general
// lexer error).
using System.Collections.Generic;
using Antlr.Runtime;
using NationalInstruments.ConfigurationUI.FormulaAnalyzer;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula
{
    /// <summary>
    /// Splits a formula into tokens: numbers (<c>2</c>, <c>1.5</c>, <c>.5</c>, <c>2e-3</c>), identifiers, channel names
    /// in single quotes (a quote inside is doubled), operators and punctuation; white space is skipped.
    /// </summary>
    internal class FormulaLexer : Lexer, IFormulaLexer
    {
        /// <summary>
        /// The caller owns this list and reads it after lexing; every recognition error is appended
        /// here rather than printed.
        /// </summary>
        private readonly List<ISyntaxDiagnosticMessage> _errors;

        /// <summary>
        /// A null state gets a fresh shared state, so the lexer can run on its own or share state
        /// with a parser.
        /// </summary>
        public FormulaLexer(ICharStream input, RecognizerSharedState state, List<ISyntaxDiagnosticMessage> errors)
            : base(input, state ?? new RecognizerSharedState())
        {
            _errors = errors;
        }

        /// <summary>
        /// Start index, in the input, of the token currently being scanned, read from the shared
        /// recognizer state.
        /// </summary>
        public int CurrentTokenStart => state.tokenStartCharIndex;

        public override string[] TokenNames => FormulaParser.Names;

        public override string GrammarFileName => "Formula.g";

        /// <summary>
        /// The helper turns the exception into a SyntaxDiagnosticMessage through the given factory,
        /// and the result is appended to _errors.
        /// </summary>
        public override void DisplayRecognitionError(string[] tokenNames, RecognitionException e)
        {
            _errors.Add(AntlrSourceExceptionHelper.HandleLexerException(e, this, (code, exception, attributes) => new SyntaxDiagnosticMessage(code, exception, attributes)));
        }

        /// <summary>
        /// Each call scans one token from the next character and sets state.type. Two-character
        /// operators and quoted names are handled before the single-character table, so '&lt;' in
        /// "&lt;=" never becomes Less alone.
        /// </summary>
        public override void mTokens()
        {
            int c = input.LA(1);
            switch (c)
            {
                case ' ':
                case '\t':
                case '\r':
                case '\n':
                    // The case labels only start whitespace; the loop then takes any
                    // char.IsWhiteSpace run, so " \t\n" becomes one skipped token.
                    while (char.IsWhiteSpace((char)input.LA(1)))
                    {
                        input.Consume();
                    }
                    state.type = FormulaParser.WS;
                    Skip();
                    return;
                // A quote always starts a channel name; an unclosed one is reported by the closing
                // Match.
                case '\'':
                    ChannelNameToken();
                    return;
                case '<':
                case '>':
                    input.Consume();
                    // For "<=" two characters are consumed and the type is LessOrEquals; for "<3"
                    // only '<' is consumed and the type is Less.
                    bool orEquals = input.LA(1) == '=';
                    if (orEquals)
                    {
                        input.Consume();
                    }
                    state.type = c == '<' ? (orEquals ? FormulaParser.LessOrEquals : FormulaParser.Less) : (orEquals ? FormulaParser.MoreOrEquals : FormulaParser.More);
                    return;
                case '!':
                    // '!' is valid only as part of "!="; a lone '!' fails in Match and becomes a
                    // reported error.
                    Match("!=");
                    state.type = FormulaParser.NotEquals;
                    return;
            }
            // The table returns 0 for a character it does not map, so a nonzero value means a
            // one-character token.
            int single = SingleCharacterType(c);
            if (single != 0)
            {
                input.Consume();
                state.type = single;
                return;
            }
            // A '.' starts a number only when a digit follows, so ".5" lexes as a Decimal while a
            // lone '.' falls through to the error below.
            if (IsDigit(c) || (c == '.' && IsDigit(input.LA(2))))
            {
                NumberToken();
                return;
            }
            if (IsLetter(c))
            {
                // Identifiers start with a letter or underscore and may continue with digits, e.g.
                // "x2_a".
                while (IsLetter(input.LA(1)) || IsDigit(input.LA(1)))
                {
                    input.Consume();
                }
                state.type = FormulaParser.Id;
                return;
            }
            // NextToken reports it and skips the character.
            throw new NoViableAltException(string.Empty, 0, 0, input);
        }

        private static int SingleCharacterType(int c)
        {
            switch (c)
            {
                case '+': return FormulaParser.Plus;
                case '-': return FormulaParser.Minus;
                case '*': return FormulaParser.Multiply;
                case '/': return FormulaParser.Divide;
                case '^': return FormulaParser.Pow;
                case '&': return FormulaParser.And;
                case '|': return FormulaParser.Or;
                case '~': return FormulaParser.PartialPre;
                case '=': return FormulaParser.Equals;
                case '?': return FormulaParser.QUESTION;
                case ':': return FormulaParser.COLON;
                case ',': return FormulaParser.COMMA;
                case '(': return FormulaParser.LEFTPARENTHESIS;
                case ')': return FormulaParser.RIGHTPARENTHESIS;
                default: return 0;
            }
        }

        // ChannelName : '\'' (~'\'' | '\'\'')* '\'' ;
        private void ChannelNameToken()
        {
            Match('\'');
            while (true)
            {
                int c = input.LA(1);
                // A doubled quote is consumed as a pair, so 'a''b' stays one token; a single quote
                // or end of input ends the loop.
                if (c == '\'' && input.LA(2) == '\'')
                {
                    input.Consume();
                    input.Consume();
                }
                else if (c != '\'' && c != CharStreamConstants.EndOfFile)
                {
                    input.Consume();
                }
                else
                {
                    break;
                }
            }
            // At end of input this Match fails, giving the mismatch error for an unpaired quote.
            Match('\'');
            state.type = FormulaParser.ChannelName;
        }

        // Integer : Digit+ ; Decimal : Digit* '.' Digit+ Exponent? | Digit+ Exponent ; Exponent : ('e'|'E') ('+'|'-')? Digit+ ;
        private void NumberToken()
        {
            // The type starts as Integer and becomes Decimal on a fraction or an exponent.
            int type = FormulaParser.Integer;
            ConsumeDigits();
            // A fraction needs a digit after the point, so "2." lexes as Integer 2 followed by an
            // error on '.'.
            if (input.LA(1) == '.' && IsDigit(input.LA(2)))
            {
                input.Consume();
                ConsumeDigits();
                type = FormulaParser.Decimal;
            }
            if (input.LA(1) == 'e' || input.LA(1) == 'E')
            {
                // For "2e-3", LA(2) is '-', so sign is 1 and LA(3) is '3'; 'e', '-' and '3' are
                // consumed and the result is Decimal. For "2e", no digit follows, so 'e' is left
                // to start an identifier.
                int sign = input.LA(2) == '+' || input.LA(2) == '-' ? 1 : 0;
                if (IsDigit(input.LA(2 + sign)))
                {
                    input.Consume();
                    if (sign == 1)
                    {
                        input.Consume();
                    }
                    ConsumeDigits();
                    type = FormulaParser.Decimal;
                }
            }
            state.type = type;
        }

        private void ConsumeDigits()
        {
            while (IsDigit(input.LA(1)))
            {
                input.Consume();
            }
        }

        /// <summary>
        /// ASCII digits only, unlike char.IsDigit, which also accepts other Unicode digits.
        /// </summary>
        private static bool IsDigit(int c) => c >= '0' && c <= '9';

        /// <summary>
        /// Only ASCII letters and underscore count as letters.
        /// </summary>
        private static bool IsLetter(int c) => (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || c == '_';
    }
}
