using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.CCode.Resources;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.CCode.Text.Lexing
{
    // Written new (declared in no file): the C lexer's root state (Lexer.DefaultLexicalState).
    // Its children (comments, strings, preprocessor directives) take the text they begin; it reads the rest of C: white
    // space, new lines, braces, words (keywords, types, identifiers), numbers, character constants and operators.

    /// <summary>
    /// The default state of the C lexer.
    /// </summary>
    [ExportStateLexer]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class DefaultStateLexer : StateLexer
    {
        /// <summary>
        /// The ids of the tokens this state reads.
        /// </summary>
        public enum TokenIds
        {
            /// <summary>White space other than a new line.</summary>
            Default,
            /// <summary>A new line.</summary>
            Newline,
            /// <summary>An opening brace.</summary>
            OpenBrace,
            /// <summary>A closing brace.</summary>
            CloseBrace,
            /// <summary>A C keyword or language extension keyword.</summary>
            Keyword,
            /// <summary>A C type name.</summary>
            Type,
            /// <summary>Any other word.</summary>
            Identifier,
            /// <summary>An integer constant.</summary>
            Integer,
            /// <summary>A floating-point constant.</summary>
            RealNumber,
            /// <summary>A character constant.</summary>
            Character,
            /// <summary>An operator or punctuator.</summary>
            Operator,
            /// <summary>A character C does not use.</summary>
            Invalid
        }

        private static readonly HashSet<string> _keywords = new HashSet<string>(StringComparer.Ordinal)
        {
            "auto", "break", "case", "const", "continue", "default", "do", "else", "enum", "extern", "for", "goto", "if",
            "inline", "register", "restrict", "return", "sizeof", "static", "struct", "switch", "typedef", "union",
            "volatile", "while"
        };

        private static readonly HashSet<string> _types = new HashSet<string>(StringComparer.Ordinal)
        {
            "void", "char", "short", "int", "long", "float", "double", "signed", "unsigned", "_Bool", "_Complex", "bool",
            "size_t", "int8_t", "int16_t", "int32_t", "int64_t", "uint8_t", "uint16_t", "uint32_t", "uint64_t"
        };

        private static readonly HashSet<string> _languageExtensionKeywords = new HashSet<string>(StringComparer.Ordinal)
        {
            "__asm", "__cdecl", "__declspec", "__fastcall", "__inline", "__int8", "__int16", "__int32", "__int64",
            "__stdcall"
        };

        private static readonly HashSet<string> _libraryGlobalVariables = new HashSet<string>(StringComparer.Ordinal)
        {
            "errno", "stdin", "stdout", "stderr"
        };

        private static readonly string[] _multiCharacterOperators =
        {
            "<<=", ">>=", "...", "->", "++", "--", "<<", ">>", "<=", ">=", "==", "!=", "&&", "||", "+=", "-=", "*=", "/=",
            "%=", "&=", "^=", "|="
        };

        /// <summary>
        /// The characters that make C's operators and punctuators; a word ends at one of them.
        /// </summary>
        public static readonly ICollection<char> Operators = new HashSet<char>("+-*/%=<>!&|^~?:;,.()[]");

        /// <summary>Whether a name is a C keyword.</summary>
        public static bool IsCKeyword(string name) => _keywords.Contains(name);

        /// <summary>Whether a name is a C type.</summary>
        public static bool IsCType(string name) => _types.Contains(name);

        /// <summary>Whether a name is a keyword of a C compiler's language extensions.</summary>
        public static bool IsCLanguageExtensionKeyword(string name) => _languageExtensionKeywords.Contains(name);

        /// <summary>Whether a name is a global variable of the C library.</summary>
        public static bool IsCLibraryGlobalVariable(string name) => _libraryGlobalVariables.Contains(name);

        /// <inheritdoc/>
        public override string LexicalStateName
        {
            get { return "default state lexer"; }
        }

        /// <inheritdoc/>
        public override IEnumerable<Type> ParentLexerTypes
        {
            // The root state; also the child of an #if or #elif that reads the rest of its expression.
            get { return new[] { typeof(IfPreprocessorStateLexer) }; }
        }

        /// <inheritdoc/>
        public override IEnumerable<TextHighlightingStyle> TextStyles
        {
            get
            {
                return new[]
                {
                    StyleProvider.DefaultTextStyle, StyleProvider.KeywordStyle, StyleProvider.TypeStyle,
                    StyleProvider.IntegerStyle, StyleProvider.RealNumberStyle, StyleProvider.CharacterStyle,
                    StyleProvider.OperatorStyle, StyleProvider.InvalidTokenStyle
                };
            }
        }

        /// <inheritdoc/>
        public override bool CanBeginState(ITextCodeBufferReader reader, StateLexer currentLexer)
        {
            // The lexer starts in it and its children return to it; entered as a child only after #if or #elif.
            return currentLexer is IfPreprocessorStateLexer;
        }

        /// <inheritdoc/>
        public override TextHighlightingStyle StyleToken(int tokenId)
        {
            switch ((TokenIds)tokenId)
            {
                case TokenIds.Default:
                case TokenIds.Newline:
                case TokenIds.Identifier:
                    return StyleProvider.DefaultTextStyle;
                case TokenIds.Keyword:
                    return StyleProvider.KeywordStyle;
                case TokenIds.Type:
                    return StyleProvider.TypeStyle;
                case TokenIds.Integer:
                    return StyleProvider.IntegerStyle;
                case TokenIds.RealNumber:
                    return StyleProvider.RealNumberStyle;
                case TokenIds.Character:
                    return StyleProvider.CharacterStyle;
                case TokenIds.OpenBrace:
                case TokenIds.CloseBrace:
                case TokenIds.Operator:
                    return StyleProvider.OperatorStyle;
                case TokenIds.Invalid:
                    return StyleProvider.InvalidTokenStyle;
            }
            throw new ArgumentOutOfRangeException(nameof(tokenId), CNodeStrings.UnexpectedLexicalTokenId);
        }

        /// <inheritdoc/>
        protected override LexingResult GetNextTokenCore(ITextCodeBufferReader reader, StateLexer lastLexer)
        {
            // Entered from an #if or #elif, the expression ends with its line.
            var id = ReadToken(reader);
            return new LexingResult((int)id, this, reader, id == TokenIds.Newline && PreviousParents.Any() ? NextStateAction.EndStateStack : NextStateAction.Continue);
        }

        private static TokenIds ReadToken(ITextCodeBufferReader reader)
        {
            char c = reader.Read();
            if (c == '\n')
            {
                return TokenIds.Newline;
            }
            if (char.IsWhiteSpace(c))
            {
                reader.ReadUntilTrue(next => next == '\n' || !char.IsWhiteSpace(next));
                return TokenIds.Default;
            }
            if (c == '{')
            {
                return TokenIds.OpenBrace;
            }
            if (c == '}')
            {
                return TokenIds.CloseBrace;
            }
            if (char.IsLetter(c) || c == '_')
            {
                int start = reader.Offset - 1;
                reader.ReadUntilFalse(next => char.IsLetterOrDigit(next) || next == '_');
                string word = reader.GetSubstring(start, reader.Offset - start);
                return IsCKeyword(word) || IsCLanguageExtensionKeyword(word) ? TokenIds.Keyword
                    : IsCType(word) ? TokenIds.Type : TokenIds.Identifier;
            }
            if (char.IsDigit(c) || (c == '.' && char.IsDigit(reader.Peek())))
            {
                return ReadNumber(reader, c);
            }
            if (c == '\'')
            {
                // To the closing quote that no backslash escapes, or to the line's end.
                char previous = c;
                while (!reader.IsAtEnd && reader.Peek() != '\n')
                {
                    char next = reader.Read();
                    if (next == '\'' && previous != '\\')
                    {
                        break;
                    }
                    previous = previous == '\\' && next == '\\' ? ' ' : next;
                }
                return TokenIds.Character;
            }
            if (Operators.Contains(c))
            {
                // The longest operator that starts here.
                int start = reader.Offset - 1;
                foreach (var op in _multiCharacterOperators)
                {
                    if (op[0] == c && start + op.Length <= reader.Length
                        && reader.GetSubstring(start, op.Length) == op)
                    {
                        for (int i = 1; i < op.Length; i++)
                        {
                            reader.Read();
                        }
                        break;
                    }
                }
                return TokenIds.Operator;
            }
            return TokenIds.Invalid;
        }

        private static TokenIds ReadNumber(ITextCodeBufferReader reader, char first)
        {
            int start = reader.Offset - 1;
            bool hex = first == '0' && (reader.Peek() == 'x' || reader.Peek() == 'X');
            bool real = first == '.';
            char previous = first;
            while (!reader.IsAtEnd)
            {
                char next = reader.Peek();
                bool exponentSign = !hex && (next == '+' || next == '-') && (previous == 'e' || previous == 'E');
                if (!(char.IsLetterOrDigit(next) || next == '.' || next == '_' || exponentSign))
                {
                    break;
                }
                real |= next == '.' || exponentSign || (!hex && (next == 'e' || next == 'E'));
                previous = reader.Read();
            }
            return real ? TokenIds.RealNumber : TokenIds.Integer;
        }
    }
}
