using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using NationalInstruments.InstrumentFramework.Scope;
using NationalInstruments.ModularInstruments.TelveRex;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.TelveRex.Internal
{
    /// <summary>
    /// This class implements the functionality specific to fetching waveforms in peak detect mode.
    /// </summary>
    internal sealed class PeakDetectAcquisitionModeStrategy : IAcquisitionModeStrategy
    {
        // Determines the actual number of samples acquired in the desired duration. This number is based on
        // the desired min and max rate set in the timing control. This is needed to compute the actual samplerate(and record length)
        // hardware will use and use that information to extract peak-detect waveform. All the settings other than
        // Timing Control computes samplerate and record length in the different manner so scale factor isn't utilized there.
        private int processingFactor = 1;
        /// <summary>
        /// processingFactor is the ratio of the maximum rate to the effective rate, rounded half
        /// away from zero. For example, a maximum of 250e6 and a desired rate of 10e6 gives 25. A
        /// desired rate above the maximum is clamped first, giving 1.
        /// </summary>
        private readonly ITimingCapabilities timingCapabilities;
        /// <summary>
        /// These fields hold no values until UpdateTimingSetting runs. Until then the record length
        /// is 0 and the maximum rate is 0.
        /// </summary>
        private int desiredSoftwareRecordLength;
        private double desiredSoftwareSampleRate;
        private double maximumSampleRate;

        /// <summary>
        /// Creates new instance of <see cref="PeakDetectAcquisitionModeStrategy"/>.
        /// </summary>
        /// <param name="timingCapabilities">Instance of <see cref="ITimingCapabilities"/>.</param>
        public PeakDetectAcquisitionModeStrategy(ITimingCapabilities timingCapabilities)
        {
            AcquisitionMode = AcquisitionMode.PeakDetect;
            this.timingCapabilities = timingCapabilities;
        }

        /// <summary>
        /// Gets the acquisition mode handled by this strategy.
        /// </summary>
        public AcquisitionMode AcquisitionMode { get; }

        /// <summary>
        /// Updates the timing setting.
        /// </summary>
        /// <param name="desiredSampleRate">Sample rate to update.</param>
        /// <param name="desiredRecordLength">Record length to update.</param>
        /// <param name="samplingMode">Sampling mode.</param>
        /// <param name="enabledChannelNumbers">Number of enabled channels.</param>
        public void UpdateTimingSetting(double desiredSampleRate, int desiredRecordLength, SamplingMode samplingMode, IEnumerable<string> enabledChannelNumbers)
        {
            this.desiredSoftwareSampleRate = desiredSampleRate;
            this.desiredSoftwareRecordLength = desiredRecordLength;
            // The maximum rate depends on the sampling mode and the enabled channels, so this must
            // run again whenever either changes.
            maximumSampleRate = TimingUtility.GetMaximumSampleRate(timingCapabilities, samplingMode, enabledChannelNumbers);
            // A desired rate of 0 makes the ratio infinite, and casting that to int gives an
            // undefined factor.
            double finalSampleRate = Math.Min(this.desiredSoftwareSampleRate, maximumSampleRate);
            this.processingFactor = (int)Math.Round(maximumSampleRate / finalSampleRate, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Converts record length in software to record length in hardware. This number is always larger
        /// than the record length in software. If the desired sample rate is higher than the max possible sample rate
        /// it is not acheived and graph reflect the different offset on x axis. When it lower than the maximum sample rate
        /// then the data collected is stretched anout. This record length represents the length that is configured in hardward such that
        /// total record length would be equal to the record length in software * the number of samples.
        /// </summary>
        /// <param name="desiredSoftwareRecordLength">Record length set in software.</param>
        /// <returns>Record length set in hardware.</returns>
        public int GetDesiredHardwareRecordLength(int desiredSoftwareRecordLength)
        {
            // For example, 1000 software samples with a factor of 25 means the hardware is asked
            // for 25000 samples. Large inputs can overflow int.
            return desiredSoftwareRecordLength * this.processingFactor;
        }

        /// <summary>
        /// Converts sampling rate set by software to sampling rate set in hardware.
        /// </summary>
        /// <param name="desiredSoftwareSampleRate">Sampling rate set in software.</param>
        /// <returns>Sampling rate set in hardware.</returns>
        public double GetDesiredHardwareSampleRate(double desiredSoftwareSampleRate)
        {
            // The hardware always runs at the maximum rate. The desired rate only affects the
            // factor.
            return maximumSampleRate;
        }

        /// <summary>
        /// Extracts the record length from post processed data.
        /// </summary>
        /// <param name="preprocessedDataRecordLength">Preprocessed record length.</param>
        public long GetPostProcessedDataRecordLength(long preprocessedDataRecordLength)
        {
            // Converts record length of data set in hardware processed data (record length(in hw) * the number of samples) to record length(in sw) * the number of samples.
            return preprocessedDataRecordLength / processingFactor;
        }

        /// <summary>
        /// Extracts the sample rate from post processed data.
        /// </summary>
        /// <param name="preprocessedDataSampleRate">Preprocessed sample rate.</param>
        public double GetPostProcessedDataSampleRate(double preprocessedDataSampleRate)
        {
            // Dividing by the factor turns the hardware rate back into the rate the user sees. For
            // example, 250e6 / 25 = 10e6.
            return preprocessedDataSampleRate / processingFactor;
        }

        /// <summary>
        /// Process raw waveform retrieved from the instrument.
        /// </summary>
        /// <param name="session">Instance of NI-Scope driver session.</param>
        /// <param name="waveformInformation">Waveform information.</param>
        /// <param name="waveformData">Raw waveform data.</param>
        /// <returns>The fetched waveform.</returns>
        public FetchedWaveform PostProcessData(ModularInstruments.TelveRex.TelveRex session, WaveformInformation waveformInformation, double[] waveformData)
        {
            Verifier.VerifyArgumentIsNotNull(session, nameof(session));
            // The session supplies the record length that sets the bucket size, and also the
            // trigger delay.
            return PostProcessWaveformData(session.Acquisition.RecordLength, session.Trigger.ReferenceTrigger.Delay.TotalSeconds, waveformInformation, waveformData);
        }

        /// <summary>
        /// An unverified version of PostProcessData that doesn't need a session.
        /// </summary>
        /// <param name="recordLength">Record length for acquisition.</param>
        /// <param name="triggerDelayInSeconds">Trigger delay in seconds.</param>
        /// <param name="waveformInformation">Waveform information.</param>
        /// <param name="waveform">Raw Waveform data.</param>
        private FetchedWaveform PostProcessWaveformData(long recordLength, double triggerDelayInSeconds, WaveformInformation waveformInformation, double[] waveform)
        {
            Verifier.VerifyArgumentIsNotNull(waveform, nameof(waveform));
            
            // One min/max pair is produced per software sample. If desiredSoftwareRecordLength is
            // 0, the division on the next line throws.
            PeakDetectDataCollection peakWaveform = new PeakDetectDataCollection(this.desiredSoftwareRecordLength);
            // The bucket size uses integer division. For example, a record length of 25000 over
            // 1000 gives buckets of 25, and a remainder is dropped.
            long peakDetectSampleSize = recordLength / this.desiredSoftwareRecordLength;
            // The loop stops early when the data is shorter than expected, so the collection can
            // hold fewer than desiredSoftwareRecordLength entries.
            for (int i = 0; i < this.desiredSoftwareRecordLength && peakDetectSampleSize * i < waveform.Length; i++)
            {
                double min = double.PositiveInfinity;
                double max = double.NegativeInfinity;
                // NaN padding inside a bucket reaches the output through Math.Min and Math.Max.
                for (long k = peakDetectSampleSize * i; k < peakDetectSampleSize * (i + 1) && k < waveform.Length; k++)
                {
                    min = Math.Min(min, waveform[k]);
                    max = Math.Max(max, waveform[k]);
                }

                peakWaveform.Add(new PeakDetectData(min, max));
            }

            // xIncrement is one bucket's duration at the maximum rate. For example, 25 / 250e6 =
            // 100 ns.
            double xIncrement = peakDetectSampleSize * 1.0 / this.maximumSampleRate;

            return new FetchedWaveform(AcquisitionMode, peakWaveform, waveformInformation.AbsoluteInitialX, waveformInformation.RelativeInitialX, triggerDelayInSeconds, waveformInformation.NeedToAddTriggerDelayToRelativeInitialX, xIncrement);
        }
    }
}
