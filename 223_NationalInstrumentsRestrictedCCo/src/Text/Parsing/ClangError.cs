using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.TextCode.CLanguageParsing;

namespace NationalInstruments.Restricted.CCode.Text.Parsing
{
    /// <summary>
    /// A C parser diagnostic in user positions: its level, message, file, anchor position, the ranges it
    /// highlights and the diagnostics it carries. The error converters make it and turn it into parser errors.
    /// </summary>
    internal sealed class ClangError
    {
        public ClangError(ClangErrorLevel level, string message, TextPosition position, IEnumerable<PositionRange> ranges)
            : this(level, message, null, position, ranges)
        {
        }

        public ClangError(ClangErrorLevel level, string message, string filePath, TextPosition position, IEnumerable<PositionRange> ranges, IEnumerable<ClangError> childErrors = null)
        {
            Level = level;
            Message = message;
            FilePath = filePath;
            Position = position;
            Ranges = ranges?.ToList();
            ChildErrors = childErrors?.ToList() ?? new List<ClangError>();
        }

        public ClangErrorLevel Level { get; }

        public string Message { get; }

        public string FilePath { get; }

        public TextPosition Position { get; }

        public IList<PositionRange> Ranges { get; }

        public IList<ClangError> ChildErrors { get; }
    }
}
