using System;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Diagnostics;
using System.Security;
using System.Security.Permissions;
using System.Runtime.Serialization;

using NationalInstruments.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments
{
  /// <summary>
  /// Represents a time interval with greater than nanosecond resolution.
  /// </summary>
  [TypeConverter(typeof(PrecisionTimeSpanConverter))]
  [Serializable]
  [DebuggerDisplay("{ToString()} (WS={WholeSeconds} FST={FractionalSecondTicks})")]
  public struct PrecisionTimeSpan : ISerializable, IComparable, IComparable<PrecisionTimeSpan>, IEquatable<PrecisionTimeSpan>
  {
    private readonly PrecisionTimeValue _precisionTimeValue;
    private TimeSpan _timeSpan;

    /// <summary>
    /// This is passed to Add and Subtract so that results may be negative, which an interval needs;
    /// for example, 1 s − 3 s gives −2 s.
    /// </summary>
    internal const bool AllowNegatives = true;

    #region Static Variables

    /// <summary>
    /// This is the length in seconds of one fractional-second tick. FractionalSecondTicks counts in
    /// these units.
    /// </summary>
    public static readonly double SecondsPerFractionalTicks = 5.421010862427522e-20;
    public static readonly PrecisionTimeSpan MaxValue = new PrecisionTimeSpan(PrecisionTimeValue.MaxValue);
    public static readonly PrecisionTimeSpan MinValue = new PrecisionTimeSpan(PrecisionTimeValue.MinValue);
    /// <summary>
    /// Zero is also the default(PrecisionTimeSpan) value. EnsureTimeSpan relies on this when it
    /// treats a zero cache as valid for Zero.
    /// </summary>
    public static readonly PrecisionTimeSpan Zero = new PrecisionTimeSpan(0, 0);

    #endregion

    #region Construction, Serialization

    /// <summary>
    /// Initializes a new instance of the <see cref="PrecisionTimeSpan"/> struct.
    /// </summary>
    /// <param name="wholeSeconds">The whole seconds.</param>
    /// <param name="fractionalSecondTicks">The fractional second ticks.</param>
    [CLSCompliant(false)]
    public PrecisionTimeSpan(long wholeSeconds, ulong fractionalSecondTicks)
    {
      _precisionTimeValue = new PrecisionTimeValue(wholeSeconds, fractionalSecondTicks);
      _timeSpan = new TimeSpan();
    }

    /// <summary>
    /// This is hidden from the editor. The signed fractional ticks are reinterpreted bit for bit as
    /// ulong, so a negative argument becomes a very large fraction and does not reduce the whole
    /// seconds.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PrecisionTimeSpan(long wholeSeconds, long fractionalSecondTicks)
        : this(wholeSeconds, (ulong)fractionalSecondTicks)
    {
    }

    // specified TimeSpan structure, converted to a PrecisionValue.
    /// <summary>
    /// Initializes a new instance of the <see cref="PrecisionTimeSpan"/> struct.
    /// </summary>
    /// <param name="timeSpan">The time span.</param>
    public PrecisionTimeSpan(TimeSpan timeSpan)
    {
      // Keeps the caller's TimeSpan as the cached value, so ToTimeSpan returns exactly the same
      // ticks with no round trip through the precision value.
      _precisionTimeValue = new PrecisionTimeValue(timeSpan.Ticks);
      _timeSpan = timeSpan;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PrecisionTimeSpan"/> struct.
    /// </summary>
    /// <param name="seconds">The seconds.</param>
    public PrecisionTimeSpan(double seconds)
    {
      // Checks the range before any conversion, so a seconds value that cannot be held in a long
      // count of whole seconds fails with an out-of-range error naming "seconds". NaN and
      // infinities are not special-cased here, unlike FromTimeUnits.
      if (PrecisionTimeValue.IsOutOfRange(seconds, long.MinValue))
      {
        throw ExceptionBuilderBase.ArgumentOutOfRange("seconds");
      }

      _precisionTimeValue = new PrecisionTimeValue(seconds, TimeUnit.Seconds, "seconds");
      _timeSpan = new TimeSpan();
    }

    /// <summary>Initializes a new instance of the <see cref="PrecisionTimeSpan"/> struct with a specified value that is serialized with a specified <see cref="T:System.Runtime.Serialization.SerializationInfo"/> and a specified <see cref="T:System.Runtime.Serialization.StreamingContext"/>.</summary>
    /// <param name="info">A <see cref="T:System.Runtime.Serialization.SerializationInfo"/> object that contains the data required to serialize the new <see cref="PrecisionTimeSpan"/> object.</param>
    /// <param name="context">A <see cref="T:System.Runtime.Serialization.StreamingContext"/> object that contains the source of the serialized stream associated with the new <see cref="PrecisionTimeSpan"/> object.</param>
    /// <exception cref="T:System.ArgumentNullException"><paramref name="info"/> is null.</exception>
    private PrecisionTimeSpan(SerializationInfo info, StreamingContext context)
    {
      if (info == null)
      {
        throw ExceptionBuilderBase.ArgumentNull("info");
      }

      // The keys and types must match those written in GetObjectData: a long for whole seconds and
      // a ulong for fractional ticks. Otherwise older serialized data will not load. The cached
      // TimeSpan is not stored; it is rebuilt lazily after loading.
      long wholeSeconds = (long)info.GetValue(WholeSecondsKey, typeof(long));
      ulong fractionalSecondTicks = (ulong)info.GetValue(FractionalSecondTicksKey, typeof(ulong));
      _precisionTimeValue = new PrecisionTimeValue(wholeSeconds, fractionalSecondTicks);
      _timeSpan = new TimeSpan();
    }

    #endregion

    internal PrecisionTimeSpan(PrecisionTimeValue precisionTimeValue)
    {
      _precisionTimeValue = precisionTimeValue;
      _timeSpan = new TimeSpan();
    }

    public TimeSpan ToTimeSpan()
    {
      EnsureTimeSpan();
      return _timeSpan;
    }

    /// <summary>
    /// Converts to a TimeSpan only on first use. A zero _timeSpan is read as "not yet computed", so
    /// an instance that equals Zero keeps a zero TimeSpan and skips the conversion. Because this is
    /// a struct, the cached value is stored in the copy the call runs on. A copy taken before the
    /// first call still holds a zero _timeSpan and converts again on its own first call.
    /// </summary>
    private void EnsureTimeSpan()
    {
      // when the default constructor is used, both WholeSeconds and FractionalSecondsTicks are set to zero.  The TimeSpan however is initialized independently.
      // when the default constructor is user, then _timeSpan.Ticks will set to 0.  We will lazily initialize _timeSpan.
      // there are only two cases to consider, either the default constructor was used to initialize the structure, or WholeSeconds/FracSecTicks was calculated to 0. In
      // either case, we should treat this as a PrecisionTimeSpan.Zero and therefore a TimeSpan.Zero.
      if ((_timeSpan.Ticks == 0) && (this != PrecisionTimeSpan.Zero))
      {
        // if the whole seconds is greater than what can be represented in a TimeSpan structure (2^63 ticks, 922337203685 seconds)
        // then the value can not be expressed in a TimeSpan structure.  set it to Max or Min value depending on the sign of WholeSeconds.
        if (WholeSeconds >= 922337203685)
        {
          // greater than what can be represented by a TimeSpan structure, return MaxValue.
          _timeSpan = TimeSpan.MaxValue;
        }
        else if (WholeSeconds <= -922337203685)
        {
          // less than what can be represented in a TimeSpan structure, return Min.
          _timeSpan = TimeSpan.MinValue;
        }
        else
        {
          // convert to ticks and round, then convert back down to TimeSpan precision.
          decimal ticks = PrecisionTimeValue.GetDecimalTicks(_precisionTimeValue);
          // The cast truncates the decimal tick count toward zero, so a value such as 1.9 ticks
          // becomes 1 tick. That is 100 ns, and any part of a tick is dropped. The WholeSeconds
          // bounds checked above keep the cast within the range of a long.
          _timeSpan = new TimeSpan((long)ticks);
        }
      }
    }

    // The representation of PrecisionTimeSpan internally is optimized towards latency by naturally matching the internal representation of DAQmx.  Additionally, it
    // matches the format of DAQmx which represents time as two components, WholeSeconds and FractionalSeconds.  By exposing the internal representation, we eliminate
    // the need for a conversion process, which may cause a loss of precision.
    internal PrecisionTimeValue GetPrecisionTimeValue()
    {
      return _precisionTimeValue;
    }

    public static PrecisionTimeSpan FromTimeSpan(TimeSpan timeSpan)
    {
      return new PrecisionTimeSpan(timeSpan);
    }

    /// <summary>
    /// Gets a PrecisionTimeSpan from the specified value, in days.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns></returns>
    public static PrecisionTimeSpan FromDays(double value)
    {
      return FromTimeUnits(value, TimeUnit.Days);
    }

    /// <summary>
    /// Gets a PrecisionTimeSpan from the specified value, in hours.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns></returns>
    public static PrecisionTimeSpan FromHours(double value)
    {
      return FromTimeUnits(value, TimeUnit.Hours);
    }

    /// <summary>
    /// Gets a PrecisionTimeSpan from the specified value, in minutes.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns></returns>
    public static PrecisionTimeSpan FromMinutes(double value)
    {
      return FromTimeUnits(value, TimeUnit.Minutes);
    }

    /// <summary>
    /// Gets a PrecisionTimeSpan from the specified value, in seconds.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns></returns>
    public static PrecisionTimeSpan FromSeconds(double value)
    {
      return FromTimeUnits(value, TimeUnit.Seconds);
    }

    /// <summary>
    /// Gets a PrecisionTimeSpan from the specified value, in milliseconds.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns></returns>
    public static PrecisionTimeSpan FromMilliseconds(double value)
    {
      return FromTimeUnits(value, TimeUnit.Milliseconds);
    }

    private static PrecisionTimeSpan FromTimeUnits(double value, TimeUnit units)
    {
      // Infinities saturate to MaxValue or MinValue instead of throwing. NaN has no order, so it
      // is rejected.
      if (double.IsPositiveInfinity(value))
      {
        return PrecisionTimeSpan.MaxValue;
      }
      
      if (double.IsNegativeInfinity(value))
      {
        return PrecisionTimeSpan.MinValue;
      }

      if (double.IsNaN(value))
      {
        throw ExceptionBuilderBase.ArgumentOutOfRangeNaN("value");
      }

      // The "<overflow>" text is passed where the seconds constructor passes a parameter name. Any
      // error raised for an out-of-range value here is reported under that text, not under
      // "value".
      PrecisionTimeValue precisionTimeValue = new PrecisionTimeValue(value, units, "<overflow>");
      return new PrecisionTimeSpan(precisionTimeValue);
    }

    /// <summary>
    /// Gets the whole seconds component of the <see cref="NationalInstruments.PrecisionTimeSpan"/>.
    /// </summary>
    public long WholeSeconds
    {
      get
      {
        return _precisionTimeValue.WholeSeconds;
      }
    }

    /// <summary>
    /// Gets the fractional second ticks component of the <see cref="NationalInstruments.PrecisionTimeSpan"/>.
    /// </summary>
    [CLSCompliant(false)]
    public ulong FractionalSecondTicks
    {
      get
      {
        return _precisionTimeValue.FractionalSecondTicks;
      }
    }

    /// <summary>
    /// Returns a double representation of the fractional-seconds component of the <see cref="NationalInstruments.PrecisionTimeSpan"/>.  Round-trip conversion of this
    /// value will result in a loss of precision.
    /// </summary>
    public double FractionalSeconds
    {
      get
      {
        return _precisionTimeValue.FractionalSeconds;
      }
    }

    /// <summary>
    /// Gets the days component of the <see cref="NationalInstruments.PrecisionTimeSpan"/>.
    /// </summary>
    /// <value>The days.</value>
    public long Days
    {
      get
      {
        // Integer division truncates toward zero, so −90000 seconds gives −1 day, not −2. Only the
        // whole seconds are used; the fraction never changes the day count.
        return WholeSeconds / 86400;
      }
    }

    /// <summary>
    /// Gets the hours component of the <see cref="NationalInstruments.PrecisionTimeSpan"/>.
    /// </summary>
    /// <value>The hours.</value>
    public int Hours
    {
      get
      {
        return _precisionTimeValue.Hours;
      }
    }

    /// <summary>
    /// Gets the minutes component of the <see cref="NationalInstruments.PrecisionTimeSpan"/>.
    /// </summary>
    /// <value>The minutes.</value>
    public int Minutes
    {
      get
      {
        return _precisionTimeValue.Minutes;
      }
    }

    /// <summary>
    /// Gets the seconds component of the <see cref="NationalInstruments.PrecisionTimeSpan"/>.
    /// </summary>
    /// <value>The seconds.</value>
    public int Seconds
    {
      get
      {
        return _precisionTimeValue.Seconds;
      }
    }

    /// <summary>
    /// Gets the milliseconds component of the <see cref="NationalInstruments.PrecisionTimeSpan"/>.
    /// </summary>
    /// <value>The milliseconds.</value>
    public int Milliseconds
    {
      get
      {
        return _precisionTimeValue.Milliseconds;
      }
    }

    /// <summary>
    /// Gets the days component of the <see cref="NationalInstruments.PrecisionTimeSpan"/>.
    /// </summary>
    /// <value>The total days.</value>
    public double TotalDays
    {
      get
      {
        return _precisionTimeValue.GetDoubleByUnits(TimeUnit.Days);
      }
    }

    /// <summary>
    /// Gets the hours component of the <see cref="NationalInstruments.PrecisionTimeSpan"/>.
    /// </summary>
    /// <value>The total hours.</value>
    public double TotalHours
    {
      get
      {
        return _precisionTimeValue.GetDoubleByUnits(TimeUnit.Hours);
      }
    }

    /// <summary>
    /// Gets the minutes component of the <see cref="NationalInstruments.PrecisionTimeSpan"/>.
    /// </summary>
    /// <value>The total minutes.</value>
    public double TotalMinutes
    {
      get
      {
        return _precisionTimeValue.GetDoubleByUnits(TimeUnit.Minutes);
      }
    }

    /// <summary>
    /// Gets the seconds component of the <see cref="NationalInstruments.PrecisionTimeSpan"/>.
    /// </summary>
    /// <value>The total seconds.</value>
    public double TotalSeconds
    {
      get
      {
        return _precisionTimeValue.GetDoubleByUnits(TimeUnit.Seconds);
      }
    }

    /// <summary>
    /// Gets the milliseconds component of the <see cref="NationalInstruments.PrecisionTimeSpan"/>.
    /// </summary>
    /// <value>The total milliseconds.</value>
    public double TotalMilliseconds
    {
      get
      {
        return _precisionTimeValue.GetDoubleByUnits(TimeUnit.Milliseconds);
      }
    }

    /// <summary>
    /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
    /// </summary>
    /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
    /// <returns>
    /// 	<c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
    /// </returns>
    public override bool Equals(object obj)
    {
      // The type check comes first, so the unboxing cast never runs on a null or a different type.
      // Either of those returns false.
      return (obj is PrecisionTimeSpan && Equals((PrecisionTimeSpan)obj));
    }

    /// <summary>
    /// Indicates whether the value of this instance is equal to the value of the specified <see cref="NationalInstruments.PrecisionTimeSpan"/> instance.
    /// </summary>
    /// <param name="other">A <see cref="NationalInstruments.PrecisionTimeSpan"/> object to compare to this instance.</param>
    /// <returns><see langword="true"/> if the value of this instance is equal to <paramref name="other"/>; otherwise, <see langword="false"/>.</returns>
    public bool Equals(PrecisionTimeSpan other)
    {
      // Equality, hashing and ordering all use only _precisionTimeValue. The cached _timeSpan is
      // ignored, so two equal values stay equal whether or not either one has been converted.
      return _precisionTimeValue.Equals(other._precisionTimeValue);
    }

    /// <summary>
    /// Indicates whether two <see cref="NationalInstruments.PrecisionTimeSpan"/> instances are equal.
    /// </summary>
    /// <param name="t1">The first precision time span.</param>
    /// <param name="t2">The second precision time span.</param>
    /// <returns><see langword="true"/> if <paramref name="t1"/> and <paramref name="t2"/> are equal; otherwise, <see langword="false"/>.</returns>
    public static bool Equals(PrecisionTimeSpan t1, PrecisionTimeSpan t2)
    {
      // This goes through operator ==, which calls the instance Equals, so all of the equality
      // paths agree.
      return t1 == t2;
    }

    /// <summary>
    /// Serves as a hash function for a particular type.
    /// </summary>
    /// <returns>
    /// A hash code for the current <see cref="NationalInstruments.PrecisionTimeSpan"/>.
    /// </returns>
    public override int GetHashCode()
    {
      return _precisionTimeValue.GetHashCode();
    }

    /// <summary>
    /// Returns a <see cref="NationalInstruments.PrecisionTimeSpan"/> whose value is the absolute value of the current <see cref="NationalInstruments.PrecisionTimeSpan"/> object.
    /// </summary>
    /// <returns><see cref="NationalInstruments.PrecisionTimeSpan"/> whose value is the absolute value of the current <see cref="NationalInstruments.PrecisionTimeSpan"/> object.</returns>
    public PrecisionTimeSpan Duration()
    {
      return new PrecisionTimeSpan(_precisionTimeValue.Duration());
    }

    /// <summary>
    /// Returns an inverted value of the current <see cref="NationalInstruments.PrecisionTimeSpan"/> object.
    /// </summary>
    /// <returns><see cref="NationalInstruments.PrecisionTimeSpan"/> whose value is the inverted value of the current <see cref="NationalInstruments.PrecisionTimeSpan"/> object.</returns>
    public PrecisionTimeSpan Negate()
    {
      // Negating MinValue would fall outside the range, so it throws instead of wrapping around.
      // The unary minus operator inherits this through Negate.
      if (this == PrecisionTimeSpan.MinValue)
      {
        throw ExceptionBuilderBase.InvalidOperation();
      }

      return new PrecisionTimeSpan(_precisionTimeValue.Negate());
    }

    /// <summary>
    /// Returns a new <see cref="NationalInstruments.PrecisionTimeSpan"/> object whose value is the sum of the specified <see cref="NationalInstruments.PrecisionTimeSpan"/> object and this instance.
    /// </summary>
    /// <param name="ts">The time interval to add.</param>
    /// <returns>A new <see cref="NationalInstruments.PrecisionTimeSpan"/> that represents the value of this instance plus the value of <paramref name="ts"/>.</returns>
    public PrecisionTimeSpan Add(PrecisionTimeSpan ts)
    {
      return this + ts;
    }

    /// <summary>
    /// Returns a new <see cref="NationalInstruments.PrecisionTimeSpan"/> object whose value is the difference between the specified <see cref="NationalInstruments.PrecisionTimeSpan"/> object and this instance.
    /// </summary>
    /// <param name="ts">The time interval to be subtracted.</param>
    /// <returns>A new time interval whose value is the result of the value of this instance minus the value of <paramref name="ts"/>.</returns>
    public PrecisionTimeSpan Subtract(PrecisionTimeSpan ts)
    {
      return this - ts;
    }

    /// <summary>
    /// Adds the specified instances of <see cref="NationalInstruments.PrecisionTimeSpan"/>.
    /// </summary>
    /// <param name="t1">The left hand.</param>
    /// <param name="t2">The right hand.</param>
    /// <returns>The result of the operator.</returns>
    public static PrecisionTimeSpan operator +(PrecisionTimeSpan t1, PrecisionTimeSpan t2)
    {
      // Uses the same "<overflow>" text as FromTimeUnits for sums that go past the range.
      PrecisionTimeValue precisionTimeValue = PrecisionTimeValue.Add(t1._precisionTimeValue, t2._precisionTimeValue, AllowNegatives, "<overflow>");
      return new PrecisionTimeSpan(precisionTimeValue);
    }

    /// <summary>
    /// Subtracts two specified intsances of <see cref="NationalInstruments.PrecisionTimeSpan"/>.
    /// </summary>
    /// <param name="t1">A time interval.</param>
    /// <param name="t2">A time interval.</param>
    /// <returns>An object whose value is the difference of the <see cref="NationalInstruments.PrecisionTimeSpan"/> values of <paramref name="t1"/> and <paramref name="t2"/>.</returns>
    public static PrecisionTimeSpan operator -(PrecisionTimeSpan t1, PrecisionTimeSpan t2)
    {
      PrecisionTimeValue precisionTimeValue = PrecisionTimeValue.Subtract(t1._precisionTimeValue, t2._precisionTimeValue, AllowNegatives, "<overflow>");
      return new PrecisionTimeSpan(precisionTimeValue);
    }

    /// <summary>
    /// Implements the unary + operator for <see cref="NationalInstruments.PrecisionTimeSpan"/>.
    /// </summary>
    /// <param name="ts">The time interval.</param>
    /// <returns>The value of the unary + operator.</returns>
    public static PrecisionTimeSpan operator +(PrecisionTimeSpan ts)
    {
      return ts;
    }

    /// <summary>
    /// Negates the value of the current <see cref="NationalInstruments.PrecisionTimeSpan"/> object.
    /// </summary>
    /// <param name="ts">A time interval.</param>
    /// <returns>An object whose value is the negated value of this instance.</returns>
    public static PrecisionTimeSpan operator -(PrecisionTimeSpan ts)
    {
      return ts.Negate();
    }

    /// <summary>
    /// Implements the <see cref="NationalInstruments.PrecisionTimeSpan"/> operator for <see cref="NationalInstruments.PrecisionTimeSpan"/> and a signed integeral number.
    /// </summary>
    /// <param name="ts">The time interval</param>
    /// <param name="value">The amount to be multiplied.</param>
    /// <returns>The result of the operator.</returns>
    public static PrecisionTimeSpan operator *(PrecisionTimeSpan ts, long value)
    {
      return new PrecisionTimeSpan(ts._precisionTimeValue * value);
    }

    /// <summary>
    /// Returns a new time interval whose value is the result of multiplying the time interval of this instance by the specified 64-bit signed integer.
    /// </summary>
    /// <param name="value">The number by which to multiply the value of this instance.</param>
    /// <returns>A new time interval whose value is the <see cref="NationalInstruments.PrecisionTimeSpan"/> value of this instance multiplied by <paramref name="value"/>.</returns>
    public PrecisionTimeSpan Multiply(long value)
    {
      return this * value;
    }

    /// <summary>
    /// Implements the <see cref="NationalInstruments.PrecisionTimeSpan"/> operator for <see cref="NationalInstruments.PrecisionTimeSpan"/> and a signed integeral number.
    /// </summary>
    /// <param name="ts">The time interval.</param>
    /// <param name="value">The amount by which to divide the time interval.</param>
    /// <returns>The result of the operator.</returns>
    public static PrecisionTimeSpan operator /(PrecisionTimeSpan ts, long value)
    {
      return new PrecisionTimeSpan(ts._precisionTimeValue / value);
    }

    /// <summary>
    /// Returns a new time interval whose value is the result of dividing the time interval of this instance by the specified 64-bit signed integer.
    /// </summary>
    /// <param name="value">A number by which to divide the value of this instance.</param>
    /// <returns>A new time interval whose value is the <see cref="NationalInstruments.PrecisionTimeSpan"/> value of this instance divided by <paramref name="value"/>.</returns>
    public PrecisionTimeSpan Divide(long value)
    {
      return this / value;
    }

    /// <summary>
    /// Tests whether two specified instances of <see cref="NationalInstruments.PrecisionTimeSpan"/> are equal.
    /// </summary>
    /// <param name="t1">The first <see cref="NationalInstruments.PrecisionTimeSpan"/> to test for equality.</param>
    /// <param name="t2">The second <see cref="NationalInstruments.PrecisionTimeSpan"/> to test for equality.</param>
    /// <returns><see langword="true"/> if <paramref name="t1"/> equals <paramref name="t2"/>; otherwise, <see langword="false"/>.</returns>
    public static bool operator ==(PrecisionTimeSpan t1, PrecisionTimeSpan t2)
    {
      return t1.Equals(t2);
    }

    /// <summary>
    /// Tests whether two specified instances of <see cref="NationalInstruments.PrecisionTimeSpan"/> are not equal.
    /// </summary>
    /// <param name="t1">The first <see cref="NationalInstruments.PrecisionTimeSpan"/> to test for inequality.</param>
    /// <param name="t2">The second <see cref="NationalInstruments.PrecisionTimeSpan"/> to test for inequality.</param>
    /// <returns><see langword="true"/> if <paramref name="t1"/> does not equal <paramref name="t2"/>; otherwise, <see langword="false"/>.</returns>
    public static bool operator !=(PrecisionTimeSpan t1, PrecisionTimeSpan t2)
    {
      return !t1.Equals(t2);
    }

    /// <summary>
    /// Tests whether one specified instances of <see cref="NationalInstruments.PrecisionTimeSpan"/> is less than the other.
    /// </summary>
    /// <param name="t1">The left operand.</param>
    /// <param name="t2">The right operand.</param>
    /// <returns><see langword="true"/> if <paramref name="t1"/> is less than <paramref name="t2"/>; otherwise, <see langword="false"/>.</returns>
    public static bool operator <(PrecisionTimeSpan t1, PrecisionTimeSpan t2)
    {
      return t1._precisionTimeValue < t2._precisionTimeValue;
    }

    /// <summary>
    /// Tests whether one specified instance of <see cref="NationalInstruments.PrecisionTimeSpan"/> is greater than the other.
    /// </summary>
    /// <param name="t1">The left operand.</param>
    /// <param name="t2">The right operand.</param>
    /// <returns><see langword="true"/> if <paramref name="t1"/> is greater than <paramref name="t2"/>; otherwise, <see langword="false"/>.</returns>
    public static bool operator >(PrecisionTimeSpan t1, PrecisionTimeSpan t2)
    {
      return t1._precisionTimeValue > t2._precisionTimeValue;
    }

    /// <summary>
    /// Tests whether one specified instance of <see cref="NationalInstruments.PrecisionTimeSpan"/> is less than or equal to the other.
    /// </summary>
    /// <param name="t1">The left operand.</param>
    /// <param name="t2">The right operand.</param>
    /// <returns><see langword="true"/> if <paramref name="t1"/> is less than or equal to <paramref name="t2"/>; otherwise, <see langword="false"/>.</returns>
    public static bool operator <=(PrecisionTimeSpan t1, PrecisionTimeSpan t2)
    {
      return t1._precisionTimeValue <= t2._precisionTimeValue;
    }

    /// <summary>
    /// Tests whether one specified instace of <see cref="NationalInstruments.PrecisionTimeSpan"/> is greater than or equal to the other.
    /// </summary>
    /// <param name="t1">The left operand.</param>
    /// <param name="t2">The right operand.</param>
    /// <returns><see langword="true"/> if <paramref name="t1"/> is greater than or equal to <paramref name="t2"/>; otherwise, <see langword="false"/>.</returns>
    public static bool operator >=(PrecisionTimeSpan t1, PrecisionTimeSpan t2)
    {
      return t1._precisionTimeValue >= t2._precisionTimeValue;
    }

    /// <summary>
    /// Compares two instances of <see cref="NationalInstruments.PrecisionTimeSpan"/> and returns an integer that indicates whether the first instance is shorter than, equal to, or 
    /// longer than the second instance.
    /// </summary>
    /// <param name="t1">The first time interval.</param>
    /// <param name="t2">The second time interval.</param>
    /// <returns>A signed number indicating the relative values of <paramref name="t1"/> and <paramref name="t2"/>. Less than zero is returned if <paramref name="t1"/> is less than
    /// <paramref name="t2"/>; zero is returned if the two operands are equal; and greater than zero is returned if <paramref name="t1"/> is greater than <paramref name="t2"/>."/></returns>
    public static int Compare(PrecisionTimeSpan t1, PrecisionTimeSpan t2)
    {
      // The result is normalised to −1, 0 or 1, as CompareTo documents. It never passes through a
      // raw difference.
      int ret;
      if (t1 < t2)
      {
        ret = -1;
      }
      else if (t1 > t2)
      {
        ret = 1;
      }
      else
      {
        ret = 0;
      }
      return ret;
    }

    /// <summary>
    /// Compares this instance to the value of a specified <see cref="NationalInstruments.PrecisionTimeSpan"/> object.
    /// </summary>
    /// <param name="obj">A boxed <see cref="NationalInstruments.PrecisionTimeSpan"/> to compare, or <see langword="null"/>.</param>
    /// <returns>A signed number indicating the relative value of this instance and <paramref name="obj"/>:<br/>
    /// -1 = This instance is less than <paramref name="obj"/><br/>
    /// 0 = This instance is equal to <paramref name="obj"/><br/>
    /// 1 = This instance is greater than <paramref name="obj"/></returns>
    /// <exception cref="T:System.ArgumentException">
    /// <paramref name="obj"/> is not a PrecisionTimeSpan value.
    /// </exception>
    public int CompareTo(object obj)
    {
      // Null sorts before every value, which follows the IComparable convention.
      if (obj == null)
      {
        return 1;
      }

      // Requires the exact type. Any other boxed type throws ArgumentException instead of
      // returning false.
      if (obj.GetType() != typeof(PrecisionTimeSpan))
      {
        throw ExceptionBuilderBase.InvalidArgument("obj", "Argument must be a PrecisionTimeSpan value.");
      }

      PrecisionTimeSpan t = (PrecisionTimeSpan)obj;
      return CompareTo(t);
    }

    /// <summary>
    /// Compares this instance to the value of a specified <see cref="NationalInstruments.PrecisionTimeSpan"/> object.
    /// </summary>
    /// <param name="other">A <see cref="NationalInstruments.PrecisionTimeSpan"/> to compare to the current <see cref="NationalInstruments.PrecisionTimeSpan"/> object.</param>
    /// <returns>A signed number indicating the relative value of this instance and <paramref name="other"/>:<br/>
    /// -1 = This instance is less than <paramref name="other"/><br/>
    /// 0 = This instance is equal to <paramref name="other"/><br/>
    /// 1 = This instance is greater than <paramref name="other"/></returns>
    public int CompareTo(PrecisionTimeSpan other)
    {
      return Compare(this, other);
    }

    /// <summary>
    /// Converts the string representation of a <see cref="NationalInstruments.PrecisionTimeSpan"/> to an equivalent <see cref="NationalInstruments.PrecisionTimeSpan"/>.
    /// </summary>
    /// <param name="timeSpan">A string representing <paramref name="timeSpan"/>.</param>
    /// <returns>A <see cref="NationalInstruments.PrecisionTimeSpan"/> equivalent to the time interval contained in <paramref name="timeSpan"/>.</returns>
    /// <exception cref="T:System.ArgumentNullException"><paramref name="timeSpan"/> is null.</exception>
    /// <exception cref="T:System.FormatException"><paramref name="timeSpan"/> does not contain a valid string representation of a <see cref="NationalInstruments.PrecisionTimeSpan"/> value.</exception>
    public static PrecisionTimeSpan Parse(string timeSpan)
    {
      // Null and empty input are rejected here before the formatter runs. TryParse passes its
      // input straight to the formatter, which handles these cases itself.
      if (timeSpan == null)
      {
        throw ExceptionBuilderBase.ArgumentNull("timeSpan");
      }

      if (timeSpan.Length == 0)
      {
        throw ExceptionBuilder.TimeSpanInvalidFormat("timeSpan");
      }

      // This overload parses with the current culture, so the same text can parse differently on
      // machines with different regional settings.
      return PrecisionTimingFormatter.ParseTimeSpan(timeSpan, CultureInfo.CurrentCulture);
    }

    /// <summary>
    /// Converts the string representation of a <see cref="NationalInstruments.PrecisionTimeSpan"/> to its <see cref="NationalInstruments.PrecisionTimeSpan"/>
    /// equivalent using the specified culture-specific format information.
    /// </summary>
    /// <param name="timeSpan">A string representing <paramref name="timeSpan"/>.</param>
    /// <param name="formatProvider">An object that supplies culture-specific formatting information about <paramref name="timeSpan"/>.</param>
    /// <returns>A <see cref="NationalInstruments.PrecisionTimeSpan"/> equivalent to the time interval contained in <paramref name="timeSpan"/> as specified by <paramref name="formatProvider"/>.</returns>
    /// <exception cref="T:System.ArgumentNullException"><paramref name="timeSpan"/> is null.</exception>
    /// <exception cref="T:System.FormatException"><paramref name="timeSpan"/> does not contain a valid string representation of a <see cref="NationalInstruments.PrecisionTimeSpan"/> value.</exception>
    public static PrecisionTimeSpan Parse(string timeSpan, System.IFormatProvider formatProvider)
    {
      if (timeSpan == null)
      {
        throw ExceptionBuilderBase.ArgumentNull("timeSpan");
      }

      if (timeSpan.Length == 0)
      {
        throw ExceptionBuilder.TimeSpanInvalidFormat("timeSpan");
      }

      return PrecisionTimingFormatter.ParseTimeSpan(timeSpan, formatProvider);
    }

    /// <summary>
    /// Tries to convert the string representation of a <see cref="NationalInstruments.PrecisionTimeSpan"/> to its <see cref="NationalInstruments.PrecisionTimeSpan"/>. A return value indicates whether the conversion succeeded.
    /// </summary>
    /// <param name="timeSpan">A string representing <paramref name="timeSpan"/>.</param>
    /// <param name="result">When this method returns, contains the <see cref="NationalInstruments.PrecisionTimeSpan"/> equivalent to the time interval contained in <paramref name="timeSpan"/>, if the conversion succeeded, or <see cref="NationalInstruments.PrecisionTimeSpan.Zero"/> if the conversion failed.</param>
    /// <returns>
    /// <see langword="true"/> if <paramref name="timeSpan"/> was converted successfully; otherwise, <see langword="false"/>.
    /// </returns>
    /// <exception cref="T:System.ArgumentNullException"><paramref name="timeSpan"/> is null.</exception>
    public static bool TryParse(string timeSpan, out PrecisionTimeSpan result)
    {
      return PrecisionTimingFormatter.TryParseTimeSpan(timeSpan, out result);
    }

    /// <summary>
    /// Tries to convert the string representation of a <see cref="NationalInstruments.PrecisionTimeSpan"/> to its <see cref="NationalInstruments.PrecisionTimeSpan"/> using the specified culture-specific format information.
    /// </summary>
    /// <param name="timeSpan">A string representing <paramref name="timeSpan"/>.</param>
    /// <param name="formatProvider">An object that supplies culture-specific formatting information about <paramref name="timeSpan"/>.</param>
    /// <param name="result">When this method returns, contains the <see cref="NationalInstruments.PrecisionTimeSpan"/> equivalent to the time interval contained in <paramref name="timeSpan"/>, if the conversion succeeded, or <see cref="NationalInstruments.PrecisionTimeSpan.Zero"/> if the conversion failed.</param>
    /// <returns>
    /// <see langword="true"/> if <paramref name="timeSpan"/> was converted successfully; otherwise, <see langword="false"/>.
    /// </returns>
    /// <exception cref="T:System.ArgumentNullException"><paramref name="timeSpan"/> is null.</exception>
    public static bool TryParse(string timeSpan, IFormatProvider formatProvider, out PrecisionTimeSpan result)
    {
      return PrecisionTimingFormatter.TryParseTimeSpan(timeSpan, formatProvider, out result);
    }

    /// <summary>
    /// Converts the numeric value of the current <see cref="NationalInstruments.PrecisionTimeSpan"/> to its equivalent string representation.
    /// </summary>
    /// <returns>A string representation of the value of the current <see cref="NationalInstruments.PrecisionTimeSpan"/> object.</returns>
    public override string ToString()
    {
      // Passing a null format lets the formatter choose its default layout. The debugger display
      // text depends on that default as well.
      return ToString(null);
    }

    /// <summary>
    /// Converts the value of the current <see cref="NationalInstruments.PrecisionTimeSpan"/> object to its equivalent string representation using the specified format and the formatting conventions of the current culture.
    /// </summary>
    /// <param name="format">A format string.</param>
    /// <returns>A string representation of the value of the current <see cref="NationalInstruments.PrecisionTimeSpan"/> object as specified by <paramref name="format"/>.</returns>
    public string ToString(string format)
    {
      return ToString(format, null);
    }

    /// <summary>
    /// Converts the numeric value of the current <see cref="NationalInstruments.PrecisionTimeSpan"/> to its equivalent string representation, using the specified format and culture-specific format information.
    /// </summary>
    /// <param name="format">The format string, combination of standard and custom format strings</param>
    /// <param name="provider">A custom formatting provider that supplies both standard and custom format information.</param>
    /// <returns>A string representation of the value of the current <see cref="NationalInstruments.PrecisionTimeSpan"/> object as specified by <paramref name="format"/>.</returns>
    public string ToString(string format, IFormatProvider provider)
    {
      return PrecisionTimingFormatter.FormatTimeSpan(this, format, provider);
    }

    #region ISerializable Members

    /// <summary>Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo"/> object with the data needed to serialize the target object.</summary>
    /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> object to populate with data.</param>
    /// <param name="context">The destination for this serialization (see <see cref="T:System.Runtime.Serialization.StreamingContext"/>).</param>
    /// <exception cref="T:System.ArgumentNullException">
    /// 	<paramref name="info"/> is null.</exception>
    /// <exception cref="T:System.Security.SecurityException">The caller does not have the correct permission</exception>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "Security Critical method is not exposed to end users, confirmed with security team.")]
    [SecurityCritical]
    void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
    {
      if (info == null)
      {
        throw ExceptionBuilderBase.ArgumentNull("info");
      }

      // Only the two precision components are written. Renaming the key constants would break
      // reading of data already serialized.
      info.AddValue(WholeSecondsKey, _precisionTimeValue.WholeSeconds);
      info.AddValue(FractionalSecondTicksKey, _precisionTimeValue.FractionalSecondTicks);
    }

    #endregion

    private const string WholeSecondsKey = "WholeSeconds";
    private const string FractionalSecondTicksKey = "FractionalSecondTicks";
  }
}
