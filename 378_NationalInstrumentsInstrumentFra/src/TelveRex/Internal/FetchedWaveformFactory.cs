/*
 * Builds thumbnail waveforms for display from a full array of samples. The public
 * CreateThumbnailWaveform chooses peak-detect output when the acquisition is peak-detect or the
 * data has at least three samples per desired thumbnail point. It then hands off to the private
 * overload, which either decimates the samples into min/max pairs or wraps them unchanged. A
 * request for zero or fewer samples yields an empty waveform of the matching kind with the same
 * timing.
 */
using NationalInstruments.InstrumentFramework.Scope;

namespace NationalInstruments.InstrumentFramework.TelveRex.Internal
{
    internal static class FetchedWaveformFactory
    {
        /// <summary>
        /// Minimum samples-per-thumbnail-point ratio at which standard data is turned into min/max
        /// pairs instead of being passed through.
        /// </summary>
        private const int ThresholdFactorForThumbnailPeakDetectData = 3;

        public static IFetchedWaveform CreateThumbnailWaveform(AcquisitionMode acquisitionMode, WaveformInformation waveformInformation,
            double triggerPositionToReferencePositionInSeconds, double[] waveformData, long desiredThumbnailSamples)
        {
            if (desiredThumbnailSamples > 0)
            {
                // The ratio uses integer division: 1000 samples for 300 points gives 3, which
                // meets the threshold, while 1000 samples for 400 points gives 2, so the standard
                // samples are kept.
                return CreateThumbnailWaveform(
                    acquisitionMode == AcquisitionMode.PeakDetect || waveformData.Length / desiredThumbnailSamples >= ThresholdFactorForThumbnailPeakDetectData,
                    waveformData,
                    desiredThumbnailSamples,
                    waveformInformation.AbsoluteInitialX,
                    waveformInformation.RelativeInitialX,
                    triggerPositionToReferencePositionInSeconds,
                    waveformInformation.NeedToAddTriggerDelayToRelativeInitialX,
                    waveformInformation.XIncrement);
            }
            else
            {
                return CreateEmptyWaveform(acquisitionMode, waveformInformation, triggerPositionToReferencePositionInSeconds);
            }
        }

        private static IFetchedWaveform CreateEmptyWaveform(AcquisitionMode acquisitionMode, WaveformInformation waveformInformation, double triggerPositionToReferencePositionInSeconds)
        {
            var emptyData = new double[] { };
            var emptyWaveformData =
                acquisitionMode == AcquisitionMode.PeakDetect
                ? (IWaveformData)new PeakDetectDataCollection(emptyData)
                : new SampleDataCollection(emptyData);

            return new FetchedWaveform(
                acquisitionMode,
                emptyWaveformData, 
                waveformInformation.AbsoluteInitialX,
                waveformInformation.RelativeInitialX,
                triggerPositionToReferencePositionInSeconds,
                waveformInformation.NeedToAddTriggerDelayToRelativeInitialX,
                waveformInformation.XIncrement);
        }

        private static IFetchedWaveform CreateThumbnailWaveform(bool usePeakDetectData, double[] waveformData, long desiredThumbnailSamples,
            double absoluteTimeOfFirstSampleInSeconds, double referencePositionToFirstSampleInSeconds,
            double triggerPositionToReferencePositionInSeconds, bool needToAddTriggerDelayToRelativeInitialX, double waveformSampleIntervalInSeconds)
        {
            Verifier.VerifyArgumentIsNotNull(waveformData, nameof(waveformData));

            var waveformLength = waveformData.Length;
            IWaveformData fetchedWaveform;
            double sampleIntervalInSeconds;
            if (usePeakDetectData)
            {
                // Samples per min/max bucket, at least 1 so the modulo below never divides by
                // zero; for example, 1000 samples for 300 points gives 3.
                var decimationFactor = System.Math.Max(1, (int)(waveformLength / desiredThumbnailSamples));
                // Capacity is the bucket count rounded up: 1000 / 3 gives 334, and the last bucket
                // holds only one sample.
                var peakDetectData = new PeakDetectDataCollection((int)System.Math.Ceiling((double)waveformLength / decimationFactor));

                double currentMinimumInWindow = double.PositiveInfinity;
                double currentMaximumInWindow = double.NegativeInfinity;

                for (int i = 0; i < waveformLength; i++)
                {
                    currentMinimumInWindow = System.Math.Min(currentMinimumInWindow, waveformData[i]);
                    currentMaximumInWindow = System.Math.Max(currentMaximumInWindow, waveformData[i]);

                    // A bucket closes after every decimationFactor samples or at the last sample,
                    // so a short final bucket is still emitted; the extremes then reset for the
                    // next bucket.
                    if ((i + 1) % decimationFactor == 0 || (i + 1) == waveformLength)
                    {
                        peakDetectData.Add(new PeakDetectData(currentMinimumInWindow, currentMaximumInWindow));
                        currentMinimumInWindow = double.PositiveInfinity;
                        currentMaximumInWindow = double.NegativeInfinity;
                    }
                }

                fetchedWaveform = peakDetectData;
                // Each min/max pair spans decimationFactor samples, so the thumbnail's sample
                // interval grows by that factor.
                sampleIntervalInSeconds = decimationFactor * waveformSampleIntervalInSeconds;
            }
            else
            {
                fetchedWaveform = new SampleDataCollection(waveformData);
                sampleIntervalInSeconds = waveformSampleIntervalInSeconds;
            }

            // The returned mode follows the data actually built, which can be PeakDetect even for
            // a Standard acquisition.
            return new FetchedWaveform(
                usePeakDetectData ? AcquisitionMode.PeakDetect : AcquisitionMode.Standard,
                fetchedWaveform,
                absoluteTimeOfFirstSampleInSeconds,
                referencePositionToFirstSampleInSeconds,
                triggerPositionToReferencePositionInSeconds,
                needToAddTriggerDelayToRelativeInitialX,
                sampleIntervalInSeconds);
        }
    }
}
