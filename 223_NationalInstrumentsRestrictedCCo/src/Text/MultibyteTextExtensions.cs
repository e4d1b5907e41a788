using NationalInstruments.Core;
using NationalInstruments.TextCode.SourceModel;
using System;
using System.Linq;
using System.Text;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.CCode.Text
{
    /// <summary>
    /// Converts columns counted in bytes of Encoding.Default, the system ANSI code page on .NET
    /// Framework, into the character counts the editor uses.
    /// </summary>
    internal static class MultibyteTextExtensions
    {
        /// <summary>
        /// Converts a PositionRange with a byte-count in columns to a PositionRange with a character-count in columns.
        /// </summary>
        public static PositionRange ToCharCount(this PositionRange range, ITextCodeContent content)
        {
            // If either end cannot be converted, the whole range is invalid.
            var start = ToCharCount(range.Start, content);
            var end = ToCharCount(range.End, content);
            if (start.IsInvalid || end.IsInvalid)
                return PositionRange.Invalid;
            return new PositionRange(start, end);
        }

        /// <summary>
        /// Fails on a negative offset or one past the line's byte length. An offset equal to the
        /// length, the end of the line, is accepted. In a single-byte code page bytes and
        /// characters coincide, so the offset is unchanged. If a line starts with a two-byte
        /// character, byte column 2 becomes character column 1.
        /// </summary>
        private static bool FromByteToCharOffset(string text, ref int offset)
        {
            if (offset < 0)
                return false;
            if (Encoding.Default.IsSingleByte)
                return offset <= text.Length;
            var bytes = Encoding.Default.GetBytes(text);
            if (offset > bytes.Length)
                return false;
            offset = Encoding.Default.GetCharCount(bytes, 0, offset);
            return true;
        }

        /// <summary>
        /// Converts a TextPosition with a byte-count in columns to a TextPosition with a character-count in columns.
        /// </summary>
        public static TextPosition ToCharCount(this TextPosition position, ITextCodeContent content)
        {
            int column = position.Column;
            var lines = content.GetSnapshot().Lines;
            // The line index must exist in the current snapshot.
            if (position.Line < 0 ||
                position.Line >= lines.Count ||
                !FromByteToCharOffset(lines[position.Line].Text, ref column))
            {
                return TextPosition.Invalid;
            }
            return new TextPosition(position.Line, column);
        }

        /// <summary>
        /// Verifies that the position is valid for the content. The position is expected to have a character-count in columns.
        /// </summary>
        public static bool IsValidForContent(this TextPosition position, ITextCodeContent content)
        {
            // Unlike ToCharCount, this requires the column to fall on a character. It must be
            // below the line length, so an empty line has no valid position.
            if (position.Column < 0)
                return false;
            var lines = content.GetSnapshot().Lines;
            if (position.Line < 0 || position.Line >= lines.Count)
                return false;
            return position.Column < lines[position.Line].Text.Length;
        }

        /// <summary>
        /// Verifies that the range is valid for the content. The range is expected to have a character-count in columns.
        /// </summary>
        public static bool IsValidForContent(this PositionRange range, ITextCodeContent content)
        {
            return range.Start.IsValidForContent(content) &&
                   range.End.IsValidForContent(content);
        }
    }
}
