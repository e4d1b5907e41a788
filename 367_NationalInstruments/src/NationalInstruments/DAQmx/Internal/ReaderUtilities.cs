/*
 * Helpers for the task reading path: they settle how many samples per channel to request, check
 * arguments and channel count, build waveform timing from tick values, and reshape the arrays a
 * read fills. CalculateSamplesPerChannel feeds CalculateSamplesPerChannelCappingIfNeeded. The
 * squash and unsquash methods convert a non-interleaved [channels, samples] array between
 * full-width rows and rows packed at the actual per-channel count.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

using NationalInstruments.DAQmx.Internal;


namespace NationalInstruments.DAQmx.Internal
{
    internal static class ReaderUtilities
    {
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Refactoring this method can wait.")]
        public static int CalculateSamplesPerChannel(Task task, int samplesPerChannel)
        {
            // -1 is the only negative value accepted; it means "use the task's default count".
            if (samplesPerChannel < -1)
            {
                throw ExceptionBuilder.DaqExceptionWithCodeAndTaskName(-200096, task.Name);
            }

            if (samplesPerChannel == -1)
            {
                uint samplesPerChanAvailable;
                task.m_pTask.GetDefaultNumberOfSamplesToRead(out samplesPerChanAvailable);
                // checked makes a default above int.MaxValue throw OverflowException instead of
                // wrapping negative.
                samplesPerChannel = checked((int)samplesPerChanAvailable);
            }

            return samplesPerChannel;
        }

        public static int CalculateSamplesPerChannelCappingIfNeeded(Task task, int samplesPerChannel, int elementSize)
        {
            samplesPerChannel = CalculateSamplesPerChannel(task, samplesPerChannel);
            // The product is taken in long so it cannot overflow. For example, 300,000,000 samples
            // with elementSize 8 gives 2,400,000,000, which is over the cap, so the count becomes
            // 2147483591 / 8 = 268435448.
            if ((long)samplesPerChannel * elementSize > 2147483591L)
            {
                samplesPerChannel = 2147483591 / elementSize;
            }

            return samplesPerChannel;
        }

        public static void ValidateReallocationPolicy(ReallocationPolicy policy)
        {
            // Only DoNotReallocate and ToGrow are accepted; any other value, including an
            // undefined cast integer, throws.
            switch (policy)
            {
                case ReallocationPolicy.DoNotReallocate:
                case ReallocationPolicy.ToGrow:
                    break;
                default:
                    throw ExceptionBuilder.ArgumentEnumNotDefined("policy");
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1303", Justification = "I am throwing internal errors, and don't want to pay the resource lookup overhead in a non-exceptional path.")]
        public static void ValidateSingleChannel(Task task)
        {
            uint channels;
            task.m_pTask.GetReadNumChans(out channels);
            // Both zero and several channels are rejected.
            if (channels != 1)
            {
                throw ExceptionBuilder.DaqExceptionWithCodeAndTaskName(-200523, task.Name);
            }
        }

        /// <summary>
        /// t0 and dt are tick counts, and a non-positive value counts as absent. With both present,
        /// timing has a start and an interval; with t0 alone, a start only; with dt alone, an
        /// interval only; with neither, timing is null and the result is false.
        /// </summary>
        public static bool TryCreateWaveformTiming([In]long t0, [In]long dt, ref WaveformTiming timing)
        {
            if (t0 > 0)
            {
                if (dt > 0)
                {
                    // A DateTime built from ticks has Unspecified kind, which ToLocalTime treats
                    // as UTC.
                    DateTime timeBase = new DateTime(t0).ToLocalTime();
                    var interval = new TimeSpan(dt);
                    timing = WaveformTiming.CreateWithRegularInterval(interval, timeBase);
                    return true;
                }
                else
                {
                    DateTime timeBase = new DateTime(t0).ToLocalTime();
                    timing = WaveformTiming.CreateWithNoInterval(timeBase);
                    return true;
                }
            }

            if (dt > 0)
            {
                var interval = new TimeSpan(dt);
                timing = WaveformTiming.CreateWithRegularInterval(interval);
                return true;
            }

            timing = null;
            return false;
        }

        public static T[] TruncateSingleChannelData<T>(T[] data, int actualSamplesPerChannelRead) where T : struct
        {
            int arrayLength = data.GetLength(0);
            // Array.Resize gives a new array holding the first actualSamplesPerChannelRead
            // elements.
            Array.Resize(ref data, actualSamplesPerChannelRead);
            return data;
        }

        public static T[,] TruncateInterleavedMultiChannelData<T>(T[,] data, int actualSamplesPerChannelRead) where T : struct
        {
            int firstDimensionLength = data.GetLength(0);

            T[,] truncatedData;
            int nChannels = data.GetLength(1);
            truncatedData = new T[actualSamplesPerChannelRead, nChannels];

            // In a [samples, channels] array each sample's row is contiguous, so the first
            // nChannels * n flat elements are exactly the first n samples of every channel.
            Array.Copy(data, truncatedData, nChannels * actualSamplesPerChannelRead);

            return truncatedData;
        }

        public static T[,] TruncateNoninterleavedMultiChannelData<T>(T[,] data, int actualSamplesPerChannelRead) where T : struct
        {
            int nChannels = data.GetLength(0);

            // A zero count returns [0, 0] rather than [nChannels, 0].
            if (actualSamplesPerChannelRead == 0)
            {
                return new T[0, 0];
            }

            T[,] truncatedData = new T[nChannels, actualSamplesPerChannelRead];
            // The leading nChannels * n elements are copied in flat row-major order into the
            // narrower array.
            Array.Copy(data, truncatedData, nChannels * actualSamplesPerChannelRead);

            return truncatedData;
        }

        public static T[,] SquashNoninterleavedMultiChannelData<T>(T[,] data, int actualSamplesPerChannelRead) where T : struct
        {
            int nChannels = data.GetLength(0);
            int secondDimensionLength = data.GetLength(1);

            T[,] squashedData = new T[nChannels, actualSamplesPerChannelRead];

            if (nChannels > 0)
            {
                // Each pass copies the first n samples of one row, and the source moves ahead a
                // full row width. With 2 channels, width 5 and n = 3, source 0..2 goes to 0..2 and
                // source 5..7 goes to 3..5.
                for (int sourceIndex = 0, destinationIndex = 0, channelIterator = nChannels; channelIterator > 0; --channelIterator)
                {
                    Array.Copy(data, sourceIndex, squashedData, destinationIndex, actualSamplesPerChannelRead);
                    destinationIndex += actualSamplesPerChannelRead;
                    sourceIndex += secondDimensionLength;
                }
            }

            return squashedData;
        }

        public static T[,] InPlaceUnsquashNoninterleavedMultiChannelData<T>(ref T[,] data, int actualSamplesPerChannelRead) where T : struct
        {
            int nChannels = data.GetLength(0);
            int secondDimensionLength = data.GetLength(1);

            // Channels are moved from last to first, so a packed block is never overwritten before
            // it has been moved. Channel 0 already starts at offset 0 and is skipped. With width 5
            // and n = 3, channel 1 moves from 3..5 to 5..7.
            for (int channelIndex = nChannels - 1; channelIndex > 0; --channelIndex)
            {
                int saveOffset = channelIndex * actualSamplesPerChannelRead;
                int destinationIndex = channelIndex * secondDimensionLength;
                Array.Copy(data, saveOffset, data, destinationIndex, actualSamplesPerChannelRead);
            }

            return data;
        }

        public static int GetHRForExceptionWithoutSideEffects(Exception exception)
        {
            // Reads HResult directly and calls nothing else.
            return exception.HResult;
        }
    }
}
