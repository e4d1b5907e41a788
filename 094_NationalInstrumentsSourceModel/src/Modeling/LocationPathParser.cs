/*
 * Turns a location path string into a chain of DPath nodes, one node per step.
 * LocationPathTokenizer keeps a single read index into the string and hands out one token per
 * call, with a None token once the input is used up. ParseLocationPath drives a state machine over
 * those tokens, and its acquireNewToken flag lets a state hand the current token on to the next
 * state without using it up. Steps and predicates are gathered on stacks, and at the end the steps
 * are popped from last to first to link the chain. Malformed input stops the parse with
 * InvalidOperationException. The ParserExtensions helpers scan the string by a character test and
 * report where the scan stopped, and the tokenizer resumes there.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Parses a string into a DPath.
    /// </summary>
    [SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class LocationPathParser
    {
        /// <summary>
        /// Parses the specified string into a DPath.
        /// </summary>
        /// <param name="str">The string to parse as a DPath.</param>
        /// <returns>The string parsed into a DPath.</returns>
        [SuppressMessageAttribute("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode", Justification = "TODO")]
        [SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        public static DPath ParseLocationPath(string str)
        {
            // This is a very, very simple finite-state machine that explicitly describes a grammar.
            // It's probably possible to cover all the grammars with regular expressions, but writing a
            // parser and scanner is also very straightforward.

            var state = ParserState.Init;
            // This default token is never read, because acquireNewToken starts true and the first
            // pass through the loop replaces it.
            var currentToken = new LocationPathToken();
            // The tokenizer owns the read position, and each GetNextToken call moves it forward,
            // so a token is used up only where a state asks for the next one.
            var tokenizer = new LocationPathTokenizer(str);

            // Each step that is begun is pushed here, so the last step ends up on top; the linking
            // loop after the state machine depends on that order.
            var localSteps = new Stack<DPathStep>();
            // The step being filled; the states that follow BeginInitStep or BeginStep set its
            // axis, type name, strong-type flag and predicates.
            var currentStep = default(DPathStep);

            // Holds the predicates of the current 'and' group only; the group is emptied into a
            // conjunctive predicate when ']' or 'or' is read.
            var localPredicates = new Stack<DPathPredicate>();
            var currentPredicate = default(DPathPredicate);

            // Set only by a leading '/'. Besides marking the path, it makes a bare first name use
            // the Descendant axis instead of Child.
            var isAbsolute = false;
            // When a state sets this to false, the next pass runs the new state on the same token.
            // This gives one token of lookahead without a pushback buffer.
            var acquireNewToken = true;

            // Done is reached only from EndStep on the None token; every other way out of the loop
            // is an exception.
            while (state != ParserState.Done)
            {
                if (acquireNewToken)
                {
                    currentToken = tokenizer.GetNextToken();
                }

                switch (state)
                {
                    // A leading '/' is used up and marks the path absolute; any other token is
                    // kept for the first step.
                    case ParserState.Init:
                        switch (currentToken.Type)
                        {
                            case LocationPathTokenType.Slash:
                                isAbsolute = true;
                                state = ParserState.BeginInitStep;
                                acquireNewToken = true;
                                break;
                            default:
                                state = ParserState.BeginInitStep;
                                acquireNewToken = false;
                                break;
                        }
                        break;
                    // The first step is handled apart from later ones because only it accepts '.'
                    // and '..', and its default axis depends on isAbsolute. For example, "/Foo"
                    // gives a Descendant step for Foo, while "Foo" gives a Child step.
                    case ParserState.BeginInitStep:
                        currentStep = new DPathStep();
                        localSteps.Push(currentStep);
                        switch (currentToken.Type)
                        {
                            // An axis keyword sets the axis and must be followed by '::' before
                            // the element test.
                            case LocationPathTokenType.Ancestor:
                                currentStep.Axis = DPathStepAxis.Ancestor;
                                state = ParserState.ExpectDoubleColon;
                                acquireNewToken = true;
                                break;
                            case LocationPathTokenType.AncestorOrSelf:
                                currentStep.Axis = DPathStepAxis.AncestorOrSelf;
                                state = ParserState.ExpectDoubleColon;
                                acquireNewToken = true;
                                break;
                            case LocationPathTokenType.Child:
                                currentStep.Axis = DPathStepAxis.Child;
                                state = ParserState.ExpectDoubleColon;
                                acquireNewToken = true;
                                break;
                            case LocationPathTokenType.Descendant:
                                currentStep.Axis = DPathStepAxis.Descendant;
                                state = ParserState.ExpectDoubleColon;
                                acquireNewToken = true;
                                break;
                            case LocationPathTokenType.DescendantOrSelf:
                                currentStep.Axis = DPathStepAxis.DescendantOrSelf;
                                state = ParserState.ExpectDoubleColon;
                                acquireNewToken = true;
                                break;
                            case LocationPathTokenType.Parent:
                                currentStep.Axis = DPathStepAxis.Parent;
                                state = ParserState.ExpectDoubleColon;
                                acquireNewToken = true;
                                break;
                            case LocationPathTokenType.Self:
                                currentStep.Axis = DPathStepAxis.Self;
                                state = ParserState.ExpectDoubleColon;
                                acquireNewToken = true;
                                break;
                            // '.' and '..' are whole steps with type name "Object" and no element
                            // test, so the parser goes straight to predicates. For example,
                            // "../Bar" gives a Parent step on Object, then a Child step for Bar.
                            case LocationPathTokenType.Dot:
                                currentStep.Axis = DPathStepAxis.Self;
                                currentStep.TypeName = "Object";
                                state = ParserState.TryReadPredicates;
                                acquireNewToken = true;
                                break;
                            case LocationPathTokenType.DoubleDot:
                                currentStep.Axis = DPathStepAxis.Parent;
                                currentStep.TypeName = "Object";
                                state = ParserState.TryReadPredicates;
                                acquireNewToken = true;
                                break;
                            default:
                                // The token is not used up here, so ReadElementTest sees the same
                                // name, star or '=' token.
                                currentStep.Axis = isAbsolute ? DPathStepAxis.Descendant : DPathStepAxis.Child;
                                state = ParserState.ReadElementTest;
                                acquireNewToken = false;
                                break;
                        }
                        break;
                    // Runs after each '/'. Unlike the first step it has no '.' or '..' case, and
                    // its default axis is always Child, whether or not the path is absolute. For
                    // example, "A/.." falls to the default, and ReadElementTest then throws on the
                    // DoubleDot token.
                    case ParserState.BeginStep:
                        currentStep = new DPathStep();
                        localSteps.Push(currentStep);
                        switch (currentToken.Type)
                        {
                            case LocationPathTokenType.Ancestor:
                                currentStep.Axis = DPathStepAxis.Ancestor;
                                state = ParserState.ExpectDoubleColon;
                                acquireNewToken = true;
                                break;
                            case LocationPathTokenType.AncestorOrSelf:
                                currentStep.Axis = DPathStepAxis.AncestorOrSelf;
                                state = ParserState.ExpectDoubleColon;
                                acquireNewToken = true;
                                break;
                            case LocationPathTokenType.Child:
                                currentStep.Axis = DPathStepAxis.Child;
                                state = ParserState.ExpectDoubleColon;
                                acquireNewToken = true;
                                break;
                            case LocationPathTokenType.Descendant:
                                currentStep.Axis = DPathStepAxis.Descendant;
                                state = ParserState.ExpectDoubleColon;
                                acquireNewToken = true;
                                break;
                            case LocationPathTokenType.DescendantOrSelf:
                                currentStep.Axis = DPathStepAxis.DescendantOrSelf;
                                state = ParserState.ExpectDoubleColon;
                                acquireNewToken = true;
                                break;
                            case LocationPathTokenType.Parent:
                                currentStep.Axis = DPathStepAxis.Parent;
                                state = ParserState.ExpectDoubleColon;
                                acquireNewToken = true;
                                break;
                            case LocationPathTokenType.Self:
                                currentStep.Axis = DPathStepAxis.Self;
                                state = ParserState.ExpectDoubleColon;
                                acquireNewToken = true;
                                break;
                            default:
                                currentStep.Axis = DPathStepAxis.Child;
                                state = ParserState.ReadElementTest;
                                acquireNewToken = false;
                                break;
                        }
                        break;
                    // An axis keyword without a following '::' is rejected, so "child Foo" fails
                    // here.
                    case ParserState.ExpectDoubleColon:
                        if (currentToken.Type == LocationPathTokenType.DoubleColon)
                        {
                            state = ParserState.ReadElementTest;
                            acquireNewToken = true;
                        }
                        else
                        {
                            throw new InvalidOperationException("Expected ::.");
                        }
                        break;
                    // Accepts three forms of element test: '*' is a weak test on "Object", '=Name'
                    // is a weak test on Name, and a bare Name is a strong test. For example,
                    // "child::=Foo" sets TypeName to "Foo" with IsStrongType false. A None token
                    // here, such as at the end of "A/" or of an empty string, throws.
                    case ParserState.ReadElementTest:
                        switch (currentToken.Type)
                        {
                            case LocationPathTokenType.Star:
                                currentStep.IsStrongType = false;
                                currentStep.TypeName = "Object";
                                state = ParserState.TryReadPredicates;
                                acquireNewToken = true;
                                break;
                            case LocationPathTokenType.Equals:
                                currentStep.IsStrongType = false;
                                // Reads the name straight from the tokenizer, inside this state,
                                // rather than on another pass of the loop.
                                currentToken = tokenizer.GetNextToken();
                                if (currentToken.Type == LocationPathTokenType.Name)
                                {
                                    currentStep.TypeName = (string)currentToken.Value;
                                    state = ParserState.TryReadPredicates;
                                    acquireNewToken = true;
                                }
                                else
                                {
                                    throw new InvalidOperationException("Expected name.");
                                }
                                break;
                            case LocationPathTokenType.Name:
                                currentStep.TypeName = (string)currentToken.Value;
                                currentStep.IsStrongType = true;
                                state = ParserState.TryReadPredicates;
                                acquireNewToken = true;
                                break;
                            default:
                                throw new InvalidOperationException("Expected *, =, or name.");
                        }
                        break;
                    // A predicate bracket is optional. Without one, the token is passed on unused
                    // to EndStep.
                    case ParserState.TryReadPredicates:
                        switch (currentToken.Type)
                        {
                            case LocationPathTokenType.LeftBracket:
                                state = ParserState.BeginPredicate;
                                acquireNewToken = true;
                                break;
                            default:
                                state = ParserState.EndStep;
                                acquireNewToken = false;
                                break;
                        }
                        break;
                    // A whole comparison '@Name=literal' is read here, one tokenizer call per
                    // part, and each mismatch throws its own message. For example, "[@Id=3]" gives
                    // PropertyName "Id" and TestValue 3 as an int.
                    case ParserState.BeginPredicate:
                        currentPredicate = new DPathPredicate();
                        localPredicates.Push(currentPredicate);

                        switch (currentToken.Type)
                        {
                            case LocationPathTokenType.At:
                                currentToken = tokenizer.GetNextToken();
                                break;
                            default:
                                throw new InvalidOperationException("Expected @.");
                        }

                        switch (currentToken.Type)
                        {
                            case LocationPathTokenType.Name:
                                currentPredicate.PropertyName = (string)currentToken.Value;
                                currentToken = tokenizer.GetNextToken();
                                break;
                            default:
                                throw new InvalidOperationException("Expected property name.");
                        }

                        switch (currentToken.Type)
                        {
                            case LocationPathTokenType.Equals:
                                currentToken = tokenizer.GetNextToken();
                                break;
                            default:
                                throw new InvalidOperationException("Expected =.");
                        }

                        switch (currentToken.Type)
                        {
                            case LocationPathTokenType.StringLiteral:
                            case LocationPathTokenType.IntLiteral:
                            case LocationPathTokenType.BoolLiteral:
                                // TestValue takes the token's boxed Value, which is a string, an
                                // int or a bool depending on the literal kind.
                                currentPredicate.TestValue = currentToken.Value;
                                state = ParserState.EndPredicate;
                                acquireNewToken = true;
                                break;
                            default:
                                throw new InvalidOperationException("Expected property value.");
                        }
                        break;
                    // 'and' adds another comparison to the current group. 'or' closes the group as
                    // one conjunctive predicate and starts the next. ']' closes the last group.
                    // For example, "[@A=1 and @B=2 or @C=3]" adds two predicates to the step, (A
                    // and B) and then (C).
                    case ParserState.EndPredicate:
                        switch (currentToken.Type)
                        {
                            case LocationPathTokenType.RightBracket:
                                // Popping while inserting at index 0 puts the comparisons back in
                                // the order they were written.
                                var orderedPredicates = new List<DPathPredicate>();
                                while (localPredicates.Count > 0)
                                {
                                    orderedPredicates.Insert(0, localPredicates.Pop());
                                }
                                var conjPredicate = new DPathConjunctivePredicate(orderedPredicates);

                                currentStep.Predicates.Add(conjPredicate);
                                // Goes straight to EndStep, so a step takes only one bracket. In
                                // "Foo[@A=1][@B=2]" the second '[' reaches EndStep and throws
                                // "Expected / or EOF.".
                                state = ParserState.EndStep;
                                acquireNewToken = true;
                                break;
                            case LocationPathTokenType.And:
                                state = ParserState.BeginPredicate;
                                acquireNewToken = true;
                                break;
                            case LocationPathTokenType.Or:
                                var orderedPredicates2 = new List<DPathPredicate>();
                                while (localPredicates.Count > 0)
                                {
                                    orderedPredicates2.Insert(0, localPredicates.Pop());
                                }
                                var conjPredicate2 = new DPathConjunctivePredicate(orderedPredicates2);

                                currentStep.Predicates.Add(conjPredicate2);
                                state = ParserState.BeginPredicate;
                                acquireNewToken = true;
                                break;
                            default:
                                throw new InvalidOperationException("Expected ], 'and', or 'or'.");
                        }
                        break;
                    // After a step only '/' or the end of input may follow. A '/' begins another
                    // step through BeginStep, not BeginInitStep.
                    case ParserState.EndStep:
                        switch (currentToken.Type)
                        {
                            case LocationPathTokenType.Slash:
                                state = ParserState.BeginStep;
                                acquireNewToken = true;
                                break;
                            // End of input is reported as a None token.
                            case LocationPathTokenType.None:
                                state = ParserState.Done;
                                acquireNewToken = false;
                                break;
                            default:
                                throw new InvalidOperationException("Expected / or EOF.");
                        }
                        break;
                }
            }

            // push our local stuff to the real thing.
            DPath rightMostPath = null;
            // Links the chain from the right. Each popped step gets a node that is passed the node
            // built so far, and every node except the leftmost is built with false. For example,
            // "/A/B" pops B into DPath(false, B, null) and then A into DPath(true, A, that node).
            while (localSteps.Count > 1)
            {
                rightMostPath = new DPath(false, localSteps.Pop(), rightMostPath);
            }
            // The stack always holds at least one step here: Done is reached only after a step has
            // begun, and an empty or blank string throws in ReadElementTest.
            rightMostPath = new DPath(isAbsolute, localSteps.Pop(), rightMostPath);

            return rightMostPath;
        }

        /// <summary>
        /// Value stays null for punctuation and keyword tokens. It holds the text for names and
        /// string literals, an int for IntLiteral and a bool for BoolLiteral.
        /// </summary>
        private struct LocationPathToken
        {
            public LocationPathTokenType Type
            {
                get;
                set;
            }

            public object Value
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Scans left to right. _index always points at the first character not yet turned into a
        /// token, and it never moves back.
        /// </summary>
        private class LocationPathTokenizer
        {
            private string _str;
            private int _index;

            internal LocationPathTokenizer(string input)
            {
                this._str = input;
                this._index = 0;
            }

            [SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
            internal LocationPathToken GetNextToken()
            {
                // A fresh token starts with Value null, which stays null unless a case below sets
                // it.
                LocationPathToken retVal = new LocationPathToken();

                // Whitespace between tokens is skipped. It also ends a name, because name
                // characters are only letters and '-'.
                while (_index < _str.Length && Char.IsWhiteSpace(_str[_index]))
                {
                    _index++;
                }

                // Once the input is used up, this and every later call return None.
                if (_index >= _str.Length)
                {
                    retVal.Type = LocationPathTokenType.None;
                    return retVal;
                }

                switch (_str[_index])
                {
                    // A lone ':' throws at once; only '::' forms a token.
                    case ':':
                        if (_index + 1 < _str.Length && _str[_index + 1] == ':')
                        {
                            retVal.Type = LocationPathTokenType.DoubleColon;
                            _index += 2;
                        }
                        else
                        {
                            throw new InvalidOperationException("Expected double colon.");
                        }
                        break;
                    case '=':
                        _index += 1;
                        retVal.Type = LocationPathTokenType.Equals;
                        break;
                    // A string literal runs from after the opening quote to the next quote, with
                    // no escape form, so a literal cannot contain a quote. For example, "'ab'" at
                    // index 0 scans from 1, stops at 3 and yields "ab", and _index then moves to
                    // 4.
                    case '\'':
                        // string literal
                        int end = _index + 1;
                        string isolatedString = _str.SubstringUntil(end, ch => ch == '\'', out _index);

                        // SubstringUntil leaves _index either on the closing quote or at the end
                        // of the string; the end means the quote is missing.
                        if (_index < _str.Length && _str[_index] == '\'')
                        {
                            retVal.Type = LocationPathTokenType.StringLiteral;
                            retVal.Value = isolatedString;
                            _index++;
                        }
                        else
                        {
                            throw new InvalidOperationException("Reached end of string; expected '.");
                        }
                        break;
                    case '/':
                        _index += 1;
                        retVal.Type = LocationPathTokenType.Slash;
                        break;
                    // Peeks one character ahead so that ".." becomes a single DoubleDot token
                    // rather than two Dot tokens.
                    case '.':
                        // Dots are special.
                        if (_index + 1 < _str.Length && _str[_index + 1] == '.')
                        {
                            _index += 2;
                            retVal.Type = LocationPathTokenType.DoubleDot;
                        }
                        else
                        {
                            _index += 1;
                            retVal.Type = LocationPathTokenType.Dot;
                        }

                        break;
                    case '*':
                        _index += 1;
                        retVal.Type = LocationPathTokenType.Star;
                        break;
                    case '@':
                        _index += 1;
                        retVal.Type = LocationPathTokenType.At;
                        break;
                    case '[':
                        _index += 1;

                        retVal.Type = LocationPathTokenType.LeftBracket;
                        break;
                    case ']':
                        _index += 1;
                        retVal.Type = LocationPathTokenType.RightBracket;
                        break;

                    default:
                        // A run of digits becomes an IntLiteral. There is no minus sign: "-5"
                        // gives the Name "-" and then the IntLiteral 5. A run too long for Int32
                        // makes Int32.Parse throw OverflowException rather than
                        // InvalidOperationException.
                        if (Char.IsNumber(_str[_index]))
                        {
                            int endInt = _index;
                            string isolatedInt = _str.SubstringWhile(endInt, Char.IsNumber, out _index);

                            retVal.Value = Int32.Parse(isolatedInt, System.Globalization.CultureInfo.CurrentCulture);
                            retVal.Type = LocationPathTokenType.IntLiteral;
                        }
                        else if (Char.IsLetter(_str[_index]) || _str[_index] == '-')
                        {
                            int endStr = _index;
                            string isolatedStr = _str.SubstringWhile(endStr, ch => Char.IsLetter(ch) || ch == '-', out _index);

                            // Keywords are matched exactly and by case, except that true and false
                            // also accept an initial capital. A type or property spelled like a
                            // keyword, such as "child", therefore cannot be written as a name.
                            switch (isolatedStr)
                            {
                                case "descendant-or-self":
                                    retVal.Type = LocationPathTokenType.DescendantOrSelf;
                                    break;
                                case "ancestor-or-self":
                                    retVal.Type = LocationPathTokenType.AncestorOrSelf;
                                    break;
                                case "ancestor":
                                    retVal.Type = LocationPathTokenType.Ancestor;
                                    break;
                                case "descendant":
                                    retVal.Type = LocationPathTokenType.Descendant;
                                    break;
                                case "child":
                                    retVal.Type = LocationPathTokenType.Child;
                                    break;
                                case "parent":
                                    retVal.Type = LocationPathTokenType.Parent;
                                    break;
                                case "self":
                                    retVal.Type = LocationPathTokenType.Self;
                                    break;
                                case "true":
                                case "True":
                                    retVal.Type = LocationPathTokenType.BoolLiteral;
                                    retVal.Value = true;
                                    break;
                                case "false":
                                case "False":
                                    retVal.Type = LocationPathTokenType.BoolLiteral;
                                    retVal.Value = false;
                                    break;
                                case "and":
                                    retVal.Type = LocationPathTokenType.And;
                                    break;
                                case "or":
                                    retVal.Type = LocationPathTokenType.Or;
                                    break;
                                default:
                                    // Any other word is a Name that carries its own text.
                                    retVal.Type = LocationPathTokenType.Name;
                                    retVal.Value = isolatedStr;
                                    break;
                            }
                        }
                        else
                        {
                            // A character that begins no token is not valid in a path.
                            throw new InvalidOperationException("Unexpected character.");
                        }
                        break;
                }

                return retVal;
            }
        }

        /// <summary>
        /// None also stands for end of input, which is how EndStep knows the path is finished.
        /// </summary>
        private enum LocationPathTokenType
        {
            None,
            Slash,
            DoubleColon,
            Equals,
            At,
            LeftBracket,
            RightBracket,
            Dot,
            DoubleDot,
            Star,
            Child,
            Descendant,
            DescendantOrSelf,
            Parent,
            Ancestor,
            AncestorOrSelf,
            Self,
            Name,
            StringLiteral,
            IntLiteral,
            BoolLiteral,
            And,
            Or
        }

        /// <summary>
        /// The parse loop runs until the state becomes Done.
        /// </summary>
        private enum ParserState
        {
            Init,
            BeginInitStep,
            BeginStep,
            ReadElementTest,
            ExpectDoubleColon,
            TryReadPredicates,
            BeginPredicate,
            EndPredicate,
            EndStep,
            Done
        }
    }

    /// <summary>
    /// Useful extensions for parsing strings.
    /// </summary>
    [SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal static class ParserExtensions
    {
        /// <summary>
        /// Returns a substring from <paramref name="str"/> from the given start index, exclusive,
        /// to the location that <paramref name="toSearch"/> returns true.
        /// </summary>
        /// <param name="str">The string to search.</param>
        /// <param name="startIndex">The starting index to search from (exclusive).</param>
        /// <param name="toSearch">The function to use to search. Will search until the function
        /// returns true.</param>
        /// <param name="endIndex">The end index (exclusive) of the substring that was returned.</param>
        /// <returns>The substring.</returns>
        public static string SubstringUntil(this string str, int startIndex, Func<char, bool> toSearch, out int endIndex)
        {
            // Search until we locate the first match or hit the end of the list.
            var i = startIndex;
            // The scan starts at startIndex itself and stops at the first character the test
            // accepts, or at the end of the string. For example, in "'ab'" with startIndex 1 and a
            // quote test, i stops at 3 and the result is "ab". If the character at startIndex
            // already matches, the result is empty.
            for (var strLen = str.Length; (i < strLen) && !toSearch(str[i]); ++i)
            {
            }

            // Construct the resulting substring.
            var retVal = str.Substring(startIndex, i - startIndex);
            // endIndex is the position of the matching character, or str.Length if none matched;
            // callers check it to tell the two apart.
            endIndex = i;
            return retVal;
        }

        /// <summary>
        /// Returns a substring from <paramref name="str"/> from the given start index, exclusive,
        /// to the location that <paramref name="toSearch"/> returns false.
        /// </summary>
        /// <param name="str">The string to search.</param>
        /// <param name="startIndex">The starting index to search from (exclusive).</param>
        /// <param name="toSearch">The function to use to search. Will search until the function
        /// returns false.</param>
        /// <param name="endIndex">The end index (exclusive) of the substring that was returned.</param>
        /// <returns>The substring.</returns>
        public static string SubstringWhile(this string str, int startIndex, Func<char, bool> toSearch, out int endIndex)
        {
            // The counterpart of SubstringUntil: it takes characters from startIndex for as long
            // as the test accepts them. For example, "Foo2" from 0 with a letter test stops at i =
            // 3 and gives "Foo".
            var i = startIndex;
            for (var strLen = str.Length; (i < strLen) && toSearch(str[i]); ++i)
            {
            }

            var retVal = str.Substring(startIndex, i - startIndex);
            // endIndex is the first character not taken, which is where the tokenizer resumes
            // reading.
            endIndex = i;
            return retVal;
        }
    }
}
