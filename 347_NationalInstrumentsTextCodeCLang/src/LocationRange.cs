using System;

namespace NationalInstruments.TextCode.CLanguageParsing
{
    /// <summary>
    /// Helper struct for the LibClangTranslationUnit to describe a LocationRange.
    /// </summary>
    public struct LocationRange : IEquatable<LocationRange>
    {
        private readonly NationalInstruments.Core.TextOffsetRange _offsetRange;
        private readonly string _filePath;
        private readonly NationalInstruments.Core.PositionRange _positionRange;

        /// <summary>
        /// Initializes a new instance of the LocationRange struct
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="textRange"></param>
        /// <param name="positionRange"></param>
        public LocationRange ( string filePath, NationalInstruments.Core.TextOffsetRange textRange, NationalInstruments.Core.PositionRange positionRange)
        {
            _filePath = filePath;
            _offsetRange = textRange;
            _positionRange = positionRange;
        }

        /// <summary>
        /// Gets the file path.
        /// </summary>
        public string FilePath { get { return _filePath; } }

        /// <summary>
        /// Gets the offset range.
        /// </summary>
        public NationalInstruments.Core.TextOffsetRange OffsetRange { get { return _offsetRange; } }

        /// <summary>
        /// Gets the position range.
        /// </summary>
        public NationalInstruments.Core.PositionRange PositionRange { get { return _positionRange; } }

        /// <summary>
        /// LocationRange comparison
        /// </summary>
        /// <param name="other">other location range</param>
        /// <returns>Return's true or false if equal</returns>
        public bool Equals(LocationRange other)
        {
            // Compares all three fields; see the == operator.
            return this == other;
        }

        /// <summary>
        /// Is obj equal to location range
        /// </summary>
        /// <param name="obj">object</param>
        /// <returns>Return's true or false if equal</returns>
        public override bool Equals(Object obj)
        {
            if (!(obj is LocationRange))
                return false;

            return Equals((LocationRange)obj);
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>HashCode</returns>
        public override int GetHashCode()
        {
            // Leaves out PositionRange, which keeps equal values hashing equally. A null path
            // hashes like an empty one even though the two compare unequal.
            return OffsetRange.GetHashCode() ^ (FilePath ?? string.Empty).GetHashCode();
        }

        /// <summary>
        /// Equals operator ==.
        /// </summary>
        /// <param name="left">location range</param>
        /// <param name="right">location range</param>
        /// <returns>Locations range are equal?</returns>
        public static bool operator ==(LocationRange left, LocationRange right)
        {
            // File paths are compared ordinally and case-sensitively, unlike FileIsUnsaved, which
            // ignores case.
            return left.FilePath == right.FilePath && left.OffsetRange == right.OffsetRange &&
                   left.PositionRange == right.PositionRange;
        }

        /// <summary>
        /// Not equal operator !=.
        /// </summary>
        /// <param name="left">location range</param>
        /// <param name="right">location range</param>
        /// <returns>Locations range are not equal?</returns>
        public static bool operator !=(LocationRange left, LocationRange right)
        {
            return !(left == right);
        }
    }
}
