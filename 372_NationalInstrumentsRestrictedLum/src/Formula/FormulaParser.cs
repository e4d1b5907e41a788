// Written new: the formula grammar's parser, which the tree uses (FormulaAnalysisService, FormulaAstJsonConverter) and
// does not hold. A recognizer on the ANTLR 3 runtime the analyzer's files name, written by hand in the form of a
// generated one: it builds the CommonTree the analyzers walk and reports its errors through 361's
// AntlrSourceExceptionHelper. The token numbers the analyzers switch on are kept (Call 15, Integer 27, Decimal 28,
// ChannelName 29, Id 30), and the names the parser's messages read (RIGHTPARENTHESIS, COLON).
using System.Collections.Generic;
using Antlr.Runtime;
using Antlr.Runtime.Tree;
using NationalInstruments.ConfigurationUI.FormulaAnalyzer;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula
{
    /// <summary>
    /// Parses a formula. From lowest to highest precedence: the conditional <c>c ? a : b</c>, <c>|</c>, <c>&amp;</c>,
    /// <c>=</c> and <c>!=</c>, <c>&lt; &lt;= &gt; &gt;=</c>, <c>+ -</c>, <c>* /</c>, the prefix <c>-</c> and <c>~</c>,
    /// <c>^</c> (right-associative); operands are numbers, constants, quoted channel names, calls and parentheses.
    /// </summary>
    internal class FormulaParser : Parser
    {
        public const int EOF = -1;
        public const int And = 4;
        public const int ArithmeticNegative = 5;
        public const int COLON = 6;
        public const int COMMA = 7;
        public const int Divide = 8;
        public const int Equals = 9;
        public const int LEFTPARENTHESIS = 10;
        public const int Less = 11;
        public const int LessOrEquals = 12;
        public const int More = 13;
        public const int MoreOrEquals = 14;
        public const int Call = 15;
        public const int Minus = 16;
        public const int Multiply = 17;
        public const int NotEquals = 18;
        public const int Or = 19;
        // The prefix operators: ~ (logical not) is PartialPre; no operator of the language is postfix.
        public const int PartialPost = 20;
        public const int PartialPre = 21;
        public const int Plus = 22;
        public const int Pow = 23;
        public const int QUESTION = 24;
        public const int RIGHTPARENTHESIS = 25;
        public const int Ternary = 26;
        public const int Integer = 27;
        public const int Decimal = 28;
        public const int ChannelName = 29;
        public const int Id = 30;
        public const int WS = 31;

        internal static readonly string[] Names =
        {
            "<invalid>", "<EOR>", "<DOWN>", "<UP>", "And", "ArithmeticNegative", "COLON", "COMMA", "Divide", "Equals",
            "LEFTPARENTHESIS", "Less", "LessOrEquals", "More", "MoreOrEquals", "Call", "Minus", "Multiply", "NotEquals",
            "Or", "PartialPost", "PartialPre", "Plus", "Pow", "QUESTION", "RIGHTPARENTHESIS", "Ternary", "Integer",
            "Decimal", "ChannelName", "Id", "WS"
        };

        // What may follow an operand: a closing token or an operator. A missing ')' or ':' before one of these is
        // reported as missing (and taken as inserted) rather than as a mismatch; at the end of the formula (EOF, which
        // a BitSet can't hold) it is a mismatch.
        private static readonly BitSet FollowOperand = new BitSet(new List<int>
        {
            And, COLON, COMMA, Divide, Equals, Less, LessOrEquals, More, MoreOrEquals, Minus, Multiply, NotEquals,
            Or, Plus, Pow, QUESTION, RIGHTPARENTHESIS
        });

        private readonly List<ISyntaxDiagnosticMessage> _errors;

        public FormulaParser(ITokenStream input, RecognizerSharedState state, List<ISyntaxDiagnosticMessage> errors)
            : base(input, state ?? new RecognizerSharedState())
        {
            _errors = errors;
        }

        public override string[] TokenNames => Names;

        public override string GrammarFileName => "Formula.g";

        /// <summary>
        /// script : expression EOF ;
        /// </summary>
        public AstParserRuleReturnScope<object, IToken> script()
        {
            var retval = new AstParserRuleReturnScope<object, IToken> { Start = input.LT(1) };
            try
            {
                retval.Tree = Expression();
                Match(input, EOF, null);
            }
            catch (RecognitionException re)
            {
                ReportError(re);
                Recover(input, re);
                retval.Tree = new CommonErrorNode(input, retval.Start, input.LT(-1), re);
            }
            retval.Stop = input.LT(-1);
            return retval;
        }

        public override void DisplayRecognitionError(string[] tokenNames, RecognitionException e)
        {
            _errors.Add(AntlrSourceExceptionHelper.HandleParserExceptions(e, this, (code, exception, attributes) => new SyntaxDiagnosticMessage(code, exception, attributes)));
        }

        // conditional : or ('?' conditional ':' conditional)? ; the node is the '?' token typed Ternary.
        private CommonTree Expression()
        {
            var condition = Binary(0);
            if (input.LA(1) != QUESTION)
            {
                return condition;
            }
            var question = input.LT(1);
            input.Consume();
            question.Type = Ternary;
            var root = new CommonTree(question);
            root.AddChild(condition);
            root.AddChild(Expression());
            Match(input, COLON, FollowOperand);
            root.AddChild(Expression());
            return root;
        }

        private static readonly int[][] BinaryLevels =
        {
            new[] { Or },
            new[] { And },
            new[] { Equals, NotEquals },
            new[] { Less, LessOrEquals, More, MoreOrEquals },
            new[] { Plus, Minus },
            new[] { Multiply, Divide }
        };

        // The left-associative binary levels: each operator token becomes the root over its two operands.
        private CommonTree Binary(int level)
        {
            if (level == BinaryLevels.Length)
            {
                return Unary();
            }
            var left = Binary(level + 1);
            while (System.Array.IndexOf(BinaryLevels[level], input.LA(1)) >= 0)
            {
                var root = new CommonTree(input.LT(1));
                input.Consume();
                root.AddChild(left);
                root.AddChild(Binary(level + 1));
                left = root;
            }
            return left;
        }

        // unary : '-' unary -> ^(ArithmeticNegative unary) | '~' unary -> ^(PartialPre unary) | power ;
        private CommonTree Unary()
        {
            var type = input.LA(1);
            if (type != Minus && type != PartialPre)
            {
                return Power();
            }
            var token = new CommonToken(input.LT(1));
            input.Consume();
            if (type == Minus)
            {
                // Named apart from subtraction, so the postfix form of a formula tells the two apart.
                token.Type = ArithmeticNegative;
                token.Text = "neg";
            }
            var root = new CommonTree(token);
            root.AddChild(Unary());
            return root;
        }

        // power : primary ('^' unary)? ;
        private CommonTree Power()
        {
            var left = Primary();
            if (input.LA(1) != Pow)
            {
                return left;
            }
            var root = new CommonTree(input.LT(1));
            input.Consume();
            root.AddChild(left);
            root.AddChild(Unary());
            return root;
        }

        // primary : Integer | Decimal | ChannelName | Id '(' args ')' -> ^(Call Id args) | Id | '(' conditional ')' ;
        private CommonTree Primary()
        {
            var token = input.LT(1);
            switch (token.Type)
            {
                case Integer:
                case Decimal:
                    input.Consume();
                    return new NumericNode(token);
                case ChannelName:
                    input.Consume();
                    return new CommonTree(token);
                case Id:
                    input.Consume();
                    if (input.LA(1) != LEFTPARENTHESIS)
                    {
                        return new CommonTree(token);
                    }
                    var call = new CommonTree(new CommonToken(token) { Type = Call, Text = "Call" });
                    call.AddChild(new CommonTree(token));
                    input.Consume();
                    call.AddChild(Expression());
                    while (input.LA(1) == COMMA)
                    {
                        input.Consume();
                        call.AddChild(Expression());
                    }
                    Match(input, RIGHTPARENTHESIS, FollowOperand);
                    return call;
                case LEFTPARENTHESIS:
                    input.Consume();
                    var inner = Expression();
                    Match(input, RIGHTPARENTHESIS, FollowOperand);
                    return inner;
                default:
                    throw new NoViableAltException(string.Empty, 1, 0, input);
            }
        }
    }
}
