using NWaveFileReader = global::NAudio.Wave.WaveFileReader;

using System.IO;
using System.Linq;

namespace NationalInstruments.X3.Plugins.SoundEditor
{
    /// <summary>
    /// Wave File Reader is a singleton that reads Wave Files, and converts them into audio buffers.
    /// </summary>
    public class WaveFileReader : AudioFileReader
    {
        /// <summary>
        /// The singleton instance of the wavefilereader.
        /// </summary>
        public static readonly WaveFileReader only = new WaveFileReader();

        private WaveFileReader()
        {
        }

        /// <summary>
        /// Copies bytes from the input stream to the output stream.
        /// 
        /// Also returns the CustomAudioFormat of the Wave file.
        /// </summary>
        /// <param name="fs"></param>
        /// <param name="sink"></param>
        /// <returns></returns>
        public CustomAudioFormat CopyStream(System.IO.Stream fs, System.IO.Stream sink)
        {
            NWaveFileReader wfr = new NWaveFileReader(fs);
            // Copies only the data part, as measured by the reader's Length, so header bytes never
            // reach the sink.
            wfr.TransferBytes(sink, wfr.Length);

            // The buffer's format is built from the file's own bit depth, channel count and rate;
            // later reads and exports throw when these are not supported.
            return new CustomAudioFormat(wfr.WaveFormat.BitsPerSample, wfr.WaveFormat.Channels, wfr.WaveFormat.SampleRate);
        }
    }
}
