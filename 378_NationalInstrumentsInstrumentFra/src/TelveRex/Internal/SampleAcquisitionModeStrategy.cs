using NationalInstruments.InstrumentFramework.Scope;
using NationalInstruments.ModularInstruments.TelveRex;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.TelveRex.Internal
{
    /// <summary>
    /// This class implements the functionality specific to fetching waveforms in non-peakDetect mode.
    /// </summary>
    internal sealed class SampleAcquisitionModeStrategy : IAcquisitionModeStrategy
    {
        /// <summary>
        /// Creates new instance of <see cref="SampleAcquisitionModeStrategy"/>.
        /// </summary>
        /// <param name="acquisitionMode">Acquisition mode to use.</param>
        public SampleAcquisitionModeStrategy(AcquisitionMode acquisitionMode)
        {
            // This strategy is used for every non-peak-detect mode. The given mode is only carried
            // through to the waveforms.
            AcquisitionMode = acquisitionMode;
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
        public void UpdateTimingSetting(
            double desiredSampleRate,
            int desiredRecordLength,
            SamplingMode samplingMode,
            IEnumerable<string> enabledChannelNumbers)
        {
            // nop as the timing settings don't need to be updated in this mode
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
            // In this mode, hardware and software lengths and rates are the same. All four
            // conversions are the identity.
            return desiredSoftwareRecordLength;
        }

        /// <summary>
        /// Converts sampling rate set by software to sampling rate set in hardware.
        /// </summary>
        /// <param name="desiredSoftwareSampleRate">Sampling rate set in software.</param>
        /// <returns>Sampling rate set in hardware.</returns>
        public double GetDesiredHardwareSampleRate(double desiredSoftwareSampleRate)
        {
            return desiredSoftwareSampleRate;
        }

        /// <summary>
        /// Extracts the record length from post processed data.
        /// </summary>
        /// <param name="preprocessedDataRecordLength">Preprocessed record length.</param>
        public long GetPostProcessedDataRecordLength(long preprocessedDataRecordLength)
        {
            return preprocessedDataRecordLength;
        }

        /// <summary>
        /// Extracts the sample rate from post processed data.
        /// </summary>
        /// <param name="preprocessedDataSampleRate">Preprocessed sample rate.</param>
        public double GetPostProcessedDataSampleRate(double preprocessedDataSampleRate)
        {
            return preprocessedDataSampleRate;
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
            // session is not checked, and it is dereferenced on the next line.
            Verifier.VerifyArgumentIsNotNull(waveformData, nameof(waveformData));
            
            double triggerDelayInSeconds = session.Trigger.ReferenceTrigger.Delay.TotalSeconds;
            // The data is wrapped without bucketing. The x increment comes from the driver's
            // waveform info, not from a computed rate.
            return new FetchedWaveform(AcquisitionMode, new SampleDataCollection(waveformData), waveformInformation.AbsoluteInitialX, waveformInformation.RelativeInitialX, triggerDelayInSeconds, waveformInformation.NeedToAddTriggerDelayToRelativeInitialX, waveformInformation.XIncrement);
        }
    }
}
