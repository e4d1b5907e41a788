/*
 * Checks PeakDetectAcquisitionModeStrategy against timing capabilities parsed from canned JSON.
 * UpdateTimingSetting is applied first with the user's rate, record length, sampling mode and
 * enabled channels. The strategy is then asked for the hardware rate and record length, and for
 * the rate and length of the processed data. The user's record length is multiplied by the samples
 * per point to size the hardware record, and divided back for the processed data.
 */
using NationalInstruments.InstrumentFramework.Scope;
using NationalInstruments.InstrumentFramework.TelveRex.Internal;
using Xunit;

namespace NationalInstruments.InstrumentFramework.TelveRex.Tests
{
    /// <summary>
    /// Peak detection: the hardware samples at the device's fastest rate and each point the user asked for is the
    /// minimum and maximum of a whole number of hardware samples.
    /// </summary>
    public class AcquisitionTests
    {
        /// <summary>
        /// The settings are applied before the strategy is returned, so every test queries it only
        /// after UpdateTimingSetting.
        /// </summary>
        private static PeakDetectAcquisitionModeStrategy PeakDetect(double desiredSampleRate, int desiredRecordLength, SamplingMode samplingMode, params string[] enabledChannels)
        {
            var strategy = new PeakDetectAcquisitionModeStrategy(CapabilitiesJson.Parse().TimingCapabilities);
            strategy.UpdateTimingSetting(desiredSampleRate, desiredRecordLength, samplingMode, enabledChannels);
            return strategy;
        }

        /// <summary>
        /// Samples per point is 2.5e8 divided by the desired rate, then rounded. 2.5e8/1e7 is
        /// exactly 25, 2.5e8/1e8 is 2.5 and becomes 3, and 2.5e8/3e8 is about 0.83 and becomes 1,
        /// so a rate above the maximum still takes one sample per point.
        /// </summary>
        [Theory]
        [InlineData(1e7, 25)]
        [InlineData(1e8, 3)]
        [InlineData(3e8, 1)]
        public void TheHardwareRunsAtTheRealTimeMaximumAndEachPointSpansTheRatioRoundedAwayFromZero(double desiredSampleRate, int samplesPerPoint)
        {
            PeakDetectAcquisitionModeStrategy strategy = PeakDetect(desiredSampleRate, 1000, SamplingMode.Auto, "0");

            Assert.Equal(AcquisitionMode.PeakDetect, strategy.AcquisitionMode);
            Assert.Equal(2.5e8, strategy.GetDesiredHardwareSampleRate(desiredSampleRate));
            // In the 3-samples row, 1000 points need a 3000-sample hardware record, and the
            // processed rate is 2.5e8/3, about 8.33e7.
            Assert.Equal(1000 * samplesPerPoint, strategy.GetDesiredHardwareRecordLength(1000));
            Assert.Equal(1000, strategy.GetPostProcessedDataRecordLength(1000 * samplesPerPoint));
            Assert.Equal(2.5e8 / samplesPerPoint, strategy.GetPostProcessedDataSampleRate(2.5e8));
        }

        /// <summary>
        /// Two enabled channels share the interleaved rate, halving it from 2e9 to 1e9 whatever
        /// order they are listed in.
        /// </summary>
        [Theory]
        [InlineData(new[] { "0" }, 2e9)]
        [InlineData(new[] { "0", "1" }, 1e9)]
        [InlineData(new[] { "1", "0" }, 1e9)]
        public void RealTimeSamplingOnAnInterleavingDeviceRunsAtTheInterleavedRateOfTheEnabledChannels(string[] enabledChannels, double hardwareRate)
        {
            PeakDetectAcquisitionModeStrategy strategy = PeakDetect(1e7, 100, SamplingMode.RealTime, enabledChannels);

            Assert.Equal(hardwareRate, strategy.GetDesiredHardwareSampleRate(1e7));
            // The hardware record scales by the same ratio: 100 points at 2e9 against 1e7 gives
            // 20000 samples, and 10000 at 1e9.
            Assert.Equal((int)(100 * hardwareRate / 1e7), strategy.GetDesiredHardwareRecordLength(100));
        }

        [Fact]
        public void ADeviceThatCannotInterleaveRunsAtItsRealTimeMaximumInRealTimeSampling()
        {
            // With the TIS rate set to 999999999999999, real-time sampling falls back to the 2.5e8
            // maximum instead of an interleaved rate.
            ITimingCapabilities timing = CapabilitiesJson.Parse(@"""Single Channel TIS Sample Rate"": 2000000000", @"""Single Channel TIS Sample Rate"": 999999999999999").TimingCapabilities;
            var strategy = new PeakDetectAcquisitionModeStrategy(timing);

            strategy.UpdateTimingSetting(1e7, 100, SamplingMode.RealTime, new[] { "0" });

            Assert.Equal(2.5e8, strategy.GetDesiredHardwareSampleRate(1e7));
        }
    }
}
