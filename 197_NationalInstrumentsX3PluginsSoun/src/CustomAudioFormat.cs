using System;
using System.Text;
using System.Windows.Media;

namespace NationalInstruments.X3.Plugins.SoundEditor
{
    /// <summary>
    /// The layout of the PCM bytes in an AudioBuffer: 8, 16 or 32 bits a sample, one or two channels, interleaved.
    /// </summary>
    public class CustomAudioFormat
    {
        /// <summary>
        /// A format the editor can't read throws, with the localization key of its message as the exception's message.
        /// </summary>
        public CustomAudioFormat(int bitsPerSample, int channels, int samplesPerSecond)
        {
            if (channels != 1 && channels != 2)
            {
                throw new Exception("SoundEditorChannelError");
            }
            if (bitsPerSample != 8 && bitsPerSample != 16 && bitsPerSample != 32)
            {
                throw new Exception("SoundEditorBitsPerSampleError");
            }
            BitsPerSample = bitsPerSample;
            Channels = channels;
            SamplesPerSecond = samplesPerSecond;
        }

        /// <summary>
        /// The format that a capture device reports.
        /// </summary>
        public CustomAudioFormat(AudioFormat format)
            : this(format.BitsPerSample, format.Channels, format.SamplesPerSecond)
        {
        }

        public int BitsPerSample { get; private set; }

        public int Channels { get; private set; }

        public int SamplesPerSecond { get; private set; }

        public int BytesPerSample
        {
            get { return BitsPerSample / 8; }
        }

        /// <summary>
        /// Bytes of one sample on every channel.
        /// </summary>
        public int BlockSize
        {
            get { return BytesPerSample * Channels; }
        }

        public int BytesPerSecond
        {
            get { return BlockSize * SamplesPerSecond; }
        }

        /// <summary>
        /// The byte offset rounded down to the start of its block.
        /// </summary>
        public long AlignToBlock(long bytes)
        {
            return bytes - bytes % BlockSize;
        }

        /// <summary>
        /// The WAVEFORMATEX structure of this format (PCM, no extra bytes) as hexadecimal text, its fields little-endian:
        /// the codec data of an audio media stream.
        /// </summary>
        public string getWaveFormatEx()
        {
            var text = new StringBuilder();
            Append(text, 1, 2);
            Append(text, Channels, 2);
            Append(text, SamplesPerSecond, 4);
            Append(text, BytesPerSecond, 4);
            Append(text, BlockSize, 2);
            Append(text, BitsPerSample, 2);
            Append(text, 0, 2);
            return text.ToString();
        }

        private static void Append(StringBuilder text, int value, int bytes)
        {
            for (int i = 0; i < bytes; i++)
            {
                text.Append(((value >> (8 * i)) & 0xFF).ToString("X2"));
            }
        }
    }
}
