using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace NationalInstruments.NetworkCommunication.LogosXT.DSC
{
    /// <summary>
    /// Represents an absolute moment in time.
    /// </summary>
    public struct AbsTime : ISerializable, IComparable<AbsTime>, IEquatable<AbsTime>
    {
        /// <summary>
        /// Sign bit of the top chunk, which is the sign of the whole 128-bit value.
        /// </summary>
        private const UInt32 U32SignBit = 0x80000000;
        /// <summary>
        /// 100 ns ticks per second. The double twin forces floating-point division where a fraction
        /// is wanted.
        /// </summary>
        private const Int64 K100NsToSecsI64 = 10000000;
        private const double K100NsToSecsDbl = 10000000.0;

        /// <summary>UTC based FILETIME for January 1, 1904 (01-01-1904 00:00:00.000.000.000.UTC)</summary>
        private const Int64 K1904FileTime = 95616288000000000;

        /// <summary>The typical serialization length for this type.</summary>
        public const int StaticSerializationSize = 16;

        /// <summary>
        /// 2^64 is the scale of the fractional half: a stored fraction f means f / 2^64 seconds.
        /// </summary>
        private static readonly double _twoTo64Dbl = Math.Pow(2.0, 64);   // storage for math constant

        /// <summary>Defines the largest acceptable value for an AbsTime.</summary>
        public static readonly AbsTime MaxValue = new AbsTime(0x7FFFFFFF, 0xFFFFFFFF, 0xFFFFFFFF, 0xFFFFFFFF);

        /// <summary>Defines the smallest acceptable value for an AbsTime.</summary>
        public static readonly AbsTime MinValue = new AbsTime(U32SignBit, 0x00000000, 0x00000000, 0x00000000);

        /// <summary>
        /// Value layout: most:second form a signed 64-bit count of whole seconds since the 1904
        /// epoch, and third:least form an unsigned fraction in units of 2^-64 s. Together they are
        /// one 128-bit two's complement number.
        /// </summary>
        private uint _mostSignificantChunk;
        private uint _secondSignificantChunk;
        private uint _thirdSignificantChunk;
        private uint _leastSignificantChunk;

        /// <summary>
        /// Gets an instance of AbsTime representing the current time in the UTC time zone.
        /// </summary>
        /// <value>
        /// An instance of AbsTime representing the current time in the UTC time zone.
        /// </value>
        public static AbsTime UtcNow
        {
            get
            {
                return new AbsTime(DateTime.UtcNow);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AbsTime"/>
        /// using the provided .NET <see cref="DateTime"/> object.
        /// </summary>
        /// <param name="time">
        /// A <see cref="DateTime"/> which will be used to create the AbsTime being created.
        /// </param>
        public AbsTime(DateTime time)
        {
            // A struct constructor must assign every field before it can call an instance method
            // such as AssignFromComponents, so these zeroing assignments are required, not
            // cosmetic.
            _mostSignificantChunk = 0;  // make sure all 128 bits are initialized
            _secondSignificantChunk = 0;
            _thirdSignificantChunk = 0;
            _leastSignificantChunk = 0;

            // FILETIME counts 100 ns ticks from 1601, so subtracting the 1904 FILETIME rebases the
            // count onto this type's epoch. Example: 1904-01-01 00:00:01.25 UTC gives 12,500,000
            // ticks, i.e. secs 1 and fraction 0.25.
            long fileTime = time.ToFileTimeUtc();
            fileTime -= K1904FileTime;
            long secs = (fileTime / K100NsToSecsI64);
            // The remainder is the leftover 100 ns ticks, and dividing by the double constant
            // keeps the result fractional rather than truncating to zero.
            double fraction = (Math.Abs(fileTime % K100NsToSecsI64) / K100NsToSecsDbl);
            AssignFromComponents(
                    secs,
                    fraction
            );
            if (secs == 0 && fileTime < 0)
            {
                Negate();
            }
        }

        /// <summary>
        /// Create an instance of AbsTime from the four 32-bit pieces outlined below.
        /// </summary>
        /// <param name="mostSignificantChunk">
        /// The most significant bits to use when constructing AbsTime.
        /// </param>
        /// <param name="secondSignificantChunk">
        /// The secondary significant bits to use when constructing AbsTime.
        /// </param>
        /// <param name="thirdSignificantChunk">
        /// The third significant bits to use when constructing AbsTime.
        /// </param>
        /// <param name="lastSignificantChunk">
        /// The least significant bits to use when constructing AbsTime.
        /// </param>
        public AbsTime(UInt32 mostSignificantChunk,
                       UInt32 secondSignificantChunk,
                       UInt32 thirdSignificantChunk,
                       UInt32 lastSignificantChunk)
        {
            // The chunks are stored as given, and any bit pattern is accepted.
            _mostSignificantChunk = mostSignificantChunk;
            _secondSignificantChunk = secondSignificantChunk;
            _thirdSignificantChunk = thirdSignificantChunk;
            _leastSignificantChunk = lastSignificantChunk;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AbsTime"/> structure
        /// using the second format described in the DSC manual.
        /// </summary>
        /// <param name="seconds">
        /// The 64-bit second value for the Absolute Time.
        /// </param>
        public AbsTime(Int64 seconds)
            : this(seconds, 0.0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AbsTime"/> structure
        /// using the second format described in the DSC manual.
        /// </summary>
        /// <param name="seconds">
        /// The double-precision value used to specify seconds for the AbsTime.
        /// </param>
        public AbsTime(Double seconds)
        {
            // As in the DateTime constructor, all fields must be assigned before
            // AssignFromComponents is called.
            _mostSignificantChunk = 0;  // make sure all 128 bits are initialized
            _secondSignificantChunk = 0;
            _thirdSignificantChunk = 0;
            _leastSignificantChunk = 0;

            // The cast truncates toward zero and Math.Abs keeps the fraction non-negative.
            // Example: -1.25 gives secs -1 and fraction 0.25, and AssignFromComponents then
            // negates the whole magnitude 1.25.
            var secs = (Int64)seconds;
            AssignFromComponents(
                    secs,
                    Math.Abs(seconds - secs)
            );
            if (secs == 0 && seconds < 0)
            {
                Negate();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AbsTime"/> structure
        /// using the third format described in the DSC manual.
        /// </summary>
        /// <param name="seconds">
        /// The 64-bit integer in twos complement
        /// format used to specify the integer seconds part of the AbsTime.
        /// </param>
        /// <param name="fraction">
        /// The sizeof(double) representation of the fractional part of the AbsTime, in [0.0, 1.0).
        /// </param>
        public AbsTime(Int64 seconds, Double fraction)
        {
            // All fields must be assigned before the instance method call below.
            _mostSignificantChunk = 0;  // make sure all 128 bits are initialized
            _secondSignificantChunk = 0;
            _thirdSignificantChunk = 0;
            _leastSignificantChunk = 0;

            AssignFromComponents(
                    seconds,
                    fraction
            );
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AbsTime"/> structure from the specified <see cref="AbsTime"/>.
        /// Effectively, deep copy instantiation.
        /// </summary>
        /// <param name="that">An instance of <see cref="AbsTime"/> to use in the construction process.</param>
        public AbsTime(AbsTime that)
            :this(
                    that._mostSignificantChunk,
                    that._secondSignificantChunk,
                    that._thirdSignificantChunk,
                    that._leastSignificantChunk
            )
        {
        }

        /// <summary>
        /// Gets a value indicating whether or not this value is negative.
        /// </summary>
        /// <value>
        /// <c>true</c> if this value is negative.
        /// </value>
        public Boolean IsNegative
        {
            get
            {
                return !(0 == (_mostSignificantChunk & U32SignBit));
            }
        }

        /// <summary>
        /// Gets a .NET <see cref="DateTime">DateTime</see>
        /// object that represents the AbsTime.
        /// </summary>
        /// <value>
        /// A .NET <see cref="DateTime">DateTime</see>
        /// object that represents the AbsTime.
        /// </value>
        public DateTime AsDateTime
        {
            get
            {
                // Sub-tick precision is discarded by the cast below. Example: a fraction of
                // 0.12345678 becomes 1,234,567 ticks. DateTime.FromFileTimeUtc throws
                // ArgumentOutOfRangeException for a tick count outside its range.
                Int64 fileTime = Seconds * K100NsToSecsI64 + K1904FileTime;
                double fraction = Fraction * K100NsToSecsDbl;
                fileTime += IsNegative ? -(Int64)fraction : (Int64)fraction;
                return DateTime.FromFileTimeUtc(fileTime);
            }
        }

        /// <summary>
        /// Gets the number of seconds since midnight on January 1, 1904.
        /// </summary>
        /// <value>
        /// A <see cref="long"/> specifying the number of seconds since midnight on January 1, 1904.
        /// </value>
        public Int64 Seconds
        {
            get
            {
                if (IsNegative)
                {
                    // This negates a copy, so this instance is unchanged. Negative values are
                    // reported sign-magnitude here: -1.25 s yields Seconds -1, which differs from
                    // the stored whole part of -2.
                    AbsTime temp = this;
                    temp.Negate();
                    return -(temp.DoCalculateSeconds());
                }
                else
                {
                    return DoCalculateSeconds();
                }
            }
        }

        /// <summary>
        /// Gets the number of seconds beyond the <see cref="Seconds"/>.
        /// </summary>
        /// <value>
        /// A <see cref="double"/> value that represents sub-second precision.
        /// </value>
        public Double Fraction
        {
            get
            {
                if (IsNegative)
                {
                    // Negates a copy, so the fraction is that of the magnitude: -1.25 s yields
                    // 0.25, not the stored 0.75.
                    AbsTime temp = this;
                    temp.Negate();
                    return temp.DoCalculateFraction();
                }
                else
                {
                    return DoCalculateFraction();
                }
            }
        }

        /// <summary>
        /// The total number of seconds since midnight on January 1, 1904.
        /// </summary>
        /// <value>
        /// A <see cref="double"/> value that represents the number of seconds since midnight on January 1, 1904.
        /// </value>
        public Double AsSecondsSince1904
        {
            get
            {
                // Reading the raw halves works for negative values too, because the upper 64 bits
                // are two's complement whole seconds rounded down and the lower 64 bits are a
                // fraction that is never negative. Example: -1.25 s is stored as -2 with fraction
                // 0.75, and -2 + 0.75 = -1.25. Large second counts lose sub-second digits once
                // summed into a double.
                return DoCalculateSeconds() + DoCalculateFraction();
            }
        }

        /// <overloads>
        /// Retrieves a subset of the original 128-bit number that defines this absolute time.
        /// </overloads>
        /// <summary>
        /// Retrieves the 128-bit number that defines this absolute time.
        /// </summary>
        /// <param name="mostSignificantChunk">
        /// The most significant bits to use when constructing AbsTime.
        /// </param>
        /// <param name="secondSignificantChunk">
        /// The secondary significant bits to use when constructing AbsTime.
        /// </param>
        /// <param name="thirdSignificantChunk">
        /// The third significant bits to use when constructing AbsTime.
        /// </param>
        /// <param name="lastSignificantChunk">
        /// The least significant bits to use when constructing AbsTime.
        /// </param>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "out parameter needed for this accessor")]
        public void GetRaw(
                out UInt32 mostSignificantChunk,
                out UInt32 secondSignificantChunk,
                out UInt32 thirdSignificantChunk,
                out UInt32 lastSignificantChunk
        )
        {
            mostSignificantChunk = _mostSignificantChunk;
            secondSignificantChunk = _secondSignificantChunk;
            thirdSignificantChunk = _thirdSignificantChunk;
            lastSignificantChunk = _leastSignificantChunk;
        }

        /// <summary>
        /// Gets an instance's serialization length.
        /// </summary>
        public int SerializationSize
        {
            get
            {
                return StaticSerializationSize;
            }
        }

        /// <summary>
        /// Serializes an instance's data into a <see cref="BinaryWriter"/>.
        /// </summary>
        /// <param name="stream">
        /// The <see cref="BinaryWriter"/> that receives the instance's serialized data.
        /// </param>
        public void Serialize(BinaryWriter stream)
        {
            // The wire order is least significant chunk first. Deserialize reads in the same
            // order, so the two methods must change together. Four 32-bit chunks make the 16 bytes
            // given by StaticSerializationSize.
            LittleEndian.Serialize(_leastSignificantChunk, stream);
            LittleEndian.Serialize(_thirdSignificantChunk, stream);
            LittleEndian.Serialize(_secondSignificantChunk, stream);
            LittleEndian.Serialize(_mostSignificantChunk, stream);
        }

        /// <summary>
        /// Deserializes an instance's data from a <see cref="BinaryReader"/>.
        /// </summary>
        /// <param name="stream">
        /// The <see cref="BinaryReader"/> that provides the data for the instance being constructed.
        /// </param>
        public void Deserialize(BinaryReader stream)
        {
            // Overwrites this instance in place. When called on a copy, such as a readonly field
            // or a value returned by a property, the copy changes and the original does not.
            LittleEndian.Deserialize(out _leastSignificantChunk, stream);
            LittleEndian.Deserialize(out _thirdSignificantChunk, stream);
            LittleEndian.Deserialize(out _secondSignificantChunk, stream);
            LittleEndian.Deserialize(out _mostSignificantChunk, stream);
        }

        /// <summary>
        /// Returns a string that represents the current AbsTime, using the specified formatting.
        /// </summary>
        /// <param name="displayKind">
        /// Indicates whether the AbsTime should be converted to the local time zone or displayed as UTC,
        /// according to the clock on this computer.
        /// </param>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current AbsTime.
        /// </returns>
        public string ToString(DateTimeKind displayKind)
        {
            DSCArgumentValidation.DSCVerifyIsValidEnumValue(
                                    displayKind,
                                    "displayKind"
            );

            var temp = AsDateTime;

            // Any kind other than Utc, including Unspecified, is converted to local time.
            if (DateTimeKind.Utc != displayKind)
            {
                temp = temp.ToLocalTime();
            }

            // This uses the current culture's general date and time pattern, which omits fractions
            // of a second.
            return temp.ToString();
        }

        /// <summary>
        /// Returns a string that represents the current AbsTime.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current AbsTime.
        /// </returns>
        public override string ToString()
        {
            return ToString(DateTimeKind.Local);
        }

        /// <summary>
        /// The frac argument must lie in [0, 1) so that frac * 2^64 fits in 64 bits. The magnitude
        /// is built first and then negated as one 128-bit value, so the fraction bits change too:
        /// (-1, 0.25) ends up stored as whole part -2 with fraction 0.75.
        /// </summary>
        private void AssignFromComponents(Int64 secs, double frac)
        {
            bool negate = false;
            if (secs < 0)
            {
                negate = true;
                secs = -secs;
            }
            _mostSignificantChunk = (UInt32)(secs >> 32);
            _secondSignificantChunk = (UInt32)(secs);

            // Scales the fraction to units of 2^-64 s. Example: 0.25 * 2^64 = 0x4000000000000000,
            // giving third chunk 0x40000000 and least chunk 0. Resolution is limited by the
            // double's 53-bit mantissa.
            UInt64 fracImage = (UInt64)(frac * _twoTo64Dbl);
            _thirdSignificantChunk = (UInt32)(fracImage >> 32);
            _leastSignificantChunk = (UInt32)(fracImage);
            if (negate)
            {
                Negate();
            }
        }

        /// <summary>
        /// Two's complement negation across all 128 bits: invert every bit, then add one at the
        /// lowest bit. Negating MinValue yields MinValue again.
        /// </summary>
        private void Negate()
        {
            Invert();
            IncrementLSB();
        }

        private void Invert()
        {
            _mostSignificantChunk ^= UInt32.MaxValue;
            _secondSignificantChunk ^= UInt32.MaxValue;
            _thirdSignificantChunk ^= UInt32.MaxValue;
            _leastSignificantChunk ^= UInt32.MaxValue;
        }

        private void IncrementLSB()
        {
            ++_leastSignificantChunk;
            // A chunk that wrapped from UInt32.MaxValue to 0 is the only case below 1, so this
            // detects the carry. A carry out of the top chunk is dropped, as 128-bit arithmetic
            // requires.
            if (_leastSignificantChunk < 1)
            {
                ++_thirdSignificantChunk;
                if (_thirdSignificantChunk < 1)
                {
                    ++_secondSignificantChunk;
                    if (_secondSignificantChunk < 1)
                    {
                        ++_mostSignificantChunk;
                    }
                }
            }
        }

        private Int64 DoCalculateSeconds()
        {
            // The uint is widened to long before shifting, so a set sign bit in the top chunk
            // lands in bit 63 and gives a negative result. Shifts never raise overflow.
            Int64 result = _mostSignificantChunk;
            result <<= 32;
            result |= _secondSignificantChunk;
            return result;
        }

        private double DoCalculateFraction()
        {
            UInt64 result = _thirdSignificantChunk;
            result <<= 32;
            result |= _leastSignificantChunk;
            // The UInt64 is rounded to a double before dividing, so a fraction within about 2^-53
            // of one can come out as exactly 1.0.
            return result / _twoTo64Dbl;
        }

        /// <overloads>
        /// Compares the current instance with another object of the same type.
        /// </overloads>
        /// <summary>
        /// Compares the current instance with another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this instance.</param>
        /// <returns>A 32-bit signed integer that indicates the relative order of the objects
        ///   being compared. The return value has these meanings:
        ///     Value - Meaning
        ///     Less than zero - This instance is less than other.
        ///     Zero - This instance is equal to other.
        ///     Greater than zero - This instance is greater than other.
        /// </returns>
        public int CompareTo(AbsTime other)
        {
            int result;

            // Only the top chunk carries the sign, so it is compared as a signed int and the rest
            // as unsigned. With this ordering every negative value sorts below every non-negative
            // one, and MinValue (top chunk 0x80000000, i.e. int.MinValue) sorts lowest.
            result = unchecked((int)_mostSignificantChunk).CompareTo(unchecked((int)other._mostSignificantChunk));
            if (0 == result)
            {
                result = _secondSignificantChunk.CompareTo(other._secondSignificantChunk);
                if (0 == result)
                {
                    result = _thirdSignificantChunk.CompareTo(other._thirdSignificantChunk);
                    if (0 == result)
                    {
                        result = _leastSignificantChunk.CompareTo(other._leastSignificantChunk);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the other parameter; otherwise, false.
        /// </returns>
        public bool Equals(AbsTime other)
        {
            // Equal only when all 128 bits match.
            return 0 == CompareTo(other);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer that is the hash code for this instance.
        /// </returns>
        public override int GetHashCode()
        {
            int hash = 0;

            // XOR of the four chunks keeps the hash consistent with Equals, since equal values
            // have identical chunks.
            hash ^= _mostSignificantChunk.GetHashCode();
            hash ^= _secondSignificantChunk.GetHashCode();
            hash ^= _thirdSignificantChunk.GetHashCode();
            hash ^= _leastSignificantChunk.GetHashCode();

            return hash;
        }

        /// <summary>
        /// Determines whether the specified <see cref="object"/> is equal to the current <see cref="object"/>.
        /// </summary>
        /// <param name="obj">The <see cref="object"/> to compare with the current <see cref="object"/>.</param>
        /// <returns>
        ///     <c>true</c> if specified <see cref="object"/> is equal to the current <see cref="object"/>; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // A null or a boxed value of another type gives false.
            return obj is AbsTime && Equals((AbsTime)obj);
        }

        /// <summary>
        /// Indicates whether two AbsTime objects are equal.
        /// </summary>
        /// <param name="left">A AbsTime object to compare in the equivalence test.</param>
        /// <param name="right">A AbsTime object to compare in the equivalence test.</param>
        /// <returns>
        /// true if the values of left and right are equal, otherwise, false.
        /// </returns>
        public static bool operator ==(AbsTime left, AbsTime right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Indicates whether two AbsTime objects are not equal.
        /// </summary>
        /// <param name="left">A AbsTime object to compare in the inequivalence test.</param>
        /// <param name="right">A AbsTime object to compare in the inequivalence test.</param>
        /// <returns>
        /// true if the values of left and right are not equal, otherwise, false.
        /// </returns>
        public static bool operator !=(AbsTime left, AbsTime right)
        {
            return !left.Equals(right);
        }

        /// <summary>
        /// Indicates whether a AbsTime object is less than another AbsTime object.
        /// </summary>
        /// <param name="left">A AbsTime object to compare in the lesser-than test.</param>
        /// <param name="right">A AbsTime object to compare in the lesser-than test.</param>
        /// <returns>
        /// true if left is less than right, otherwise, false.
        /// </returns>
        public static bool operator <(AbsTime left, AbsTime right)
        {
            return left.CompareTo(right) < 0;
        }

        /// <summary>
        /// Indicates whether a AbsTime object is less than or equal to another AbsTime object.
        /// </summary>
        /// <param name="left">A AbsTime object to compare in the less-than or equal-to test.</param>
        /// <param name="right">A AbsTime object to compare in the less-than-or-equal-to test.</param>
        /// <returns>
        /// true if left is less than or equal to right, otherwise, false.
        /// </returns>
        public static bool operator <=(AbsTime left, AbsTime right)
        {
            return left.CompareTo(right) <= 0;
        }

        /// <summary>
        /// Indicates whether a AbsTime object is greater than another AbsTime object.
        /// </summary>
        /// <param name="left">A AbsTime object to compare in the greater-than test.</param>
        /// <param name="right">A AbsTime object to compare in the greater-than test.</param>
        /// <returns>
        /// true if left is greater than right, otherwise, false.
        /// </returns>
        public static bool operator >(AbsTime left, AbsTime right)
        {
            return left.CompareTo(right) > 0;
        }

        /// <summary>
        /// Indicates whether a AbsTime object is greater than or equal to another AbsTime object.
        /// </summary>
        /// <param name="left">A AbsTime object to compare in the greater-than or equal-to test.</param>
        /// <param name="right">A AbsTime object to compare in the greater-than-or-equal-to test.</param>
        /// <returns>
        /// true if left is greater than or equal to right, otherwise, false.
        /// </returns>
        public static bool operator >=(AbsTime left, AbsTime right)
        {
            return left.CompareTo(right) >= 0;
        }
    }

    /// <summary>Defines an exception which represents a status chain object with a non-success value for its primary code.</summary>
    /// <remarks>
    /// <para>
    /// This exception class is used internally in LabVIEW to report DSC API call error codes from native libraries to the
    /// internal .NET assemblies used by LabVIEW.
    /// </para>
    /// <note>
    /// This exception class is not intended for consumption by typical end user .NET applications which use the CLR.
    /// </note>
    /// </remarks>
    [Serializable]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT012:SerializableTypesFollowConventions", Justification = "Unnecessary")]
    public class DSCErrorException : Exception
    {
        /// <overloads>
        /// Creates a new instance of the DSCErrorException class.
        /// </overloads>
        /// <summary>Creates a new instance of the DSCErrorException class.</summary>
        /// <remarks>The value of the Message property is set to a system-supplied message that describes the error.</remarks>
        public DSCErrorException()
            : this(unchecked((int)0x80004005), string.Empty, null)
        {
        }

        /// <summary>Creates a new instance of the DSCErrorException class.</summary>
        /// <param name="message">The message that describes the error. </param>
        public DSCErrorException(string message)
            : this(unchecked((int)0x80004005), message, null)
        {
        }

        /// <summary>Creates a new instance of the DSCErrorException class.</summary>
        /// <param name="message">The message that describes the error. </param>
        /// <param name="innerException">The exception that is the cause of the current exception, or a null reference (<b>Nothing</b> in Visual Basic) if no inner exception is specified. </param>
        public DSCErrorException(string message, Exception innerException)
            : this(unchecked((int)0x80004005), message, innerException)
        {
        }

        /// <summary>Creates a new instance of the DSCErrorException class.</summary>
        /// <param name="error">The error that is the cause of the current exception. </param>
        public DSCErrorException(int error)
            : this(error, string.Empty, null)
        {
        }

        /// <summary>Creates a new instance of the DSCErrorException class.</summary>
        /// <param name="error">The error that is the cause of the current exception. </param>
        /// <param name="message">The message that describes the error. </param>
        public DSCErrorException(int error, string message)
            : this(error, message, null)
        {
        }

        /// <summary>Creates a new instance of the DSCErrorException class.</summary>
        /// <param name="error">The status chain object holding the error that is the cause of the current exception. </param>
        public DSCErrorException(StatusChain error)
            : this(error.Status, error.Message, null)
        {
        }

        /// <summary>Creates a new instance of the DSCErrorException class.</summary>
        /// <param name="error">The error that is the cause of the current exception. </param>
        /// <param name="message">The message that describes the error. </param>
        /// <param name="innerException">The exception that is the cause of the current exception, or a null reference (<b>Nothing</b> in Visual Basic) if no inner exception is specified. </param>
        public DSCErrorException(int error, string message, Exception innerException)
            : base(message, innerException)
        {
            // The error code is kept by ExceptionHelpers rather than as a field of this class, and
            // ToString reads it back from there.
            ExceptionHelpers.SetLabVIEWErrorCode(this, error);
        }

        /// <summary>Creates a new instance of the DSCErrorException class.</summary>
        protected DSCErrorException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>Returns a string representation of the exception object.</summary>
        /// <returns>A string with information about the exception, exception message, inner exception, and the value of the StackTrace property.</returns>
        public override string ToString()
        {
            // Invariant culture keeps the appended line independent of the thread culture.
            // Example: a BadTypeException appends "DSC Error Code: 0x8ABC7033".
            return base.ToString()
                + string.Format(
                    CultureInfo.InvariantCulture,
                    "\n   DSC Error Code: 0x{0:X8}",
                    ExceptionHelpers.GetLabVIEWErrorCode(this)
                );
        }
    }

    /// <summary>A .NET exception which is thrown to indicate that the type of the data stored in the Dynamic Data Sockets
    /// item does not match the type of the LogosXT.DSC.DataSocket(T), InterThreadDataSocket(T), LogosXT.DSC.Producer, 
    /// or LogosXT.DSC.Consumer.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This exception class is used internally in LabVIEW to report DSC API call error codes from native libraries to the
    /// internal .NET assemblies used by LabVIEW.
    /// </para>
    /// <note>
    /// This exception class is not intended for consumption by typical end user .NET applications which use the CLR.
    /// </note>
    /// </remarks>
    [Serializable]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT012:SerializableTypesFollowConventions", Justification = "Unnecessary")]
    public class BadTypeException : DSCErrorException
    {
        /// <overloads>
        /// Creates a new instance of the BadTypeException class.
        /// </overloads>
        /// <summary>Creates a new instance of the BadTypeException class.</summary>
        /// <remarks>The value of the Message property is set to a system-supplied message that describes the error.</remarks>
        public BadTypeException()
            : this(string.Empty, null)
        {
        }

        /// <summary>Creates a new instance of the BadTypeException class.</summary>
        /// <param name="message">The message that describes the error. </param>
        public BadTypeException(string message)
            : this(message, null)
        {
        }

        /// <summary>Creates a new instance of the BadTypeException class.</summary>
        /// <param name="message">The message that describes the error. </param>
        /// <param name="innerException">The exception that is the cause of the current exception, or a null reference (<b>Nothing</b> in Visual Basic) if no inner exception is specified. </param>
        public BadTypeException(string message, Exception innerException)
            : base(unchecked((int)0x8ABC7033), message, innerException)
        {
        }

        /// <summary>Creates a new instance of the BadTypeException class.</summary>
        protected BadTypeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
