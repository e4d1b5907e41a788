using System;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Represents a range between two <see cref="TextPosition"/>s.
    /// </summary>
    public struct PositionRange : ITextPositionRange, IEquatable<PositionRange>
    {
        private readonly TextPosition _start;
        private readonly TextPosition _end;

        /// <summary>
        /// Gets an invalid position range.
        /// </summary>
        public static PositionRange Invalid
        {
            get
            {
                // The invalid range is made from two invalid positions; IsInvalid compares against
                // this value.
                return new PositionRange(TextPosition.Invalid, TextPosition.Invalid);
            }
        }

        /// <summary>
        /// Initializes an instance of the <see cref="PositionRange"/> class.
        /// </summary>
        /// <param name="startDisplayLine">The starting display line.</param>
        /// <param name="startDisplayColumn">The starting display column.</param>
        /// <param name="endDisplayLine">The end display line.</param>
        /// <param name="endDisplayColumn">The end display column.</param>
        /// <param name="validate">If <c>true</c>, validates the start and end values.</param>
        public PositionRange(int startDisplayLine, int startDisplayColumn, int endDisplayLine, int endDisplayColumn, bool validate)
            : this(
                 new TextPosition(startDisplayLine - 1, startDisplayColumn - 1, validate),
                 new TextPosition(endDisplayLine - 1, endDisplayColumn - 1, validate)
            )
        {
        }

        /// <summary>
        /// Initializes an instance of the <see cref="PositionRange"/> class.
        /// </summary>
        /// <param name="startDisplayLine">The starting display line.</param>
        /// <param name="startDisplayColumn">The starting display column.</param>
        /// <param name="endDisplayLine">The end display line.</param>
        /// <param name="endDisplayColumn">The end display column.</param>
        public PositionRange(int startDisplayLine, int startDisplayColumn, int endDisplayLine, int endDisplayColumn)
            : this(startDisplayLine, startDisplayColumn, endDisplayLine, endDisplayColumn, true)
        {
        }

        /// <summary>
        /// Initializes an instance of the <see cref="PositionRange"/> class.
        /// </summary>
        /// <param name="start">The <see cref="TextPosition"/> representing the start of the range.</param>
        /// <param name="end">The <see cref="TextPosition"/> representing the end of the range.</param>
        public PositionRange(TextPosition start, TextPosition end)
        {
            _start = start;
            _end = end;
        }

        #region ITextPositionRange Members

        /// <summary>
        /// Gets the starting <see cref="TextPosition"/> of the <see cref="PositionRange"/>.
        /// </summary>
        public TextPosition Start
        {
            get
            {
                return _start;
            }
        }

        /// <summary>
        /// Gets the starting line of the <see cref="PositionRange"/> (zero-based).
        /// </summary>
        public int StartLine
        {
            get
            {
                return _start.Line;
            }
        }

        /// <summary>
        /// Gets the starting column of the <see cref="PositionRange"/> (zero-based).
        /// </summary>
        public int StartColumn
        {
            get
            {
                return _start.Column;
            }
        }

        /// <summary>
        /// Gets the starting line of the <see cref="PositionRange"/> (one-based).
        /// </summary>
        public int StartDisplayLine
        {
            get
            {
                return _start.DisplayLine;
            }
        }

        /// <summary>
        /// Gets the starting column of the <see cref="PositionRange"/> (one-based).
        /// </summary>
        public int StartDisplayColumn
        {
            get
            {
                return _start.DisplayColumn;
            }
        }

        /// <summary>
        /// Gets the ending <see cref="TextPosition"/> of the <see cref="PositionRange"/>.
        /// </summary>
        public TextPosition End
        {
            get
            {
                return _end;
            }
        }

        /// <summary>
        /// Gets the ending line of the <see cref="PositionRange"/> (zero-based).
        /// </summary>
        public int EndLine
        {
            get
            {
                return _end.Line;
            }
        }

        /// <summary>
        /// Gets the ending column of the <see cref="PositionRange"/> (zero-based).
        /// </summary>
        public int EndColumn
        {
            get
            {
                return _end.Column;
            }
        }

        /// <summary>
        /// Gets the ending line of the <see cref="PositionRange"/> (one-based).
        /// </summary>
        public int EndDisplayLine
        {
            get
            {
                return _end.DisplayLine;
            }
        }

        /// <summary>
        /// Gets the ending column of the <see cref="PositionRange"/> (one-based).
        /// </summary>
        public int EndDisplayColumn
        {
            get
            {
                return _end.DisplayColumn;
            }
        }

        #endregion ITextPositionRange Members

        /// <summary>
        /// Gets a value indicating whether this range is invalid.
        /// </summary>
        public bool IsInvalid
        {
            get
            {
                // Invalid means equal to the Invalid sentinel, not merely unordered or out of
                // bounds.
                return this == PositionRange.Invalid;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this range is empty.
        /// </summary>
        /// <remarks>
        /// Returns true if <c>End</c> less than or equal to <c>Start</c>.
        /// </remarks>
        public bool IsEmpty
        {
            get
            {
                // An inverted range, with End before Start, also counts as empty.
                return this.End == this.Start ||
                       this.End < this.Start;
            }
        }

        /// <summary>
        ///  Determines if this range contains the specified range.
        /// </summary>
        /// <param name="other">The range to check.</param>
        /// <returns><see langword="true"/> if <paramref name="other"/> is contained within this range.</returns>
        public bool Contains(PositionRange other)
        {
            // Starts and ends are compared as positions in order. For example, a range from 1,5
            // to 3,2 contains 2,1 to 2,8, because the start column only applies on the start line.
            return this.IsInvalid == false &&
                   (other.StartLine > this.StartLine || (other.StartLine == this.StartLine && other.StartColumn >= this.StartColumn)) &&
                   (other.EndLine < this.EndLine || (other.EndLine == this.EndLine && other.EndColumn <= this.EndColumn));
        }

        /// <summary>
        ///  Determines if the specified position is contained within the range.
        /// </summary>
        /// <param name="position">The position to check.</param>
        /// <returns><see langword="true"/> if <paramref name="position"/> is contained within this range.</returns>
        public bool Contains(TextPosition position)
        {
            // The start column is checked only on the start line and the end column only on the
            // end line, so any position on a middle line of a multi-line range is contained.
            return this.IsInvalid == false &&
                   (position.Line > this.StartLine || (position.Line == this.StartLine && position.Column >= this.StartColumn)) &&
                   (position.Line < this.EndLine || (position.Line == this.EndLine && position.Column <= this.EndColumn));
        }

        #region IEquatable<PositionRange> Members

        /// <summary>
        /// Determines whether a specified instance of <see cref="PositionRange"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="PositionRange"/> to compare with this instance.</param>
        /// <returns><c>true</c> if there value of <paramref name="other"/> is equal to this instance otherwise, <c>false</c>.</returns>
        public bool Equals(PositionRange other)
        {
            return this == other;
        }

        #endregion

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer hash code.</returns>
        public override int GetHashCode()
        {
            // XOR of the four display values lets different ranges collide. For example, 1,2-3,4
            // and 2,1-4,3 hash alike.
            return this.Start.DisplayLine ^
                   this.Start.DisplayColumn ^
                   this.End.DisplayLine ^
                   this.End.DisplayColumn;
        }

        /// <summary>
        /// Determines whether the specified Object is equal to the current Object.
        /// </summary>
        /// <param name="obj">The Object to compare with the current Object.</param>
        /// <returns><c>true</c> if the specified Object is equal to the current Object; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            return obj is PositionRange && Equals((PositionRange) obj);
        }

        /// <summary>
        /// Returns a string representation of this instance of the form [start-end].
        /// </summary>
        /// <returns>The string representation.</returns>
        public override string ToString()
        {
            return this.ToString('[', ']');
        }

        /// <summary>
        /// Gets a string of the format [start-end] or (start-end), with start and end formatted invariantly.
        /// </summary>
        /// <param name="openMarker">Open marker character to use: '[' or '('.</param>
        /// <param name="closeMarker">Close marker character to use: ']' or ')'.</param>
        /// <returns>The string representation of this instance.</returns>
        public string ToString(char openMarker, char closeMarker)
        {
            if (this.IsInvalid)
            {
                // Writes the same "Invalid" word that TryParse recognizes, so an invalid range
                // round-trips.
                return openMarker + "Invalid" + closeMarker;
            }

            // The invariant culture keeps the text parseable in any locale. For example, start 1,2
            // and end 3,4 become "[1,2-3,4]".
            return string.Format(
                CultureInfo.InvariantCulture,
                "{0}{1},{2}-{3},{4}{5}",
                openMarker,
                this.StartDisplayLine,
                this.StartDisplayColumn,
                this.EndDisplayLine,
                this.EndDisplayColumn,
                closeMarker);
        }

        /// <summary>
        /// Returns whether or not two instances of <see cref="PositionRange"/> are equal.
        /// </summary>
        /// <param name="left">The first instance.</param>
        /// <param name="right">The second instance.</param>
        /// <returns><c>true</c> if instances have the same contents; otherwise, <c>false</c>.</returns>
        public static bool operator ==(PositionRange left, PositionRange right)
        {
            return left.Start == right.Start &&
                   left.End == right.End;
        }

        /// <summary>
        /// Returns whether or not two instances of <see cref="PositionRange"/> are different.
        /// </summary>
        /// <param name="left">The first instance.</param>
        /// <param name="right">The second instance.</param>
        /// <returns><c>true</c> if instances have different contents; otherwise, <c>false</c>.</returns>
        public static bool operator !=(PositionRange left, PositionRange right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Tries to parse a position range.
        /// </summary>
        /// <param name="representation">The string to parse.</param>
        /// <param name="openMarker">Open marker character - either '[' or '(', or '\0' if no marker.</param>
        /// <param name="closeMarker">Close marker character - either ']' or ')', or '\0' if no marker.</param>
        /// <param name="range">The position range object, if parsing was successful.</param>
        /// <returns><c>true</c> on success; otherwise, <c>false</c> on failure.</returns>
        public static bool TryParse(string representation, char openMarker, char closeMarker, out PositionRange range)
        {
            // The output is set to Invalid first, so every failure path leaves it as Invalid.
            range = Invalid;

            if (string.IsNullOrWhiteSpace(representation))
            {
                return false;
            }

            representation = representation.Trim();

            int startIndex = 0;
            int endIndex = representation.Length - 1;

            // A '\0' marker means no bracket is expected on that side.
            if (openMarker != '\0')
            {
                if (representation[startIndex] != openMarker)
                {
                    return false;
                }

                ++startIndex;
            }

            if (closeMarker != '\0')
            {
                if (representation[endIndex] != closeMarker)
                {
                    return false;
                }

                --endIndex;
            }

            string positionList = representation.Substring(startIndex, endIndex - startIndex + 1).Trim();

            // Parsing the literal "Invalid" succeeds and leaves range as Invalid.
            if (positionList == LocalizationHelpers.NotLocalized("Invalid")) //// [NOTE: This is non-localized.]
            {
                return true;
            }

            // Splitting on '-' means a negative value inside a position breaks the count of two,
            // so such text is rejected.
            string[] positions = positionList
                .Split(new[] { '-' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => s.Trim())
                .ToArray();

            if (positions.Length != 2)
            {
                return false;
            }

            TextPosition start, end;
            // The positions are parsed without markers, since any brackets were already stripped
            // from the whole range.
            if (!TextPosition.TryParse(positions[0], '\0', '\0', out start))
            {
                return false;
            }

            if (!TextPosition.TryParse(positions[1], '\0', '\0', out end))
            {
                return false;
            }

            // Positions parsed from text go into the constructor that takes TextPosition values,
            // which does no ordering check, so an inverted range is accepted.
            range = new PositionRange(start, end);
            return true;
        }
    }
}
