// Silverlight's AudioSink and AudioFormat, which WPF lacks: the base of a class that receives captured audio, with
// the members the editor calls. MicrophoneManager drives a sink from the microphone.
namespace System.Windows.Media
{
    /// <summary>
    /// Receives the audio of a capture: its start, its format, its samples and its end.
    /// </summary>
    public abstract class AudioSink
    {
        protected abstract void OnCaptureStarted();

        protected abstract void OnCaptureStopped();

        protected abstract void OnFormatChange(AudioFormat audioFormat);

        protected abstract void OnSamples(long sampleTimeInHundredNanoseconds, long sampleDurationInHundredNanoseconds, byte[] sampleData);

        /// <summary>
        /// A capture starts, then reports its format, as Silverlight's did.
        /// </summary>
        internal void Start(AudioFormat format)
        {
            OnCaptureStarted();
            OnFormatChange(format);
        }

        internal void Receive(long sampleTime, long sampleDuration, byte[] sampleData)
        {
            OnSamples(sampleTime, sampleDuration, sampleData);
        }

        internal void Stop()
        {
            OnCaptureStopped();
        }
    }

    /// <summary>
    /// The PCM format of captured audio.
    /// </summary>
    public class AudioFormat
    {
        internal AudioFormat(int bitsPerSample, int channels, int samplesPerSecond)
        {
            BitsPerSample = bitsPerSample;
            Channels = channels;
            SamplesPerSecond = samplesPerSecond;
        }

        public int BitsPerSample { get; private set; }

        public int Channels { get; private set; }

        public int SamplesPerSecond { get; private set; }
    }
}
