using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// The condition of a frame of a disable structure: "Enabled" or "Disabled" (also "True", "False"), or, in a
    /// conditional disable structure, comparisons of compiler symbols with quoted strings joined by "&amp;&amp;" and
    /// "||" (<c>TARGET_TYPE == "Windows" &amp;&amp; RUN_TIME_ENGINE != "True"</c>); a symbol the build doesn't define
    /// compares as the empty string. The frame whose condition holds is the one compiled.
    /// </summary>
    public sealed class DisableCondition : IEquatable<DisableCondition>
    {
        private const string EnabledLiteral = "Enabled";
        private const string DisabledLiteral = "Disabled";

        /// <summary>Creates the condition of an enabled (<paramref name="isEnabled"/>) or disabled frame.</summary>
        /// <param name="isEnabled">Whether the frame is enabled.</param>
        public DisableCondition(bool isEnabled)
            : this(isEnabled ? EnabledLiteral : DisabledLiteral)
        {
        }

        /// <summary>Creates the condition <paramref name="condition"/>, evaluated with no symbols defined.</summary>
        /// <param name="condition">The condition's text.</param>
        public DisableCondition(string condition)
        {
            Condition = condition ?? string.Empty;
            EvaluateConditionUsingCompilerSymbols(null);
        }

        /// <summary>Gets the condition's text.</summary>
        public string Condition { get; }

        /// <summary>Gets whether the condition held when it was last evaluated.</summary>
        public bool EvaluatesToTrue { get; private set; }

        /// <summary>Gets whether the condition's text is a valid condition.</summary>
        public bool IsValidCondition { get; private set; }

        /// <summary>
        /// Evaluates the condition with the values of <paramref name="symbols"/>; an invalid condition doesn't hold.
        /// </summary>
        /// <param name="symbols">The build's compiler symbols; null when none are defined.</param>
        public void EvaluateConditionUsingCompilerSymbols(IEnumerable<Symbol> symbols)
        {
            try
            {
                var evaluator = new Evaluator(Condition, symbols ?? Enumerable.Empty<Symbol>());
                EvaluatesToTrue = evaluator.Evaluate();
                IsValidCondition = true;
            }
            catch (FormatException)
            {
                EvaluatesToTrue = false;
                IsValidCondition = false;
            }
        }

        /// <inheritdoc />
        public bool Equals(DisableCondition other) => other != null && string.Equals(Condition, other.Condition, StringComparison.Ordinal);

        /// <inheritdoc />
        public override bool Equals(object obj) => Equals(obj as DisableCondition);

        /// <inheritdoc />
        public override int GetHashCode() => Condition.GetHashCode();

        /// <inheritdoc />
        public override string ToString() => Condition;

        /// <summary>
        /// Reads and evaluates a condition: expression = Boolean literal | or; or = and ("||" and)*;
        /// and = comparison ("&amp;&amp;" comparison)*; comparison = symbol ("==" | "!=") string.
        /// </summary>
        private sealed class Evaluator
        {
            private readonly string _text;
            private readonly IEnumerable<Symbol> _symbols;
            private int _position;

            public Evaluator(string text, IEnumerable<Symbol> symbols)
            {
                _text = text;
                _symbols = symbols;
            }

            public bool Evaluate()
            {
                SkipWhiteSpace();
                int start = _position;
                string word = ReadIdentifier();
                bool value;
                SkipWhiteSpace();
                if (word != null && AtEnd && TryReadBooleanLiteral(word, out value))
                {
                    return value;
                }
                _position = start;
                value = ReadOr();
                SkipWhiteSpace();
                if (!AtEnd)
                {
                    throw new FormatException("Unexpected text in condition: " + _text.Substring(_position));
                }
                return value;
            }

            private bool AtEnd => _position >= _text.Length;

            private static bool TryReadBooleanLiteral(string word, out bool value)
            {
                switch (word)
                {
                    case EnabledLiteral:
                    case "True":
                        value = true;
                        return true;
                    case DisabledLiteral:
                    case "False":
                        value = false;
                        return true;
                    default:
                        value = false;
                        return false;
                }
            }

            private bool ReadOr()
            {
                bool value = ReadAnd();
                while (TryRead("||"))
                {
                    value |= ReadAnd();
                }
                return value;
            }

            private bool ReadAnd()
            {
                bool value = ReadComparison();
                while (TryRead("&&"))
                {
                    value &= ReadComparison();
                }
                return value;
            }

            private bool ReadComparison()
            {
                SkipWhiteSpace();
                string variable = ReadIdentifier() ?? throw new FormatException("A symbol name was expected in condition: " + _text);
                bool equal;
                if (TryRead("=="))
                {
                    equal = true;
                }
                else if (TryRead("!="))
                {
                    equal = false;
                }
                else
                {
                    throw new FormatException("'==' or '!=' was expected in condition: " + _text);
                }
                string literal = ReadStringLiteral();
                string symbolValue = _symbols.FirstOrDefault(symbol => symbol.Name.Equals(variable))?.Value ?? string.Empty;
                return string.Equals(symbolValue, literal, StringComparison.Ordinal) == equal;
            }

            private bool TryRead(string token)
            {
                SkipWhiteSpace();
                if (string.CompareOrdinal(_text, _position, token, 0, token.Length) == 0)
                {
                    _position += token.Length;
                    return true;
                }
                return false;
            }

            private string ReadIdentifier()
            {
                int start = _position;
                while (!AtEnd && (char.IsLetterOrDigit(_text[_position]) || _text[_position] == '_'))
                {
                    _position++;
                }
                return _position > start ? _text.Substring(start, _position - start) : null;
            }

            private string ReadStringLiteral()
            {
                SkipWhiteSpace();
                if (AtEnd || _text[_position] != '"')
                {
                    throw new FormatException("A quoted string was expected in condition: " + _text);
                }
                int end = _text.IndexOf('"', _position + 1);
                if (end < 0)
                {
                    throw new FormatException("A string isn't closed in condition: " + _text);
                }
                string literal = _text.Substring(_position + 1, end - _position - 1);
                _position = end + 1;
                return literal;
            }

            private void SkipWhiteSpace()
            {
                while (!AtEnd && char.IsWhiteSpace(_text[_position]))
                {
                    _position++;
                }
            }
        }
    }
}
