using System;
using NationalInstruments.Core;

namespace NationalInstruments.TextCode.CLanguageParsing
{
    /// <summary>
    /// The range and condition value of an #ifdef or similar directive.
    /// </summary>
    public struct PreprocessorRegion
    {
        private int _condition;

        /// <summary>
        /// Creates a Preprocessing region that is complete.
        /// </summary>
        public PreprocessorRegion(int condition, int start, int end)
            : this(condition, start, end, false)
        {
            // The chained constructor passes false for incomplete, so every region built through
            // this overload is complete.
            _condition = condition;
            Range = new TextOffsetRange(start, end);
        }

        /// <summary>
        /// Creates a Preprocessor Region given a condition, a start position, an end position and the incomplete flag.
        /// </summary>
        public PreprocessorRegion(int condition, int start, int end, bool incomplete)
            : this()
        {
            // The this() call zeroes the struct first; in a struct the auto-properties can only be
            // assigned after that.
            _condition = condition;
            Range = new TextOffsetRange(start, end);
            Incomplete = incomplete;
        }

        /// <summary>
        /// An integer condition value. 1 is generally true, 0 is generally false.
        /// </summary>
        public int Condition { get { return _condition; } }
        /// <summary>
        /// The range of this preprocessing region within its file.
        /// </summary>
        public TextOffsetRange Range { get; private set; }
        /// <summary>
        /// Incomplete means that the directive was never closed, so the parser assumed the rest of the file was within the directive's range.
        /// </summary>
        public bool Incomplete { get; private set; }

        /// <summary>
        /// Compares one range of preprocessing code to another.
        /// </summary>
        public bool Equals(PreprocessorRegion other)
        {
            // Condition, Range and Incomplete must all match for two regions to be equal.
            return this == other;
        }

        /// <summary>
        /// An override to ensure correct equality comparisons.
        /// </summary>
        public override bool Equals(object obj)
        {
            // A null argument or a boxed value of any other type is never equal.
            if (!(obj is PreprocessorRegion))
            {
                return false;
            }
            return Equals((PreprocessorRegion)obj);
        }

        /// <summary>
        /// An override to ensure proper hashing.
        /// </summary>
        public override int GetHashCode()
        {
            // Incomplete is left out of the hash, which is still consistent: equal regions always
            // share Range and Condition, so they always hash alike.
            return Range.GetHashCode() ^ Condition;
        }

        /// <summary>
        /// Compares one region to another by value.
        /// </summary>
        public static bool operator ==(PreprocessorRegion region1, PreprocessorRegion region2)
        {
            // Keep this field list in step with GetHashCode; a field hashed but not compared here
            // would give equal regions different hashes.
            return region1.Range == region2.Range && region1.Condition == region2.Condition && region1.Incomplete == region2.Incomplete;
        }

        /// <summary>
        /// Compares one preprocessor region to another for value inequality.
        /// </summary>
        public static bool operator !=(PreprocessorRegion region1, PreprocessorRegion region2)
        {
            return !(region1 == region2);
        }
    }
}
