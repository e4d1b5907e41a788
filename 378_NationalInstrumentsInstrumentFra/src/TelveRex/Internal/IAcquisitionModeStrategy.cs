/*
 * Declares how one acquisition mode turns requested software timing into hardware timing and
 * reshapes the data fetched under it. A strategy first receives the desired rate, length, sampling
 * mode and enabled channels, then maps software values to hardware ones. After a fetch, it
 * post-processes each waveform and reports the resulting record length and sample rate.
 */
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using NationalInstruments.InstrumentFramework.Scope;
using NationalInstruments.ModularInstruments.TelveRex;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.TelveRex.Internal
{
    internal interface IAcquisitionModeStrategy
    {
        AcquisitionMode AcquisitionMode { get; }

        void UpdateTimingSetting(double desiredSampleRate, int desiredRecordLength, SamplingMode samplingMode, IEnumerable<string> enabledChannelNumbers);

        int GetDesiredHardwareRecordLength(int desiredSoftwareRecordLength);

        double GetDesiredHardwareSampleRate(double desiredSoftwareSampleRate);

        FetchedWaveform PostProcessData(NationalInstruments.ModularInstruments.TelveRex.TelveRex session, WaveformInformation waveformInformation, double[] waveformData);

        long GetPostProcessedDataRecordLength(long preprocessedDataRecordLength);

        double GetPostProcessedDataSampleRate(double preprocessedDataSampleRate);
    }
}
