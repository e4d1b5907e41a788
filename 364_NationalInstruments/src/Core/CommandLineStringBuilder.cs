using System.Text;

namespace NationalInstruments.Core
{
    /// <summary>Class representing a well-formed, human-readable version of a command line string.</summary>
    internal sealed class CommandLineStringBuilder
    {
        private readonly StringBuilder _commandLine = new StringBuilder();

        const char QuotationMark = '"', Backslash = '\\';

        public CommandLineStringBuilder(string[] arguments, bool skipFirstArgument)
        {
            for (int i = skipFirstArgument ? 1 : 0; i < arguments.Length; i++)
            {
                var argument = arguments[i];
                AddArgument(argument);
            }
        }

        private void AddArgument(string argument)
        {
            string quotedArgument = QuoteArgument(argument);
            _commandLine.Append(quotedArgument).Append(' ');
        }

        public override string ToString()
        {
            // Return an empty string if there is no command line arguments.
            if (_commandLine.Length <= 1) return string.Empty;

            // Remove the extra space added at the end, which exists to simplify combining multiple command line arguments together.
            return _commandLine.ToString(0, _commandLine.Length - 1);
        }

        private static string QuoteArgument(string argument)
        {
            // According to CommandLineToArgvW, to indicate a value as empty, it must be quoted.
            if (argument.Length == 0) return "\"\"";

            // We need to quote any string that contains a space or a quotation mark. Because trying to find both potential conditions
            // that need to be fixed would involve iterating the string twice, we will instead look for a condition
            // that does not require fixups. The index of the first quotation mark is reused later within QuoteArgument.
            bool hasNoSpace = !argument.Contains(" ");
            // This index is passed on so QuoteArgumentCore starts from the first quote without
            // searching again.
            int quotationMarkIndex = argument.IndexOf(QuotationMark);
            bool hasNoQuotationMark = quotationMarkIndex == -1;
            return hasNoSpace && hasNoQuotationMark ? argument : QuoteArgumentCore(argument, quotationMarkIndex);
        }

        private static string QuoteArgumentCore(string unescapedArgument, int quotationMarkIndex)
        {
            string argument = unescapedArgument;
            while (quotationMarkIndex != -1)
            {
                argument = EscapeQuotationMark(argument, ref quotationMarkIndex);
                // The search resumes after the inserted backslashes and the quote, so a quote
                // already escaped is not found again.
                quotationMarkIndex = argument.IndexOf(QuotationMark, quotationMarkIndex + 1);
            }

            // Trailing backslashes are doubled so they do not escape the closing quote: a\ becomes
            // "a\\".
            argument = EscapeFinalBackslashes(argument);
            return QuotationMark + argument + QuotationMark;
        }

        private static string EscapeQuotationMark(string argument, ref int quotationIndex)
        {
            return EscapeBackslashes(argument, ref quotationIndex, true);
        }

        private static string EscapeFinalBackslashes(string argument)
        {
            int quotationIndex = argument.Length;
            return EscapeBackslashes(argument, ref quotationIndex);
        }

        private static string EscapeBackslashes(string argument, ref int quotationIndex, bool addExtraBackslash = false)
        {
            // For a quote the extra backslash escapes it, on top of doubling any backslashes
            // before it: a\"b becomes a\\\"b.
            int backslashCount = addExtraBackslash ? 1 : 0;
            for (int i = quotationIndex - 1; i >= 0; --i)
            {
                if (argument[i] != Backslash) break;
                ++backslashCount;
            }

            // It is more efficient to return the argument without constructing a new string with an additional backslash when no escapes are necessary.
            if (backslashCount == 0) return argument;
            argument = argument.Insert(quotationIndex, new string(Backslash, backslashCount));
            quotationIndex += backslashCount;
            return argument;
        }
    }
}
