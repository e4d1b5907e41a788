using System;
using System.Globalization;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Primitives
{
	/// <summary>
	/// <see cref="DateTime"/> and <see cref="TimeSpan"/> descriptor implementation and extensions.
	/// </summary>
	public struct TimeDescriptor : IOpComparison<DateTime>, IOpComparison<TimeSpan>, IOpFormat<DateTime>, IOpFormat<TimeSpan>, IOpNumeric<DateTime>, IOpNumeric<TimeSpan>, IOpBounded<DateTime>, IOpBounded<TimeSpan>, IOpDigitPosition<DateTime>, IOpDigitPosition<TimeSpan>, IOpSigned<TimeSpan>, IOpContinuous<DateTime>, IOpContinuous<TimeSpan>, IOpAddition<DateTime, TimeSpan>, IOpAddition<TimeSpan, TimeSpan>, IOpSubtraction<DateTime, TimeSpan>, IOpSubtraction<TimeSpan, TimeSpan>, IOpDivision<DateTime, TimeSpan>, IOpDivision<TimeSpan, TimeSpan>, IOpRatio<TimeSpan>, IOpMultiplication<DateTime, TimeSpan>, IOpMultiplication<TimeSpan, TimeSpan>, IOpScalarMultiplication<TimeSpan>, IOpScalarMultiplication<DateTime>, IOpLosslessConversion<DateTime, DateTime>, IOpLosslessConversion<TimeSpan, TimeSpan>, IOpConversion<DateTime, string>, IOpConversion<TimeSpan, string>, IOpConversion<DateTime, TimeSpan>, IOpConversion<TimeSpan, DateTime>, IOpConversion<DateTime, double>, IOpConversion<double, DateTime>, IOpConversion<TimeSpan, double>, IOpConversion<double, TimeSpan>
	{
		/// <summary>
		/// Tick 0 is the lower bound for every range check below, so a TimeSpan or long below zero
		/// cannot become a DateTime without losing range.
		/// </summary>
		const long MinDateValue = 0;

		/// <summary>
		/// Upper tick bound shared by Clip and the range checks; DateTime ticks must lie in
		/// [MinDateValue, MaxDateValue].
		/// </summary>
		static readonly long MaxDateValue = DateTime.MaxValue.Ticks;

		/// <summary>
		/// The numeric unit for both types is one second, so One, NegativeOne and all double
		/// conversions count in seconds, not ticks.
		/// </summary>
		static readonly TimeSpan OneSecond = ConvertDoubleToTimeSpan(1);

		const DateTimeStyles CommonDateTimeStyles = DateTimeStyles.None;

		/// <inheritdoc/>
		public override string ToString()
		{
			return "TimeDescriptor";
		}

		#region IOpComparison Members

		/// <inheritdoc/>
		public int Compare(DateTime left, DateTime right)
		{
			return left.CompareTo(right);
		}

		/// <inheritdoc/>
		public bool IsDefined(DateTime value)
		{
			return true;
		}

		/// <inheritdoc/>
		public bool IsInfinite(DateTime value)
		{
			return false;
		}

		/// <inheritdoc/>
		public int Compare(TimeSpan left, TimeSpan right)
		{
			return left.CompareTo(right);
		}

		/// <inheritdoc/>
		public bool IsDefined(TimeSpan value)
		{
			return true;
		}

		/// <inheritdoc/>
		public bool IsInfinite(TimeSpan value)
		{
			return false;
		}
		#endregion

		#region IOpFormat<DateTime> Members

		string IOpFormat<DateTime>.RoundTripFormat
		{
			get { return "o"; }
		}

		/// <inheritdoc/>
		public string ToString(DateTime value, string format, IFormatProvider formatProvider)
		{
			return value.ToString(format, formatProvider);
		}

		DateTime IOpFormat<DateTime>.Parse(string input, string format, IFormatProvider formatProvider)
		{
			if (format != null)
			{
				return DateTime.ParseExact(input, format, formatProvider);
			}
			return DateTime.Parse(input, formatProvider);
		}

		/// <inheritdoc/>
		public bool TryParse(string input, string format, IFormatProvider formatProvider, out DateTime result)
		{
			if (format != null)
			{
				return DateTime.TryParseExact(input, format, formatProvider, CommonDateTimeStyles, out result);
			}
			return DateTime.TryParse(input, formatProvider, CommonDateTimeStyles, out result);
		}
		#endregion

		#region IOpFormat<TimeSpan> Members

		string IOpFormat<TimeSpan>.RoundTripFormat
		{
			get { return "g"; }
		}

		/// <inheritdoc/>
		public string ToString(TimeSpan value, string format, IFormatProvider formatProvider)
		{
			return value.ToString(format, formatProvider);
		}

		TimeSpan IOpFormat<TimeSpan>.Parse(string input, string format, IFormatProvider formatProvider)
		{
			if (format != null)
			{
				return TimeSpan.ParseExact(input, format, formatProvider);
			}
			return TimeSpan.Parse(input, formatProvider);
		}

		/// <inheritdoc/>
		public bool TryParse(string input, string format, IFormatProvider formatProvider, out TimeSpan result)
		{
			if (format != null)
			{
				return TimeSpan.TryParseExact(input, format, formatProvider, out result);
			}
			return TimeSpan.TryParse(input, formatProvider, out result);
		}
		#endregion

		#region DateTime Helpers
		/// <summary>
		/// Seconds since the zero DateTime, as a double. For example, one day past the zero date
		/// gives 86400.0.
		/// </summary>
		static double ConvertDateTimeToDouble(DateTime value)
		{
			// Ticks near DateTime.MaxValue need more bits than a double mantissa holds, so large
			// dates come back with sub-tick rounding.
			return (value - default(DateTime)).TotalSeconds;
		}
		#endregion

		#region IOpNumeric<DateTime> Members

		/// <summary>
		/// Zero and One are measured from default(DateTime), so One is the zero date plus one
		/// second.
		/// </summary>
		DateTime IOpNumeric<DateTime>.Zero
		{
			get { return default(DateTime); }
		}

		DateTime IOpNumeric<DateTime>.One
		{
			get { return default(DateTime).Add(OneSecond); }
		}

		/// <summary>
		/// One tick after the zero date, the smallest step a DateTime can take.
		/// </summary>
		DateTime IOpNumeric<DateTime>.SmallestPositiveValue
		{
			get { return new DateTime(MinDateValue + 1, DateTimeKind.Unspecified); }
		}
		#endregion

		#region IOpNumeric<TimeSpan> Members

		TimeSpan IOpNumeric<TimeSpan>.Zero
		{
			get { return default(TimeSpan); }
		}

		TimeSpan IOpNumeric<TimeSpan>.One
		{
			get { return OneSecond; }
		}

		TimeSpan IOpNumeric<TimeSpan>.SmallestPositiveValue
		{
			get { return new TimeSpan(1); }
		}
		#endregion

		#region IOpBounded<DateTime> Members

		DateTime IOpBounded<DateTime>.MaxValue
		{
			get { return DateTime.MaxValue; }
		}

		DateTime IOpBounded<DateTime>.MinValue
		{
			get { return DateTime.MinValue; }
		}
		#endregion

		#region IOpBounded<TimeSpan> Members

		TimeSpan IOpBounded<TimeSpan>.MaxValue
		{
			get { return TimeSpan.MaxValue; }
		}

		TimeSpan IOpBounded<TimeSpan>.MinValue
		{
			get { return TimeSpan.MinValue; }
		}
		#endregion

		#region IOpDigitPosition<DateTime> Members

		/// <inheritdoc/>
		public int GetLargestIntegralDigitPosition(DateTime value)
		{
			// Ticks divided by 1e7 gives seconds, which keeps digit positions in the same unit as
			// the TimeSpan overloads.
			return CommonDescriptorOperations.GetLargestIntegralDigitPosition(value.Ticks / 1e7);
		}

		/// <inheritdoc/>
		public int GetLargestFractionalDigitPosition(DateTime value)
		{
			return CommonDescriptorOperations.GetLargestFractionalDigitPosition(value.Ticks / 1e7);
		}
		#endregion

		#region IOpDigitPosition<TimeSpan> Members

		/// <inheritdoc/>
		public int GetLargestIntegralDigitPosition(TimeSpan value)
		{
			return CommonDescriptorOperations.GetLargestIntegralDigitPosition(value.TotalSeconds);
		}

		/// <inheritdoc/>
		public int GetLargestFractionalDigitPosition(TimeSpan value)
		{
			return CommonDescriptorOperations.GetLargestFractionalDigitPosition(value.TotalSeconds);
		}
		#endregion

		#region IOpSigned<TimeSpan> Members

		/// <inheritdoc/>
		public TimeSpan NegativeOne
		{
			get { return OneSecond.Negate(); }
		}

		/// <inheritdoc/>
		public TimeSpan AbsoluteValue(TimeSpan value)
		{
			// TimeSpan.MinValue has no positive counterpart, so Negate throws OverflowException
			// for it.
			if (Sign(value) < 0)
			{
				return value.Negate();
			}
			return value;
		}

		/// <inheritdoc/>
		public TimeSpan Negate(TimeSpan value)
		{
			return value.Negate();
		}

		/// <inheritdoc/>
		public int Sign(TimeSpan value)
		{
			return value.CompareTo(default(TimeSpan)); // TimeSpan.Zero
		}
		#endregion

		/// <inheritdoc/>
		public int MaximumRoundDigits
		{
			// A double holds about 15 significant decimal digits, so rounding to more digits has
			// no effect.
			get { return 15; }
		}

		/// <inheritdoc/>
		public DateTime Ceiling(DateTime value)
		{
			// Rounding happens on seconds in double form, then the result is converted back. The
			// Kind is put back afterwards because the conversion always yields Unspecified.
			var doubleValue = ConvertDateTimeToDouble(value);
			var ceiling = Math.Ceiling(doubleValue);
			DateTime result;
			// The conversion result is ignored; on failure the clamped or default value from
			// TryConvert is returned.
			TryConvert(ceiling, out result);
			return DateTime.SpecifyKind(result, value.Kind);
		}

		/// <inheritdoc/>
		public DateTime Floor(DateTime value)
		{
			var doubleValue = ConvertDateTimeToDouble(value);
			var floor = Math.Floor(doubleValue);
			DateTime result;
			TryConvert(floor, out result);
			return DateTime.SpecifyKind(result, value.Kind);
		}

		/// <inheritdoc/>
		public DateTime Round(DateTime value)
		{
			var doubleValue = ConvertDateTimeToDouble(value);
			var rounded = Math.Round(doubleValue);
			DateTime result;
			TryConvert(rounded, out result);
			return DateTime.SpecifyKind(result, value.Kind);
		}

		/// <inheritdoc/>
		public DateTime Round(DateTime value, int digits)
		{
			var doubleValue = ConvertDateTimeToDouble(value);
			var rounded = Math.Round(doubleValue, digits);
			DateTime result;
			TryConvert(rounded, out result);
			return DateTime.SpecifyKind(result, value.Kind);
		}

		/// <inheritdoc/>
		public DateTime Truncate(DateTime value)
		{
			var doubleValue = ConvertDateTimeToDouble(value);
			var truncated = CommonDescriptorOperations.Truncate(doubleValue);
			DateTime result;
			TryConvert(truncated, out result);
			return DateTime.SpecifyKind(result, value.Kind);
		}

		/// <inheritdoc/>
		public TimeSpan Ceiling(TimeSpan value)
		{
			// Works in whole seconds. For example, 1.5 s has a ceiling of 2 s and 1.2 s has a
			// floor of 1 s.
			var doubleValue = value.TotalSeconds;
			var ceiling = Math.Ceiling(doubleValue);
			TimeSpan result;
			TryConvert(ceiling, out result);
			return result;
		}

		/// <inheritdoc/>
		public TimeSpan Floor(TimeSpan value)
		{
			var doubleValue = value.TotalSeconds;
			var floor = Math.Floor(doubleValue);
			TimeSpan result;
			TryConvert(floor, out result);
			return result;
		}

		/// <inheritdoc/>
		public TimeSpan Round(TimeSpan value)
		{
			var doubleValue = value.TotalSeconds;
			var rounded = Math.Round(doubleValue);
			TimeSpan result;
			TryConvert(rounded, out result);
			return result;
		}

		/// <inheritdoc/>
		public TimeSpan Round(TimeSpan value, int digits)
		{
			var doubleValue = value.TotalSeconds;
			var rounded = Math.Round(doubleValue, digits);
			TimeSpan result;
			TryConvert(rounded, out result);
			return result;
		}

		/// <inheritdoc/>
		public TimeSpan Truncate(TimeSpan value)
		{
			var doubleValue = value.TotalSeconds;
			var truncated = CommonDescriptorOperations.Truncate(doubleValue);
			TimeSpan result;
			TryConvert(truncated, out result);
			return result;
		}

		#region IOpAddition<DateTime, TimeSpan> Members
		/// <summary>
		/// Clips the specified ticks to the supported range of DateTime. If the incoming value is negative it will be converted
		/// to be positive and the returned value will have the same remainder from the max value as the original's remainder from 0.
		/// </summary>
		/// <param name="ticks">The value to clip.</param>
		/// <returns>The clipped value.</returns>
		static long Clip(long ticks)
		{
			// A negative sum wraps back from the top of the range. For example, -5 ticks becomes
			// MaxDateValue - 5.
			if (ticks < 0)
			{
				var val = ticks;
				return MaxDateValue + val % MaxDateValue;
			}
			else if (ticks > MaxDateValue)
			{
				// A sum above the maximum wraps to the distance past it modulo MaxDateValue. For
				// example, MaxDateValue + 3 becomes 3.
				var val = ticks - MaxDateValue;
				return val % MaxDateValue;
			}
			else
			{
				return ticks;
			}
		}

		/// <summary>
		/// Adds a <see cref="TimeSpan"/> value to the specified <see cref="TimeSpan"/>. This function may not use both the
		/// dates and time it uses in actual calculations, but it is primarily meant as a representation of a time of day.
		/// </summary>
		/// <param name="value">The starting value of the time span.</param>
		/// <param name="offset">The offset to add to the time span.</param>
		/// <returns>The result of the addition of the two values.</returns>
		public TimeSpan Add(TimeSpan value, TimeSpan offset)
		{
			// The tick sum is unchecked here, so values near TimeSpan.MaxValue wrap around instead
			// of throwing.
			return new TimeSpan(value.Ticks + offset.Ticks);
		}

		/// <summary>
		/// Adds a time span value to the specified <see cref="DateTime"/>. This function may not use both the
		/// dates and time it uses in actual calculations, but it is primarily meant as a representation of a time of day.
		/// </summary>
		/// <param name="value">The starting value of the date.</param>
		/// <param name="offset">The offset to add to the date.</param>
		/// <returns>The result of the addition of the two values.</returns>
		public DateTime Add(DateTime value, TimeSpan offset)
		{
			// Clip keeps the tick sum inside the DateTime range, so the constructor never sees a
			// tick count out of range.
			var newTicks = Clip(value.Ticks + offset.Ticks);
			return new DateTime(newTicks, value.Kind);
		}
		#endregion

		#region IOpSubtraction<DateTime, TimeSpan> Members
		/// <inheritdoc/>
		public TimeSpan Difference(DateTime left, DateTime right)
		{
			return left.Subtract(right);
		}

		/// <summary>
		/// Subtracts an offset from the specified <see cref="DateTime"/>. The resulting ticks are clipped to the supported range of DateTime.
		/// </summary>
		/// <param name="value">The starting value of the date.</param>
		/// <param name="offset">The amount to subtract from the date.</param>
		/// <returns>The result of subtracting the offset from the value, clipped to the right value range.</returns>
		public DateTime Subtract(DateTime value, TimeSpan offset)
		{
			var newTicks = Clip(value.Ticks - offset.Ticks);
			return new DateTime(newTicks, value.Kind);
		}
		#endregion

		#region IOpSubtraction<TimeSpan, TimeSpan> Members
		/// <inheritdoc/>
		public TimeSpan Difference(TimeSpan left, TimeSpan right)
		{
			return new TimeSpan(left.Ticks - right.Ticks);
		}

		/// <summary>
		/// Subtracts an offset from the specified <see cref="TimeSpan"/>. This function may not use both the
		/// dates and time it uses in actual calculations, but it is primarily meant as a representation of a time of day.
		/// </summary>
		/// <param name="value">The starting value of the time span.</param>
		/// <param name="offset">The offset subtract from the time span.</param>
		/// <returns>The result of the subtraction of the two values.</returns>
		public TimeSpan Subtract(TimeSpan value, TimeSpan offset)
		{
			return new TimeSpan(value.Ticks - offset.Ticks);
		}
		#endregion

		#region IOpScalarMultiplication<TimeSpan> Members

		/// <inheritdoc/>
		public TimeSpan Multiply(TimeSpan value, double factor)
		{
			TimeSpan result;
			TryMultiply(value, factor, out result);
			return result;
		}

		/// <inheritdoc/>
		public ConversionResult TryMultiply(TimeSpan value, double factor, out TimeSpan product)
		{
			long scalar;
			// The factor is tried as a long first, so whole-number factors multiply ticks exactly;
			// fractional factors go through a double.
			ConversionResult result = default(Int64Descriptor).TryConvert(factor, out scalar);

			// NaN or infinity yields the zero value along with LossOfIdentity.
			if (result == ConversionResult.LossOfIdentity)
			{
				product = default(TimeSpan);
				return result;
			}
			else if (result == ConversionResult.Lossless)
			{
				// Long multiplication is unchecked, so a large factor can wrap the tick count.
				long value64 = scalar * value.Ticks;
				product = new TimeSpan(value64);
			}
			else
			{
				// factor * ticks / TicksPerSecond gives seconds, which is the unit the
				// double-to-TimeSpan TryConvert expects.
				var x = factor * value.Ticks / TimeSpan.TicksPerSecond;
				result = TryConvert(x, out product);
			}
			return result;
		}
		#endregion

		#region IOpScalarMultiplication<DateTime> Members

		/// <inheritdoc/>
		public DateTime Multiply(DateTime value, double factor)
		{
			DateTime result;
			TryMultiply(value, factor, out result);
			return result;
		}

		/// <inheritdoc/>
		public ConversionResult TryMultiply(DateTime value, double factor, out DateTime product)
		{
			long scalar;
			ConversionResult result = default(Int64Descriptor).TryConvert(factor, out scalar);

			if (result == ConversionResult.LossOfIdentity)
			{
				product = default(DateTime);
				return result;
			}
			else if (result == ConversionResult.Lossless)
			{
				long value64 = scalar * value.Ticks;
				// The product is in ticks, so the long overload applies its range check and clamps
				// to MinValue or MaxValue.
				return TryConvert(value64, out product);
			}
			else
			{
				var x = factor * value.Ticks / TimeSpan.TicksPerSecond;
				return TryConvert(x, out product);
			}
		}
		#endregion

		#region IOpMultiplication<DateTime, TimeSpan> Members
		/// <inheritdoc/>
		public DateTime Multiply(DateTime value, TimeSpan factor)
		{
			ConversionResult result;
			double lValue;
			// The product is taken in seconds: both operands are converted to seconds, multiplied,
			// and the result converted back. The intermediate ConversionResults are discarded.
			result = TryConvert(value, out lValue);
			double rValue;
			result = TryConvert(factor, out rValue);
			DateTime newValue;
			result = TryConvert(lValue * rValue, out newValue);
			return DateTime.SpecifyKind(newValue, value.Kind);
		}
		#endregion

		#region IOpMultiplication<TimeSpan, TimeSpan> Members
		/// <inheritdoc/>
		public TimeSpan Multiply(TimeSpan value, TimeSpan factor)
		{
			ConversionResult result;
			double lValue;
			result = TryConvert(value, out lValue);
			double rValue;
			result = TryConvert(factor, out rValue);
			TimeSpan newValue;
			result = TryConvert(lValue * rValue, out newValue);
			return newValue;
		}
		#endregion

		#region IOpDivision<DateTime, TimeSpan> Members
		/// <inheritdoc/>
		public DateTime Divide(DateTime value, TimeSpan factor)
		{
			ConversionResult result;
			double lValue;
			result = TryConvert(value, out lValue);
			double rValue;
			result = TryConvert(factor, out rValue);
			DateTime newValue;
			// A zero divisor gives infinity or NaN, which TryConvert maps to MaxValue, MinValue or
			// the zero date.
			result = TryConvert(lValue / rValue, out newValue);
			return DateTime.SpecifyKind(newValue, value.Kind);
		}
		#endregion

		#region IOpDivision<TimeSpan, TimeSpan> Members
		/// <inheritdoc/>
		public TimeSpan Divide(TimeSpan value, TimeSpan factor)
		{
			ConversionResult result;
			double lValue;
			result = TryConvert(value, out lValue);
			double rValue;
			result = TryConvert(factor, out rValue);
			TimeSpan newValue;
			result = TryConvert(lValue / rValue, out newValue);
			return newValue;
		}
		#endregion

		#region Remainder Members
		/// <inheritdoc/>
		public TimeSpan Remainder(DateTime value, TimeSpan factor)
		{
			// A zero factor throws DivideByZeroException.
			return new TimeSpan(value.Ticks % factor.Ticks);
		}

		/// <inheritdoc/>
		public TimeSpan Remainder(TimeSpan value, TimeSpan factor)
		{
			return new TimeSpan(value.Ticks % factor.Ticks);
		}
		#endregion

		#region IOpRatio Members
		/// <inheritdoc/>
		public double Ratio(TimeSpan left, TimeSpan right)
		{
			// We use TotalSeconds, because we really just care about the ratio
			// between the two, so unit doesn't matter.
			return CommonDescriptorOperations.Ratio(left.TotalSeconds, right.TotalSeconds);
		}
		#endregion

		#region DateTime Conversion

		#region double/DateTime Conversion
		/// <summary>
		/// The value is rounded to the nearest tick. For example, 1.5 gives 15,000,000 ticks.
		/// </summary>
		static TimeSpan ConvertDoubleToTimeSpan(double value)
		{
			// Use the existing double to int64 conversion to avoid repeating logic and error codes.
			var ticks = Math.Round(value * TimeSpan.TicksPerSecond);
			long convertedTicks;

			// The result code is ignored, so an out-of-range input gives whatever clamped value
			// the Int64 conversion produces.
			var result = default(Int64Descriptor).TryConvert(ticks, out convertedTicks);

			return new TimeSpan(convertedTicks);
		}

		static DateTime ConvertDoubleToDateTime(double value)
		{
			TimeSpan timeSpanResult = ConvertDoubleToTimeSpan(value);
			// The DateTime addition throws ArgumentOutOfRangeException when the total goes past
			// DateTime.MaxValue; the callers catch this.
			return default(DateTime) + timeSpanResult;
		}
		#endregion
		#endregion

		#region IOpConversion<DateTime, DateTime> Members
		/// <inheritdoc/>
		public DateTime Convert(DateTime value)
		{
			return value;
		}

	/// <inheritdoc/>
		public ConversionResult TryConvert(DateTime value, out DateTime result)
		{
			result = Convert(value);
			return ConversionResult.Lossless;
		}
		#endregion

		#region IOpConversion<TimeSpan, TimeSpan> Members
		/// <inheritdoc/>
		public TimeSpan Convert(TimeSpan value)
		{
			return value;
		}

		/// <inheritdoc/>
		public ConversionResult TryConvert(TimeSpan value, out TimeSpan result)
		{
			result = Convert(value);
			return ConversionResult.Lossless;
		}
		#endregion

		#region IOpConversion<DateTime, String> Members
		/// <inheritdoc/>
		public ConversionResult TryConvert(DateTime value, out string result)
		{
			result = ToString(value, null, null);
			return ConversionResult.Lossless;
		}
		#endregion

		#region IOpConversion<TimeSpan, String> Members
		/// <inheritdoc/>
		public ConversionResult TryConvert(TimeSpan value, out string result)
		{
			result = ToString(value, null, null);
			return ConversionResult.Lossless;
		}
		#endregion

		#region IOpConversion<String, DateTime> Members

		/// <inheritdoc/>
		public ConversionResult TryConvert(string value, out DateTime result)
		{
			var success = DateTime.TryParse(value, out result);
			if (!success)
			{
				return ConversionResult.LossOfIdentity;
			}

			return ConversionResult.Lossless;
		}
		#endregion

		#region IOpConversion<String, TimeSpan> Members

		/// <inheritdoc/>
		public ConversionResult TryConvert(string value, out TimeSpan result)
		{
			var success = TimeSpan.TryParse(value, out result);
			if (!success)
			{
				return ConversionResult.LossOfIdentity;
			}

			return ConversionResult.Lossless;
		}
		#endregion

		#region DateTime/TimeSpan conversion
		/// <inheritdoc/>
		public ConversionResult TryConvert(DateTime value, out TimeSpan result)
		{
			result = new TimeSpan(value.Ticks);
			return ConversionResult.Lossless;
		}

		/// <inheritdoc/>
		public ConversionResult TryConvert(TimeSpan value, out DateTime result)
		{
			if (value.Ticks < MinDateValue)
			{
				result = DateTime.MinValue;
				return ConversionResult.LossOfRange;
			}
			else if (value.Ticks > MaxDateValue)
			{
				result = DateTime.MaxValue;
				return ConversionResult.LossOfRange;
			}
			result = new DateTime(value.Ticks, DateTimeKind.Unspecified);
			return ConversionResult.Lossless;
		}
		#endregion

		#region double/DateTime conversion
		/// <inheritdoc/>
		public ConversionResult TryConvert(double value, out DateTime result)
		{
			// NOTE: Special double values (NaN, Positive/NegativeInfinity) also round trip
			// through DateTime imperfectly - so we need to deal with special values independently

			if (value.IsSpecialValue())
			{
				// Return the minimum or maximum values with a loss of identity
				result = double.IsPositiveInfinity(value) ? DateTime.MaxValue : double.IsNegativeInfinity(value) ? DateTime.MinValue : default(DateTime);
				return ConversionResult.LossOfIdentity;
			}
			// Negative seconds lie before the zero date and clamp to MinValue.
			if (value < MinDateValue)
			{
				// Return the minimum value and a loss of range.
				// There isn't a corresponding check for the maximum value because ulong max is only about 52,000 seconds more
				// than DateTime max. Only a double can represent both because a float loses too much precision and an int
				// or other integer type is too small.
				result = DateTime.MinValue;
				return ConversionResult.LossOfRange;
			}

			ConversionResult lossResult;
			try
			{
				result = ConvertDoubleToDateTime(value);
				// Starts as LossOfPrecision and becomes Lossless below only if the result converts
				// back to exactly the same double.
				lossResult = ConversionResult.LossOfPrecision;
			}
			catch (ArgumentOutOfRangeException)
			{
				result = DateTime.MaxValue;
				lossResult = ConversionResult.LossOfRange;
			}

			// We only know that results are lossy - we don't know WHAT they have been lossy enough to make
			// them equal, so always return LossOfPrecision.
			// If the conversion isn't equKal, then it will be the lossy state the was set when the error was hit.
			return (ConvertDateTimeToDouble(result).Equals(value) ? ConversionResult.Lossless : lossResult);
		}

		/// <inheritdoc/>
		public ConversionResult TryConvert(DateTime value, out double result)
		{
			// The double result is always set; the return value only reports whether it converts
			// back to the same DateTime.
			result = ConvertDateTimeToDouble(value);
			// 1e7 tick error of magnitude is small enough to be ignored - however, if the value goes beyond the max supported time on the conversion above
			// it will cause an ArgumentOutOfRangeException and we will return loss of range
			try
			{
				var convertedValue = ConvertDoubleToDateTime(result);
				return (value == convertedValue) ? ConversionResult.Lossless : ConversionResult.LossOfPrecision;
			}
			catch (ArgumentOutOfRangeException)
			{
				return ConversionResult.LossOfPrecision;
			}
		}
		#endregion

		#region double/TimeSpan conversion
		/// <inheritdoc/>
		public ConversionResult TryConvert(double value, out TimeSpan result)
		{
			// NOTE: Special double values (NaN, Positive/NegativeInfinity) also round trip
			// through TimeSpan imperfectly - so we need to deal with special values independently

			if (value.IsSpecialValue())
			{
				// Return the minimum or maximum values with a loss of identity
				result = double.IsPositiveInfinity(value) ? TimeSpan.MaxValue : double.IsNegativeInfinity(value) ? TimeSpan.MinValue : default(TimeSpan);
				return ConversionResult.LossOfIdentity;
			}

			ConversionResult loss;
			try
			{
				result = ConvertDoubleToTimeSpan(value);
				loss = ConversionResult.LossOfPrecision;
			}
			catch (OverflowException)
			{
				// Clamps toward the sign of the input.
				result = value > 0 ? TimeSpan.MaxValue : TimeSpan.MinValue;
				loss = ConversionResult.LossOfRange;
			}

			// We only know that results are lossy - we don't know WHAT they have been lossy enough to make
			// them equal, so always return LossOfPrecision.
			// If they aren't equal, then it will be the lossy state the was set when the error was hit.
			return (result.TotalSeconds.Equals(value) ? ConversionResult.Lossless : loss);
		}

		/// <inheritdoc/>
		public ConversionResult TryConvert(TimeSpan value, out double result)
		{
			result = value.TotalSeconds;
			try
			{
				var convertedValue = ConvertDoubleToTimeSpan(result);
				// Compares the value after a full round trip through double, so large spans that
				// lose sub-tick detail report LossOfPrecision.
				return (convertedValue == value) ? ConversionResult.Lossless : ConversionResult.LossOfPrecision;
			}
			catch (OverflowException)
			{
				return ConversionResult.LossOfRange;
			}
		}
		#endregion

		#region int64/DateTime conversion
		/// <summary>
		/// Attempts conversion from a scalar to a DateTime; values outside the DateTime range lose range.
		/// </summary>
		/// <param name="value">The value to convert (ticks).</param>
		/// <param name="result">The converted value.</param>
		/// <returns>Conversion result.</returns>
		public static ConversionResult TryConvert(long value, out DateTime result)
		{
			if (value < MinDateValue)
			{
				result = DateTime.MinValue;
				return ConversionResult.LossOfRange;
			}
			else if (value > MaxDateValue)
			{
				result = DateTime.MaxValue;
				return ConversionResult.LossOfRange;
			}
			// Ticks within range become a DateTime of Unspecified kind.
			result = new DateTime(value, DateTimeKind.Unspecified);
			return ConversionResult.Lossless;
		}

		/// <summary>
		/// Attempts lossless conversion from a <see cref="DateTime"/> to a long; always lossless.
		/// </summary>
		/// <param name="value">The timestamp to convert.</param>
		/// <param name="result">The converted long.</param>
		/// <returns>Conversion result (conversion is lossless).</returns>
		public static ConversionResult TryConvert(DateTime value, out long result)
		{
			result = value.Ticks;
			return ConversionResult.Lossless;
		}
		#endregion
	}
}
