using System;

namespace NationalInstruments.Internal.SystemApi
{
	/// <summary>
	/// Converts between DateTime and the four-word native UTC timestamp: 64 bits of seconds and 64
	/// bits of binary fraction of a second.
	/// </summary>
	internal class SysTimestampHelper
	{
		/// <param name="t1">t1: Fraction, lower 32 bits.</param>
		/// <param name="t2">t2: Fraction, upper 32 bits.</param>
		/// <param name="t3">t3: Seconds, lower 32 bits.</param>
		/// <param name="t4">t4: Seconds, upper 32 bits.</param>
		public static DateTime ConvertTimestampUTC(uint t1, uint t2, uint t3, uint t4)
		{
			// An all-zero timestamp and DateTime.MinValue map to each other in both directions.
			if (t1 == 0 && t2 == 0 && t3 == 0 && t4 == 0)
				return DateTime.MinValue;

			// Calculate the number of seconds since 1/1/0001 to 1/1/1904 and the
			// number of seconds since 1/1/1904, then calculate the number of
			// ticks corresponding the sum of the number of seconds
			ulong secondsSince19040101 = (ulong)((ulong)t4 << 32 | t3) - offsetBetween0001And1904;
			// The fraction is in units of 2^-64 second. For example, t2 = 0x80000000 and t1 = 0
			// gives 0.5 s, which is 5,000,000 ticks.
			double fractionalSeconds = Math.Pow(2d, -64d) * ((ulong)t2 << 32 | t1);
			// ulong arithmetic wraps modulo 2^64, so the offset subtraction and the addition in
			// the other overload undo each other. A result outside DateTime's range throws here,
			// not as an overflow.
			long utcTicks = (long)(secondsSince19040101 * ticksConversionUnit) + (long)Math.Round(fractionalSeconds * 10000000);

			try
			{
				// Create the utc datetime object
				return new DateTime(utcTicks, DateTimeKind.Utc);
			}
			catch (ArgumentException e)
			{
				// An out-of-range tick count is reported as FormatException.
				throw new FormatException("Cannot convert to DateTime", e);
			}
		}

		public static uint[] ConvertTimestampUTC(DateTime dt)
		{
			if (dt == DateTime.MinValue)
				return new uint[4];

			// Local or unspecified times are normalised to UTC first.
			long utcTimeTickCount = dt.ToUniversalTime().Ticks;
			ulong secondsSince19040101 = (ulong)utcTimeTickCount / ticksConversionUnit;
			ulong secondsSince0001 = secondsSince19040101 + offsetBetween0001And1904;
			// The ticks left below a whole second, as a fraction between 0 and 1. For example,
			// 2,500,000 ticks gives 0.25.
			double fractionSeconds = (utcTimeTickCount - (long)(secondsSince19040101 * ticksConversionUnit)) / 10000000.0;

			// Set the timestamp.
			uint[] timestamp = new uint[4];

			// Scales the fraction to 2^-64 units. For example, 0.25 gives 0x4000000000000000, so
			// t2 = 0x40000000 and t1 = 0. Double precision limits the lowest bits.
			ulong t4 = (ulong)(Math.Pow(2d, 64d) * fractionSeconds);
			timestamp[3] = (uint)(secondsSince0001 >> 32);
			timestamp[2] = (uint)secondsSince0001;
			timestamp[1] = (uint)(t4 >> 32);
			timestamp[0] = (uint)t4;

			return timestamp;
		}

		const ulong ticksConversionUnit = 10000000;
		const ulong offsetBetween0001And1904 = 18446744013656799616;
	}
}
