/*
 * Matches a terminal's value against an optional lower and upper bound, for doubles and integers.
 * The generic base parses the bounds and their inclusive flags once, in its constructor, through
 * the subclass's Parse. Each Matches call then parses the incoming text with TryParse and compares
 * it with CompareTo, first against the start and then against the end. The two subclasses only
 * supply the X3 serialization parsers.
 */
using System;
using NationalInstruments.SourceModel.Modeling.Parsing;

namespace NationalInstruments.X3.X3VI.Design.View.Block.TerminalControls.ValueDisplay
{
    /// <summary>
    /// Matches the values between a start and an end. A bound the definition leaves out is open (no limit on that
    /// side); a bound is inclusive unless its Inclusive attribute says "False". Bounds that do not parse throw, and the
    /// parser falls back to a static definition; a terminal value that does not parse matches no range.
    /// </summary>
    public abstract class ValueDisplayRange<T> : ValueDisplayEntry where T : struct, IComparable<T>
    {
        /// <summary>
        /// A null bound has no limit on that side, so a range that names only a start matches every
        /// parsable value at or above it.
        /// </summary>
        private readonly T? _start;
        private readonly T? _end;
        private readonly bool _startInclusive;
        private readonly bool _endInclusive;

        protected ValueDisplayRange(string start, string startInclusive, string end, string endInclusive, string imageSuffix)
            : base(imageSuffix)
        {
            _start = start == null ? (T?)null : Parse(start);
            _end = end == null ? (T?)null : Parse(end);
            // A missing attribute makes the bound inclusive. Only a present value that parses as
            // false makes it exclusive.
            _startInclusive = startInclusive == null || X3Serialization.ParseBoolean(startInclusive);
            _endInclusive = endInclusive == null || X3Serialization.ParseBoolean(endInclusive);
        }

        protected abstract T Parse(string value);

        protected abstract bool TryParse(string value, out T result);

        public override bool Matches(string value, bool wired)
        {
            T parsed;
            // Even a range with no bounds rejects a value that is null or doesn't parse.
            if (value == null || !TryParse(value, out parsed))
            {
                return false;
            }

            if (_start.HasValue)
            {
                int compared = parsed.CompareTo(_start.Value);
                // Example: start 0, exclusive. The value "0" compares equal and is rejected, while
                // "0.5" compares greater and goes on to the end check.
                if (compared < 0 || (compared == 0 && !_startInclusive))
                {
                    return false;
                }
            }

            if (_end.HasValue)
            {
                int compared = parsed.CompareTo(_end.Value);
                // Example: end 10, inclusive. The value "10" compares equal and matches, while
                // "10.1" compares greater and is rejected.
                if (compared > 0 || (compared == 0 && !_endInclusive))
                {
                    return false;
                }
            }

            return true;
        }
    }

    public class ValueDisplayRangeDouble : ValueDisplayRange<double>
    {
        public ValueDisplayRangeDouble(string start, string startInclusive, string end, string endInclusive, string imageSuffix)
            : base(start, startInclusive, end, endInclusive, imageSuffix)
        {
        }

        protected override double Parse(string value)
        {
            return X3Serialization.ParseDouble(value);
        }

        protected override bool TryParse(string value, out double result)
        {
            return X3Serialization.TryParseDouble(value, out result);
        }
    }

    public class ValueDisplayRangeInt : ValueDisplayRange<int>
    {
        public ValueDisplayRangeInt(string start, string startInclusive, string end, string endInclusive, string imageSuffix)
            : base(start, startInclusive, end, endInclusive, imageSuffix)
        {
        }

        protected override int Parse(string value)
        {
            return X3Serialization.ParseInt32(value);
        }

        protected override bool TryParse(string value, out int result)
        {
            return X3Serialization.TryParseInt32(value, out result);
        }
    }
}
