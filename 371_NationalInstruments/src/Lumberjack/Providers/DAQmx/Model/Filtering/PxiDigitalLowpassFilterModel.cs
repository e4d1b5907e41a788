using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering
{
    /// <summary>
    /// Base model of the lowpass filters of PXI analog input devices: the channel's analog lowpass filter
    /// is enabled at the model's cutoff frequency.
    /// </summary>
    public abstract class PxiDigitalLowpassFilterModel : LowpassFilterModel
    {
        internal override void ConfigureHardwareFilter(IDaqTask task, string physicalChannelName, Filter filter)
        {
            task.SetAILowpassEnable(physicalChannelName, 1);
            if (IsInvalidFrequency(CutoffFrequency))
            {
                return;
            }

            task.SetAILowpassCutoffFreq(physicalChannelName, CutoffFrequency);
        }
    }
}
