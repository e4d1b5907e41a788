/*
 * Turns time-domain data into amplitude spectra for the frequency graph.
 * GetSignalsAndDeltaTimesFromData unpacks supported waveform containers into two parallel lists,
 * sample intervals and sample arrays, clipped to a horizontal range. GetFftPointForm then computes
 * each array's amplitude spectrum and pairs each bin with its frequency. ConvertToDecibels can
 * rescale those results in place. ConvertToVisibleBuckets separately sums a long array down to a
 * fixed number of bins.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using NationalInstruments.Analysis.SpectralMeasurements;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Helper for FrequencyGraphViewModel, to conduct FFT calculation.
    /// </summary>
    public static class FrequencyHelper
    {
        /// <summary>
        /// Keeps only the amplitude spectrum and discards the phase spectrum; the spacing between
        /// bins comes back through frequencyInterval.
        /// </summary>
        internal static double[] Fft(double[] data, double rate, out double frequencyInterval)
        {
            // The library takes a sample interval, so the rate is inverted here; the caller passes
            // 1 / dt, so this recovers the original interval.
            Measurements.AmplitudePhaseSpectrum(data, false, 1/rate, out var amplitudeSpectrum, out var phaseSpectrum, out var resultantSpectrumInterval);

            frequencyInterval = resultantSpectrumInterval;
            return amplitudeSpectrum;
        }

#pragma warning disable CA1819 // Properties should not return arrays
        /// <summary>
        /// Produces one point per spectrum bin, with X as the bin's frequency and Y as its
        /// amplitude.
        /// </summary>
        internal static Point[] GetFftPointForm(double[] data, double rate)
#pragma warning restore CA1819 // Properties should not return arrays
        {
            var re = Fft(data, rate, out var freqInterval);

            var result = new Point[re.Length];

            for (int i = 0; i < re.Length; i++)
            {
                // Bin frequency is the index times the spacing: with a spacing of 0.5, bin 4 lands
                // at X = 2.0.
                result[i] = new Point(i * freqInterval, re[i]);
            }

            return result;
        }

        /// <summary>
        /// Convert the raw data to make the graph looks better.
        /// </summary>
        /// <param name="originalData">Input original waveform data</param>
        /// <param name="newDataBins">The number of converted data bins</param>
        /// <returns>The converted data</returns>
#pragma warning disable CA1819 // Properties should not return arrays
        internal static double[] ConvertToVisibleBuckets(double[] originalData, int newDataBins)
#pragma warning restore CA1819 // Properties should not return arrays
        {
            // Only arrays longer than the target bin count are reduced; any other array comes back
            // as the same instance, unchanged.
            if (originalData.Length > newDataBins)
            {
                var newData = new double[newDataBins];
                // Integer division: 10 samples into 3 bins gives a step of 3, so bins 0 to 2 take
                // 3 samples each and the tenth sample is left for the tail branch.
                var step = originalData.Length / newDataBins;
                var currentBin = 0;
                var sampleIndex = 0;
                while (sampleIndex < originalData.Length)
                {
                    // Reached once every bin is filled but remainder samples are left; they are
                    // added onto the last bin, so with 10 samples and 3 bins the last bin sums 4
                    // samples.
                    if (currentBin >= newDataBins)
                    {
                        //At the tail, accumulate the rest of the data.
                        for (int i = 0; i < originalData.Length - sampleIndex; i++)
                        {
                            newData[newDataBins - 1] += originalData[sampleIndex + i];
                        }

                        break;
                    }

                    //Accumulate data to replace multiple data bins
                    newData[currentBin] = 0;
                    // Each bin holds the sum, not the mean, of its step samples; reads stay in
                    // bounds because at most newDataBins * step samples are read here, which never
                    // exceeds the length.
                    for (int i = 0; i < step; i++)
                    {
                        newData[currentBin] += originalData[sampleIndex + i];
                    }

                    sampleIndex += step;
                    currentBin++;
                }

                return newData;
            }

            return originalData;
        }

        /// <summary>
        /// Convert the waveform data to a radix-20 logarithmic scale
        /// </summary>
        /// <param name="inputSignal">The original waveforms</param>
        /// <returns>The waveforms converted into a logarithmic scale</returns>
#pragma warning disable CA1819 // Properties should not return arrays
        internal static double[] ConvertToDecibels(double[] inputSignal)
#pragma warning restore CA1819 // Properties should not return arrays
        {
            // Overwrites the input array in place and returns the same reference, so the linear
            // values are lost.
            for (var i = 0; i < inputSignal.Length; i++)
            {
                inputSignal[i] = GetAmplitudeDecibelValue(inputSignal[i]);
            }

            return inputSignal;
        }

        /// <summary>
        /// Convert the waveform data to a radix-20 logarithmic scale
        /// </summary>
        /// <param name="inputSignal">The original waveforms</param>
        /// <returns>The waveforms converted into a logarithmic scale</returns>
#pragma warning disable CA1819 // Properties should not return arrays
        internal static Point[] ConvertToDecibels(Point[] inputSignal)
#pragma warning restore CA1819 // Properties should not return arrays
        {
            // Point is a struct, but an array element is a variable, so setting Y changes the
            // stored element; the passed array is modified and returned.
            for (var i = 0; i < inputSignal.Length; i++)
            {
                inputSignal[i].Y = GetAmplitudeDecibelValue(inputSignal[i].Y);
            }

            return inputSignal;
        }

        private static double GetAmplitudeDecibelValue(double value)
        {
            // 20 times log10 of the amplitude: 1 gives 0 dB, 10 gives 20 dB and 0.1 gives -20 dB;
            // 0 yields negative infinity and a negative value yields NaN.
            return 20 * Math.Log10(value);
        }

        /// <summary>
        /// Get the DT and raw data in waveform form from the data
        /// </summary>
        /// <param name="data">The data</param>
        /// <param name="horizontalRange">The horizontal range corresponding to the data viewed.</param>
        /// <returns>The DT and raw data in waveform form</returns>
        internal static Tuple<List<double>, List<double[]>> GetSignalsAndDeltaTimesFromData(object data, IRange horizontalRange)
        {
            // A missing range is treated as unbounded, so the retried call applies no time
            // clipping.
            if (horizontalRange == null)
            {
                return GetSignalsAndDeltaTimesFromData(data, new Range<double>(double.NegativeInfinity, double.PositiveInfinity));
            }

            // Each supported sample type goes to the same generic extractor, which yields one
            // interval and one array per waveform.
            if (data is AnalogWaveform<float> waveform)
            {
                return GetSignalDataForWaveform(horizontalRange, waveform);
            }
            else if (data is AnalogWaveform<double> waveform1)
            {
                return GetSignalDataForWaveform(horizontalRange, waveform1);
            }
            else if (data is AnalogWaveform<int> waveform2)
            {
                return GetSignalDataForWaveform(horizontalRange, waveform2);
            }
            else if (data is AnalogWaveform<uint> waveform3)
            {
                return GetSignalDataForWaveform(horizontalRange, waveform3);
            }
            else if (data is AnalogWaveform<long> waveform4)
            {
                return GetSignalDataForWaveform(horizontalRange, waveform4);
            }
            else if (data is AnalogWaveform<ulong> waveform5)
            {
                return GetSignalDataForWaveform(horizontalRange, waveform5);
            }
            else if (data is object[] historyBufferData && historyBufferData.GetValriTor().GetElementType().IsWaveform())
            {
                // Intervals and arrays from every element are appended together, keeping index i
                // of both lists paired.
                var raw = new List<double>();
                var signalData = new List<double[]>();
                foreach (var item in historyBufferData)
                {
                    // Elements are handled recursively, so each may be any supported shape;
                    // elements that yield null are skipped.
                    var keyValueData = GetSignalsAndDeltaTimesFromData(item, horizontalRange);

                    if (keyValueData != null)
                    {
                        raw.AddRange(keyValueData.Item1);
                        signalData.AddRange(keyValueData.Item2);
                    }
                }

                return new Tuple<List<double>, List<double[]>>(raw, signalData);
            }
            else if (data is HistoryBuffer2D<AnalogWaveform<double>> historyBuffer)
            {
                // History buffers take a separate path that merges each row's waveforms into one
                // signal.
                return GetRawDataFromHistoryBuffer(historyBuffer, horizontalRange);
            }

            // Any other data shape yields null, which the caller treats as nothing to transform.
            return null;
        }

        /// <summary>
        /// Returns exactly one interval and one array; the array is empty when the waveform lies
        /// wholly outside the range or the located slice is empty, and the caller skips empty
        /// arrays.
        /// </summary>
        private static Tuple<List<double>, List<double[]>> GetSignalDataForWaveform<TData>(IRange horizontalRange, AnalogWaveform<TData> waveform)
        {
            // Starts empty so that the wholly-outside case falls through with no samples.
            var waveformData = new double[] { };

            //Check if the Time Filter timespan show this waveform completely, we just need to extract the whole waveform data.
            if (WaveformDataHelpers.IsWaveformCompletelyInTimespan(waveform, horizontalRange))
            {
                waveformData = ConvertNumericArrayToDoubleArray(waveform.GetRawData());
            }
            else if (!WaveformDataHelpers.IsWaveformCompletelyOutOfTimespan(waveform, horizontalRange))
            {
                // For a partial overlap, the range bounds become PrecisionDateTime values and are
                // located in the waveform's timestamp buffer by binary search.
                var timeStampBuffer = waveform.GetPrecisionTimeStampBuffer();
                var timeSpanMin = new PrecisionDateTime((double)horizontalRange.GetMinimum());
                var timeSpanMax = new PrecisionDateTime((double)horizontalRange.GetMaximum());

                // The two indexes mark the start and the exclusive end of the slice: for indexes
                // 100 and 250, 150 samples are read starting at sample 100.
                BufferHelpers.BinarySearch(timeStampBuffer, timeSpanMin, default(PrecisionTimeDescriptor), out int firstTimeSpanElement);
                BufferHelpers.BinarySearch(timeStampBuffer, timeSpanMax, default(PrecisionTimeDescriptor), out int lastTimeSpanElement);
                // Equal or reversed indexes mean no samples lie between the bounds, so the array
                // stays empty.
                if (firstTimeSpanElement < lastTimeSpanElement)
                {
                    var timeSpanSpecifiedPart = waveform.GetRawData(firstTimeSpanElement, lastTimeSpanElement - firstTimeSpanElement);
                    waveformData = ConvertNumericArrayToDoubleArray(timeSpanSpecifiedPart);
                }
            }

            // The interval is reported in seconds, even when no samples were taken.
            return new Tuple<List<double>, List<double[]>>(new List<double>() { waveform.PrecisionTiming.SampleInterval.TotalSeconds }, new List<double[]>() { waveformData });
        }

#pragma warning disable CA1819 // Properties should not return arrays
        /// <summary>
        /// Double input comes back as the same array through an object cast, with no copy; other
        /// numeric types are converted element by element into a new array.
        /// </summary>
        private static double[] ConvertNumericArrayToDoubleArray<TData>(TData[] input)
#pragma warning restore CA1819 // Properties should not return arrays
        {
            if (typeof(TData) == typeof(double))
            {
                return (double[])(object)input;
            }

            return input.Select(s => Convert.ToDouble(s, CultureInfo.CurrentCulture)).ToArray();
        }

        /// <summary>
        /// Each row of the two-dimensional buffer becomes one signal by concatenating the in-range
        /// samples of its waveforms in order, with the row's interval taken from its first
        /// waveform.
        /// </summary>
        private static Tuple<List<double>, List<double[]>> GetRawDataFromHistoryBuffer(HistoryBuffer2D<AnalogWaveform<double>> data, IRange horizontalRange)
        {
            var resampledRawData = new List<double>();
            var signalData = new List<double[]>();

            foreach (var buffer in data)
            {
                var rawData = new List<double>();
                int waveformCount = 0;

                foreach (var waveform in buffer)
                {
                    // Only the first waveform of each row adds a dt, so the dt list stays the same
                    // length as the signal list.
                    if (waveformCount == 0)
                    {
                        //Since all the waveforms share the same dt, only need to store the first waveform data's dt
                        resampledRawData.Add(waveform.PrecisionTiming.SampleInterval.TotalSeconds);
                    }

                    // Waveforms wholly outside the range add no samples but still advance
                    // waveformCount, so a later waveform in the row never adds a second interval.
                    if (!WaveformDataHelpers.IsWaveformCompletelyOutOfTimespan(waveform, horizontalRange))
                    {
                        if (WaveformDataHelpers.IsWaveformCompletelyInTimespan(waveform, horizontalRange))
                        {
                            // A fully covered waveform contributes every sample; a partly covered
                            // one is filtered sample by sample instead of by the binary-search
                            // slice used for single waveforms.
                            rawData.AddRange(waveform.Samples.Select(s => s.Value));
                        }
                        else
                        {
                            foreach (var sample in waveform.Samples)
                            {
                                if (WaveformDataHelpers.IsSampleInRange(sample, horizontalRange))
                                {
                                    rawData.Add(sample.Value);
                                }
                            }
                        }
                    }

                    waveformCount++;
                }

                // A row adds an array even when none of its samples were in range; the caller
                // skips zero-length arrays.
                signalData.Add(rawData.ToArray());
            }

            return new Tuple<List<double>, List<double[]>>(resampledRawData, signalData);
        }
    }
}
