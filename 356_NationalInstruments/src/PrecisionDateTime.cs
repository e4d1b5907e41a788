using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments
{
    /// <summary>Represents a date and time value.</summary>
    [TypeConverter(typeof(NationalInstruments.Internal.PrecisionDateTimeConverter))]
    [Serializable]
    [DebuggerDisplay("{ToString()} (WS={WholeSeconds} FST={FractionalSecondTicks} Kind={Kind})")]
    public struct PrecisionDateTime : ISerializable, IComparable, IFormattable, IConvertible, IComparable<PrecisionDateTime>, IEquatable<PrecisionDateTime>, IServiceProvider
    {
        #region Private Members

        // Represents a date and time in seconds precision.     
        private readonly PrecisionTimeValue _precisionTimeValue;

        // Represents a date and time in ticks precision - required for our formatting.
        // It also carries the DateTimeKind. A value with zero ticks is one of the default
        // DateTime values (Unspecified, Local, Utc) and is filled in on demand.
        private DateTime _dateTime;

        // Keys used for serialization. Do not modify these.
        private const String WholeSecondsKey = "WholeSeconds";
        private const String FractionalSecondTicksKey = "FractionalSecondTicks";
        private const String KindKey = "Kind";

        // This is the max year for PrecisionDateTime which was calculated manually by:
        // new PrecisionDateTime(MaxValue._wholeSeconds).Year
        private const Int64 MaxYear = 292277024627L;

        // Used by our custom formatting routines.
        private const string RoundTripFormat = "o";

        //The allowNegatives parameter in all the TimeSpan-based calls are always false for PrecisionDateTime
        private const bool AllowNegativesFalse = false;

        // Number of seconds in a day.
        private const long SecondsPerDay = 86400L;

        private static readonly DateTime DefaultDateTimeUnspecified = new DateTime(0, DateTimeKind.Unspecified);
        private static readonly DateTime DefaultDateTimeUtc = new DateTime(0, DateTimeKind.Utc);
        private static readonly DateTime DefaultDateTimeLocal = new DateTime(0, DateTimeKind.Local);

        // Represent LabView epoch as a time span from default DateTime.
        private static readonly TimeSpan LabViewEpochOffset = new DateTime(1904, 1, 1) - DefaultDateTimeUnspecified;
        /// <summary>
        /// The epoch offsets are measured from DateTime tick zero, the epoch of WholeSeconds here.
        /// </summary>
        private static readonly TimeSpan FileTimeEpochOffset = new DateTime(1601, 1, 1) - DefaultDateTimeUnspecified;
        private static readonly TimeSpan CTimeEpochOffset = new DateTime(1970, 1, 1) - DefaultDateTimeUnspecified;

        // Copied from DateTime.cs.
        private static readonly int[] DaysToMonth365 = { 0, 31, 59, 90, 120, 151, 181, 212, 243, 273, 304, 334, 365 };
        private static readonly int[] DaysToMonth366 = { 0, 31, 60, 91, 121, 152, 182, 213, 244, 274, 305, 335, 366 };

        /// <summary>Conversion factor for converting <see cref="PrecisionDateTime.FractionalSecondTicks"/>
        /// to seconds.</summary>
        public static readonly double SecondsPerFractionalTicks = 5.421010862427522e-20;

        // Need to know if near limits so we can convert between .NET DateTime and PrecisionDateTime.
        private static readonly DateTime NearDateTimeMin = DateTime.MinValue + TimeSpan.FromHours(25);
        private static readonly DateTime NearDateTimeMax = DateTime.MaxValue - TimeSpan.FromHours(25);

        /// <summary>Represents the largest possible value of <see cref="PrecisionDateTime"/>. This field is read-only.</summary>
        public static readonly PrecisionDateTime MaxValue = new PrecisionDateTime(PrecisionTimeValue.MaxValue, DateTimeKind.Unspecified);

        /// <summary>Represents the smallest possible value of <see cref="PrecisionDateTime"/>. This field is read-only.</summary>
        public static readonly PrecisionDateTime MinValue = new PrecisionDateTime(PrecisionTimeValue.ZeroValue, DateTimeKind.Unspecified);

        #endregion Private Members

        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="PrecisionDateTime"/> structure to a specified whole seconds
        /// and fractional second ticks.</summary>
        /// <param name="wholeSeconds">Seconds from the represented time's epoch.</param>
        /// <param name="fractionalSecondTicks">Fractional seconds from the represented time's epoch provided in a count
        /// (1 tick = 2^(-64) seconds).</param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <i>wholeSeconds</i> is less than zero.</exception>
        [CLSCompliant(false)]
        public PrecisionDateTime(Int64 wholeSeconds, UInt64 fractionalSecondTicks)
        {
            // Only the whole-seconds sign is checked; every unsigned tick count is valid.
            if (wholeSeconds < 0)
                throw ExceptionBuilderBase.ArgumentOutOfRange("wholeSeconds");
            _precisionTimeValue = new PrecisionTimeValue(wholeSeconds, fractionalSecondTicks);
            _dateTime = DefaultDateTimeUnspecified;
        }

        /// <summary>Initializes a new instance of the <see cref="PrecisionDateTime"/> structure to a specified whole seconds
        /// and fractional second ticks, interpreted from a time measured relative to an epoch.</summary>
        /// <param name="wholeSeconds">Seconds from the represented time's epoch.</param>
        /// <param name="fractionalSecondTicks">Fractional seconds from the represented time's epoch provided in a count
        /// (1 tick = 2^(-64) seconds).</param>
        /// <param name="kind">
        /// One of the <see cref="DateTimeKind"/> values, indicating whether the specified <i>seconds</i> are interpreted as local, UTC,
        /// or unspecified time.</param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <i>wholeSeconds</i> is less than zero.</exception>
        /// <exception cref="InvalidEnumArgumentException">
        /// <i>kind</i> is not a valid <see cref="DateTimeKind"/> value.</exception>
        [CLSCompliant(false)]
        public PrecisionDateTime(Int64 wholeSeconds, UInt64 fractionalSecondTicks, DateTimeKind kind)
        {
            if (wholeSeconds < 0)
                throw ExceptionBuilderBase.ArgumentOutOfRange("wholeSeconds");
            if(!IsValidDateTimeKind(kind))
                throw ExceptionBuilderBase.InvalidEnumArgument("kind", (int)kind, typeof(DateTimeKind));
            _precisionTimeValue = new PrecisionTimeValue(wholeSeconds, fractionalSecondTicks);
            _dateTime = GetDefaultDateTime(kind);
        }
        
        /// <summary>Initializes a new instance of the <see cref="PrecisionDateTime"/> structure to a specified whole seconds
        /// and fractional second ticks.</summary>
        /// <param name="wholeSeconds">Seconds from the represented time's epoch.</param>
        /// <param name="fractionalSecondTicks">Fractional seconds from the represented time's epoch provided in a count
        /// (1 tick = 2^(-64) seconds).</param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <i>wholeSeconds</i> is less than zero.</exception>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PrecisionDateTime(Int64 wholeSeconds, Int64 fractionalSecondTicks)
        {
            if (wholeSeconds < 0)
                throw ExceptionBuilderBase.ArgumentOutOfRange("wholeSeconds");
            // Negative tick counts are reinterpreted as their unsigned bit pattern, not rejected.
            _precisionTimeValue = new PrecisionTimeValue(wholeSeconds, (UInt64) fractionalSecondTicks);
            _dateTime = DefaultDateTimeUnspecified;
        }

        /// <summary>Initializes a new instance of the <see cref="PrecisionDateTime"/> structure to a specified whole seconds
        /// and fractional second ticks, interpreted from a time measured relative to an epoch.</summary>
        /// <param name="wholeSeconds">Seconds from the represented time's epoch.</param>
        /// <param name="fractionalSecondTicks">Fractional seconds from the represented time's epoch provided in a count
        /// (1 tick = 2^(-64) seconds).</param>
        /// <param name="kind">
        /// One of the <see cref="DateTimeKind"/> values, indicating whether the specified <i>seconds</i> are interpreted as local, UTC,
        /// or unspecified time.</param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <i>wholeSeconds</i> is less than zero.</exception>
        /// <exception cref="InvalidEnumArgumentException">
        /// <i>kind</i> is not a valid <see cref="DateTimeKind"/> value.</exception>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PrecisionDateTime(Int64 wholeSeconds, Int64 fractionalSecondTicks, DateTimeKind kind)
        {
            if (wholeSeconds < 0)
                throw ExceptionBuilderBase.ArgumentOutOfRange("wholeSeconds");
            if (!IsValidDateTimeKind(kind))
                throw ExceptionBuilderBase.InvalidEnumArgument("kind", (int)kind, typeof(DateTimeKind));
            _precisionTimeValue = new PrecisionTimeValue(wholeSeconds, (UInt64) fractionalSecondTicks);
            _dateTime = GetDefaultDateTime(kind);
        }
        
        /// <summary>Initializes a new instance of the <see cref="PrecisionDateTime"/> structure to the specified
        /// <see cref="DateTime"/> value.</summary>
        /// <param name="dateTime">A <see cref="DateTime"/> object.</param>
        public PrecisionDateTime(DateTime dateTime)
        {
            // DateTime ticks are 100 ns from the same year-1 epoch, so no offset is needed.
            _precisionTimeValue = new PrecisionTimeValue(dateTime.Ticks);
            // The full DateTime is kept as the cache, so formatting it later needs no rebuild.
            _dateTime = dateTime;
        }

        /// <summary>Initializes a new instance of the <see cref="PrecisionDateTime"/> structure to a specified <i>seconds</i>.</summary>
        /// <param name="seconds">Seconds from <see cref="DateTime.MinValue"/>.</param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <i>seconds</i> is less than zero.</exception>
        public PrecisionDateTime(double seconds)
        {
            // Negative seconds are rejected before conversion.
            if (PrecisionTimeValue.IsOutOfRange(seconds, 0L))
                throw ExceptionBuilderBase.ArgumentOutOfRange("seconds");
            _precisionTimeValue = new PrecisionTimeValue(seconds, TimeUnit.Seconds, "seconds");
            _dateTime = DefaultDateTimeUnspecified;
        }

        /// <summary>Initializes a new instance of the <see cref="PrecisionDateTime"/> structure to a specified number
        /// of seconds and a <b>DateTimeKind</b> value.</summary>
        /// <param name="seconds">Seconds from the represented time's epoch.</param>
        /// <param name="kind">
        /// One of the <see cref="DateTimeKind"/> values, indicating whether the specified <i>seconds</i> are interpreted as local, UTC,
        /// or unspecified time.</param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <i>seconds</i> is less than zero.</exception>
        /// <exception cref="InvalidEnumArgumentException">
        /// <i>kind</i> is not a valid <see cref="DateTimeKind"/> value.</exception>
        public PrecisionDateTime(double seconds, DateTimeKind kind)
        {
            if (PrecisionTimeValue.IsOutOfRange(seconds, 0L))
                throw ExceptionBuilderBase.ArgumentOutOfRange("seconds");
            if (!IsValidDateTimeKind(kind))
                throw ExceptionBuilderBase.InvalidEnumArgument("kind", (int)kind, typeof(DateTimeKind));
            _precisionTimeValue = new PrecisionTimeValue(seconds, TimeUnit.Seconds, "seconds");
            _dateTime = GetDefaultDateTime(kind);
        }

        private PrecisionDateTime(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("info");
            }

            // The keys and types must match GetObjectData; the cache is not serialized and is
            // rebuilt from the kind on demand.
            long serializedWholeSeconds = (long) info.GetValue(WholeSecondsKey, typeof(long));
            ulong serializedFracSeconds = (ulong) info.GetValue(FractionalSecondTicksKey, typeof(ulong));
            _precisionTimeValue = new PrecisionTimeValue(serializedWholeSeconds, serializedFracSeconds);

            // An out-of-range kind read here falls back to Unspecified through GetDefaultDateTime.
            DateTimeKind serializedKind = (DateTimeKind) info.GetValue(KindKey, typeof(DateTimeKind));
            _dateTime = GetDefaultDateTime(serializedKind);
        }

        internal PrecisionDateTime(PrecisionTimeValue precisionTimeValue, DateTimeKind kind)
        {
            _precisionTimeValue = precisionTimeValue;
            _dateTime = GetDefaultDateTime(kind);
        }

        #endregion Constructors

        #region Private Helper Functions
        /// <summary>
        /// The returned zero-tick DateTime only carries the kind; EnsureExternalDateTimeUpdated
        /// treats zero ticks as an empty cache.
        /// </summary>
        private static DateTime GetDefaultDateTime(DateTimeKind kind)
        {
            switch (kind)
            {
                case DateTimeKind.Utc:
                    return DefaultDateTimeUtc;
                case DateTimeKind.Local:
                    return DefaultDateTimeLocal;
                // Any value other than Utc or Local yields Unspecified.
                default:
                    return DefaultDateTimeUnspecified;
            }
        }
        #endregion Private Helper Functions

        #region Static Methods

        /// <summary>Get a new <see cref="PrecisionDateTime"/> instance from a LabVIEW time value.</summary>
        /// <param name="wholeSeconds">The seconds from 12:00 midnight, January 1, 1904.</param>
        /// <param name="fractionalSecondTicks">Fractional seconds from the epoch provided in a count
        /// (1 tick = 2^(-64) seconds).</param>
        /// <returns>The <see cref="PrecisionDateTime"/> represented by the specified LabVIEW time.</returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <i>wholeSeconds</i> is out of range.</exception>
        [CLSCompliant(false)]
        public static PrecisionDateTime FromLabViewTime(Int64 wholeSeconds, UInt64 fractionalSecondTicks)
        {
            // Default create LabView timestamps to local time.
            return FromLabViewTime(wholeSeconds, fractionalSecondTicks, DateTimeKind.Local);
        }

        /// <summary>Get a new <see cref="PrecisionDateTime"/> instance from a LabVIEW time value.</summary>
        /// <param name="wholeSeconds">The seconds from 12:00 midnight, January 1, 1904.</param>
        /// <param name="fractionalSecondTicks">Fractional seconds from the epoch provided in a count
        /// (1 tick = 2^(-64) seconds).</param>
        /// <param name="kind">
        /// One of the <see cref="DateTimeKind"/> values, indicating whether the specified <i>seconds</i> are interpreted as local, UTC,
        /// or unspecified time.</param>
        /// <returns>The <see cref="PrecisionDateTime"/> represented by the specified LabVIEW time.</returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <i>wholeSeconds</i> is out of range.</exception>
        /// <exception cref="InvalidEnumArgumentException">
        /// <i>kind</i> is not a valid <see cref="DateTimeKind"/> value.</exception>
        [CLSCompliant(false)]
        public static PrecisionDateTime FromLabViewTime(Int64 wholeSeconds, UInt64 fractionalSecondTicks, DateTimeKind kind)
        {
            if (!IsValidDateTimeKind(kind))
                throw ExceptionBuilderBase.InvalidEnumArgument("kind", (int)kind, typeof(DateTimeKind));
            
            // The 1904 epoch lies a whole number of seconds after the .NET epoch, so truncation
            // loses nothing.
            long epochOffsetWholeSeconds = (long) Math.Truncate(LabViewEpochOffset.TotalSeconds);

            // Rejects inputs whose sum with the epoch offset would pass Int64.MaxValue. Negative
            // inputs are passed on and rejected by the constructor only if they fall before year
            // 1.
            if (Int64.MaxValue - epochOffsetWholeSeconds < wholeSeconds)
                throw ExceptionBuilderBase.ArgumentOutOfRange("wholeSeconds");

            long adjustedWholeSeconds = wholeSeconds + epochOffsetWholeSeconds;
            return new PrecisionDateTime(adjustedWholeSeconds, fractionalSecondTicks, kind);
        }
        
        /// <summary>Get a new <see cref="PrecisionDateTime"/> instance from a LabVIEW time value.</summary>
        /// <param name="wholeSeconds">The seconds from 12:00 midnight, January 1, 1904.</param>
        /// <param name="fractionalSecondTicks">Fractional seconds from the epoch provided in a count
        /// (1 tick = 2^(-64) seconds).</param>
        /// <returns>The <see cref="PrecisionDateTime"/> represented by the specified LabVIEW time.</returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <i>wholeSeconds</i> is out of range.
        ///
        /// -OR-
        ///
        /// <i>fractionalSecondTicks</i> is less than zero.</exception>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static PrecisionDateTime FromLabViewTime(Int64 wholeSeconds, Int64 fractionalSecondTicks)
        {
            // A negative signed tick count would wrap to a huge unsigned count when cast, so it is
            // refused first.
            if (fractionalSecondTicks < 0)
                throw ExceptionBuilderBase.ArgumentOutOfRange("fractionalSecondTicks");
            return FromLabViewTime(wholeSeconds, (UInt64) fractionalSecondTicks);
        }

        /// <summary>Get a new <see cref="PrecisionDateTime"/> instance from a LabVIEW time value.</summary>
        /// <param name="wholeSeconds">The seconds from 12:00 midnight, January 1, 1904.</param>
        /// <param name="fractionalSecondTicks">Fractional seconds from the epoch provided in a count
        /// (1 tick = 2^(-64) seconds).</param>
        /// <param name="kind">
        /// One of the <see cref="DateTimeKind"/> values, indicating whether the specified <i>seconds</i> are interpreted as local, UTC,
        /// or unspecified time.</param>
        /// <returns>The <see cref="PrecisionDateTime"/> represented by the specified LabVIEW time.</returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <i>wholeSeconds</i> is out of range.
        ///
        /// -OR-
        ///
        /// <i>fractionalSecondTicks</i> is less than zero.</exception>
        /// <exception cref="InvalidEnumArgumentException">
        /// <i>kind</i> is not a valid <see cref="DateTimeKind"/> value.</exception>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static PrecisionDateTime FromLabViewTime(Int64 wholeSeconds, Int64 fractionalSecondTicks, DateTimeKind kind)
        {
            if (fractionalSecondTicks < 0)
                throw ExceptionBuilderBase.ArgumentOutOfRange("fractionalSecondTicks");
            if (!IsValidDateTimeKind(kind))
                throw ExceptionBuilderBase.InvalidEnumArgument("kind", (int)kind, typeof(DateTimeKind));

            return FromLabViewTime(wholeSeconds, (UInt64)fractionalSecondTicks, kind);
        }

        /// <summary>
        /// Returns a new instance corresponding to the file time value specified.
        /// </summary>
        /// <param name="fileTime">A Windows file time value in 100-nanosecond ticks since January 1, 1601.</param>
        /// <remarks>File times are used widely in Windows data structures where a specific type (
        /// such as System.Runtime.InteropServices.ComTypes.FILETIME) is not available. File times
        /// are useful for generalization and efficiency - a 64-bit integer value is easy to copy and pass
        /// around in a variety of contexts. C#'s DateTime.ToFileTime() API provides a convenient way to retrieve
        /// such a value. The resulting instance has the kind DateTimeKind.Local.</remarks>
        /// <returns>
        /// A new <see cref="PrecisionDateTime"/> instance that represents the specified file time.</returns>
        public static PrecisionDateTime FromFileTime(Int64 fileTime)
        {
            return FromFileTime(fileTime, DateTimeKind.Local);
        }

        /// <summary>
        /// Returns a new instance corresponding to the <see cref="DateTime.ToFileTime()"/> value specified.
        /// </summary>
        /// <param name="fileTime">The value that represents a valid file time.</param>
        /// <param name="kind">A <see cref="DateTimeKind"/> value used to construct the underlying <see cref="DateTime"/>.</param>
        /// <returns>A new <see cref="NationalInstruments.PrecisionDateTime"/> instance that represents the specified file time.</returns>
        public static PrecisionDateTime FromFileTime(Int64 fileTime, DateTimeKind kind)
        {
            if (!IsValidDateTimeKind(kind))
                throw ExceptionBuilderBase.InvalidEnumArgument("kind", (Int32) kind,  typeof(DateTimeKind));
            
            // Checked before adding so the sum cannot overflow; the DateTime constructor then
            // rejects counts past DateTime.MaxValue.
            if (Int64.MaxValue - FileTimeEpochOffset.Ticks < fileTime)
                throw ExceptionBuilderBase.ArgumentOutOfRange("fileTime");

            long adjustedWholeTicks = fileTime + FileTimeEpochOffset.Ticks;
            // File times carry 100 ns ticks only, so the result has no sub-tick precision.
            DateTime dateTime = new DateTime(adjustedWholeTicks, kind);
            return new PrecisionDateTime(dateTime);
        }

        /// <summary>Returns a new instance representing the specified c-time value (seconds since January 1, 1970).</summary>
        /// <param name="seconds">Seconds since January 1, 1970.</param>
        public static PrecisionDateTime FromCTime(Int64 seconds)
        {
            return FromCTime(seconds, DateTimeKind.Local);
        }

        /// <summary>Returns a new instance representing the specified c-time value (seconds since January 1, 1970).</summary>
        /// <param name="seconds">Seconds since January 1, 1970.</param>
        /// <param name="kind">A <see cref="DateTimeKind"/> value for the new instance.</param>
        /// <returns>A new instance of the <see cref="PrecisionDateTime"/> instance that represents the specified c-time value.</returns>
        public static PrecisionDateTime FromCTime(Int64 seconds, DateTimeKind kind)
        {
            if (!IsValidDateTimeKind(kind))
                throw ExceptionBuilderBase.InvalidEnumArgument("kind", (Int32)kind, typeof(DateTimeKind));

            long epochOffsetWholeSeconds = (long)Math.Truncate(CTimeEpochOffset.TotalSeconds);

            // Same overflow guard as for LabVIEW time; the result has zero fractional ticks.
            if (Int64.MaxValue - epochOffsetWholeSeconds < seconds)
                throw ExceptionBuilderBase.ArgumentOutOfRange("seconds");

            long adjustedWholeSeconds = seconds + epochOffsetWholeSeconds;
            // Negative c-times before year 1 are rejected by the constructor.
            return new PrecisionDateTime(adjustedWholeSeconds, 0L, kind);
        }
        /// <summary>Creates a new instance that represents the same time as a specified <see cref="DateTime"/> value.</summary>
        /// <param name="dateTime">A <see cref="DateTime"/> object.</param>
        /// <returns>A new <see cref="PrecisionDateTime"/> instance with the same date and time as the <i>dateTime</i>
        /// parameter.</returns>
        public static PrecisionDateTime FromDateTime(DateTime dateTime)
        {
            return new PrecisionDateTime(dateTime);
        }

        #endregion Static Methods
        
        #region Public Methods

        /// <summary>Convert from a <see cref="PrecisionDateTime"/> value to a LabVIEW time value.</summary>
        /// <param name="wholeSeconds">Seconds from the LabVIEW epoch (1 January 1904).</param>
        /// <param name="fractionalSecondTicks">Fractional seconds from the epoch in a count
        /// (1 tick = 2^(-64) seconds).</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ToLabViewTime(out Int64 wholeSeconds, out Int64 fractionalSecondTicks)
        {
            UInt64 fst;
            ToLabViewTime(out wholeSeconds, out fst);
            // Ticks of 2^63 or more become negative in this cast; the bit pattern is kept.
            fractionalSecondTicks = (Int64) fst;
        }
        
        /// <summary>Convert from a <see cref="PrecisionDateTime"/> value to a LabVIEW time value.</summary>
        /// <param name="wholeSeconds">Seconds from the LabVIEW epoch (1 January 1904).</param>
        /// <param name="fractionalSecondTicks">Fractional seconds from the epoch provided in a count
        /// (1 tick = 2^(-64) seconds).</param>
        [CLSCompliant(false)]
        public void ToLabViewTime(out Int64 wholeSeconds, out UInt64 fractionalSecondTicks)
        {
            // Values earlier than 1904 produce negative whole seconds; fractional ticks are the
            // same under every epoch.
            wholeSeconds = _precisionTimeValue.WholeSeconds - (long) Math.Truncate(LabViewEpochOffset.TotalSeconds);
            fractionalSecondTicks = _precisionTimeValue.FractionalSecondTicks;
        }

        /// <summary>Converts the value of the current PrecisionDateTime object to a Windows file time.</summary>
        /// <returns>The value of the current PrecisionDateTime object expressed as a Windows file time.</returns>
        /// <exception cref="InvalidOperationException">
        /// The value is too large to be expressed as a file time.</exception>
        public Int64 ToFileTime()
        {
            // Calculate difference from .NET epoch to file time epoch
            PrecisionDateTime pdt = this - new PrecisionTimeSpan(FileTimeEpochOffset);

            // Convert to file time (1 file time == 100ns == 1e-7)
            var fileTime = PrecisionTimeValue.GetDecimalTicks(pdt._precisionTimeValue);
            
            // If the total number of ticks is greater than what FileTime can represent, throw
            if (fileTime > new Decimal(Int64.MaxValue))
                throw ExceptionBuilderBase.InvalidOperation(fileTime + " is too many ticks for Int64 to represent.");

            return Decimal.ToInt64(fileTime);
        }

        /// <summary>Returns the value of the current DateTime object as a c-time value (seconds since January 1, 1970).</summary>
        public Int64 ToCTime()
        {
            // Dates before 1970 give negative c-times; the fraction is dropped.
            return _precisionTimeValue.WholeSeconds - (long) Math.Truncate(CTimeEpochOffset.TotalSeconds);
        }

        /// <summary>Returns the equivalent .NET <see cref="System.DateTime"/> object, with a
        /// truncated precision representation.</summary>
        public DateTime ToDateTime()
        {
            // This writes the cached DateTime into the struct, so on a copy the cache is rebuilt
            // on each call.
            EnsureExternalDateTimeUpdated();
            return _dateTime;
        }

        // Cached DateTime will be incorrect if this struct is modified with, for instance,
        // AddSeconds (and other add/subtract operations).
        private void EnsureExternalDateTimeUpdated()
        {
            // We need to check FST and WS because we pre-populate _dateTime upon default construction,
            // so even if the Ticks are 0, WS or FST might be non-zero.
            if (_dateTime.Ticks == 0 && (WholeSeconds != 0 || FractionalSecondTicks != 0))
            {
                // Precision loss is inevitable at this point, so we will simply truncate.
                decimal remainingTicks = PrecisionTimeValue.GetDecimalTicks(_precisionTimeValue);
                // Values beyond the last DateTime tick are pinned to DateTime.MaxValue rather than
                // throwing, so formatting still works for dates past year 9999.
                _dateTime = remainingTicks < DateTime.MaxValue.Ticks
                    ? new DateTime(Decimal.ToInt64(remainingTicks), this.Kind)
                    : new DateTime(DateTime.MaxValue.Ticks, this.Kind);
            }
        }

        /// <summary>Returns the equivalent <see cref="PrecisionDateTime"/> converted to the local time zone.</summary>
        public PrecisionDateTime ToLocalTime()
        {
            return ChangeKind(DateTimeKind.Local);
        }

        /// <summary>Returns the equivalent <see cref="PrecisionDateTime"/> converted to Coordinated Universal Time (UTC).</summary>
        public PrecisionDateTime ToUniversalTime()
        {
            return ChangeKind(DateTimeKind.Utc);
        }

        /// <summary>Returns the equivalent <see cref="PrecisionDateTime"/> converted to the specified kind
        /// using the local time zone.</summary>
        private PrecisionDateTime ChangeKind(DateTimeKind newKind)
        {
            return ToDateTimeKind(newKind, TimeZoneInfo.Local);
        }

        internal PrecisionDateTime ToDateTimeKind(DateTimeKind newKind, TimeZoneInfo timeZone)
        {
            // Equal kinds return unchanged, so Unspecified to Unspecified never consults the time
            // zone.
            if (Kind == newKind)
                return this;

            DateTime dateTime = ToDateTime();

            // Ensure conversion doesn't violate DateTime's min/max values
            if (dateTime < NearDateTimeMin)
                dateTime = new DateTime(2, dateTime.Month, dateTime.Day);
            else if (dateTime > NearDateTimeMax)
                dateTime = new DateTime(9998, Month, Math.Min(Day, DateTime.DaysInMonth(9998, Month)));

            // Convert the precision date time to a .NET date time using the effective time zone
            DateTime convertedDateTime = newKind == DateTimeKind.Utc
                ? TimeZoneInfo.ConvertTimeToUtc(dateTime, timeZone)
                : TimeZoneInfo.ConvertTimeFromUtc(dateTime, timeZone);

            // Only the offset is carried over; the full-precision value is then shifted by it, so
            // fractional ticks are kept.
            PrecisionTimeSpan timeZoneOffset = new PrecisionTimeSpan(convertedDateTime - dateTime);

            // If we are adding a positive time zone offset and its whole seconds are out of range,
            // return a precision date time near one of the limits (pinned to the DateTimeKind)
            if (timeZoneOffset.WholeSeconds > 0 && MaxValue - this < timeZoneOffset)
                return new PrecisionDateTime(MaxValue._precisionTimeValue, newKind);

            // Add time zone offset to precision value
            PrecisionTimeValue convertedPrecisionTimeValue = PrecisionTimeValue.Add(_precisionTimeValue, timeZoneOffset.GetPrecisionTimeValue(), true, "<overflow>");

            // If adding the time zone offset puts us out of range, return a precision date time
            // near one of the precision date time limits
            if (convertedPrecisionTimeValue < PrecisionTimeValue.ZeroValue)
                return new PrecisionDateTime(PrecisionDateTime.MinValue._precisionTimeValue, newKind);

            return new PrecisionDateTime(convertedPrecisionTimeValue, newKind);
        }

        /// <summary>Returns the number of whole seconds from the epoch (year = 1, month = 1, day = 1) to a specified date.</summary>
        /// <param name="year">The year.</param>
        /// <param name="month">The month (a number ranging from 1 to 12).</param>
        /// <param name="day">The day (a number ranging from 1 to 31).</param>
        private static long CalculateWholeSeconds(long year, int month, int day)
        {
            // The month table must match the target year, because March onward shifts by one day
            // in leap years.
            int[] days = IsLeapYear(year) ? DaysToMonth366 : DaysToMonth365;
            long y = year - 1;
            // Days before the year: 365 per year plus the Gregorian leap days y/4 - y/100 + y/400.
            // For year 5, month 3, day 1 this gives 4*365 + 1 + 59 + 0 = 1520 days with a
            // leap-year table of 60 would apply only if year 5 were leap; it is not, so 59 is
            // used.
            long n = y * 365 + y / 4 - y / 100 + y / 400 + days[month - 1] + day - 1;

            return n * SecondsPerDay;
        }

        #endregion Public Methods

        #region Public Properties

        /// <summary>Gets the whole seconds component of this <see cref="PrecisionDateTime"/>.</summary>
        public long WholeSeconds
        {
            get { return _precisionTimeValue.WholeSeconds; }
        }
        
        /// <summary>Gets the fractional seconds component of this <see cref="PrecisionDateTime"/>.</summary>
        public double FractionalSeconds
        {
            get { return _precisionTimeValue.FractionalSeconds; }
        }
        
        /// <summary>Gets the fractional second ticks component of this <see cref="PrecisionDateTime"/>.</summary>
        [CLSCompliant(false)]
        public ulong FractionalSecondTicks
        {
            get { return _precisionTimeValue.FractionalSecondTicks; }
        }

        /// <summary>Gets the milliseconds component of this <see cref="PrecisionDateTime"/>.</summary>
        public int Millisecond
        {
            get { return _precisionTimeValue.Milliseconds; }
        }

        /// <summary>Gets the seconds component of this <see cref="PrecisionDateTime"/>.</summary>
        public int Second
        {
            get { return _precisionTimeValue.Seconds; }
        }

        /// <summary>Gets the minutes component of this <see cref="PrecisionDateTime"/>.</summary>
        public int Minute
        {
            get { return _precisionTimeValue.Minutes; }
        }

        /// <summary>Gets the hours component of this <see cref="PrecisionDateTime"/>.</summary>
        public int Hour
        {
            get { return _precisionTimeValue.Hours; }
        }

        /// <summary>Gets the day of the month component of this <see cref="PrecisionDateTime"/>.</summary>
        public int Day
        {
            get { return (int) CalculateDatetimePart(TimeUnit.Days); }
        }

        /// <summary>Gets the month component of this <see cref="PrecisionDateTime"/>.</summary>
        public int Month
        {
            get { return (int) CalculateDatetimePart(TimeUnit.Months); }
        }

        /// <summary>Gets the year component of this <see cref="PrecisionDateTime"/>.</summary>
        public int Year
        {
            // Years beyond Int32.MaxValue are reported as Int32.MaxValue; YearLong gives the exact
            // year.
            get { return (int) Math.Min(Int32.MaxValue, YearLong); }
        }

        /// <summary>Gets the year component of this <see cref="PrecisionDateTime"/> in Int64.</summary>
        public Int64 YearLong
        {
            get { return CalculateDatetimePart(TimeUnit.Years); }
        }

        /// <summary>Gets the <see cref="DateTimeKind"/> this <see cref="PrecisionDateTime"/>.</summary>
        public DateTimeKind Kind
        {
            get
            {
                return _dateTime.Kind;
            }
        }
        
        /// <summary>Gets the date component of this <see cref="PrecisionDateTime"/>.</summary>
        public PrecisionDateTime Date
        {
            // Truncating to a whole day drops the fractional ticks as well as the time of day.
            get { return new PrecisionDateTime(WholeSeconds - (WholeSeconds % SecondsPerDay), 0UL, Kind); }
        }

        /// <summary>Gets the time of day for this DateTime.</summary>
        public PrecisionTimeSpan TimeOfDay
        {
            get { return this - Date; }
        }
        
        /// <summary>Gets the day of the week of this <see cref="PrecisionDateTime"/>.</summary>
        public DayOfWeek DayOfWeek
        {
            // Day zero (1 January of year 1) is a Monday, hence the +1 so that 0 maps to Sunday in
            // DayOfWeek.
            get { return (DayOfWeek)((WholeSeconds / SecondsPerDay + 1) % 7L); }
        }

        /// <summary>Gets the <see cref="DayOfYear"/> component of this <see cref="PrecisionDateTime"/>.</summary>
        public Int32 DayOfYear
        {
            get
            {
                Int64 year;
                Int32 month;
                Int32 day;
                Int32 dayOfYear;
                GetDatePart(out year, out month, out day, out dayOfYear);
                return dayOfYear;
            }
        }

        /// <summary>
        /// Gets a PrecisionDateTime object that is set to the current date and time on this
        /// computer, expressed as the local time.
        /// </summary>
        /// <returns>A PrecisionDateTime equal to the current local date and time.</returns>
        public static PrecisionDateTime Now
        {
            get
            {
                return new PrecisionDateTime(DateTime.Now);
            }
        }
        
        /// <summary>
        /// Gets a PrecisionDateTime object that is set to the current date and time on this
        /// computer, expressed as the UTC time.
        /// </summary>
        /// <returns>A PrecisionDateTime equal to the current UTC date and time.</returns>
        public static PrecisionDateTime UtcNow
        {
            get
            {
                return new PrecisionDateTime(DateTime.UtcNow);
            }
        }
        
        /// <summary>
        /// Gets the PrecisionDateTime of today.
        /// </summary>
        /// <returns>A PrecisionDateTime of today.</returns>
        public static PrecisionDateTime Today
        {
            get
            {
                return new PrecisionDateTime(DateTime.Today);
            }
        }
        #endregion Public Properties

        #region Static Methods

        /// <summary>Returns the number of days in the specified month and year.</summary>
        /// <param name="year">The year (a number greater than zero).</param>
        /// <param name="month">The month (a number ranging from 1 to 12).</param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <i>year</i> or <i>month</i> is out of range.</exception>
        public static Int32 DaysInMonth(Int32 year, Int32 month)
        {
            return GetDaysInMonth(year, month);
        }

        // Returns the number of days in the specified month of the specified year.
        private static int GetDaysInMonth(Int64 year, Int32 month)
        {
            if (year <= 0)
                throw ExceptionBuilderBase.ArgumentOutOfRange("year");
            if(month < 1 || month > 12)
                throw ExceptionBuilderBase.ArgumentOutOfRange("month");
            int[] days = IsLeapYear(year) ? DaysToMonth366 : DaysToMonth365;
            return days[month] - days[month - 1];
        }

        // Returns true if the specified year is a leap year
        private static bool IsLeapYear(Int64 year)
        {
            return ((year % 4 == 0) && (year % 100 != 0)) || (year % 400 == 0);
        }

        // Calculates the year, month, day, and day of year for the current instance
        private void GetDatePart(out Int64 wholeYears, out Int32 wholeMonths, out Int32 wholeDays, out Int32 dayOfYear)
        {
            // Days are counted from 1 January of year 1 at whole seconds zero; the fractional part
            // never affects the date.
            Int64 wholeDaysLeft = _precisionTimeValue.WholeSeconds / SecondsPerDay;
            // 146097 is the number of days in 400 Gregorian years (400*365 plus 97 leap days); the
            // next lines peel off 100-year (36524), 4-year (1461) and 1-year (365) spans.
            Int64 wholeFourHundredYears = wholeDaysLeft / (400 * 365 + 97);
            wholeDaysLeft -= wholeFourHundredYears * (400 * 365 + 97);
            Int64 wholeHundredYears = wholeDaysLeft / (100 * 365 + 24);
            // The last day of a 400-year cycle would divide to 4 centuries; it is clamped to 3 so
            // that day stays in the fourth century as its 366th-year day.
            if (wholeHundredYears == 4)
                wholeHundredYears = 3;
            wholeDaysLeft -= wholeHundredYears * (100 * 365 + 24);
            Int64 wholeFourYears = wholeDaysLeft / (4 * 365 + 1);
            wholeDaysLeft -= wholeFourYears * (4 * 365 + 1);
            Int64 wholeYearsBetweenZeroAndLeapYear = wholeDaysLeft / 365;
            // The last day of a four-year cycle (a leap day) would divide to 4 years; it is
            // clamped to 3 so it lands in the leap year as day 366.
            if (wholeYearsBetweenZeroAndLeapYear == 4)
                wholeYearsBetweenZeroAndLeapYear = 3;
            // Years are one-based, so zero elapsed whole years is year 1.
            wholeYears = wholeFourHundredYears * 400 + wholeHundredYears * 100 + wholeFourYears * 4 + wholeYearsBetweenZeroAndLeapYear + 1;
            wholeDaysLeft -= wholeYearsBetweenZeroAndLeapYear * 365;
            // dayOfYear is one-based while wholeDaysLeft stays zero-based for the month lookup
            // below.
            dayOfYear = (int)wholeDaysLeft + 1;
            // The year is a leap year when it is the fourth in its four-year cycle, unless it is
            // the century year that closes a non-leap century; the fourth century in a 400-year
            // cycle always has its final leap year.
            int[] wholeDaysToMonth = wholeYearsBetweenZeroAndLeapYear == 3 && (wholeFourYears != 24 || wholeHundredYears == 3) ? DaysToMonth366 : DaysToMonth365;
            // Each month spans at most 31 days, so day-of-year divided by 64 never overshoots the
            // month index; the loop only walks forward from there. For day index 59 (1 March in a
            // common year) the start is 0 and the loop stops at 3, giving month 3.
            Int64 wholeMonth = wholeDaysLeft >> 6;
            while (wholeDaysLeft >= wholeDaysToMonth[wholeMonth]) wholeMonth++;
            wholeMonths = (int)wholeMonth;
            // The day within the month is one-based; subtracting the start of the found month
            // gives the zero-based offset.
            wholeDays = (int)(wholeDaysLeft - wholeDaysToMonth[wholeMonth - 1] + 1);
        }

        //Calculates the year, month, day using the given TimeUnit
        private Int64 CalculateDatetimePart(TimeUnit calculationUnits)
        {
            Int64 wholeYears;
            Int32 wholeMonths;
            Int32 wholeDays;
            Int32 dayOfYear;
            GetDatePart(out wholeYears, out wholeMonths, out wholeDays, out dayOfYear);
            switch (calculationUnits)
            {
                case TimeUnit.Years:
                    return wholeYears;
                case TimeUnit.Months:
                    return wholeMonths;
                default:
                    return wholeDays;
            }
        }


        #endregion

        #region Add and Subtract Methods

        /// <summary>Returns a new PrecisionDateTime that adds the number of whole years to
        /// the value of this instance.</summary>
        /// <param name="value">A number of whole years.</param>
        public PrecisionDateTime AddYears(int value)
        {
            // The product is computed in long so that int.MaxValue years cannot overflow before
            // the range check in AddMonths.
            long totalMonths = value * 12L;

            return AddMonths(totalMonths);
        }

        /// <summary>Returns a new PrecisionDateTime object that adds the specified number of whole months to the value
        /// of this instance.</summary>
        /// <param name="value">A number of months.</param>
        public PrecisionDateTime AddMonths(int value)
        {
            return AddMonths((long)value);
        }
        
        // private implementation for AddMonths, allowing for more whole months than an int can handle.
        private PrecisionDateTime AddMonths(long value)
        {
            Int64 wholeYears;
            Int32 curWholeMonths;
            Int32 curWholeDays;
            Int32 dayOfYear;
            GetDatePart(out wholeYears, out curWholeMonths, out curWholeDays, out dayOfYear);
            // Month numbers are one-based; they are made zero-based so the sum can be split into
            // years and months.
            long months = curWholeMonths - 1 + value;
            bool isNonNegativeMonths = months >= 0; 
            // For negative month counts C# modulo and division truncate toward zero, so they are
            // shifted to floor semantics. For months = -1: month is 12 + ((0) % 12) = 12 and the
            // year drops by (-12)/12 = 1, giving December of the year before.
            int newWholeMonths = isNonNegativeMonths ? (int)(months % 12) + 1 : 12 + (int)((months + 1) % 12);
            long newWholeYears = isNonNegativeMonths ? wholeYears + months / 12 : wholeYears + (months - 11) / 12;

            // Years below 1 or above MaxYear cannot be represented and are reported against the
            // caller's month count.
            if (newWholeYears < 1 || newWholeYears > MaxYear)
                throw ExceptionBuilderBase.ArgumentOutOfRange(
                    "value");
            
            
            int daysInNewWholeMonth = GetDaysInMonth(newWholeYears, newWholeMonths);
            // A day past the end of the target month is clamped to its last day, for example 31
            // January plus one month gives 28 or 29 February.
            int adjustedDays = curWholeDays <= daysInNewWholeMonth ? curWholeDays : daysInNewWholeMonth;
            // The time of day (whole seconds within the day) and the fractional ticks are kept;
            // only the date part moves.
            long adjustedWhole = CalculateWholeSeconds(newWholeYears, newWholeMonths, adjustedDays) + (_precisionTimeValue.WholeSeconds % SecondsPerDay);
            
            return new PrecisionDateTime(adjustedWhole, _precisionTimeValue.FractionalSecondTicks, Kind);
        }

        /// <summary>Returns a new PrecisionDateTime that adds the specified number of days to the value of this
        /// instance.</summary>
        /// <param name="value">A number of whole and/or fractional days. value may be positive or negative.</param>
        public PrecisionDateTime AddDays(double value)
        {
            PrecisionTimeValue newPrecisionTimeValue = _precisionTimeValue.AddTime(value, TimeUnit.Days);

            return new PrecisionDateTime(newPrecisionTimeValue, Kind);
        }

        /// <summary>Returns a new PrecisionDateTime that adds the specified number of hours to the value of this
        /// instance.</summary>
        /// <param name="value">A number of whole and/or fractional hours. value may be positive or negative.</param>
        public PrecisionDateTime AddHours(double value)
        {
            PrecisionTimeValue newPrecisionTimeValue = _precisionTimeValue.AddTime(value, TimeUnit.Hours);

            return new PrecisionDateTime(newPrecisionTimeValue, Kind);
        }

        /// <summary>Returns a new PrecisionDateTime that adds the specified number of minutes to the value of this
        /// instance.</summary>
        /// <param name="value">A number of whole and/or fractional minutes. value may be positive or negative.</param>
        public PrecisionDateTime AddMinutes(double value)
        {
            PrecisionTimeValue newPrecisionTimeValue = _precisionTimeValue.AddTime(value, TimeUnit.Minutes);

            return new PrecisionDateTime(newPrecisionTimeValue, Kind);
        }

        /// <summary>Returns a new PrecisionDateTime that adds the specified number of seconds to the value of this
        /// instance.</summary>
        /// <param name="value">A number of whole and/or fractional seconds. value may be positive or negative.</param>
        public PrecisionDateTime AddSeconds(double value)
        {
            PrecisionTimeValue newPrecisionTimeValue = _precisionTimeValue.AddTime(value, TimeUnit.Seconds);

            return new PrecisionDateTime(newPrecisionTimeValue, Kind);
        }

        /// <summary>Returns a new PrecisionDateTime that adds the specified number of milliseconds to the value of this
        /// instance.</summary>
        /// <param name="value">A number of whole and/or fractional milliseconds. value may be positive or negative.</param>
        public PrecisionDateTime AddMilliseconds(double value)
        {
            PrecisionTimeValue newPrecisionTimeValue = _precisionTimeValue.AddTime(value, TimeUnit.Milliseconds);

            return new PrecisionDateTime(newPrecisionTimeValue, Kind);
        }

        /// <summary>Creates a new PrecisionDateTime object that has the same number of whole and fractional seconds as
        /// the specified precision <i>date-time</i> value, but is designated either as Coordinated
        /// Universal Time (UTC), local time, or neither, as indicated by the specified value.</summary>
        /// <param name="value">A date and time.</param>
        /// <param name="kind">One of the enumeration values that indicates whether <i>value</i> specifies a local
        /// time, Coordinated Universal Time (UTC), or neither.</param>
        public static PrecisionDateTime SpecifyKind(PrecisionDateTime value, DateTimeKind kind)
        {
            return new PrecisionDateTime(value._precisionTimeValue, kind);
        }
        #endregion Add and Subtract Methods

        #region Compare Methods

        /// <summary>Returns a value indicating whether the value of this instance is equal to the specified object.</summary>
        /// <param name="obj">An object to compare to this instance.</param>
        public override bool Equals(object obj)
        {
            return obj is PrecisionDateTime && Equals((PrecisionDateTime)obj);
        }

        /// <summary>Determines whether the specified instance is equal to this instance.</summary>
        /// <param name="other">An object to compare to this instance.</param>
        public bool Equals(PrecisionDateTime other)
        {
            // Equality ignores kind when either side is Unspecified, so this relation is not
            // transitive across kinds: an Unspecified value can equal both a Utc and a Local value
            // that differ from each other.
            var ret = _precisionTimeValue.Equals(other._precisionTimeValue);
            if (ret)
            {
                var thisKind = Kind;
                var otherKind = other.Kind;

                // Kind is equal if they are an identical enum member or if the PDT has kind Unspecified
                ret = thisKind == otherKind ||
                      thisKind == DateTimeKind.Unspecified ||
                      otherKind == DateTimeKind.Unspecified;
            }
            return ret;
        }

        /// <summary>Determines whether the two specified instances of PrecisionDateTime are equal.</summary>
        /// <param name="t1">The first object to compare.</param>
        /// <param name="t2">The second object to compare.</param>
        public static bool Equals(PrecisionDateTime t1, PrecisionDateTime t2)
        {
            return t1 == t2;
        }

        /// <summary>Returns the hash code for this instance.</summary>
        public override int GetHashCode()
        {
            // The hash uses only the time value so that values judged equal across kinds still
            // hash alike.
            var hash = _precisionTimeValue.GetHashCode();
            return hash;
        }

        /// <summary>Returns the TypeCode for value type <see cref="PrecisionDateTime"/>.</summary>
        public TypeCode GetTypeCode()
        {
            return TypeCode.DateTime;
        }

        #endregion Compare Methods

        #region Arithmetic Methods

        /// <summary>Adds the specified time span to the value of this instance.</summary>
        /// <param name="value">A time span value.</param>
        public PrecisionDateTime Add(PrecisionTimeSpan value)
        {
            PrecisionTimeValue precisionTimeValue = PrecisionTimeValue.Add(_precisionTimeValue, value.GetPrecisionTimeValue(), AllowNegativesFalse, "value");

            return new PrecisionDateTime(precisionTimeValue, Kind);
        }

        /// <summary>Subtracts the specified PrecisionDateTime from this instance.</summary>
        /// <param name="value">A PrecisionDateTime instance.</param>
        public PrecisionTimeSpan Subtract(PrecisionDateTime value)
        {
            PrecisionTimeValue newPrecisionTimeValue = PrecisionTimeValue.Subtract(_precisionTimeValue, value._precisionTimeValue, true, "value");

            return new PrecisionTimeSpan(newPrecisionTimeValue);
        }

        /// <summary>Subtracts the specified duration from this instance.</summary>
        /// <param name="value">An instance of PrecisionTimeSpan.</param>
        public PrecisionDateTime Subtract(PrecisionTimeSpan value)
        {
            PrecisionTimeValue newPrecisionTimeValue = PrecisionTimeValue.Subtract(_precisionTimeValue, value.GetPrecisionTimeValue(), AllowNegativesFalse, "value");

            return new PrecisionDateTime(newPrecisionTimeValue, Kind);
        }

        /// <summary>Adds a precision time interval to a precision date and time, yielding a new precision date and time.</summary>
        /// <param name="precisionDateTime">A precision date and time.</param>
        /// <param name="precisionTimeSpan">A precision time interval.</param>
        public static PrecisionDateTime operator +(PrecisionDateTime precisionDateTime, PrecisionTimeSpan precisionTimeSpan)
        {
            PrecisionTimeValue precisionTimeValue = PrecisionTimeValue.Add(precisionDateTime._precisionTimeValue, precisionTimeSpan.GetPrecisionTimeValue(), AllowNegativesFalse, "precisionTimeSpan");

            return new PrecisionDateTime(precisionTimeValue, precisionDateTime.Kind);
        }

        /// <summary>Subtracts a specified precision date and time from another specified precision date and time, yielding
        /// a precision time interval.</summary>
        /// <param name="precisionDateTime1">The minuend.</param>
        /// <param name="precisionDateTime2">The subtrahend.</param>
        public static PrecisionTimeSpan operator -(PrecisionDateTime precisionDateTime1, PrecisionDateTime precisionDateTime2)
        {
            PrecisionTimeValue newPrecisionTimeValue = PrecisionTimeValue.Subtract(precisionDateTime1._precisionTimeValue, precisionDateTime2._precisionTimeValue, true, "precisionDateTime2");

            return new PrecisionTimeSpan(newPrecisionTimeValue);
        }

        /// <summary>Subtracts a specified precision time interval from a precision date and time, yielding
        /// a new precision date and time.</summary>
        /// <param name="precisionDateTime">The minuend.</param>
        /// <param name="precisionTimeSpan">The subtrahend.</param>
        public static PrecisionDateTime operator -(PrecisionDateTime precisionDateTime, PrecisionTimeSpan precisionTimeSpan)
        {
            PrecisionTimeValue precisionTimeValue = PrecisionTimeValue.Subtract(precisionDateTime._precisionTimeValue, precisionTimeSpan.GetPrecisionTimeValue(), AllowNegativesFalse, "precisionTimeSpan");

            return new PrecisionDateTime(precisionTimeValue, precisionDateTime.Kind);
        }

        #endregion Arithmetic Methods

        #region Comparison / Equality Operators

        /// <summary>Determines whether two PrecisionDateTime specific instances are equal.</summary>
        /// <param name="precisionDateTime1">The left instance.</param>
        /// <param name="precisionDateTime2">The right instance.</param>
        public static bool operator ==(PrecisionDateTime precisionDateTime1, PrecisionDateTime precisionDateTime2)
        {
            return precisionDateTime1.Equals(precisionDateTime2);
        }

        /// <summary>Determines whether one specified PrecisionDateTime is later than another specified PrecisionDateTime.</summary>
        /// <param name="precisionDateTime1">A left instance.</param>
        /// <param name="precisionDateTime2">A right instance.</param>
        public static bool operator >(PrecisionDateTime precisionDateTime1, PrecisionDateTime precisionDateTime2)
        {
            // Ordering compares only the time value and never the kind; a Utc and a Local value
            // with the same count compare as equal.
            return precisionDateTime1._precisionTimeValue > precisionDateTime2._precisionTimeValue;
        }

        /// <summary>Determines whether one specified PrecisionDateTime represents a date and time that is the same as or
        /// later than another specified PrecisionDateTime.</summary>
        /// <param name="precisionDateTime1">A left instance.</param>
        /// <param name="precisionDateTime2">A right instance.</param>
        public static bool operator >=(PrecisionDateTime precisionDateTime1, PrecisionDateTime precisionDateTime2)
        {
            return precisionDateTime1._precisionTimeValue >= precisionDateTime2._precisionTimeValue;
        }

        /// <summary>Determines whether two PrecisionDateTime specific instances are NOT equal.</summary>
        /// <param name="precisionDateTime1">A left instance.</param>
        /// <param name="precisionDateTime2">A right instance.</param>
        public static bool operator !=(PrecisionDateTime precisionDateTime1, PrecisionDateTime precisionDateTime2)
        {
            return !precisionDateTime1.Equals(precisionDateTime2);
        }

        /// <summary>Determines whether one specified PrecisionDateTime is earlier than another specified PrecisionDateTime.</summary>
        /// <param name="precisionDateTime1">A left instance.</param>
        /// <param name="precisionDateTime2">A right instance.</param>
        public static bool operator <(PrecisionDateTime precisionDateTime1, PrecisionDateTime precisionDateTime2)
        {
            return precisionDateTime1._precisionTimeValue < precisionDateTime2._precisionTimeValue;
        }

        /// <summary>Determines whether one specified PrecisionDateTime represents a date and time that is the same as or
        /// earlier than another specified PrecisionDateTime.</summary>
        /// <param name="precisionDateTime1">A left instance.</param>
        /// <param name="precisionDateTime2">A right instance.</param>
        public static bool operator <=(PrecisionDateTime precisionDateTime1, PrecisionDateTime precisionDateTime2)
        {
            return precisionDateTime1._precisionTimeValue <= precisionDateTime2._precisionTimeValue;
        }

        /// <summary>Compares two instances of PrecisionDateTime and returns an integer that indicates whether the first
        /// instance is earlier than, the same as, or later than the second instance.</summary>
        /// <param name="precisionDateTime1">The first precision date and time.</param>
        /// <param name="precisionDateTime2">The second precision date and time.</param>
        public static Int32 Compare(PrecisionDateTime precisionDateTime1, PrecisionDateTime precisionDateTime2)
        {
            if (precisionDateTime1 < precisionDateTime2)
                return -1;
            if (precisionDateTime1 > precisionDateTime2)
                return 1;
            
            return 0;
        }

        #endregion Comparison Operators

        #region IComparable<PrecisionDateTime> IFormattable Implementations

        /// <summary>Compares the current instance with another object of the same type and returns an integer that indicates
        /// whether the current instance precedes, follows, or occurs in the same position in the sort order as the other
        /// object.</summary>
        /// <param name="obj">The <i>arg</i> object to compare.</param>
        public Int32 CompareTo(object obj)
        {
            if (obj == null)
                return 1; //null is less than everything, so return 1
            // The exact type is required; a boxed DateTime is rejected rather than converted.
            if (obj.GetType() != typeof(PrecisionDateTime))
                throw ExceptionBuilderBase.InvalidArgument("obj", "Argument must be a PrecisionDateTime value.");
            PrecisionDateTime other = (PrecisionDateTime)obj;
            return CompareTo(other);
        }

        /// <summary>Compares the value of this instance to a specified PrecisionDateTime value and indicates whether this instance
        /// is earlier than, the same as, or later than the specified PrecisionDateTime value.</summary>
        /// <param name="other">The object to compare to this instance.</param>
        public Int32 CompareTo(PrecisionDateTime other)
        {
            return Compare(this, other);
        }

        /// <summary>Converts the value of the current PrecisionDateTime object to all the string representations supported
        /// by the standard date and time format specifiers.</summary>
        public string[] GetDateTimeFormats()
        {
            EnsureExternalDateTimeUpdated();
            return _dateTime.GetDateTimeFormats();
        }

        /// <summary>Converts the value of the current PrecisionDateTime object to all the string representations supported
        /// by the specified standard date and time format specifier.</summary>
        /// <param name="format">A standard date and time format string.</param>
        public string[] GetDateTimeFormats(char format)
        {
            EnsureExternalDateTimeUpdated();
            return _dateTime.GetDateTimeFormats(format);
        }

        /// <summary>
        /// Converts the value of the current PrecisionDateTime object to all the string
        /// representations supported by the standard format specifiers and the specified culture-specific format information.
        /// </summary>
        /// <param name="provider">An <see cref="System.IFormatProvider"/> that supplies culture-specific formatting information.</param>
        public string[] GetDateTimeFormats(IFormatProvider provider)
        {
            EnsureExternalDateTimeUpdated();
            return _dateTime.GetDateTimeFormats(provider);
        }

        /// <summary>Converts the value of the current PrecisionDateTime object to all the string representations supported
        /// by the specified format and culture-specific format information.</summary>
        /// <param name="format">A standard date and time format string.</param>
        /// <param name="provider">An <see cref="System.IFormatProvider"/> that supplies culture-specific formatting information.</param>
        public string[] GetDateTimeFormats(char format, IFormatProvider provider)
        {
            EnsureExternalDateTimeUpdated();
            return _dateTime.GetDateTimeFormats(format, provider);
        }

        /// <summary>Converts the specified string representation of a date and time to its PrecisionDateTime equivalent
        /// using the current culture and formatting style.</summary>
        /// <param name="dateTime">A string containing a date and time to convert.</param>
        /// <returns>A new <see cref="PrecisionDateTime"/> object with the specified date and time.</returns>
        /// <exception cref="ArgumentNullException">
        /// <i>dateTime</i> is null.</exception>
        /// <exception cref="ArgumentException">
        /// <i>dateTime</i> contains invalid format or is an empty string.</exception>
        public static PrecisionDateTime Parse(string dateTime)
        {
            if (dateTime == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("dateTime");
            }
            // An empty string is reported as a format error, not an argument-null error.
            if (dateTime.Length == 0)
            {
                throw ExceptionBuilder.DateTimeInvalidFormat("dateTime");
            }
            // This overload always allows surrounding white space.
            return PrecisionTimingFormatter.ParseDateTime(dateTime, (IFormatProvider) System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.AllowWhiteSpaces);
        }

        /// <summary>Converts the specified string representation of a date and time to its PrecisionDateTime equivalent
        /// using the specified culture-specific format information.</summary>
        /// <param name="dateTime">A string containing a date and time to convert.</param>
        /// <param name="provider">An <see cref="System.IFormatProvider"/> that supplies culture-specific formatting information.</param>
        /// <returns>A new <see cref="PrecisionDateTime"/> object with the specified date and time.</returns>
        /// <exception cref="ArgumentNullException">
        /// <i>dateTime</i> is null.</exception>
        /// <exception cref="ArgumentException">
        /// <i>dateTime</i> contains invalid format or is an empty string.</exception>
        public static PrecisionDateTime Parse(string dateTime, IFormatProvider provider)
        {
            if (dateTime == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("dateTime");
            }
            if (dateTime.Length == 0)
            {
                throw ExceptionBuilder.DateTimeInvalidFormat("dateTime");
            }
            return PrecisionTimingFormatter.ParseDateTime(dateTime, provider);
        }

        /// <summary>Converts the specified string representation of a date and time to its PrecisionDateTime equivalent
        /// using the specified culture-specific format information and formatting style.</summary>
        /// <param name="dateTime">A string containing a date and time to convert.</param>
        /// <param name="provider">An <see cref="System.IFormatProvider"/> that supplies culture-specific formatting information.</param>
        /// <param name="styles">One or more enumeration members indicating the expected format of <i>dateTime</i> and the
        /// handling of white space in <i>date</i>.</param>
        /// <returns>A new <see cref="PrecisionDateTime"/> object with the specified date and time.</returns>
        /// <exception cref="ArgumentNullException">
        /// <i>dateTime</i> is null.</exception>
        /// <exception cref="ArgumentException">
        /// <i>dateTime</i> contains invalid format or is an empty string.</exception>
        public static PrecisionDateTime Parse(string dateTime, IFormatProvider provider, DateTimeStyles styles)
        {
            if (dateTime == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("dateTime");
            }
            if (dateTime.Length == 0)
            {
                throw ExceptionBuilder.DateTimeInvalidFormat("dateTime");
            }
            return PrecisionTimingFormatter.ParseDateTime(dateTime, provider, styles);
        }

        /// <summary>Converts the specified string representation of a date and time to its PrecisionDateTime equivalent
        /// using the specified format and culture-specific format information.
        /// </summary>
        /// <param name="dateTime">A string containing a date and time to convert.</param>
        /// <param name="format">A format specifier that defines the required format of <i>date</i>.</param>
        /// <param name="provider">An <see cref="System.IFormatProvider"/> that supplies culture-specific formatting information.</param>
        public static PrecisionDateTime ParseExact(string dateTime, string format, IFormatProvider provider)
        {
            // Be deterministic about round-trip strings.
            var isRoundTripFormat = RoundTripFormat.OrdinalEqual(format);

            return isRoundTripFormat
                       ? Parse(dateTime, provider)
                       : new PrecisionDateTime(DateTime.ParseExact(dateTime, format, provider));
        }

        /// <summary>Converts the specified string representation of a date and time to its PrecisionDateTime equivalent
        /// using the specified format, culture-specific format information, and style.
        /// </summary>
        /// <param name="dateTime">A string containing a date and time to convert.</param>
        /// <param name="format">A format specifier that defines the required format of <i>date</i>.</param>
        /// <param name="provider">An <see cref="IFormatProvider"/> that supplies culture-specific formatting information.</param>
        /// <param name="style">One or more enumeration members indicating the expected format of <i>dateTime</i> and the
        /// handling of white space in <i>date</i>.</param>
        /// <returns>A new <see cref="PrecisionDateTime"/> object with the specified date and time.</returns>
        /// <exception cref="ArgumentNullException">
        /// <i>dateTime</i> is null, or <i>format</i> is null.</exception>
        /// <exception cref="ArgumentException">
        /// <i>dateTime</i> is an empty string.
        ///
        /// -OR-
        ///
        /// The exact format of <i>dateTime</i> is not matched.
        ///
        /// -OR-
        ///
        /// The hours component and the AM/PM designator in <i>dateTime</i> do not agree.
        ///
        /// -OR-
        ///
        /// <i>style</i> is not a valid combination of <see cref="DateTimeStyles"/> values, such as
        /// (<see cref="DateTimeStyles.AssumeLocal"/> | <see cref="DateTimeStyles.AssumeUniversal"/>).</exception>
        public static PrecisionDateTime ParseExact(string dateTime, string format, IFormatProvider provider, DateTimeStyles style)
        {
            // Be deterministic about round-trip strings.
            var isRoundTripFormat = RoundTripFormat.OrdinalEqual(format);

            return isRoundTripFormat
                       ? Parse(dateTime, provider, style)
                       : new PrecisionDateTime(DateTime.ParseExact(dateTime, format, provider, style));
        }

        /// <summary>Converts the specified string representation of a date and time to its PrecisionDateTime equivalent
        /// using the specified array of format specifiers, culture-specific format information,
        /// and style.
        /// </summary>
        /// <param name="dateTime">A string containing a date and time to convert.</param>
        /// <param name="formats">An array of allowable formats of <i>dateTime</i>.</param>
        /// <param name="provider">An <see cref="IFormatProvider"/> that supplies culture-specific format information about <i>dateTime</i>.</param>
        /// <param name="style">A bitwise combination of enumeration values that indicates the permitted
        /// format of <i>dateTime</i>.</param>
        /// <returns>A new <see cref="PrecisionDateTime"/> object with the specified date and time.</returns>
        /// <exception cref="ArgumentNullException">
        /// <i>dateTime</i> is null, or <i>format</i> is null.</exception>
        /// <exception cref="ArgumentException">
        /// <i>dateTime</i> is an empty string.
        ///
        /// -OR-
        ///
        /// The exact format of <i>dateTime</i> is not matched.
        ///
        /// -OR-
        ///
        /// The hours component and the AM/PM designator in <i>dateTime</i> do not agree.
        ///
        /// -OR-
        ///
        /// <i>style</i> is not a valid combination of <see cref="DateTimeStyles"/> values, such as
        /// (<see cref="DateTimeStyles.AssumeLocal"/> | <see cref="DateTimeStyles.AssumeUniversal"/>).</exception>
        public static PrecisionDateTime ParseExact(string dateTime, string[] formats, IFormatProvider provider, DateTimeStyles style)
        {
            // Be deterministic about round-trip strings.
            var isRoundTripFormat = ContainsRoundTripFormat(formats);

            PrecisionDateTime result;
            if (isRoundTripFormat && TryParse(dateTime,
                                              provider,
                                              style,
                                              out result))
            {
                return result;
            }

            // If we ever have failed to successfully parse, we will want to use the base library else there will be discrepancies in error messages etc.
            return new PrecisionDateTime(DateTime.ParseExact(dateTime,
                                                             formats,
                                                             provider,
                                                             style));
        }

        /// <summary>Converts the specified string representation of a date and time to its equivalent PrecisionDateTime.</summary>
        /// <param name="dateTime">A string containing a date and time to convert.</param>
        /// <param name="result">When this method returns, contains the PrecisionDateTime value equivalent to the date and
        /// time contained in <i>dateTime</i> if the conversion succeeded, or an undefined value when the conversion fails.
        /// The conversion fails if the <i>dateTime</i> parameter is null, or does not contain a valid string
        /// representation of a date and time. This parameter is passed uninitialized.</param>
        public static bool TryParse(string dateTime, out PrecisionDateTime result)
        {
            // early-out for null or empty string
            if (String.IsNullOrEmpty(dateTime))
            {
                // Null or empty input fails without calling the formatter.
                result = default(PrecisionDateTime);
                return false;
            }
            return PrecisionTimingFormatter.TryParseDateTime(dateTime, out result);
        }

        /// <summary>Converts the specified string representation of a date and time to its equivalent PrecisionDateTime using
        /// the specified culture-specific format information and formatting style.</summary>
        /// <param name="dateTime">A string containing a date and time to convert.</param>
        /// <param name="provider">An IFormatProvider that supplies culture-specific format information.</param>
        /// <param name="styles">A bitwise combination of enumeration values that indicates the permitted format
        /// of <i>dateTime</i>.</param>
        /// <param name="result">When this method returns, contains the PrecisionDateTime value equivalent to the date and
        /// time contained in <i>dateTime</i> if the conversion succeeded, or an undefined value when the conversion fails.
        /// The conversion fails if the <i>dateTime</i> parameter is null, or does not contain a valid string
        /// representation of a date and time, or if <i>style</i> contains an invalid combination of System.Globalization.DateTimeStyles values.
        /// This parameter is passed uninitialized.</param>
        public static bool TryParse(string dateTime, IFormatProvider provider, DateTimeStyles styles, out PrecisionDateTime result)
        {
            // early-out for null or empty string
            if (String.IsNullOrEmpty(dateTime))
            {
                result = default(PrecisionDateTime);
                return false;
            }
            return PrecisionTimingFormatter.TryParseDateTime(dateTime, provider, styles, out result);
        }

        /// <summary>Converts the specified string representation of a date and time to its precision date and time equivalent,
        /// using the specified format and culture-specific format information.</summary>
        /// <param name="dateTime">A string containing a date and time to convert.</param>
        /// <param name="format">A format specifier that defines the required format of <i>date</i>.</param>
        /// <param name="provider">An IFormatProvider that supplies culture-specific format information.</param>
        /// <param name="styles">A bitwise combination of enumeration values that indicates the permitted format
        /// of <i>dateTime</i>.</param>
        /// <param name="result">When this method returns, contains the PrecisionDateTime value equivalent to the date and
        /// time contained in <i>dateTime</i> if the conversion succeeded, or an undefined value when the conversion fails.
        /// The conversion fails if the <i>dateTime</i> parameter is null, or does not contain a valid string
        /// representation of a date and time, if <i>format</i> is null or <i>styles</i> contains an invalid combination of
        /// System.Globalization.DateTimeStyles values. This parameter is passed uninitialized.</param>
        public static bool TryParseExact(string dateTime, string format, IFormatProvider provider, DateTimeStyles styles, out PrecisionDateTime result)
        {
            // The round-trip format goes through this library's parser so the full sub-tick
            // precision survives; any other format goes through DateTime and loses it.
            if (RoundTripFormat.OrdinalEqual(format))
            {
                return TryParse(dateTime, provider, styles, out result);    
            }
            else
            {
                 DateTime dt;
                 bool parsedDateTime = DateTime.TryParseExact(dateTime, format, provider, styles, out dt);

                 // On failure the result is MinValue, while TryParse leaves the default value.
                 result = parsedDateTime
                              ? new PrecisionDateTime(dt)
                              : MinValue;
                 return parsedDateTime;
            }
        }

        /// <summary>Converts the specified string representation of a date and time to its PrecisionDateTime equivalent using
        /// the specified array of formats, culture-specific format information, and style.
        /// </summary>
        /// <param name="dateTime">A string containing a date and time to convert.</param>
        /// <param name="formats">An array of allowable formats of <i>dateTime</i>.</param>
        /// <param name="provider">An <see cref="IFormatProvider"/> that supplies culture-specific format information about <i>dateTime</i>.</param>
        /// <param name="styles">A bitwise combination of enumeration values that indicates the permitted format
        /// of <i>dateTime</i>.</param>
        /// <param name="result">When this method returns, contains the PrecisionDateTime value equivalent to the date and
        /// time contained in <i>dateTime</i> if the conversion succeeded, or an undefined value when the conversion fails.
        /// The conversion fails if the <i>dateTime</i> parameter is null, or does not contain a valid string
        /// representation of a date and time, if <i>format</i> is null, or <i>styles</i> contains an invalid combination of
        /// System.Globalization.DateTimeStyles values. This parameter is passed uninitialized.</param>
        public static bool TryParseExact(string dateTime, string[] formats, IFormatProvider provider, DateTimeStyles styles, out PrecisionDateTime result)
        {
            // Be deterministic about round-trip strings.
            var isRoundTripFormat = ContainsRoundTripFormat(formats);

            var couldParseUsingOwnLib = false;
            result = MinValue;

            // When "o" is among the formats the own parser is tried first; on failure DateTime
            // tries the whole list, including "o".
            if (isRoundTripFormat)
            {
                couldParseUsingOwnLib = TryParse(dateTime,
                                               provider,
                                               styles,
                                               out result);
            }

            if (!couldParseUsingOwnLib)
            {
                DateTime dt;
                couldParseUsingOwnLib = DateTime.TryParseExact(dateTime,
                                                               formats,
                                                               provider,
                                                               styles,
                                                               out dt);

                if (couldParseUsingOwnLib)
                {
                    result = new PrecisionDateTime(dt);
                }
            }

            return couldParseUsingOwnLib;
        }

        /// <summary>
        /// Determines of the formats array has the "o" format.
        /// </summary>
        /// <param name="formats">The formats.</param>
        /// <returns>True if it contains the round trip format, false otherwise.</returns>
        private static bool ContainsRoundTripFormat(string[] formats)
        {
            bool isRoundTripFormat = false;

            // A null array counts as having no round-trip format; DateTime.ParseExact then reports
            // the null.
            if (formats != null)
            {
                isRoundTripFormat = Array.Exists(formats, delegate(string format) { return RoundTripFormat.OrdinalEqual(format); });
            }
            return isRoundTripFormat;
        }

        private static bool IsValidDateTimeKind(DateTimeKind kind)
        {
            return kind == DateTimeKind.Unspecified || kind == DateTimeKind.Utc || kind == DateTimeKind.Local;
        }
        #endregion IComparable<PrecisionDateTime> IFormattable Implementations

        #region System.IConvertible Implementations

        /// <summary>Converts the value of the current PrecisionDateTime object to its equivalent long date string representation.</summary>
        public string ToLongDateString()
        {
            EnsureExternalDateTimeUpdated();
            return _dateTime.ToLongDateString();
        }

        /// <summary>Converts the value of the current PrecisionDateTime object to its equivalent long time string representation.</summary>
        public string ToLongTimeString()
        {
            EnsureExternalDateTimeUpdated();
            return _dateTime.ToLongTimeString();
        }

        /// <summary>Converts the value of the current PrecisionDateTime object to its equivalent short date string representation.</summary>
        public string ToShortDateString()
        {
            EnsureExternalDateTimeUpdated();
            return _dateTime.ToShortDateString();    
        }

        /// <summary>Converts the value of the current PrecisionDateTime object to its equivalent short time string representation.</summary>
        public string ToShortTimeString()
        {
            EnsureExternalDateTimeUpdated();
            return _dateTime.ToShortTimeString();  
        }

        /// <summary>Converts the value of the current PrecisionDateTime object to its equivalent string representation.</summary>
        public override string ToString()
        {
            EnsureExternalDateTimeUpdated();
            
            return _dateTime.ToString();
        }

        /// <summary>
        /// Converts the value of the current PrecisionDateTime object to its equivalent string representation
        /// using the specified culture-specific format information.
        /// </summary>
        /// <param name="provider">An <see cref="System.IFormatProvider"/> that supplies culture-specific formatting information.</param>
        public string ToString(IFormatProvider provider)
        {
            EnsureExternalDateTimeUpdated();

            return _dateTime.ToString(provider);
        }
        
        /// <summary>
        /// Converts the value of the current PrecisionDateTime object to its equivalent string representation
        /// using the specified format.
        /// </summary>
        /// <param name="format">A standard or custom format string.</param>
        /// <returns>A string representation of the value of the current PrecisionDateTime object as specified
        /// by <i>format</i>.</returns>
        /// <exception cref="FormatException">
        /// <i>format</i> is not a valid format string.</exception>
        public string ToString(String format)
        {
            // Only the round-trip format keeps sub-tick precision; other formats print the
            // truncated DateTime.
            return (RoundTripFormat.OrdinalEqual(format))
                       ? PrecisionTimingFormatter.FormatDateTimeRoundTrip(this)
                       : ToStringSlow(format);
        }

        /// <summary>
        /// Converts the value of the current PrecisionDateTime object to its equivalent string representation
        /// using the specified format and culture-specific format information.
        /// </summary>
        /// <param name="format">A standard or custom format string.</param>
        /// <param name="formatProvider">An <see cref="System.IFormatProvider"/> that supplies culture-specific formatting information.</param>
        /// <returns>A string representation of the value of the current PrecisionDateTime object as specified
        /// by <i>format</i> and <i>provider</i>.</returns>
        /// <exception cref="FormatException">
        /// <i>format</i> is not a valid format string.</exception>
        public string ToString(String format, IFormatProvider formatProvider)
        {
            return (RoundTripFormat.OrdinalEqual(format))
                       ? PrecisionTimingFormatter.FormatDateTimeRoundTrip(this)
                       : ToStringSlow(format, formatProvider);
        }

        /// <summary>
        /// Populates a <see cref="System.Runtime.Serialization.SerializationInfo"/> with the
        /// data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo"/> object to populate with data.</param>
        /// <param name="context">The destination (see <see cref="System.Runtime.Serialization.StreamingContext"/>) for
        /// this serialization.</param>
        /// <exception cref="ArgumentNullException">
        /// <i>info</i> is null.</exception>
        [SecurityCritical]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("info");
            }

            info.AddValue(WholeSecondsKey, _precisionTimeValue.WholeSeconds);
            info.AddValue(FractionalSecondTicksKey, _precisionTimeValue.FractionalSecondTicks);
            // Kind is stored so Utc and Local values keep their kind on deserialization.
            info.AddValue(KindKey, Kind);
        }

        /// <summary>
        /// Converts the value of the current PrecisionDateTime object to its equivalent string representation
        /// using the specified format and culture-specific format information.
        /// </summary>
        /// <param name="format">A standard or custom format string.</param>
        /// <param name="formatProvider">An <see cref="System.IFormatProvider"/> that supplies culture-specific formatting information.</param>
        /// <returns>
        /// A string representation of the value of the current PrecisionDateTime object as specified
        /// by <i>format</i> and <i>provider</i>.
        /// </returns>
        private string ToStringSlow(string format, IFormatProvider formatProvider)
        {
            EnsureExternalDateTimeUpdated();

            return _dateTime.ToString(format, formatProvider);
        }

        /// <summary>
        /// Converts the value of the current PrecisionDateTime object to its equivalent string representation
        /// using the specified format.
        /// </summary>
        /// <param name="format">A standard or custom format string.</param>
        /// <returns>A string representation of the value of the current PrecisionDateTime object as specified
        /// by <i>format</i>.
        /// </returns>
        private string ToStringSlow(string format)
        {
            EnsureExternalDateTimeUpdated();

            return _dateTime.ToString(format);
        }

        /// <summary>
        /// PrecisionDateTime cannot be converted to bool.
        /// </summary>
        bool IConvertible.ToBoolean(IFormatProvider provider)
        {
            throw ExceptionBuilder.InvalidCast(typeof(PrecisionDateTime), typeof(Boolean));
        }

        /// <summary>
        /// PrecisionDateTime cannot be converted to byte.
        /// </summary>
        byte IConvertible.ToByte(IFormatProvider provider)
        {
            throw ExceptionBuilder.InvalidCast(typeof(PrecisionDateTime), typeof(Byte));
        }

        /// <summary>
        /// PrecisionDateTime cannot be converted to char.
        /// </summary>
        char IConvertible.ToChar(IFormatProvider provider)
        {
            throw ExceptionBuilder.InvalidCast(typeof(PrecisionDateTime), typeof(Char));
        }

        /// <summary>
        /// PrecisionDateTime cannot be converted to decimal.
        /// </summary>
        decimal IConvertible.ToDecimal(IFormatProvider provider)
        {
            throw ExceptionBuilder.InvalidCast(typeof(PrecisionDateTime), typeof(Decimal));
        }

        /// <summary>
        /// PrecisionDateTime cannot be converted to double.
        /// </summary>
        double IConvertible.ToDouble(IFormatProvider provider)
        {
            throw ExceptionBuilder.InvalidCast(typeof(PrecisionDateTime), typeof(Double));
        }

        /// <summary>
        /// PrecisionDateTime cannot be converted to short.
        /// </summary>
        short IConvertible.ToInt16(IFormatProvider provider)
        {
            throw ExceptionBuilder.InvalidCast(typeof(PrecisionDateTime), typeof(Int16));
        }

        /// <summary>
        /// PrecisionDateTime cannot be converted to int.
        /// </summary>
        int IConvertible.ToInt32(IFormatProvider provider)
        {
            throw ExceptionBuilder.InvalidCast(typeof(PrecisionDateTime), typeof(Int32));
        }

        /// <summary>
        /// PrecisionDateTime cannot be converted to long.
        /// </summary>
        long IConvertible.ToInt64(IFormatProvider provider)
        {
            throw ExceptionBuilder.InvalidCast(typeof(PrecisionDateTime), typeof(Int64));
        }

        /// <summary>
        /// PrecisionDateTime cannot be converted to sbyte.
        /// </summary>
        sbyte IConvertible.ToSByte(IFormatProvider provider)
        {
            throw ExceptionBuilder.InvalidCast(typeof(PrecisionDateTime), typeof(SByte));
        }

        /// <summary>
        /// PrecisionDateTime cannot be converted to float.
        /// </summary>
        float IConvertible.ToSingle(IFormatProvider provider)
        {
            throw ExceptionBuilder.InvalidCast(typeof(PrecisionDateTime), typeof(Single));
        }

        /// <summary>
        /// PrecisionDateTime cannot be converted to ushort.
        /// </summary>
        ushort IConvertible.ToUInt16(IFormatProvider provider)
        {
            throw ExceptionBuilder.InvalidCast(typeof(PrecisionDateTime), typeof(UInt16));
        }

        /// <summary>
        /// PrecisionDateTime cannot be converted to uint.
        /// </summary>
        uint IConvertible.ToUInt32(IFormatProvider provider)
        {
            throw ExceptionBuilder.InvalidCast(typeof(PrecisionDateTime), typeof(UInt32));
        }

        /// <summary>
        /// PrecisionDateTime cannot be converted to ulong.
        /// </summary>
        ulong IConvertible.ToUInt64(IFormatProvider provider)
        {
            throw ExceptionBuilder.InvalidCast(typeof(PrecisionDateTime), typeof(UInt64));
        }

        /// <summary>
        /// Returns the equivalent DateTime. Fractional ticks will be truncated.
        /// </summary>
        DateTime IConvertible.ToDateTime(IFormatProvider provider)
        {
            // Sub-100 ns precision is truncated.
            return ToDateTime();
        }

        /// <summary>
        /// Converts to DateTime or PrecisionDateTime; other types are not supported.
        /// </summary>
        object IConvertible.ToType(Type conversionType, IFormatProvider provider)
        {
            // Only DateTime and this type are supported conversion targets.
            if (conversionType == typeof(DateTime))
                return ((IConvertible) this).ToDateTime(provider);
            if (conversionType == typeof(PrecisionDateTime))
                return this;
            throw ExceptionBuilder.InvalidCast(typeof(PrecisionDateTime), conversionType);
        }

        #endregion System.IConvertible Implementations

        #region IServiceProvider Implementation

        /// <summary>
        /// Only IPrecisionDateTimeService is offered; every other request yields null.
        /// </summary>
        object IServiceProvider.GetService(Type serviceType)
        {
            if (serviceType != typeof(IPrecisionDateTimeService))
                return null;
            return new InternalStorageService(this);
        }

        #endregion IServiceProvider Implementation

        #region Helper OBjects

        private class InternalStorageService : IPrecisionDateTimeService
        {
            /// <summary>
            /// A copy of the value is held, so the service reflects the instance at the time
            /// GetService was called.
            /// </summary>
            private PrecisionDateTime _precisionDateTime;
            public InternalStorageService(PrecisionDateTime precisionDateTime)
            {
                _precisionDateTime = precisionDateTime;
            }

            public Int64 GetWholeSecondsByEpoch(PrecisionDateTimeEpoch epoch)
            {
                switch (epoch)
                {
                    case PrecisionDateTimeEpoch.CTimeEpoch:
                        return _precisionDateTime.ToCTime();
                    case PrecisionDateTimeEpoch.FileTimeEpoch:
                        // This can throw when the value exceeds the file-time range or precedes
                        // 1601.
                        Int64 fileTime = _precisionDateTime.ToFileTime();
                        // File time is in 100 ns units, 10,000,000 per second; integer division
                        // truncates the fraction.
                        return (fileTime) / 10000000L;
                    case PrecisionDateTimeEpoch.LabViewEpoch:
                        Int64 wsLv; UInt64 fstLv;
                        _precisionDateTime.ToLabViewTime(out wsLv, out fstLv); return wsLv;
                    case PrecisionDateTimeEpoch.DotNetEpoch:
                        return _precisionDateTime.WholeSeconds;
                    default:
                        throw ExceptionBuilderBase.InvalidEnumArgument("epoch", (int) epoch, typeof(PrecisionDateTimeEpoch));
                }
            }

            public UInt64 GetFractionalSecondTicksByEpoch(PrecisionDateTimeEpoch epoch)
            {
                if(!IsValidPrecisionDateTimeEpoch(epoch))
                    throw ExceptionBuilderBase.InvalidEnumArgument("epoch", (int) epoch, typeof(PrecisionDateTimeEpoch));
                // The fractional ticks are the same under every epoch, so only the epoch's
                // validity is checked.
                return _precisionDateTime.FractionalSecondTicks;
            }

            private static bool IsValidPrecisionDateTimeEpoch(PrecisionDateTimeEpoch epoch)
            {
                switch (epoch)
                {
                    case PrecisionDateTimeEpoch.DotNetEpoch:
                    case PrecisionDateTimeEpoch.CTimeEpoch:
                    case PrecisionDateTimeEpoch.LabViewEpoch:
                    case PrecisionDateTimeEpoch.FileTimeEpoch:
                        return true;
                    default:
                        return false;
                }
            }
        }

        #endregion Helper Objects
    }
}
