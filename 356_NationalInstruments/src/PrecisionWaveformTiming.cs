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
    /// Describes the range and pattern of sample times in a waveform with the added benefit of submicrosecond precision.
    /// </summary>
    /// <remarks>
    /// <para>
    /// <typeparamref name="PrecisionWaveformTiming"/> objects can have one of three sample interval modes:
    /// <see cref="WaveformSampleIntervalMode.None"/>, <see cref="WaveformSampleIntervalMode.Regular"/>, or
    /// <see cref="WaveformSampleIntervalMode.Irregular"/>. With these modes, the following methods can
    /// be used to create <typeparamref name="PrecisionWaveformTiming"/> objects:
    /// </para>
    /// <list type="bullet">
    ///     <item>
    ///         <description>
    ///         <see cref="PrecisionWaveformTiming.CreateWithNoInterval(PrecisionDateTime)"/>
    ///         </description>
    ///     </item>
    ///     <item>
    ///         <description>
    ///         <see cref="PrecisionWaveformTiming.CreateWithNoInterval(PrecisionTimeSpan)" />
    ///         </description>
    ///     </item>
    ///     <item>
    ///         <description>
    ///         <see cref="PrecisionWaveformTiming.CreateWithNoInterval(PrecisionDateTime, PrecisionTimeSpan)"/>
    ///         </description>
    ///     </item>
    ///     <item>
    ///         <description>
    ///         <see cref="PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan)"/>
    ///         </description>
    ///     </item>
    ///     <item>
    ///         <description>
    ///         <see cref="PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan, PrecisionTimeSpan)"/>
    ///         </description>
    ///     </item>
    ///     <item>
    ///         <description>
    ///         <see cref="PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan, PrecisionDateTime)"/>
    ///         </description>
    ///     </item>
    ///     <item>
    ///         <description>
    ///         <see cref="PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan, PrecisionDateTime, PrecisionTimeSpan)"/>
    ///         </description>
    ///     </item>
    ///     <item>
    ///         <description>
    ///         <see cref="PrecisionWaveformTiming.CreateWithIrregularInterval(PrecisionDateTime[])"/>
    ///         </description>
    ///     </item>
    /// </list>
    /// </remarks>
    [Serializable]
    [TypeConverter(typeof(PrecisionWaveformTimingConverter))]
    public sealed partial class PrecisionWaveformTiming : IWaveformTimingInternal, ISerializable, IEquatable<PrecisionWaveformTiming>
    {
        #region Static Fields

        /// <summary>
        /// Gets an empty <see cref="PrecisionWaveformTiming"/> object, which is similar to <see cref="WaveformTiming.Empty"/>.
        /// </summary>
        public static readonly PrecisionWaveformTiming Empty = CreateWithNoIntervalComponents(false, DefaultTimeStamp, DefaultTimeOffset);

        /// <summary>
        /// A single pool is shared by all instances and used by GetBuffer in Irregular mode.
        /// </summary>
        private static readonly ArrayBufferPool ArrayBufferPool = new ArrayBufferPool();

        #endregion Static Fields

        #region Static Properties

        private static PrecisionDateTime DefaultTimeStamp => PrecisionDateTime.MinValue;

        private static PrecisionTimeSpan DefaultTimeOffset => PrecisionTimeSpan.Zero;

        private static PrecisionTimeSpan DefaultSampleInterval => PrecisionTimeSpan.Zero;

        /// <summary>
        /// A single empty array is created lazily and shared by every None and Regular instance.
        /// Nothing in this class writes to it.
        /// </summary>
        private static PrecisionDateTime[] DefaultTimeStamps => _defaultTimeStamps ?? (_defaultTimeStamps = new PrecisionDateTime[0]);

        #endregion Static Properties

        #region Serialization

        private const string HasTimeStampKey = "HasTimeStamp";
        private const string TimeStampKey = "TimeStamp";
        private const string TimeOffsetKey = "TimeOffset";
        private const string SampleIntervalKey = "SampleInterval";

        private const string TimeStampsKey = "TimeStamps";
        private const string SampleIntervalModeKey = "SampleIntervalMode";
        private const WaveformSampleIntervalMode DefaultSampleIntervalMode = WaveformSampleIntervalMode.None;

        // This private constructor is designed for deserialization.
        // It is defined in sync with the "GetObjectData" method.
        private PrecisionWaveformTiming(SerializationInfo info, StreamingContext context)
            : this(
            info.GetBoolean(HasTimeStampKey),
            info.GetSerializedValue<PrecisionDateTime>(TimeStampKey),
            info.GetSerializedValue<PrecisionTimeSpan>(TimeOffsetKey),
            info.GetSerializedValue<PrecisionTimeSpan>(SampleIntervalKey),
            info.GetSerializedValue<PrecisionDateTime[]>(TimeStampsKey),
            info.GetSerializedValue<WaveformSampleIntervalMode>(SampleIntervalModeKey))
        {
        }

        // This method is designed to serialize all property fields defined.
        [SecurityCritical]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Checked before any values are added, so a null info is reported as an
            // ArgumentNullException.
            if (info == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("info");
            }

            // The key names form the stored format and must match those read by the
            // deserialization constructor. Raw fields are written so that an instance without a
            // time stamp serializes without the public getters throwing.
            info.AddValue(HasTimeStampKey, HasTimeStamp);
            info.AddValue(TimeStampKey, RawTimeStamp);
            info.AddValue(TimeOffsetKey, TimeOffset);
            info.AddValue(SampleIntervalKey, RawSampleInterval);
            // The stored array is written as is. In None and Regular modes it is the shared empty
            // array.
            info.AddValue(TimeStampsKey, TimeStamps);
            info.AddValue(SampleIntervalModeKey, SampleIntervalMode);
        }

        #endregion Serialization

        #region Static Methods

        /// <summary>
        /// None and Regular timings always carry an empty stamp array and a zero default, so that
        /// equality and emptiness checks see the same values whichever factory made them.
        /// </summary>
        private static PrecisionWaveformTiming CreateWithNoIntervalComponents(bool hasTimeStamp, PrecisionDateTime timeStamp, PrecisionTimeSpan timeOffset)
        {
            var timing = new PrecisionWaveformTiming(
                hasTimeStamp,
                timeStamp,
                timeOffset,
                DefaultSampleInterval,
                DefaultTimeStamps,
                WaveformSampleIntervalMode.None);

            return timing;
        }

        private static PrecisionWaveformTiming CreateWithRegularIntervalComponents(bool hasTimeStamp, PrecisionTimeSpan sampleInterval, PrecisionDateTime timeStamp, PrecisionTimeSpan timeOffset)
        {
            var timing = new PrecisionWaveformTiming(
                hasTimeStamp,
                timeStamp,
                timeOffset,
                sampleInterval,
                DefaultTimeStamps,
                WaveformSampleIntervalMode.Regular);

            return timing;
        }

        /// <summary>
        /// Irregular timings never have a time stamp or offset. All scalar fields stay at their
        /// defaults, and only the array varies. The array is stored without a copy.
        /// </summary>
        private static PrecisionWaveformTiming CreateWithIrregularIntervalComponents(PrecisionDateTime[] timeStamps)
        {
            var timing = new PrecisionWaveformTiming(
                false,
                DefaultTimeStamp,
                DefaultTimeOffset,
                DefaultSampleInterval,
                timeStamps,
                WaveformSampleIntervalMode.Irregular);

            return timing;
        }

        #endregion Static Methods

        #region Factory Methods

        /// <summary>
        /// Creates a <see cref="PrecisionWaveformTiming"/> with <see cref="WaveformSampleIntervalMode.None"/> that contains a start
        /// time of <paramref name="timeStamp"/> and a <see cref="PrecisionWaveformTiming.TimeOffset"/> of <see cref="PrecisionTimeSpan.Zero"/>.
        /// </summary>
        /// <param name="timeStamp">
        /// Value is set to <see cref="PrecisionWaveformTiming.TimeStamp"/>.
        /// </param>
        /// <returns><see cref="PrecisionWaveformTiming"/></returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="timeStamp"/> is <c>null</c> (<c>Nothing</c> in Visual Basic).
        /// </exception>
        public static PrecisionWaveformTiming CreateWithNoInterval(PrecisionDateTime timeStamp)
        {
            return CreateWithNoIntervalComponents(true, timeStamp, DefaultTimeOffset);
        }

        /// <summary>
        /// Creates a <see cref="PrecisionWaveformTiming"/> with <see cref="WaveformSampleIntervalMode.None"/> that contains a start
        /// time of <see cref="PrecisionDateTime.MinValue"/> and a <see cref="PrecisionWaveformTiming.TimeOffset"/> of <paramref name="timeOffset"/>.
        /// </summary>
        /// <param name="timeOffset">
        /// Value is set to <see cref="TimeOffset"/>.
        /// </param>
        /// <returns><see cref="PrecisionWaveformTiming"/></returns>
        public static PrecisionWaveformTiming CreateWithNoInterval(PrecisionTimeSpan timeOffset)
        {
            return CreateWithNoIntervalComponents(false, DefaultTimeStamp, timeOffset);
        }

        /// <summary>
        /// Creates a <see cref="PrecisionWaveformTiming"/> with <see cref="WaveformSampleIntervalMode.None"/>, which contains a
        /// start time of <paramref name="timeStamp"/> and a <see cref="PrecisionWaveformTiming.TimeOffset"/> of <paramref name="timeOffset"/>.
        /// </summary>
        /// <param name="timeStamp">
        /// Value is set to <see cref="PrecisionWaveformTiming.TimeStamp"/>.
        /// </param>
        /// <param name="timeOffset">
        /// Value is set to <see cref="TimeOffset"/>.
        /// </param>
        /// <returns><see cref="PrecisionWaveformTiming"/></returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="timeStamp"/> is <c>null</c> (<c>Nothing</c> in Visual Basic).
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <paramref name="timeOffset"/> creates an overflow of <see cref="PrecisionDateTime.MaxValue"/> when
        /// added to <paramref name="timeStamp"/>.
        /// </exception>
        public static PrecisionWaveformTiming CreateWithNoInterval(PrecisionDateTime timeStamp, PrecisionTimeSpan timeOffset)
        {
            // This check exists only on the overloads that take both a stamp and an offset. The
            // single-value overloads pair the value with the default for the other, which always
            // stays in range.
            if (!ValidateTimeStamp(timeStamp, timeOffset))
            {
                throw ExceptionBuilder.InvalidStartTime();
            }

            return CreateWithNoIntervalComponents(true, timeStamp, timeOffset);
        }

        /// <summary>
        /// Creates a <see cref="PrecisionWaveformTiming"/> with <see cref="WaveformSampleIntervalMode.Regular"/> and a
        /// <see cref="PrecisionWaveformTiming.TimeOffset"/> of <see cref="PrecisionTimeSpan.Zero"/>, which contains a
        /// start time of <see cref="PrecisionDateTime.MinValue"/>.
        /// </summary>
        /// <param name="sampleInterval">The difference between samples.</param>
        /// <returns><see cref="PrecisionWaveformTiming"/></returns>
        public static PrecisionWaveformTiming CreateWithRegularInterval(PrecisionTimeSpan sampleInterval)
        {
            return CreateWithRegularIntervalComponents(false, sampleInterval, DefaultTimeStamp, DefaultTimeOffset);
        }

        /// <summary>
        /// Creates a <see cref="PrecisionWaveformTiming"/> with <see cref="WaveformSampleIntervalMode.Regular"/> and a
        /// <see cref="PrecisionWaveformTiming.TimeOffset"/> of <paramref name="timeOffset"/>.
        /// </summary>
        /// <param name="sampleInterval">The difference between samples.</param>
        /// <param name="timeOffset">
        /// Value is set to <see cref="TimeOffset"/>.
        /// </param>
        /// <returns><see cref="PrecisionWaveformTiming"/></returns>
        public static PrecisionWaveformTiming CreateWithRegularInterval(PrecisionTimeSpan sampleInterval, PrecisionTimeSpan timeOffset)
        {
            return CreateWithRegularIntervalComponents(false, sampleInterval, DefaultTimeStamp, timeOffset);
        }

        /// <summary>
        /// Creates a <see cref="PrecisionWaveformTiming"/> with <see cref="WaveformSampleIntervalMode.Regular"/> and a
        /// <see cref="PrecisionWaveformTiming.TimeOffset"/> of <see cref="PrecisionTimeSpan.Zero"/>.
        /// </summary>
        /// <param name="sampleInterval">The difference between samples.</param>
        /// <param name="timeStamp">
        /// Value is set to <see cref="PrecisionWaveformTiming.TimeStamp"/>.
        /// </param>
        /// <returns><see cref="PrecisionWaveformTiming"/></returns>
        public static PrecisionWaveformTiming CreateWithRegularInterval(PrecisionTimeSpan sampleInterval, PrecisionDateTime timeStamp)
        {
            return CreateWithRegularIntervalComponents(true, sampleInterval, timeStamp, DefaultTimeOffset);
        }

        /// <summary>
        /// Creates a <see cref="PrecisionWaveformTiming"/> with <see cref="WaveformSampleIntervalMode.Regular"/>.
        /// </summary>
        /// <param name="sampleInterval">The difference between samples.</param>
        /// <param name="timeStamp">
        /// Value is set to <see cref="PrecisionWaveformTiming.TimeStamp"/>.
        /// </param>
        /// <param name="timeOffset">
        /// Value is set to <see cref="TimeOffset"/>.
        /// </param>
        /// <returns><see cref="PrecisionWaveformTiming"/></returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="timeStamp"/> is <c>null</c> (<c>Nothing</c> in Visual Basic).
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <paramref name="timeOffset"/> creates an overflow of <see cref="PrecisionDateTime.MaxValue"/> when
        /// added to <paramref name="timeStamp"/>.
        /// </exception>
        public static PrecisionWaveformTiming CreateWithRegularInterval(PrecisionTimeSpan sampleInterval, PrecisionDateTime timeStamp, PrecisionTimeSpan timeOffset)
        {
            if (!ValidateTimeStamp(timeStamp, timeOffset))
            {
                throw ExceptionBuilder.InvalidStartTime();
            }

            return CreateWithRegularIntervalComponents(true, sampleInterval, timeStamp, timeOffset);
        }

        /// <summary>
        /// Creates a <see cref="PrecisionWaveformTiming"/> with a <see cref="WaveformSampleIntervalMode"/> of
        /// <see cref="WaveformSampleIntervalMode.Irregular"/> and a <see cref="PrecisionWaveformTiming.TimeOffset"/>
        /// of <see cref="PrecisionTimeSpan.Zero"/>, which contains a start time of <see cref="PrecisionDateTime.MinValue"/>.
        /// </summary>
        /// <remarks>
        /// The created <see cref="PrecisionWaveformTiming"/> stores the sample times internally as an array. A copy
        /// of the array of <see cref="PrecisionDateTime"/> is maintained and is not available for modification.
        /// </remarks>
        /// <param name="timeStamps">
        /// An array of <see cref="PrecisionDateTime"/> that represents a timestamp for each sample.
        /// </param>
        /// <returns><see cref="PrecisionWaveformTiming"/></returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="timeStamps"/> is <c>null</c> (<c>Nothing</c> in Visual Basic).
        /// </exception>
        /// <exception cref="ArgumentException">
        /// <paramref name="timeStamps"/> is not in chronological order.
        /// </exception>
        /// <seealso cref="PrecisionWaveformTiming.TimeStamps"/>
        public static PrecisionWaveformTiming CreateWithIrregularInterval(PrecisionDateTime[] timeStamps)
        {
            if (timeStamps == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("timeStamps");
            }

            // Equal stamps pass, and the series may run forward or backward, as long as it does
            // not change direction.
            if (!ValidateChronologicalTimeStamp(timeStamps))
            {
                throw ExceptionBuilder.Unordered("timeStamps");
            }

            // Copying keeps the caller's array and this instance independent, so later edits by
            // the caller cannot break the ordering checked above.
            var copyOfTimeStamps = new PrecisionDateTime[timeStamps.Length];
            Array.Copy(timeStamps, copyOfTimeStamps, timeStamps.Length);

            return CreateWithIrregularIntervalComponents(copyOfTimeStamps);
        }

        #endregion Factory Methods

        #region Fields

        private static PrecisionDateTime[] _defaultTimeStamps;

        private readonly PrecisionDateTime _privateBackingFieldForProperty_RawStartTime;

        private readonly bool _privateBackingFieldForProperty_HasTimeStamp;
        private readonly PrecisionDateTime _privateBackingFieldForProperty_RawTimeStamp;
        private readonly PrecisionTimeSpan _privateBackingFieldForProperty_TimeOffset;
        private readonly PrecisionTimeSpan _privateBackingFieldForProperty_RawSampleInterval;
        private readonly PrecisionDateTime[] _privateBackingFieldForProperty_TimeStamps;
        private readonly WaveformSampleIntervalMode _privateBackingFieldForProperty_SampleIntervalMode;

        #endregion Fields

        #region Public And Internal Interface

        /// <summary>
        /// Gets the difference between samples.
        /// </summary>
        /// <value>The difference between samples, which remains constant throughout the signal.</value>
        /// <exception cref="InvalidOperationException">
        /// <see cref="SampleIntervalMode"/> is not set to <see cref="WaveformSampleIntervalMode.Regular"/>.
        /// </exception>
        public PrecisionTimeSpan SampleInterval
        {
            get
            {
                // Only Regular mode stores a meaningful interval. The other modes hold zero, which
                // callers must not mistake for a real interval.
                if (SampleIntervalMode != WaveformSampleIntervalMode.Regular)
                {
                    throw ExceptionBuilder.NoSampleInterval();
                }

                return RawSampleInterval;
            }
        }

        /// <summary>
        /// Generates an array of precision time stamps starting at the first sample.
        /// </summary>
        /// <param name="count">
        /// The number of generated time stamps to retrieve, starting with the first sample.
        /// </param>
        /// <returns>
        /// An array of <paramref name="count"/> precision time stamps starting with the first sample.
        /// </returns>
        /// <exception cref="InvalidOperationException">
        /// This <see cref="PrecisionWaveformTiming"/> is not Regular or Irregular.
        /// </exception>
        /// <exception cref="ArgumentLessThanZeroException">
        /// <paramref name="count"/> is less than zero.
        /// </exception>
        /// <exception cref="SampleTimeStampOverflowException">
        /// This is a Regular <see cref="PrecisionWaveformTiming"/> with a start time plus a time offset is
        /// too large to be represented by a double number.
        /// </exception>
        /// <seealso cref="GetTimeStamps(int,int)" />
        public PrecisionDateTime[] GetTimeStamps(int count)
        {
            var result = new PrecisionDateTime[0];

            // Regular mode can only generate times when an absolute start exists. Irregular mode
            // carries its own stamps, so HasTimeStamp does not matter there.
            var hasValidModeCombo = ((SampleIntervalMode == WaveformSampleIntervalMode.Regular) && HasTimeStamp) || (SampleIntervalMode == WaveformSampleIntervalMode.Irregular);

            if (!hasValidModeCombo)
            {
                throw ExceptionBuilder.CannotGenerateTimeStamps();
            }

            if (count < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero("count");
            }

            if ((SampleIntervalMode == WaveformSampleIntervalMode.Regular) && HasTimeStamp)
            {
                if (!IsValidStartTimeAndCount(0, count))
                {
                    throw ExceptionBuilder.SampleTimeStampOverflow();
                }

                result = GetTimeStampsInternal(0, count);
            }
            else if (SampleIntervalMode == WaveformSampleIntervalMode.Irregular)
            {
                // Irregular mode cannot produce more stamps than it stores. Requesting all of
                // them, count == TimeStamps.Length, is allowed.
                if (count > TimeStamps.Length)
                {
                    throw ExceptionBuilder.ArgumentGreaterThanLength("count");
                }

                result = new PrecisionDateTime[count];
                // The result is a copy, so callers cannot modify the stored stamps through it.
                Array.Copy(TimeStamps, 0, result, 0, result.Length);
            }

            return result;
        }

        /// <summary>
        /// Generates an array of precision time stamps starting at a specified sample.
        /// </summary>
        /// <param name="sampleIndex">The time stamp to generate.</param>
        /// <param name="count">
        /// The number of generated time stamps to retrieve, starting with <paramref name="sampleIndex"/>.
        /// </param>
        /// <returns>
        /// An array of <paramref name="count"/> precision time stamps starting with <paramref name="sampleIndex"/>.
        /// </returns>
        /// <exception cref="InvalidOperationException">
        /// The <see cref="PrecisionWaveformTiming"/> is not Regular or Irregular.
        /// </exception>
        /// <exception cref="ArgumentLessThanZeroException">
        /// <paramref name="count"/> is less than zero.
        /// </exception>
        /// <exception cref="SampleTimeStampOverflowException">
        /// This is a Regular <see cref="PrecisionWaveformTiming"/> where the start <paramref name="sampleIndex"/>
        /// and <paramref name="count"/> combined with the start time will overflow.
        /// </exception>
        /// <exception cref="ArrayCapacityOverflowException">
        /// <paramref name="sampleIndex"/> plus <paramref name="count"/> is greater than the length of the
        /// <see cref="PrecisionWaveformTiming.TimeStamps"/> array.
        /// </exception>
        /// <seealso cref="GetTimeStamps(int)" />
        /// <seealso cref="GetTimeStamps(int,int,PrecisionDateTime[],int)"/>
        public PrecisionDateTime[] GetTimeStamps(int sampleIndex, int count)
        {
            var result = new PrecisionDateTime[0];

            var hasValidModeCombo = ((SampleIntervalMode == WaveformSampleIntervalMode.Regular) && HasTimeStamp) || (SampleIntervalMode == WaveformSampleIntervalMode.Irregular);
            if (!hasValidModeCombo)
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

            if ((SampleIntervalMode == WaveformSampleIntervalMode.Regular) && HasTimeStamp)
            {
                if (!IsValidStartTimeAndCount(sampleIndex, count))
                {
                    throw ExceptionBuilder.SampleTimeStampOverflow();
                }

                result = GetTimeStampsInternal(sampleIndex, count);
            }
            else if (SampleIntervalMode == WaveformSampleIntervalMode.Irregular)
            {
                // For example, with 10 stored stamps, sampleIndex 8 and count 2 pass, but
                // sampleIndex 8 and count 3 throw.
                if ((sampleIndex + count) > TimeStamps.Length)
                {
                    throw ExceptionBuilder.ArrayCapacityOverflow("sampleIndex", "count", "time stamps");
                }

                result = new PrecisionDateTime[count];
                Array.Copy(TimeStamps, sampleIndex, result, 0, result.Length);
            }

            return result;
        }

        /// <summary>
        /// Copies an array of precision time stamps starting at a specified sample to a buffer.
        /// </summary>
        /// <remarks>This method does not allocate.</remarks>
        /// <param name="sampleIndex">
        /// The time stamps to generate.</param>
        /// <param name="count">
        /// The number of generated time stamps to retrieve, starting with <paramref name="sampleIndex"/>.
        /// </param>
        /// <param name="buffer">An allocated destination array to copy the time stamps to.</param>
        /// <param name="arrayIndex">
        /// The index of the first sample to be written to by the array
        /// supplied to the <paramref name="buffer"/> parameter.
        /// </param>
        /// <exception cref="InvalidOperationException">
        /// The <see cref="PrecisionWaveformTiming"/> is not Regular or Irregular.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="buffer"/> is <c>null</c> (<c>Nothing</c> in Visual Basic).
        /// </exception>
        /// <exception cref="ArgumentLessThanZeroException">
        /// <paramref name="count"/> or <paramref name="arrayIndex"/> is less than zero.
        /// </exception>
        /// <exception cref="SampleTimeStampOverflowException">
        /// This is a Regular <see cref="PrecisionWaveformTiming"/> where the <paramref name="sampleIndex"/>
        /// and <paramref name="count"/> combined with the start time will overflow.
        /// </exception>
        /// <exception cref="BufferOverflowException">
        /// <paramref name="buffer"/> is too small to contain the unread samples.
        /// </exception>
        /// <exception cref="ArrayCapacityOverflowException">
        /// <paramref name="sampleIndex"/> plus <paramref name="count"/> is greater than the length of the
        /// <see cref="PrecisionWaveformTiming.TimeStamps"/> array.
        /// </exception>
        /// <seealso cref="GetTimeStamps(int)"/>
        /// <seealso cref="GetTimeStamps(int,int)"/>
        public void GetTimeStamps(int sampleIndex, int count, PrecisionDateTime[] buffer, int arrayIndex)
        {
            if (buffer == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("buffer");
            }

            var hasValidModeCombo = ((SampleIntervalMode == WaveformSampleIntervalMode.Regular) && HasTimeStamp) || (SampleIntervalMode == WaveformSampleIntervalMode.Irregular);
            if (!hasValidModeCombo)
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

            if ((SampleIntervalMode == WaveformSampleIntervalMode.Regular) && HasTimeStamp)
            {
                if (!IsValidStartTimeAndCount(sampleIndex, count))
                {
                    throw ExceptionBuilder.SampleTimeStampOverflow();
                }

                var readTimeStamps = GetTimeStampsInternal(sampleIndex, count);

                // In Regular mode the stamps are generated before arrayIndex and the buffer size
                // are checked. In Irregular mode the source range is checked first.
                if (arrayIndex < 0)
                {
                    throw ExceptionBuilder.ArgumentLessThanZero("arrayIndex");
                }

                // The destination must hold count elements from arrayIndex onward. For example,
                // with a buffer of length 10, arrayIndex 7 and count 3 fit, but count 4 throws.
                if ((arrayIndex + count) > buffer.Length)
                {
                    throw ExceptionBuilder.BufferOverflow("arrayIndex", "count", "buffer");
                }

                Array.Copy(readTimeStamps, 0, buffer, arrayIndex, count);
            }
            else if (SampleIntervalMode == WaveformSampleIntervalMode.Irregular)
            {
                if ((sampleIndex + count) > TimeStamps.Length)
                {
                    throw ExceptionBuilder.ArrayCapacityOverflow("sampleIndex", "count", "time stamps");
                }

                // The negative arrayIndex check comes after the source range check, so both
                // problems are reported in that order.
                if (arrayIndex < 0)
                {
                    throw ExceptionBuilder.ArgumentLessThanZero("arrayIndex");
                }

                if ((arrayIndex + count) > buffer.Length)
                {
                    throw ExceptionBuilder.BufferOverflow("arrayIndex", "count", "buffer");
                }

                Array.Copy(TimeStamps, sampleIndex, buffer, arrayIndex, count);
            }
        }

        /// <summary>
        /// Generates a buffer of precision time stamps starting at the first sample.
        /// </summary>
        /// <param name="count">
        /// The number of generated time stamps to retrieve, starting with the first sample.
        /// </param>
        /// <returns>
        /// An array of <paramref name="count"/> precision time stamps starting with the first sample.
        /// </returns>
        /// <exception cref="InvalidOperationException">
        /// This <see cref="PrecisionWaveformTiming"/> is not Regular or Irregular.
        /// </exception>
        /// <exception cref="ArgumentLessThanZeroException">
        /// <paramref name="count"/> is less than zero.
        /// </exception>
        public Buffer<PrecisionDateTime> GetBuffer(int count)
        {
            if (count < 0)
            {
                throw ExceptionBuilder.ArgumentLessThanZero("count");
            }

            Buffer<PrecisionDateTime> buffer;
            if ((SampleIntervalMode == WaveformSampleIntervalMode.Regular) && HasTimeStamp)
            {
                // Regular buffers are generated from StartTime and SampleInterval. Unlike
                // GetTimeStamps, this path runs no overflow check on count.
                buffer = SequenceBufferPool.CreateIntervalBuffer(count, Unit.None, StartTime, SampleInterval);
            }
            else if (SampleIntervalMode == WaveformSampleIntervalMode.Irregular)
            {
                if (count > TimeStamps.Length)
                {
                    throw ExceptionBuilder.ArgumentGreaterThanLength("count");
                }

                // The complete buffer is disposed when the using block ends. Only the slice taken
                // from it is returned.
                using (var completeBuffer = ArrayBufferPool.GetBuffer(TimeStamps, Unit.None))
                {
                    buffer = completeBuffer.Slice(0, count);

                    // The trait is taken from the first and last stamps of the whole array, not of
                    // the returned slice. An array whose first and last stamps are equal gets no
                    // monotonicity trait.
                    if (count > 0)
                    {
                        var firstTimeStamp = TimeStamps[0];

                        var lastTimeStamp = TimeStamps[TimeStamps.Length - 1];
                        var timestampsChange = Compare(lastTimeStamp, firstTimeStamp);
                        if (timestampsChange > 0)
                        {
                            buffer.Traits.Add(MonotonicityTrait.StreamIncreasing);
                        }
                        else if (timestampsChange < 0)
                        {
                            buffer.Traits.Add(MonotonicityTrait.StreamDecreasing);
                        }
                    }
                }
            }
            else
            {
                // Reached for None mode, and for Regular mode without a time stamp, because
                // neither has a start from which times can be generated.
                throw ExceptionBuilder.CannotGenerateTimeStamps();
            }

            return buffer;
        }

        /// <summary>
        /// Returns a string that represents the current <see cref="PrecisionWaveformTiming"/> object.
        /// </summary>
        /// <returns>
        /// A string that represents the current <see cref="PrecisionWaveformTiming"/> instance.
        /// </returns>
        public override string ToString()
        {
            // SampleInterval is read only in the Regular branch because its getter throws in the
            // other modes.
            var result = SampleIntervalMode == WaveformSampleIntervalMode.Regular ?
                string.Format(CultureInfo.InvariantCulture, "{0}: SampleIntervalMode={1}, SampleInterval={2}", GetType().Name, SampleIntervalMode, SampleInterval) :
                string.Format(CultureInfo.InvariantCulture, "{0}: SampleIntervalMode={1}", GetType().Name, SampleIntervalMode);

            return result;
        }

        #endregion

        #region System.IEquatable

        /// <summary>
        /// Determines whether the specified <see cref="PrecisionWaveformTiming"/> object
        /// is equal to the current <see cref="PrecisionWaveformTiming"/> object.
        /// </summary>
        /// <param name="other">The <see cref="PrecisionWaveformTiming"/> object to
        /// compare to the current <see cref="PrecisionWaveformTiming"/> object.</param>
        /// <returns><b>true</b> if the value of the <paramref name="other"/> parameter is the
        /// same as the value of the current <see cref="PrecisionWaveformTiming"/> object;
        /// otherwise <b>false</b>.</returns>
        /// <remarks>
        /// The 2 <see cref="WaveformSampleIntervalMode.Irregular"/> <see cref="PrecisionWaveformTiming"/>
        /// instances are <b>Equal</b> if they are the same element-wise.
        ///
        /// The 2 <see cref="WaveformSampleIntervalMode.Regular"/> or <see cref="WaveformSampleIntervalMode.None"/>
        /// <see cref="PrecisionWaveformTiming"/> instances are <b>Equal</b> if they have the same
        /// <see cref="TimeStamp"/>, <see cref="TimeOffset"/> and <see cref="SampleInterval"/>.
        /// </remarks>
        public bool Equals(PrecisionWaveformTiming other)
        {
            // Raw values are compared even when no time stamp is present, so the public getters,
            // which throw in that case, are never called. HasTimeStamp itself is also part of the
            // comparison.
            return other != null && HasTimeStamp == other.HasTimeStamp && EqualityComparer<PrecisionDateTime>.Default.Equals(RawTimeStamp, other.RawTimeStamp) && EqualityComparer<PrecisionTimeSpan>.Default.Equals(TimeOffset, other.TimeOffset) && EqualityComparer<PrecisionTimeSpan>.Default.Equals(RawSampleInterval, other.RawSampleInterval) && EqualityComparer<WaveformSampleIntervalMode>.Default.Equals(SampleIntervalMode, other.SampleIntervalMode) && CompareTimeStamps(other);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> object is equal to the current <see cref="PrecisionWaveformTiming"/> object.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> object to compare to the current <see cref="PrecisionWaveformTiming"/> object.</param>
        /// <returns><see langword="true"/> if the specified <see cref="System.Object"/> object is a <see cref="PrecisionWaveformTiming"/> object and is equal to the current <see cref="PrecisionWaveformTiming"/> object; otherwise, <see langword="false"/>.</returns>
        public override sealed bool Equals(object obj)
        {
            return Equals(obj as PrecisionWaveformTiming);
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // The stored stamp array is left out of the hash, so equal Irregular instances still
            // hash the same. Each step computes h * 33 ^ next, and overflow simply wraps around.
            var hashCode = EqualityComparer<PrecisionDateTime>.Default.GetHashCode(RawTimeStamp);
            hashCode = ((hashCode << 5) + hashCode) ^ EqualityComparer<PrecisionTimeSpan>.Default.GetHashCode(TimeOffset);
            hashCode = ((hashCode << 5) + hashCode) ^ EqualityComparer<PrecisionTimeSpan>.Default.GetHashCode(RawSampleInterval);
            hashCode = ((hashCode << 5) + hashCode) ^ EqualityComparer<WaveformSampleIntervalMode>.Default.GetHashCode(SampleIntervalMode);
            // Mode is mixed in last, so timings that differ only in mode usually hash differently.
            return hashCode;
        }
        #endregion System.IEquatable

        #region Conversion

        /// <summary>
        /// Converts this <see cref="PrecisionWaveformTiming"/> to a <see cref="WaveformTiming"/>
        /// with the same information.
        /// </summary>
        /// <returns>The <see cref="WaveformTiming"/> converted information.</returns>
        /// <seealso cref="StartTime"/>
        /// <seealso cref="TimeOffset"/>
        /// <seealso cref="SampleInterval"/>
        /// <seealso cref="SampleIntervalMode"/>
        /// <seealso cref="GetTimeStamps(int)"/>
        public WaveformTiming ToWaveformTiming()
        {
            // An empty timing maps to WaveformTiming.Empty rather than to a None timing with
            // default values.
            if (IsEmpty())
            {
                return WaveformTiming.Empty;
            }

            WaveformTiming timing;
            switch (SampleIntervalMode)
            {
                case WaveformSampleIntervalMode.Regular:
                    // Without a time stamp, the overloads that take no DateTime are used, because
                    // the TimeStamp getter would throw.
                    timing = HasTimeStamp ?
                         WaveformTiming.CreateWithRegularInterval(SampleInterval.ToTimeSpan(), TimeStamp.ToDateTime(), TimeOffset.ToTimeSpan()) :
                         WaveformTiming.CreateWithRegularInterval(SampleInterval.ToTimeSpan(), TimeOffset.ToTimeSpan());
                    break;
                case WaveformSampleIntervalMode.Irregular:
                    var timeStamps = new DateTime[TimeStamps.Length];
                    for (var i = 0; i < TimeStamps.Length; i++)
                    {
                        // DateTime resolves only 100 ns ticks, so any finer detail in each stamp
                        // is not carried over.
                        timeStamps[i] = TimeStamps[i].ToDateTime();
                    }

                    timing = WaveformTiming.CreateWithIrregularInterval(timeStamps);
                    break;
                case WaveformSampleIntervalMode.None:
                    timing = HasTimeStamp ?
                        WaveformTiming.CreateWithNoInterval(TimeStamp.ToDateTime(), TimeOffset.ToTimeSpan()) :
                        WaveformTiming.CreateWithNoInterval(TimeOffset.ToTimeSpan());
                    break;
                default:
                    timing = WaveformTiming.Empty;
                    break;
            }

            return timing;
        }

        /// <summary>
        /// Converts a <see cref="WaveformTiming"/> to a <see cref="PrecisionWaveformTiming"/>
        /// with the same information.
        /// </summary>
        /// <param name="timing">The information to convert.</param>
        /// <returns>The <see cref="PrecisionWaveformTiming"/> converted information.</returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="timing"/> is <c>null</c> (<c>Nothing</c> in Visual Basic).
        /// </exception>
        public static PrecisionWaveformTiming FromWaveformTiming(WaveformTiming timing)
        {
            if (timing == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("timing");
            }

            // An empty input maps to the shared Empty instance, so the result compares equal to
            // Empty.
            if (timing.IsEmpty())
            {
                return Empty;
            }

            var timeStamp = timing.HasTimeStamp ? new PrecisionDateTime(timing.TimeStamp) : DefaultTimeStamp;
            var timeOffset = new PrecisionTimeSpan(timing.TimeOffset);
            // The sample interval is read only in Regular mode. Other modes store the zero default
            // so that Equals and IsEmpty see the same values as the factory methods produce.
            var sampleInterval = timing.SampleIntervalMode == WaveformSampleIntervalMode.Regular ? new PrecisionTimeSpan(timing.SampleInterval) : DefaultSampleInterval;

            // Each stamp is converted one at a time into a new array that this instance owns.
            var irregularLength = timing.IrregularTimeStampCount;
            var irregularTimeStamps = new PrecisionDateTime[irregularLength];
            for (var i = 0; i < irregularLength; i++)
            {
                irregularTimeStamps[i] = new PrecisionDateTime(timing.GetTimeStamp(i));
            }

            // The source mode is kept unchanged, while the other fields come from the conversions
            // above.
            var precisionTiming = new PrecisionWaveformTiming(timing.HasTimeStamp, timeStamp, timeOffset, sampleInterval, irregularTimeStamps, timing.SampleIntervalMode);
            return precisionTiming;
        }

        #endregion Conversion

        #region Properties

        // The factories pass the six stored parts; the start time is the time stamp moved by the offset.
        private PrecisionWaveformTiming(bool hasTimeStamp, PrecisionDateTime rawTimeStamp, PrecisionTimeSpan timeOffset, PrecisionTimeSpan rawSampleInterval, PrecisionDateTime[] timeStamps, WaveformSampleIntervalMode sampleIntervalMode)
            : this(hasTimeStamp, rawTimeStamp, timeOffset, rawSampleInterval, timeStamps, sampleIntervalMode, hasTimeStamp ? rawTimeStamp + timeOffset : rawTimeStamp)
        {
        }

        private PrecisionWaveformTiming(bool _privateBackingFieldFor_HasTimeStamp, PrecisionDateTime _privateBackingFieldFor_RawTimeStamp, PrecisionTimeSpan _privateBackingFieldFor_TimeOffset, PrecisionTimeSpan _privateBackingFieldFor_RawSampleInterval, PrecisionDateTime[] _privateBackingFieldFor_TimeStamps, WaveformSampleIntervalMode _privateBackingFieldFor_SampleIntervalMode, PrecisionDateTime _privateBackingFieldFor_RawStartTime)
        {
            // The constructor stores every value as given and checks nothing, so the callers are
            // responsible for range and ordering checks. The array is kept by reference, not
            // copied.
            this._privateBackingFieldForProperty_HasTimeStamp = _privateBackingFieldFor_HasTimeStamp;
            this._privateBackingFieldForProperty_RawTimeStamp = _privateBackingFieldFor_RawTimeStamp;
            this._privateBackingFieldForProperty_TimeOffset = _privateBackingFieldFor_TimeOffset;
            this._privateBackingFieldForProperty_RawSampleInterval = _privateBackingFieldFor_RawSampleInterval;
            this._privateBackingFieldForProperty_TimeStamps = _privateBackingFieldFor_TimeStamps;
            this._privateBackingFieldForProperty_SampleIntervalMode = _privateBackingFieldFor_SampleIntervalMode;
            this._privateBackingFieldForProperty_RawStartTime = _privateBackingFieldFor_RawStartTime;
        }

        /// <summary>
        /// Gets whether this class contains a valid <see cref="TimeStamp"/> or <see cref="StartTime"/>.
        /// </summary>
        public bool HasTimeStamp
        {
            get { return _privateBackingFieldForProperty_HasTimeStamp; }
        }

        /// <summary>
        /// Gets the first time stamp for a waveform that does not use an
        /// irregular sample interval mode.
        /// </summary>
        /// <remarks>
        /// The <see cref="TimeStamp"/> is the time stamp of the first sample before applying the <see cref="TimeOffset"/>.
        /// The actual time of the first sample is represented by the <see cref="StartTime"/>.
        /// </remarks>
        /// <value>The start time of the waveform.</value>
        /// <exception cref="InvalidOperationException">
        /// <see cref="HasTimeStamp"/> is <b>false</b>.
        /// </exception>
        /// <seealso cref="StartTime"/>
        public PrecisionDateTime TimeStamp
        {
            get
            {
                if (!HasTimeStamp)
                {
                    throw ExceptionBuilder.NoTimeStamp();
                }

                return RawTimeStamp;
            }
        }

        private PrecisionDateTime RawTimeStamp
        {
            get { return _privateBackingFieldForProperty_RawTimeStamp; }
        }

        /// <summary>
        /// Gets the time stamp of the first sample that includes the <see cref="TimeStamp"/> and <see cref="TimeOffset"/>.
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// <see cref="HasTimeStamp"/> is <b>false</b>.
        /// </exception>
        /// <seealso cref="TimeStamp"/>
        /// <seealso cref="TimeOffset"/>
        public PrecisionDateTime StartTime
        {
            get
            {
                // The start time is readable only when a time stamp exists. Otherwise the raw
                // value would be a default rather than a real time.
                if (!HasTimeStamp)
                {
                    throw ExceptionBuilder.NoTimeStamp();
                }

                return RawStartTime;
            }
        }

        /// <summary>
        /// Gets the time offset, which is an arbitrary, positive or negative precision time span.
        /// </summary>
        /// <remarks>
        /// The offset is applied to the whole waveform uniformly. The <see cref="TimeStamp"/>
        /// property represents the time stamp of the first sample before applying the <see cref="TimeOffset"/>.
        /// The actual time of the first sample is represented by the <see cref="StartTime"/>.
        /// </remarks>
        /// <value>
        /// The precision time span offset.
        /// </value>
        /// <seealso cref="TimeStamp" />
        /// <seealso cref="StartTime"/>
        public PrecisionTimeSpan TimeOffset
        {
            get { return _privateBackingFieldForProperty_TimeOffset; }
        }

        private PrecisionTimeSpan RawSampleInterval
        {
            get { return _privateBackingFieldForProperty_RawSampleInterval; }
        }

        private PrecisionDateTime[] TimeStamps
        {
            get { return _privateBackingFieldForProperty_TimeStamps; }
        }

        /// <summary>
        /// Gets the mode that this signal uses to represent the sample interval.
        /// </summary>
        /// <value>The sample interval mode.</value>
        public WaveformSampleIntervalMode SampleIntervalMode
        {
            get { return _privateBackingFieldForProperty_SampleIntervalMode; }
        }

        private PrecisionDateTime RawStartTime
        {
            get { return _privateBackingFieldForProperty_RawStartTime; }
        }
        #endregion

        #region Implementation

        bool IWaveformTimingInternal.HasTimeStamps()
        {
            return WaveformUtility.HasTimeStamps(this);
        }

        bool IWaveformTimingInternal.HasSampleInterval()
        {
            // The && keeps the SampleInterval getter, which throws outside Regular mode, from
            // being called. A zero interval counts as having no interval.
            return (SampleIntervalMode == WaveformSampleIntervalMode.Regular) && (SampleInterval != PrecisionTimeSpan.Zero);
        }

        /// <summary>
        /// The offset must lie in [MinValue - timeStamp, MaxValue - timeStamp], so that timeStamp +
        /// timeOffset can be represented. For example, a stamp at MaxValue accepts only offsets of
        /// zero or less.
        /// </summary>
        private static bool ValidateTimeStamp(PrecisionDateTime timeStamp, PrecisionTimeSpan timeOffset)
        {
            var validMinTimeStamp = PrecisionDateTime.MinValue - timeStamp;
            var validMaxTimeStamp = PrecisionDateTime.MaxValue - timeStamp;

            var isWithinRange = (timeOffset >= validMinTimeStamp) && (timeOffset <= validMaxTimeStamp);
            return isWithinRange;
        }

        /// <summary>
        /// Accepts a series that never changes direction. Equal neighbours are allowed anywhere,
        /// and the direction is fixed by the first pair that differs. For example, [1, 2, 2, 3] and
        /// [3, 2, 2, 1] pass, but [1, 3, 2] fails. An empty array or a single element always
        /// passes.
        /// </summary>
        private static bool ValidateChronologicalTimeStamp(PrecisionDateTime[] timeStamps)
        {
            // -1 is pointing increasing
            // 0 is equal
            // 1 is pointing decreasing
            // Some ramp is less or equal if all time stamps points either -1 (increasing) or 0 (equal) and the
            // first value is less or equal to the last value.
            // Some ramp is greater or equal if all time stamps points either 1 (decreasing) or 0 (equal) and the
            // first value is greater or equal to the last value.

            // There has to be at least 2 elements to verify it is a ramp.
            var lastDirection = 0;
            for (var timeIndex = 1; timeIndex < timeStamps.Length; timeIndex++)
            {
                // Compare returns null for equal stamps, and ?? 0 turns that into "no direction"
                // so that repeated stamps never fix or break the direction.
                var difference = Compare(timeStamps[timeIndex - 1], timeStamps[timeIndex]) ?? 0;
                if (difference != 0)
                {
                    if (lastDirection == 0)
                    {
                        lastDirection = difference;
                    }
                    else if (difference != lastDirection)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns only -1, 1 or null, never 0. Callers rely on null to mean "equal" so they can
        /// chain ?? fallbacks.
        /// </summary>
        private static int? Compare(PrecisionDateTime lhs, PrecisionDateTime rhs)
        {
            var value = lhs.CompareTo(rhs);
            // Math.Sign reduces any positive or negative CompareTo result to 1 or -1.
            var result = (value != 0) ? (int?)Math.Sign(value) : null;
            return result;
        }

        /// <summary>
        /// Zero for None and Regular timings, because they hold the shared empty array.
        /// </summary>
        internal int IrregularTimeStampCount
        {
            get { return TimeStamps.Length; }
        }

        /// <summary>
        /// A timing counts as empty only when every field still holds the default used by Empty.
        /// Any factory call that passes a time stamp, offset, interval or mode other than None
        /// makes it non-empty.
        /// </summary>
        internal bool IsEmpty()
        {
            var notEmpty =
                HasTimeStamp ||
                (RawTimeStamp != DefaultTimeStamp) ||
                (TimeOffset != DefaultTimeOffset) ||
                (RawSampleInterval != DefaultSampleInterval) ||
                (TimeStamps.Length != 0) ||
                (SampleIntervalMode != DefaultSampleIntervalMode);

            return !notEmpty;
        }

        /// <summary>
        /// Arrays of different lengths are unequal. Otherwise the loop stops at the first pair that
        /// differs. Two empty arrays are equal.
        /// </summary>
        private bool CompareTimeStamps(PrecisionWaveformTiming other)
        {
            var equal = TimeStamps.Length == other.TimeStamps.Length;
            // The loop condition carries the result forward, so the comparison ends as soon as one
            // pair differs.
            for (var i = 0; equal && i < TimeStamps.Length; equal = TimeStamps[i].Equals(other.TimeStamps[i]), i++)
            {
                // Empty Loop Statement
            }

            return equal;
        }

        /// <summary>
        /// There is no bounds or mode check here. Regular mode needs a time stamp, because
        /// StartTime throws otherwise, and any other mode indexes TimeStamps directly, so an
        /// out-of-range index throws IndexOutOfRangeException.
        /// </summary>
        internal PrecisionDateTime GetTimeStamp(int sampleIndex)
        {
            PrecisionDateTime sampleTimeStamp;
            if (SampleIntervalMode == WaveformSampleIntervalMode.Regular)
            {
                sampleTimeStamp = CreateTimeStamp(sampleIndex, StartTime, SampleInterval);
            }
            else
            {
                sampleTimeStamp = TimeStamps[sampleIndex];
            }

            return sampleTimeStamp;
        }

        /// <summary>
        /// Both timings must run the same way, and the step across the join must match that
        /// direction. Original [1, 2] followed by [3, 4] passes. Original [1, 2] followed by [0, 1]
        /// throws, because the join steps downward while both parts rise.
        /// </summary>
        internal void VerifyAppendedTiming(PrecisionWaveformTiming timing)
        {
            // Everything is okay when either array is empty
            if ((TimeStamps.Length == 0) || (timing.TimeStamps.Length == 0))
            {
                return;
            }

            // Only the two ends of each part are compared. Each part was already checked as
            // one-directional when it was created.
            var firstTimeStamp = TimeStamps[0];
            var lastTimeStamp = TimeStamps[TimeStamps.Length - 1];
            var appendedFirstTimeStamp = timing.TimeStamps[0];
            var appendedLastTimeStamp = timing.TimeStamps[timing.TimeStamps.Length - 1];

            var originalTimingChange = Compare(firstTimeStamp, lastTimeStamp);
            var appendedTimingChange = Compare(appendedFirstTimeStamp, appendedLastTimeStamp);

            // Compare last to first, then original first to original last, then appended first to appended last.
            var lastToFirstChange = Compare(lastTimeStamp, appendedFirstTimeStamp) ?? originalTimingChange ?? appendedTimingChange ?? 0;
            // A part whose first and last stamps are equal inherits the join direction, so it can
            // never cause a mismatch on its own.
            var originalTimingExpectedChange = originalTimingChange ?? lastToFirstChange;
            var appendedTimingExpectedChange = appendedTimingChange ?? lastToFirstChange;

            // All three directions must agree. A zero join direction, for example, fails against
            // two rising parts.
            if ((originalTimingExpectedChange != appendedTimingExpectedChange) || (originalTimingExpectedChange != lastToFirstChange))
            {
                throw ExceptionBuilder.Unordered("time stamps");
            }
        }

        internal PrecisionWaveformTiming AppendTiming(PrecisionWaveformTiming timing)
        {
            // Fail early if some corner case occurs.
            VerifyAppendedTiming(timing);

            PrecisionWaveformTiming appendedTiming;
            // When either side has no stamps, the other instance is returned as is, without a copy
            // or a new array.
            if (TimeStamps.Length == 0)
            {
                appendedTiming = timing;
            }
            else if (timing.TimeStamps.Length == 0)
            {
                appendedTiming = this;
            }
            else
            {
                // The original stamps fill the start of the new array and the appended stamps
                // follow at offset TimeStamps.Length. For example, 3 + 2 stamps give a 5-element
                // array whose elements 3 and 4 come from the appended timing.
                var appendedTimeStamps = new PrecisionDateTime[TimeStamps.Length + timing.TimeStamps.Length];
                Array.Copy(TimeStamps, appendedTimeStamps, TimeStamps.Length);
                Array.Copy(timing.TimeStamps, 0, appendedTimeStamps, TimeStamps.Length, timing.TimeStamps.Length);

                // The result is always Irregular with no time stamp or offset, whatever the modes
                // of the two inputs were.
                appendedTiming = CreateWithIrregularIntervalComponents(appendedTimeStamps);
            }

            return appendedTiming;
        }

        internal bool AllTimeStampsValid(int sampleCount)
        {
            // Only Regular timings with a time stamp can overflow. Every other combination treats
            // all stamps as valid.
            return (!HasTimeStamp) || (SampleIntervalMode != WaveformSampleIntervalMode.Regular) || IsValidStartTimeAndCount(0, sampleCount);
        }

        private bool IsValidStartTimeAndCount(int startSample, int count)
        {
            // Overflow in the multiplication or addition shows up as an exception rather than a
            // large value, so both exception types are turned into a plain false here. Callers
            // then throw SampleTimeStampOverflow.
            try
            {
                // A count of 0 or 1 checks only the time of startSample itself. Math.Max keeps the
                // index from going to -1.
                var maximumSampleIndex = Math.Max(0, count - 1);
                // The start and the last index are scaled separately. For an interval of 2 us,
                // startSample 5 and count 3, the result is StartTime + 10 us + 4 us, which is the
                // time of sample 7, the last one requested.
                var sampleIndexOffset = SampleInterval * (long)startSample;
                var maximumSampleIndexOffset = SampleInterval * (long)maximumSampleIndex;
                // StartTime throws when there is no time stamp. Every caller checks for Regular
                // mode with HasTimeStamp before calling.
                var sampleTime = StartTime + sampleIndexOffset + maximumSampleIndexOffset;
                return sampleTime <= PrecisionDateTime.MaxValue;
            }
            catch (ArgumentOutOfRangeException)
            {
                return false;
            }
            catch (OverflowException)
            {
                return false;
            }
        }

        /// <summary>
        /// Only the first stamp is computed by multiplication. The rest are built by adding the
        /// interval repeatedly. For a start index of 4 and an interval of 1 ms, the stamps are
        /// StartTime + 4 ms, + 5 ms, + 6 ms, and so on.
        /// </summary>
        private PrecisionDateTime[] GetTimeStampsInternal(int startSampleIndex, int count)
        {
            // A count of 0 gives an empty array, and the loop body never runs.
            var timeStamps = new PrecisionDateTime[count];

            var startTime = StartTime;
            var deltaTime = SampleInterval;

            var offsetTime = CreateTimeStamp(startSampleIndex, startTime, deltaTime);
            for (var index = 0; index < count; index++)
            {
                if (index != 0)
                {
                    // Adding the interval repeatedly from the first stamp avoids a multiplication
                    // for every sample.
                    offsetTime += deltaTime;
                }

                timeStamps[index] = offsetTime;
            }

            return timeStamps;
        }

        /// <summary>
        /// Widening sampleIndex to long before the multiplication keeps the index itself from
        /// overflowing int arithmetic.
        /// </summary>
        private static PrecisionDateTime CreateTimeStamp(int sampleIndex, PrecisionDateTime startTime, PrecisionTimeSpan sampleInterval)
        {
            // A negative interval produces stamps that run backwards from startTime.
            var sampleIndexOffsetTime = sampleInterval * (long)sampleIndex;
            var sampleTimeStamp = startTime + sampleIndexOffsetTime;
            return sampleTimeStamp;
        }
        #endregion
    }
}
