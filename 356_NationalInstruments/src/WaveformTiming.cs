using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments
{
	/// <summary>
	/// Describes the time at which a waveform is sampled.  The timing can either be
	/// described by a start time or by an array of time stamps.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(WaveformTimingConverter))]
	public sealed class WaveformTiming : IWaveformTimingInternal, ISerializable, IEquatable<WaveformTiming>
	{
		/// <summary>
		/// These key strings are part of the stored form. Renaming one breaks reading data written
		/// with the old name.
		/// </summary>
		private const string HasTimeStampKey = "HasTimeStamp";
		private const string TimeStampKey = "TimeStamp";
		private const string TimeOffsetKey = "TimeOffset";
		private const string SampleIntervalKey = "SampleInterval";
		private const string TimeStampsKey = "TimeStamps";
		private const string SampleIntervalModeKey = "SampleIntervalMode";
		private const WaveformSampleIntervalMode DefaultSampleIntervalMode = WaveformSampleIntervalMode.None;
		private static DateTime[] _defaultTimeStamps;

		private static DateTime DefaultTimeStamp => DateTime.MinValue;

		private static TimeSpan DefaultTimeOffset => TimeSpan.Zero;

		private static TimeSpan DefaultSampleInterval => TimeSpan.Zero;

		/// <summary>
		/// One empty array, created on first use, is shared by every instance that has no time
		/// stamps. TimeStamps is private and is only ever copied out, so no instance writes into
		/// it.
		/// </summary>
		private static DateTime[] DefaultTimeStamps => _defaultTimeStamps ?? (_defaultTimeStamps = new DateTime[0]);

		/// <summary>
		/// Reads the values back in the order the private constructor takes them. Each key must
		/// match the one written in GetObjectData, or stored data will not load.
		/// </summary>
		private WaveformTiming(SerializationInfo info, StreamingContext context)
			: this(
				  info.GetBoolean(HasTimeStampKey),
				  info.GetSerializedValue<DateTime>(TimeStampKey),
				  info.GetSerializedValue<TimeSpan>(TimeOffsetKey),
				  info.GetSerializedValue<TimeSpan>(SampleIntervalKey),
				  info.GetSerializedValue<DateTime[]>(TimeStampsKey),
				  info.GetSerializedValue<WaveformSampleIntervalMode>(SampleIntervalModeKey))
		{
		}

		[SecurityCritical]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("info");
			}

			// The raw backing values are written rather than TimeStamp and SampleInterval, because
			// those getters throw when the timing has no start time or is not in Regular mode.
			info.AddValue(HasTimeStampKey, HasTimeStamp);
			info.AddValue(TimeStampKey, RawTimeStamp);
			info.AddValue(TimeOffsetKey, TimeOffset);
			info.AddValue(SampleIntervalKey, RawSampleInterval);
			info.AddValue(TimeStampsKey, TimeStamps);
			info.AddValue(SampleIntervalModeKey, SampleIntervalMode);
		}

		/// <summary>
		/// Creates an instance of <see cref="WaveformTiming"/> with the given start time. The time 
		/// between samples is unknown.
		/// </summary>
		/// <param name="timeStamp">The start time.</param>
		/// <returns>An instance of <see cref="WaveformTiming"/> with the given start time.</returns>
		public static WaveformTiming CreateWithNoInterval(DateTime timeStamp)
		{
			WaveformTiming waveformTiming = CreateWithNoInterval(
				hasTimeStamp: true,
				timeStamp: timeStamp,
				timeOffset: DefaultTimeOffset);

			return waveformTiming;
		}

		/// <summary>
		/// Creates an instance of <see cref="WaveformTiming"/> with the given time offset. The time of the
		/// first sample is unknown.
		/// </summary>
		/// <param name="timeOffset">The time between the hardware reference and the first sample.</param>
		/// <returns>An instance of <see cref="WaveformTiming" /> with the given time offset.</returns>
		public static WaveformTiming CreateWithNoInterval(TimeSpan timeOffset)
		{
			WaveformTiming waveformTiming = CreateWithNoInterval(
				hasTimeStamp: false,
				timeStamp: DefaultTimeStamp,
				timeOffset: timeOffset);

			return waveformTiming;
		}

		/// <summary>
		/// Creates an instance of <see cref="WaveformTiming"/> with the given start time and time offset. The
		/// time between samples is unknown.
		/// </summary>
		/// <param name="timeStamp">The start time.</param>
		/// <param name="timeOffset">The time between the hardware reference and the first sample.</param>
		/// <returns>An instance of <see cref="WaveformTiming" /> with the given start time and time offset.</returns>
		public static WaveformTiming CreateWithNoInterval(DateTime timeStamp, TimeSpan timeOffset)
		{
			// Rejects a pair whose sum, StartTime, would fall outside the DateTime range.
			if (!IsValidTimeOffset(timeStamp, timeOffset))
			{
				throw ExceptionBuilder.InvalidStartTime();
			}

			WaveformTiming waveformTiming = CreateWithNoInterval(
				hasTimeStamp: true,
				timeStamp: timeStamp,
				timeOffset: timeOffset);

			return waveformTiming;
		}

		/// <summary>
		/// Creates an instance of <see cref="WaveformTiming"/> with the given time interval between samples.
		/// The start time is unknown.
		/// </summary>
		/// <param name="sampleInterval">The sample interval.</param>
		/// <returns>An instance of <see cref="WaveformTiming"/> with the given time interval between samples.</returns>
		public static WaveformTiming CreateWithRegularInterval(TimeSpan sampleInterval)
		{
			WaveformTiming waveformTiming = CreateWithRegularInterval(
				hasTimeStamp: false,
				sampleInterval: sampleInterval,
				timeStamp: DefaultTimeStamp,
				timeOffset: DefaultTimeOffset);

			return waveformTiming;
		}

		/// <summary>
		/// Creates an instance of <see cref="WaveformTiming"/> with the given time offset and time interval
		/// between samples. The start time is unknown.
		/// </summary>
		/// <param name="sampleInterval">The sample interval.</param>
		/// <param name="timeOffset">The time between the hardware reference and the first sample.</param>
		/// <returns>An instance of <see cref="WaveformTiming" /> with the given time offset and time interval
		/// between samples.</returns>
		public static WaveformTiming CreateWithRegularInterval(
			TimeSpan sampleInterval,
			TimeSpan timeOffset)
		{
			WaveformTiming waveformTiming = CreateWithRegularInterval(
				hasTimeStamp: false,
				sampleInterval: sampleInterval,
				timeStamp: DefaultTimeStamp,
				timeOffset: timeOffset);

			return waveformTiming;
		}

		/// <summary>
		/// Creates an instance of <see cref="WaveformTiming"/> with the given start time and time interval
		/// between samples.
		/// </summary>
		/// <param name="sampleInterval">The sample interval.</param>
		/// <param name="timeStamp">The start time.</param>
		/// <returns>An instance of <see cref="WaveformTiming"/> with the given start time and time interval
		/// between samples.</returns>
		public static WaveformTiming CreateWithRegularInterval(
			TimeSpan sampleInterval,
			DateTime timeStamp)
		{
			WaveformTiming waveformTiming = CreateWithRegularInterval(
				hasTimeStamp: true,
				sampleInterval: sampleInterval,
				timeStamp: timeStamp,
				timeOffset: DefaultTimeOffset);

			return waveformTiming;
		}

		/// <summary>
		/// Creates an instance of <see cref="WaveformTiming"/> with the given start time, time offset, and 
		/// time interval between samples.
		/// </summary>
		/// <param name="sampleInterval">The sample interval.</param>
		/// <param name="timeStamp">The start time.</param>
		/// <param name="timeOffset">The time between when hardware is started and the first sample is
		/// acquired.</param>
		/// <returns>An instance of <see cref="WaveformTiming" /> with the given start time, time offset, and
		/// time interval between samples.</returns>
		public static WaveformTiming CreateWithRegularInterval(
			TimeSpan sampleInterval,
			DateTime timeStamp,
			TimeSpan timeOffset)
		{
			// Same range rule as the no-interval overload, so StartTime can always be computed
			// later.
			if (!IsValidTimeOffset(timeStamp, timeOffset))
			{
				throw ExceptionBuilder.InvalidStartTime();
			}

			WaveformTiming waveformTiming = CreateWithRegularInterval(
				hasTimeStamp: true,
				sampleInterval: sampleInterval,
				timeStamp: timeStamp,
				timeOffset: timeOffset);

			return waveformTiming;
		}

		/// <summary>
		/// Creates an instance of <see cref="WaveformTiming"/> with the given collection of time stamps.
		/// </summary>
		/// <param name="timeStamps">A list of times when each corresponding sample is acquired.</param>
		/// <returns>An instance of <see cref="WaveformTiming"/> with the given collection of time stamps.</returns>
		public static WaveformTiming CreateWithIrregularInterval(DateTime[] timeStamps)
		{
			// An empty array is accepted and gives an Irregular timing with zero time stamps.
			if (timeStamps == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("timeStamps");
			}

			// The stamps must run one way only, either never decreasing or never increasing.
			if (!IsValidTimeStamps(timeStamps))
			{
				throw ExceptionBuilder.Unordered("timeStamps");
			}

			// The copy keeps later changes to the caller's array from reaching this instance.
			DateTime[] newTimeStamps = new DateTime[timeStamps.Length];
			Array.Copy(timeStamps, newTimeStamps, timeStamps.Length);
			WaveformTiming waveformTiming = CreateWithIrregularIntervalCore(
				timeStamps: newTimeStamps);

			return waveformTiming;
		}

		private static WaveformTiming CreateWithNoInterval(
			bool hasTimeStamp,
			DateTime timeStamp,
			TimeSpan timeOffset)
		{
			WaveformTiming waveformTiming = new WaveformTiming(
				hasTimeStamp: hasTimeStamp,
				timeStamp: timeStamp,
				timeOffset: timeOffset,
				sampleInterval: DefaultSampleInterval,
				timeStamps: DefaultTimeStamps,
				sampleIntervalMode: WaveformSampleIntervalMode.None);
			return waveformTiming;
		}

		private static WaveformTiming CreateWithRegularInterval(
			bool hasTimeStamp,
			TimeSpan sampleInterval,
			DateTime timeStamp,
			TimeSpan timeOffset)
		{
			WaveformTiming waveformTiming = new WaveformTiming(
				hasTimeStamp: hasTimeStamp,
				timeStamp: timeStamp,
				timeOffset: timeOffset,
				sampleInterval: sampleInterval,
				timeStamps: DefaultTimeStamps,
				sampleIntervalMode: WaveformSampleIntervalMode.Regular);
			return waveformTiming;
		}

		private static WaveformTiming CreateWithIrregularIntervalCore(
			DateTime[] timeStamps)
		{
			WaveformTiming waveformTiming = new WaveformTiming(
				hasTimeStamp: false,
				timeStamp: DefaultTimeStamp,
				timeOffset: DefaultTimeOffset,
				sampleInterval: DefaultSampleInterval,
				timeStamps: timeStamps,
				sampleIntervalMode: WaveformSampleIntervalMode.Irregular);
			return waveformTiming;
		}

		/// <summary>
		/// The rule for this is kept in WaveformUtility, not here.
		/// </summary>
		bool IWaveformTimingInternal.HasTimeStamps() => WaveformUtility.HasTimeStamps(this);

		/// <summary>
		/// A Regular timing with a zero interval counts as having no sample interval.
		/// </summary>
		bool IWaveformTimingInternal.HasSampleInterval()
			=> SampleIntervalMode == WaveformSampleIntervalMode.Regular && SampleInterval != TimeSpan.Zero;

		private static bool IsValidTimeOffset(DateTime timeStamp, TimeSpan timeOffset)
		{
			// Example: for timeStamp = DateTime.MaxValue minus 1 day, maxOffset is 1 day, so an
			// offset of 2 days is rejected.
			TimeSpan minOffset = DateTime.MinValue - timeStamp;
			TimeSpan maxOffset = DateTime.MaxValue - timeStamp;
			return timeOffset >= minOffset && timeOffset <= maxOffset;
		}

		private static bool IsValidTimeStamps(DateTime[] timeStamps)
		{
			// order stays 0 until the first pair of neighbours that differ, and that pair fixes
			// the direction. Equal neighbours are skipped, so {1,2,2,3} and {3,2,2,1} pass and
			// {1,3,2} fails. Arrays of zero or one stamp always pass.
			int order = 0;

			for (int i = 1; i < timeStamps.Length; i++)
			{
				int sign = Compare(timeStamps[i - 1], timeStamps[i]) ?? 0;
				if (sign != 0)
				{
					if (order == 0)
					{
						order = sign;
					}
					else if (sign != order)
					{
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Returns null for equal values, so callers can use ?? to fall back to another direction.
		/// -1 means a is earlier than b, so an increasing run gives -1.
		/// </summary>
		private static int? Compare(DateTime a, DateTime b)
		{
			int comparison = a.CompareTo(b);
			int? result = comparison != 0
				? (int?)Math.Sign(comparison)
				: new int?();
			return result;
		}

		internal int IrregularTimeStampCount => TimeStamps.Length;

		/// <summary>
		/// This is true only when every field holds its default, as in Empty.
		/// </summary>
		internal bool IsEmpty()
		{
			bool isEmpty = !HasTimeStamp
				&& RawTimeStamp == DefaultTimeStamp
				&& TimeOffset == DefaultTimeOffset
				&& RawSampleInterval == DefaultSampleInterval
				&& TimeStamps.Length == 0
				&& SampleIntervalMode == WaveformSampleIntervalMode.None;

			return isEmpty;
		}

		private bool ArrayEquals(WaveformTiming other)
		{
			bool equals = TimeStamps.Length == other.TimeStamps.Length;
			// The loop stops at the first pair that differs.
			for (int i = 0; equals && i < TimeStamps.Length; equals &= TimeStamps[i].Equals(other.TimeStamps[i]), i++)
			{
			}

			return equals;
		}

		/// <summary>
		/// Irregular mode indexes the stored array directly. In None mode that array is empty, so
		/// any index throws. Regular mode needs a start time, because StartTime reads TimeStamp.
		/// </summary>
		internal DateTime GetTimeStamp(int sampleIndex)
		{
			DateTime timeStamp;
			if (SampleIntervalMode == WaveformSampleIntervalMode.Regular)
			{
				timeStamp = CalculateTimeStamp(sampleIndex, StartTime, SampleInterval);
			}
			else
			{
				timeStamp = TimeStamps[sampleIndex];
			}

			return timeStamp;
		}

		/// <summary>
		/// Returns the time at which the first sample is acquired.
		/// </summary>
		public DateTime TimeStamp
		{
			get
			{
				// DateTime.MinValue is stored when there is no start time, so this throws rather
				// than returning a value that means nothing.
				if (!HasTimeStamp)
				{
					throw ExceptionBuilder.NoTimeStamp();
				}

				return RawTimeStamp;
			}
		}

		/// <summary>
		/// Returns the time between each sample. This is only valid when the
		/// <see cref="SampleIntervalMode"/> property is equal to
		/// <see cref="WaveformSampleIntervalMode.Regular"/>.
		/// </summary>
		/// <exception cref="InvalidOperationException">
		/// The <see cref="SampleIntervalMode"/> property is not 
		/// <see cref="WaveformSampleIntervalMode.Regular"/>.</exception>
		public TimeSpan SampleInterval
		{
			get
			{
				// A stored interval is never returned outside Regular mode, even when the stored
				// value is zero.
				if (SampleIntervalMode != WaveformSampleIntervalMode.Regular)
				{
					throw ExceptionBuilder.NoSampleInterval();
				}

				return RawSampleInterval;
			}
		}

		/// <summary>
		/// Returns the time stamp of the first sample.
		/// </summary>
		public DateTime StartTime => TimeStamp + TimeOffset;

		/// <summary>
		/// Only the end points are compared, because each side already runs one way. The direction
		/// of each side, and of the gap between the sides, must agree. A side whose stamps are all
		/// equal takes the direction of the gap. If everything is equal, the direction defaults to
		/// 1. Example: {1,2} followed by {3,4} gives -1 three times and passes, while {1,2}
		/// followed by {0,5} throws.
		/// </summary>
		internal void VerifyAppendedTiming(WaveformTiming timing)
		{
			// A side with no stamps sets no direction, so the check is skipped.
			if (TimeStamps.Length == 0 || timing.TimeStamps.Length == 0)
			{
				return;
			}

			DateTime left = TimeStamps[0];
			DateTime leftLast = TimeStamps[TimeStamps.Length - 1];
			DateTime right = timing.TimeStamps[0];
			DateTime rightLast = timing.TimeStamps[timing.TimeStamps.Length - 1];
			int? order = Compare(left, leftLast);
			int? rightOrder = Compare(right, rightLast);
			int sign = Compare(leftLast, right) ?? order ?? rightOrder ?? 1;
			int leftSign = order ?? sign;
			int rightSign = rightOrder ?? sign;
			if (leftSign != rightSign || leftSign != sign)
			{
				throw ExceptionBuilder.Unordered("time stamps");
			}
		}

		internal WaveformTiming AppendTiming(WaveformTiming timing)
		{
			VerifyAppendedTiming(timing);
			// When this side has no stamps, the argument is returned unchanged, whatever its mode.
			if (TimeStamps.Length == 0)
			{
				return timing;
			}

			if (timing.TimeStamps.Length == 0)
			{
				return this;
			}

			// The combined array is new, so neither source instance shares it.
			DateTime[] timeStamps = new DateTime[TimeStamps.Length + timing.TimeStamps.Length];
			Array.Copy(TimeStamps, timeStamps, TimeStamps.Length);
			Array.Copy(timing.TimeStamps, 0, timeStamps, TimeStamps.Length, timing.TimeStamps.Length);
			return CreateWithIrregularIntervalCore(timeStamps);
		}

		/// <summary>
		/// Checks that the last requested stamp, StartTime + interval × (firstSampleIndex +
		/// numberOfSamples − 1), still fits within DateTime ticks. A checked overflow while
		/// computing it also counts as out of range.
		/// </summary>
		private bool HasRegularTimestamps(int firstSampleIndex, int numberOfSamples)
		{
			bool result;
			try
			{
				var startIndexTicks = checked(StartTime.Ticks + (SampleInterval.Ticks * firstSampleIndex));

				// long keeps the multiplication below in 64 bits rather than int.
				long length = numberOfSamples - 1;
				var timestampSpan = checked(startIndexTicks + (SampleInterval.Ticks * length));

				result = timestampSpan <= DateTime.MaxValue.Ticks;
			}
			catch
			{
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Only the first stamp is computed by multiplication. The rest are built by adding the
		/// interval repeatedly, which relies on HasRegularTimestamps having checked the range
		/// first.
		/// </summary>
		private DateTime[] CalculateTimestamps(int firstSampleIndex, int numberOfSamples)
		{
			var timeStamps = new DateTime[numberOfSamples];
			var startTime = StartTime;
			var sampleInterval = SampleInterval;
			var timeStamp = CalculateTimeStamp(firstSampleIndex, startTime, sampleInterval);
			for (int i = 0; i < numberOfSamples; i++)
			{
				if (i != 0)
				{
					timeStamp = timeStamp + sampleInterval;
				}

				timeStamps[i] = timeStamp;
			}

			return timeStamps;
		}

		private static DateTime CalculateTimeStamp(
			int sampleIndex,
			DateTime startTime,
			TimeSpan sampleInterval)
		{
			// This is a long times an int, in ticks. Example: an interval of 10 ticks and index 5
			// give an offset of 50 ticks.
			var offset = sampleInterval.Ticks * sampleIndex;

			// DateTime arithmetic is no faster or more accurate than simply calculating the time
			// stamp from ticks. It just covers up the complexity of negative sample indexes.
			var timeStamp = new DateTime(startTime.Ticks + offset);
			return timeStamp;
		}

		/// <summary>
		/// Returns the time stamps for a requested number of samples.
		/// </summary>
		/// <param name="count">The requested number of samples.</param>
		/// <returns>An array of time stamps.</returns>
		public DateTime[] GetTimeStamps(int count)
		{
			DateTime[] timeStamps = new DateTime[0];

			// need either regular with timestamp, or irregular
			bool validTimes 
				= ((SampleIntervalMode == WaveformSampleIntervalMode.Regular) && HasTimeStamp)
				||  (SampleIntervalMode == WaveformSampleIntervalMode.Irregular);

			if (!validTimes)
			{
				throw ExceptionBuilder.CannotGenerateTimeStamps();
			}

			if (count < 0)
			{
				throw ExceptionBuilder.ArgumentLessThanZero("count");
			}

			if (SampleIntervalMode == WaveformSampleIntervalMode.Regular)
			{
				if (HasTimeStamp)
				{
					// The range check runs before any array is filled, so an overflow throws
					// without producing partial output.
					if (!HasRegularTimestamps(0, count))
					{
						throw ExceptionBuilder.SampleTimeStampOverflow();
					}

					timeStamps = CalculateTimestamps(0, count);
				}
			}
			else if (SampleIntervalMode == WaveformSampleIntervalMode.Irregular)
			{
				// In Irregular mode, count is capped by the number of stored stamps.
				if (count > TimeStamps.Length)
				{
					throw ExceptionBuilder.ArgumentGreaterThanLength("count");
				}

				timeStamps = new DateTime[count];
				Array.Copy(TimeStamps, 0, timeStamps, 0, timeStamps.Length);
			}

			return timeStamps;
		}

		/// <summary>
		/// Returns the time stamps for a requested number of samples beginning at a given start
		/// index.
		/// </summary>
		/// <param name="sampleIndex">The index of the first sample.</param>
		/// <param name="count">The number of samples in each channel.</param>
		/// <returns>An array of time stamps.</returns>
		public DateTime[] GetTimeStamps(int sampleIndex, int count)
		{
			DateTime[] timeStamps = new DateTime[0];

			// need either regular with timestamp, or irregular
			var validTimes
				= ((SampleIntervalMode == WaveformSampleIntervalMode.Regular) && HasTimeStamp)
				|| (SampleIntervalMode == WaveformSampleIntervalMode.Irregular);

			if (!validTimes)
			{
				throw ExceptionBuilder.CannotGenerateTimeStamps();
			}

			if (count < 0)
			{
				throw ExceptionBuilder.ArgumentLessThanZero("count");
			}

			if (sampleIndex < 0)
			{
				throw ExceptionBuilder.ArgumentLessThanZero("sampleIndex");
			}

			if (SampleIntervalMode == WaveformSampleIntervalMode.Regular)
			{
				if (HasTimeStamp)
				{
					if (!HasRegularTimestamps(sampleIndex, count))
					{
						throw ExceptionBuilder.SampleTimeStampOverflow();
					}

					timeStamps = CalculateTimestamps(sampleIndex, count);
				}
			}
			else if (SampleIntervalMode == WaveformSampleIntervalMode.Irregular)
			{
				// The requested range must lie inside the stored stamps.
				if (sampleIndex + count > TimeStamps.Length)
				{
					throw ExceptionBuilder.ArrayCapacityOverflow("sampleIndex", "count", "time stamps");
				}

				timeStamps = new DateTime[count];
				Array.Copy(TimeStamps, sampleIndex, timeStamps, 0, timeStamps.Length);
			}

			return timeStamps;
		}

		/// <summary>
		/// Fills the supplied received array with the given number of timestamps starting at the
		/// specified index in the array.
		/// </summary>
		/// <param name="sampleIndex">The index of the first sample.</param>
		/// <param name="count">The number of time stamps to copy.</param>
		/// <param name="buffer">The array that receives the time stamps.</param>
		/// <param name="arrayIndex">The index in <paramref name="buffer"/> at which copying begins.</param>
		public void GetTimeStamps(int sampleIndex, int count, DateTime[] buffer, int arrayIndex)
		{
			if (buffer == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("buffer");
			}

			// need either regular with timestamp, or irregular
			bool validTimes
				= ((SampleIntervalMode == WaveformSampleIntervalMode.Regular) && HasTimeStamp)
				|| (SampleIntervalMode == WaveformSampleIntervalMode.Irregular);

			if (!validTimes)
			{
				throw ExceptionBuilder.CannotGenerateTimeStamps();
			}

			if (count < 0)
			{
				throw ExceptionBuilder.ArgumentLessThanZero("count");
			}

			if (sampleIndex < 0)
			{
				throw ExceptionBuilder.ArgumentLessThanZero("sampleIndex");
			}

			if (SampleIntervalMode == WaveformSampleIntervalMode.Regular)
			{
				if (HasTimeStamp)
				{
					if (!HasRegularTimestamps(sampleIndex, count))
					{
						throw ExceptionBuilder.SampleTimeStampOverflow();
					}

					var timeStamps = CalculateTimestamps(sampleIndex, count);

					// Both buffer checks come before Array.Copy, so a failure leaves buffer
					// untouched.
					if (arrayIndex < 0)
					{
						throw ExceptionBuilder.ArgumentLessThanZero("arrayIndex");
					}

					if (arrayIndex + count > buffer.Length)
					{
						throw ExceptionBuilder.BufferOverflow(
							"arrayIndex",
							"count",
							"buffer");
					}

					Array.Copy(timeStamps, 0, buffer, arrayIndex, count);
				}
			}
			else if (SampleIntervalMode == WaveformSampleIntervalMode.Irregular)
			{
				if (sampleIndex + count > TimeStamps.Length)
				{
					throw ExceptionBuilder.ArrayCapacityOverflow(
						"sampleIndex",
						"count",
						"time stamps");
				}

				if (arrayIndex < 0)
				{
					throw ExceptionBuilder.ArgumentLessThanZero("arrayIndex");
				}

				if (arrayIndex + count > buffer.Length)
				{
					throw ExceptionBuilder.BufferOverflow(
						"arrayIndex",
						"count",
						"buffer");
				}

				Array.Copy(TimeStamps, sampleIndex, buffer, arrayIndex, count);
			}
		}

		/// <summary>
		/// Creates a <see cref="Buffer{T}">Buffer</see>.
		/// </summary>
		/// <param name="count">The number of timestamps to include in the buffer.</param>
		/// <returns>A <see cref="Buffer{T}">Buffer</see> representing the timestamps.</returns>
		public Buffer<DateTime> GetBuffer(int count)
		{
			if (count < 0)
			{
				throw ExceptionBuilder.ArgumentLessThanZero("count");
			}

			Buffer<DateTime> buffer;
			// The interval buffer is given StartTime and SampleInterval; no range check is made
			// here.
			if (SampleIntervalMode == WaveformSampleIntervalMode.Regular && HasTimeStamp)
			{
				buffer = SequenceBufferPool.CreateIntervalBuffer(
					count,
					Unit.None,
					StartTime,
					SampleInterval);
			}
			else if (SampleIntervalMode == WaveformSampleIntervalMode.Irregular)
			{
				if (count > TimeStamps.Length)
				{
					throw ExceptionBuilder.ArgumentGreaterThanLength("count");
				}

				using (var sourceBuffer = ArrayBufferPool.GetBuffer(TimeStamps, Unit.None))
				{
					// Only the first count stamps are exposed.
					buffer = sourceBuffer.Slice(0, count);
					if (count > 0)
					{
						// The direction comes from the first and last stored stamps, not the
						// sliced ones, and IsValidTimeStamps guarantees one direction throughout.
						// If all stamps are equal, no trait is added. Compare(last, first) > 0
						// means the stamps increase.
						var first = TimeStamps[0];
						var last = TimeStamps[TimeStamps.Length - 1];
						int? order = Compare(last, first);
						if ((order ?? 0) > 0)
						{
							buffer.Traits.Add(MonotonicityTrait.StreamIncreasing);
						}
						else if ((order ?? 0) < 0)
						{
							buffer.Traits.Add(MonotonicityTrait.StreamDecreasing);
						}
					}
				}
			}
			else
			{
				throw ExceptionBuilder.CannotGenerateTimeStamps();
			}

			return buffer;
		}

		/// <summary>
		/// An empty <see cref="WaveformTiming"/> instance.
		/// </summary>
		public static readonly WaveformTiming Empty = CreateWithNoInterval(
			hasTimeStamp: false,
			timeStamp: DefaultTimeStamp,
			timeOffset: DefaultTimeOffset);

		/// <summary>
		/// The array is stored without copying. Each factory passes either a fresh array or the
		/// shared empty one.
		/// </summary>
		private WaveformTiming(
			bool hasTimeStamp,
			DateTime timeStamp,
			TimeSpan timeOffset,
			TimeSpan sampleInterval,
			DateTime[] timeStamps,
			WaveformSampleIntervalMode sampleIntervalMode)
		{
			this.HasTimeStamp = hasTimeStamp;
			this.RawTimeStamp = timeStamp;
			this.TimeOffset = timeOffset;
			this.RawSampleInterval = sampleInterval;
			this.TimeStamps = timeStamps;
			this.SampleIntervalMode = sampleIntervalMode;
		}

		/// <summary>
		/// Gets a value indicating whether a time stamp is associated with this timing information.
		/// </summary>
		public bool HasTimeStamp { get; }

		private DateTime RawTimeStamp { get; }

		/// <summary>
		/// Returns the time between when hardware is started and the first sample is acquired.
		/// </summary>
		public TimeSpan TimeOffset { get; }

		private TimeSpan RawSampleInterval { get; }

		private DateTime[] TimeStamps { get; }

		/// <summary>
		/// Gets the mode of the sample interval.
		/// </summary>
		public WaveformSampleIntervalMode SampleIntervalMode { get; }

		/// <summary>
		/// Determines whether two available <see cref="WaveformTiming" /> objects hold equivalent data.
		/// </summary>
		/// <returns>
		/// If <see langword="true" />, the <see cref="WaveformTiming" /> objects are equivalent.
		/// </returns>
		public bool Equals(WaveformTiming other)
		{
			// The time stamp arrays are compared element by element, not by reference.
			return other != null &&
				this.HasTimeStamp == other.HasTimeStamp &&
				EqualityComparer<DateTime>.Default.Equals(this.RawTimeStamp, other.RawTimeStamp) &&
				EqualityComparer<TimeSpan>.Default.Equals(this.TimeOffset, other.TimeOffset) &&
				EqualityComparer<TimeSpan>.Default.Equals(this.RawSampleInterval, other.RawSampleInterval) &&
				EqualityComparer<WaveformSampleIntervalMode>.Default.Equals(this.SampleIntervalMode, other.SampleIntervalMode) &&
				ArrayEquals(other);
		}

		/// <summary>
		/// Determines whether two objects held equivalent data.
		/// </summary>
		public sealed override bool Equals(object obj)
		{
			return Equals(obj as WaveformTiming);
		}

		/// <summary>
		/// Retrieves the hash code of a <see cref="WaveformTiming"/>.
		/// </summary>
		/// <returns>The hash code.</returns>
		/// <remarks>Vital for sufficient performance in data structures using hashing.</remarks>
		public override int GetHashCode()
		{
			// Each step computes h × 33 XOR the next field's hash. Time stamps are left out, which
			// keeps the result equal for any two timings that Equals treats as equal.
			var retval = EqualityComparer<DateTime>.Default.GetHashCode(this.RawTimeStamp);
			retval = ((retval << 5) + retval) ^ EqualityComparer<TimeSpan>.Default.GetHashCode(this.TimeOffset);
			retval = ((retval << 5) + retval) ^ EqualityComparer<TimeSpan>.Default.GetHashCode(this.RawSampleInterval);
			retval = ((retval << 5) + retval) ^ EqualityComparer<WaveformSampleIntervalMode>.Default.GetHashCode(this.SampleIntervalMode);
			return retval;
		}

		/// <summary>
		/// Returns a string representation of the <see cref="WaveformTiming"/>.
		/// </summary>
		/// <returns>A <see cref="string"/> with format and content that are undefined and subject to change.</returns>
		public override string ToString()
		{
			// SampleInterval is read only in Regular mode, because in any other mode its getter
			// throws.
			var retval = SampleIntervalMode == WaveformSampleIntervalMode.Regular
				? string.Format(CultureInfo.InvariantCulture, "{0}: SampleIntervalMode={1}, SampleInterval={2}", GetType().Name, SampleIntervalMode, SampleInterval)
				: string.Format(CultureInfo.InvariantCulture, "{0}: SampleIntervalMode={1}", GetType().Name, SampleIntervalMode);

			return retval;
		}

		/// <summary>
		/// Internal buffer pool used for to generate timestamps using interval methods.
		/// </summary>
		private static readonly ArrayBufferPool ArrayBufferPool = new ArrayBufferPool();
	}
}
