using System;
using System.Windows.Media;
using System.Windows.Threading;
using NAudio.Wave;

namespace NationalInstruments.X3.Plugins.SoundEditor
{
    /// <summary>
    /// Records the default microphone into an AudioSink, through NAudio's wave input.
    /// </summary>
    public class MicrophoneManager
    {
        private const int SampleRate = 44100;
        private const int BitsPerSample = 16;
        private const int Channels = 1;

        private WaveInEvent _waveIn;
        private AudioSink _sink;

        /// <summary>
        /// The desktop asks the user no permission for the microphone: access is granted, and a missing device shows when
        /// recording starts.
        /// </summary>
        public bool RequestDeviceAccess()
        {
            return true;
        }

        /// <summary>
        /// Starts recording into the sink; throws when there is no recording device. The samples reach the sink on the
        /// thread that started the recording.
        /// </summary>
        public void StartRecording(AudioSink sink)
        {
            var dispatcher = Dispatcher.CurrentDispatcher;
            var waveIn = new WaveInEvent { WaveFormat = new WaveFormat(SampleRate, BitsPerSample, Channels) };
            long bytesPerSecond = waveIn.WaveFormat.AverageBytesPerSecond;
            long received = 0;
            waveIn.DataAvailable += (sender, e) =>
            {
                var data = new byte[e.BytesRecorded];
                Array.Copy(e.Buffer, data, e.BytesRecorded);
                long time = received * 10000000L / bytesPerSecond;
                received += data.Length;
                dispatcher.BeginInvoke((Action)(() =>
                {
                    // Silverlight passed no samples once the capture stopped.
                    if (_waveIn == sender)
                    {
                        sink.Receive(time, data.Length * 10000000L / bytesPerSecond, data);
                    }
                }));
            };
            waveIn.StartRecording();
            _waveIn = waveIn;
            _sink = sink;
            sink.Start(new AudioFormat(BitsPerSample, Channels, SampleRate));
        }

        /// <summary>
        /// Stops the recording; samples still on their way are dropped.
        /// </summary>
        public void StopRecording()
        {
            if (_waveIn == null)
            {
                return;
            }
            _waveIn.StopRecording();
            _waveIn.Dispose();
            _waveIn = null;
            _sink.Stop();
        }
    }
}
