/*
 * Breaks a command line into arguments by reading it one character at a time. Split trims the
 * text, then alternates between skipping unquoted whitespace and reading one argument until the
 * reader runs out. Quote marks switch a quoted mode in which whitespace does not end the argument;
 * the marks themselves are dropped unless escaped or doubled. Backslashes go into the output as
 * they are read and are cut back when a quote follows them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace NationalInstruments.Core
{
    /// <summary>This is a straight managed code port of Win32.CvtCommandLine.</summary>
    internal sealed class CommandLineSplitter : Disposable
    {
        const char QuotationMark = '\"', Backslash = '\\';

        readonly StringReader _reader;
        readonly StringBuilder _builder = new StringBuilder();
        readonly List<string> _results = new List<string>();

        private CommandLineSplitter(string commandLine)
        {
            _reader = new StringReader(commandLine.Trim());
        }

        public static string[] Split(string commandLine)
        {
            // Return empty array if the string is empty
            if (string.IsNullOrWhiteSpace(commandLine)) return new string[0];

            // Disposing the parser also disposes its reader.
            using (CommandLineSplitter parser = new CommandLineSplitter(commandLine))
            {
                parser.Split();
                return parser.ToArray();
            }
        }

        private void Split()
        {
            while (HasNext())
            {
                SkipUnquotedWhiteSpace();
                if (HasNext()) _results.Add(ReadArgument());
            }
        }

        private string[] ToArray()
        {
            return _results.ToArray();
        }

        private void SkipUnquotedWhiteSpace()
        {
            while (NextIsWhiteSpace()) MoveNext();
        }

        private string ReadArgument()
        {
            _builder.Clear();

            bool isQuoted = false;
            // Counts the backslashes appended just before the current character; a following quote
            // uses it to decide how many to keep.
            int backslashes = 0;

            // Reads at least one character, then stops at unquoted whitespace or the end; for a"
            // b"c the quoted space is kept and the quotes are dropped, giving a bc.
            do
            {
                ReadNextCharacter(ref isQuoted, ref backslashes);
            }
            while (HasNext() && !NextIsWhiteSpace(isQuoted));

            return _builder.ToString();
        }

        private void ReadNextCharacter(ref bool isQuoted, ref int backslashes)
        {
            char character = MoveNext();

            switch (character)
            {
                case QuotationMark:
                    ParseQuotationMark(ref isQuoted, ref backslashes);
                    return;
                case Backslash:
                    ++backslashes;
                    _builder.Append(character);
                    return;
                default:
                    // Any other character resets the count, so only backslashes directly before a
                    // quote are special.
                    backslashes = 0;
                    _builder.Append(character);
                    return;
            }
        }

        private void ParseQuotationMark(ref bool isQuoted, ref int backslashes)
        {
            // An odd count means the last backslash escapes this quote, making it literal.
            bool isQuotationMarkEscaped = backslashes % 2 == 1;
            RemoveEscapedQuotationMarkBackslashes(ref backslashes);

            if (isQuotationMarkEscaped)
            {
                _builder.Append(QuotationMark);
            }
            else if (isQuoted && NextIsQuotationMark())
            {
                // Reached when quoted and the next character is also a quote: the pair gives one
                // literal quote and quoting stays on, so "a""b" yields a"b.
                MoveNext(); // Consume the next quote.
                _builder.Append(QuotationMark);
            }
            else
            {
                isQuoted = !isQuoted;
            }
        }

        private void RemoveEscapedQuotationMarkBackslashes(ref int backslashes)
        {
            // Given a series of backslashes (indicated by backslashes) and a quotation mark, remove half of the backslashes, rounding up.
            // This way, the final number of backslashes will be divisible by two.
            // Some examples:
            // \" adds (1 - 1) / 2 = 0 backslashes and (1 - 1) % 2 = 0 backslashes.
            // \\" adds (2 - 1) / 2 = 1 backslash and (2 - 1) % 2 = 1 backslash.
            // \\\" adds (3 - 1) / 2 = 1 backslash and (3 - 1) % 2 = 1 backslash.
            // \\\\" adds (4 - 1) / 2 = 2 backslashes and (4 - 1) % 2 = 0 backslashes.
            if (backslashes > 0)
            {
                // Drops the larger half: three backslashes lose two, leaving one before a literal
                // quote; four lose two, leaving two and a toggled quote.
                int backslashesToRemove = (backslashes + 1) / 2;
                _builder.Length -= backslashesToRemove;
                backslashes = 0;
            }
        }

        private bool HasNext()
        {
            return _reader.Peek() != -1;
        }

        private char MoveNext()
        {
            return (char)_reader.Read();
        }

        private bool NextIsWhiteSpace(bool isQuoted = false)
        {
            char nextCharacter;
            // While quoted, nothing counts as whitespace, so quoted spaces stay in the argument.
            return !isQuoted && TryPeek(out nextCharacter) && char.IsWhiteSpace(nextCharacter);
        }

        private bool NextIsQuotationMark()
        {
            char nextCharacter;
            return TryPeek(out nextCharacter) && nextCharacter == QuotationMark;
        }

        private bool TryPeek(out char c)
        {
            int peekValue = _reader.Peek();
            // The char is cast before the end check; callers read it only when true is returned.
            c = (char) peekValue;
            return peekValue != -1;
        }

        protected override void DisposeManagedResources()
        {
            _reader.Dispose();
            base.DisposeManagedResources();
        }
    }
}
