using System;

namespace NationalInstruments.Conversion.Classic.Types
{
    // RangeFormat, DataEncoding, DataEndianness and DataUnit: built once, from DataValRefnumKnob.cs and BaseType.2.cs (the values the callers use).

    /// <summary>
    /// Stores the flags for a fixed point type
    /// </summary>
    public class FixedPointTypeFlags : IEquatable<FixedPointTypeFlags>
    {
        /// <summary>
        /// Bit layout of Flags, from the low end: version uses bits 0 to 3.
        /// </summary>
        private const int VersionOffset = 0;
        private const int VersionLength = 4;

        /// <summary>
        /// The range format uses bits 4 and 5.
        /// </summary>
        private const int RangeFormatOffset = 4;
        private const int RangeFormatLength = 2;

        /// <summary>
        /// The data encoding uses bit 6.
        /// </summary>
        private const int DataEncodingOffset = 6;
        private const int DataEncodingLength = 1;

        /// <summary>
        /// The endianness uses bit 7.
        /// </summary>
        private const int DataEndiannessOffset = 7;
        private const int DataEndiannessLength = 1;

        /// <summary>
        /// The data unit uses bits 8 to 10.
        /// </summary>
        private const int DataUnitOffset = 8;
        private const int DataUnitLength = 3;

        /// <summary>
        /// Overflow-status allocation uses bit 11. Fields must not overlap, or Set on one field
        /// would change another.
        /// </summary>
        private const int AllocOvOffset = 11;
        private const int AllocOvLength = 1;

        /// <summary>
        /// Initializes a new instance of the <see cref="FixedPointTypeFlags"/> class.
        /// </summary>
        public FixedPointTypeFlags()
        {
            // All fields read as zero: version 0, IEEE754, Normal encoding and no overflow status.
            Flags = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FixedPointTypeFlags"/> class.
        /// </summary>
        /// <param name="flags">The flags.</param>
        public FixedPointTypeFlags(int flags)
        {
            // The raw word is kept as is, including any bits above the known fields.
            Flags = flags;
        }

        /// <summary>
        /// Gets the flags.
        /// </summary>
        /// <value>
        /// The flags.
        /// </value>
        public int Flags { get; private set; }

        /// <summary>
        /// This reads the field of the given length starting at bit offset. Length must stay below
        /// 32 so that the shift builds a valid mask.
        /// </summary>
        internal int Get(int offset, int length)
        {
            // For example, with Flags = 0x840, Get(6, 1) = (0x840 >> 6) & 1 = 0x21 & 1 = 1.
            return (Flags >> offset) & ((1 << length) - 1);
        }

        /// <summary>
        /// This writes value into the field and leaves every other bit unchanged.
        /// </summary>
        internal void Set(int offset, int length, int value)
        {
            // The field is cleared first, then the masked value is ORed in. Extra high bits in
            // value are dropped, so Set(0, 4, 0x1F) stores 0xF.
            Flags = (Flags & ~(((1 << length) - 1) << offset)) | ((value & ((1 << length) - 1)) << offset);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash is the raw word, matching the raw-word comparison in Equals.
            return Flags.GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>
        /// true if the specified object is equal to the current object; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            FixedPointTypeFlags other = obj as FixedPointTypeFlags;
            // The null check guards the typed Equals, which reads other.Flags directly.
            return other != null && Equals(other);
        }

        /// <summary>
        /// Gets or sets the format of the range.
        /// </summary>
        /// <value>
        /// The format of the range.
        /// </value>
        public RangeFormat RangeFormat
        {
            // Any 2-bit value is cast to the enum even when it is not one of the named members.
            get { return (RangeFormat)Get(RangeFormatOffset, RangeFormatLength); }
            set { Set(RangeFormatOffset, RangeFormatLength, (int)value); }
        }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        public int Version
        {
            // Version is limited to 0 to 15. Larger values are truncated by the mask in Set.
            get { return Get(VersionOffset, VersionLength); }
            set { Set(VersionOffset, VersionLength, value); }
        }

        /// <summary>
        /// Gets or sets the data encoding.
        /// </summary>
        /// <value>
        /// The data encoding.
        /// </value>
        public DataEncoding DataEncoding
        {
            // Only bit 6 is read, so the result is Normal or Signed.
            get { return (DataEncoding)Get(DataEncodingOffset, DataEncodingLength); }
            set { Set(DataEncodingOffset, DataEncodingLength, (int)value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="FixedPointTypeFlags"/> has
        /// overflow status.
        /// </summary>
        /// <value><c>true</c> if overflow; otherwise, <c>false</c>.</value>
        public bool HasOverflowStatus
        {
            // Any nonzero bit reads as true. Writing true stores 1.
            get { return Get(AllocOvOffset, AllocOvLength) != 0; }
            set { Set(AllocOvOffset, AllocOvLength, value ? 1 : 0); }
        }

        #region IEquatable<FixedPointTypeFlags> Members

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        public bool Equals(FixedPointTypeFlags other)
        {
            // The whole word is compared, so undefined bits also affect equality.
            return other != null && Flags == other.Flags;
        }
        #endregion
    }
}
