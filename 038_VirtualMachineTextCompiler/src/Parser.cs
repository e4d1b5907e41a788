/*
 * Parses an arithmetic expression string into an AstNode tree by recursive descent. BuildAst
 * resets the error state, has Tokenize fill a token queue, then runs ParseExpression, ParseTerm
 * and ParseFactor, which read a one-token lookahead advanced by Consume. The public operator lists
 * and function table are read on every parse. Lexical and syntax errors are thrown as coded
 * ArgumentExceptions and caught in BuildAst, which then returns null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace VirtualMachine.TextCompiler
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public class Parser
    {
        /// <summary>
        /// Lookahead token that every parse method branches on.
        /// </summary>
        private Token _currentToken;
        /// <summary>
        /// Always ends with an End token; only BuildAst clears it.
        /// </summary>
        private readonly Queue<Token> _tokens = new Queue<Token>();

        /// <summary>
        /// Function name to required argument count, -1 meaning one or more; checked before names,
        /// so a listed name must be followed by "(".
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Can't use LabVIEW for this yet.")]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "Can't use LabVIEW for this yet.")]
        public Dictionary<string, int> FunctionDefinitions { get; set; }
        /// <summary>
        /// "-" is also binary: where an operand is expected it is unary, after a term binary, so
        /// "-2^2" gives ^(-(2), 2).
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Can't use LabVIEW for this yet.")]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "Can't use LabVIEW for this yet.")]
        public List<String> HiPrecedenceUnOps { get; set; }

        /// <summary>
        /// One precedence level above + and -, grouped left to right, so "2^3^2" gives ^(^(2, 3),
        /// 2).
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Can't use LabVIEW for this yet.")]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "Can't use LabVIEW for this yet.")]
        public List<String> HiPrecedenceBinOps { get; set; }

        /// <summary>
        /// Lowest precedence, grouped left to right: "1-2-3" gives -(-(1, 2), 3).
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Can't use LabVIEW for this yet.")]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "Can't use LabVIEW for this yet.")]
        public List<String> LowPrecedenceBinOps { get; set; }
        /// <summary>
        /// Reset to -1 by each BuildAst; an error sets it to the zero-based character index where
        /// it was found.
        /// </summary>
        public int ErrorPosition { get; set; }
        public String ErrorMessage { get; set; }

        public Parser()
        {
            FunctionDefinitions = new Dictionary<string, int> {
                {"min"  , -1},
                {"max"  , -1},
                {"sin"  , 1},
                {"cos"  , 1},
                {"tan"  , 1},
                {"asin" , 1},
                {"acos" , 1},
                {"atan" , 1},
                {"log"  , 1},
                {"ln"   , 1},
                {"abs"  , 1},
                {"sign" , 1},
                {"sqrt" , 1},
                {"floor", 1},
                {"ceil" , 1},
                {"round", 1},
                {"div"  , 2},
                {"mod"  , 2}
            };

            HiPrecedenceUnOps = new List<String> { "-" };
            HiPrecedenceBinOps = new List<String> { "*", "/", "^", "%" };
            LowPrecedenceBinOps = new List<String> { "+", "-" };
        }

        /// <summary>
        /// A complete expression with leftover tokens still returns the tree but sets E4, so only
        /// an empty ErrorMessage signals full success.
        /// </summary>
        public AstNode BuildAst(String expression)
        {
            _tokens.Clear();
            AstNode ast = null;
            ErrorPosition = -1;
            ErrorMessage = String.Empty;
            try
            {
                Tokenize(expression);
                // Primes the lookahead before any parse method reads it.
                Consume();
                ast = ParseExpression();
                // Parsing stops on the first token no rule extends, such as the second number in
                // "1 2".
                if (_currentToken.TokenType != TokenType.End)
                {
                    ErrorPosition = _currentToken.Start;
                    ErrorMessage = "E4:Extra characters.";
                }
            }
            catch (ArgumentException e)
            {
                // ErrorPosition was already set where the exception was thrown.
                ErrorMessage = e.Message;
            }

            return ast;
        }

        /// <summary>
        /// Checks, in order, prefix operator, function call, name, number and "(", so a leading "-"
        /// is unary; anything else, including End, throws E3 as in "1+" or "*2".
        /// </summary>
        private AstNode ParseFactor()
        {
            AstNode ast = null;
            if (HiPrecedenceUnOps.Contains(_currentToken.Value))
            {
                Token op = _currentToken;
                Consume();
                // Recursion lets prefix operators stack, as in "--2".
                ast = ParseFactor();
                ast = new AstNode(op, ast);
            }
            else if (FunctionDefinitions.ContainsKey(_currentToken.Value))
            {
                int args = FunctionDefinitions[_currentToken.Value];
                int argc = 0;
                Token fn = _currentToken;
                // Retyping the shared token to Op makes ToString print the arguments.
                fn.TokenType = TokenType.Op;
                Consume();
                Consume("(");
                ast = new AstNode(fn);
                // Arguments are expressions separated by ";"; an immediate ")" gives zero, and any
                // other follower makes Consume(")") throw E2.
                while (_currentToken.Value != ")")
                {
                    AstNode arg = ParseExpression();
                    ast.Children.Add(arg);
                    argc++;
                    if (_currentToken.TokenType != TokenType.Separator) break;
                    Consume();
                }
                Consume(")");
                // A wrong count keeps the node but types it Bogus instead of failing, e.g. "max()"
                // or "sin(1;2)".
                if (args == -1 && argc == 0)
                {
                    ast.Op.TokenType = TokenType.Bogus;
                }
                else if (args != -1 && args != argc)
                {
                    ast.Op.TokenType = TokenType.Bogus;
                }
            }
            else if (_currentToken.TokenType == TokenType.Name)
            {
                ast = new AstNode(_currentToken);
                Consume();
            }
            else if (_currentToken.TokenType == TokenType.Number)
            {
                ast = new AstNode(_currentToken);
                Consume();
            }
            else if (_currentToken.Value == "(")
            {
                // Parentheses add no node; they only restart precedence at ParseExpression.
                Consume();
                ast = ParseExpression();
                Consume(")");
            }
            else
            {
                ErrorPosition = _currentToken.Start;
                throw new ArgumentException("E3:Unexpected end of expression.");
            }
            return ast;
        }

        /// <summary>
        /// Left fold over high-precedence operators: "8/4/2" gives /(/(8, 4), 2).
        /// </summary>
        private AstNode ParseTerm()
        {
            AstNode ast = ParseFactor();
            while (HiPrecedenceBinOps.Contains(_currentToken.Value))
            {
                Token op = _currentToken;
                Consume();
                AstNode right = ParseFactor();
                ast = new AstNode(op, ast, right);
            }
            return ast;
        }

        /// <summary>
        /// Same left fold one level up: "2*3-1" gives -(*(2, 3), 1).
        /// </summary>
        private AstNode ParseExpression()
        {
            AstNode ast = ParseTerm();
            while (LowPrecedenceBinOps.Contains(_currentToken.Value))
            {
                Token op = _currentToken;
                Consume();
                AstNode right = ParseTerm();
                ast = new AstNode(op, ast, right);
            }
            return ast;
        }

        /// <summary>
        /// Advances unconditionally; callers call it only after the current token matched a rule.
        /// </summary>
        private void Consume()
        {
            _currentToken = _tokens.Dequeue();
        }

        /// <summary>
        /// Matches by Value only; on mismatch records the token's start and throws E2.
        /// </summary>
        private void Consume(String value)
        {
            if (value == _currentToken.Value)
            {
                Consume();
            }
            else
            {
                ErrorPosition = _currentToken.Start;
                throw new ArgumentException("E2:Expected \"" + value + "\".");
            }
        }

        /// <summary>
        /// Digits, '.' and ',' all count as Number characters, and only ' ' is Space, so a tab is
        /// Bogus.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "c", Justification = "TODO")]
        public TokenType GetCharType(char c)
        {
            if (c == ' ')
                return TokenType.Space;
            else if (c >= '0' && c <= '9' || c == '.' || c == ',')
                return TokenType.Number;
            else if (Char.IsLetter(c) || c == '_') return TokenType.Name;
            else if (c == '+' || c == '-' || c == '*' || c == '^'
                     || c == '%' || c == '/' || c == '(' || c == ')') return TokenType.Op;
            else if (c == ';') return TokenType.Separator;
            return TokenType.Bogus;
        }

        /// <summary>
        /// Groups characters into tokens by class and appends an End token whose Start is the input
        /// length, the position E3 reports for a truncated expression.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", MessageId = "System.String.ToLower", Justification = "TODO")]
        public void Tokenize(String expression)
        {
            // The appended space is skipped as Space, so it adds no token and shifts no position.
            String e = expression + " ";
            char[] ce = e.ToCharArray();
            int start = 0;
            String s = String.Empty;
            int i = 0;
            while (i < ce.Length)
            {
                TokenType charType = GetCharType(ce[i]);
                switch (charType)
                {
                    case TokenType.Space:
                        i++;
                        break;
                    case TokenType.Name:
                        {
                            // After a letter or underscore, digits, '.' and ',' may follow, so
                            // "x1" is one Name spanning 0 to 1.
                            start = i++;
                            while (i < ce.Length &&
                                   (GetCharType(ce[i]) == TokenType.Name || GetCharType(ce[i]) == TokenType.Number))
                            {
                                i++;
                            }
                            s = new String(ce, start, i - start);
                            var t = 
                                new Token
                                {
                                    Value     = s, 
                                    TokenType = TokenType.Name, 
                                    Start     = start, 
                                    End       = i - 1
                                };
                            _tokens.Enqueue(t);
                        }
                        break;
                    case TokenType.Number:
                        {
                            // Runs are not checked for form, so "1.2.3" is one Number token and
                            // ',' never separates arguments.
                            start = i++;
                            while (i < ce.Length && GetCharType(ce[i]) == TokenType.Number)
                            {
                                i++;
                            }
                            s = new String(ce, start, i - start);
                            var t = 
                                new Token
                                {
                                    Value     = s, 
                                    TokenType = TokenType.Number, 
                                    Start     = start, 
                                    End       = i - 1
                                };
                            _tokens.Enqueue(t);
                        }
                        break;
                    // Each operator, parenthesis or ';' is its own token, so "2**3" reaches
                    // ParseFactor with "*" and throws E3.
                    case TokenType.Op:
                    case TokenType.Separator:
                        {
                            start = i++;
                            s = new String(ce, start, 1);
                            var t = 
                                new Token
                                {
                                    Value     = s, 
                                    TokenType = charType, 
                                    Start     = start, 
                                    End       = i - 1
                                };
                            _tokens.Enqueue(t);
                        }
                        break;
                    case TokenType.Bogus:
                    default:
                        // The first illegal character ends tokenizing; BuildAst catches the throw
                        // before parsing starts.
                        ErrorPosition = i;
                        throw new ArgumentException("E1:Illegal character \"" + ce[i] + "\".");
                }
            }
            {
                var t = new Token
                        {
                            Value     = "END",
                            TokenType = TokenType.End,
                            Start     = expression.Length
                        };
                _tokens.Enqueue(t);
            }
        }
    }
}
