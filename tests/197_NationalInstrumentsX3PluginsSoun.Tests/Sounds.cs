using System.IO;
using System.Text;

namespace NationalInstruments.X3.Plugins.SoundEditor.Tests
{
    /// <summary>
    /// Small sounds made for the tests, loaded and saved as the editor does.
    /// </summary>
    internal static class Sounds
    {
        /// <summary>
        /// A PCM WAV file of the given interleaved sample bytes.
        /// </summary>
        public static MemoryStream Wave(int bitsPerSample, int channels, int sampleRate, byte[] data)
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream, Encoding.ASCII);
            int blockAlign = channels * bitsPerSample / 8;
            writer.Write("RIFF".ToCharArray());
            writer.Write(36 + data.Length);
            writer.Write("WAVEfmt ".ToCharArray());
            writer.Write(16);
            writer.Write((short)1);
            writer.Write((short)channels);
            writer.Write(sampleRate);
            writer.Write(sampleRate * blockAlign);
            writer.Write((short)blockAlign);
            writer.Write((short)bitsPerSample);
            writer.Write("data".ToCharArray());
            writer.Write(data.Length);
            writer.Write(data);
            writer.Flush();
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// Loads a file into a new buffer; clearing the buffer raises its clear event, which the view model handles.
        /// </summary>
        public static AudioBuffer Load(Stream file, AudioFileReader reader)
        {
            var buffer = new AudioBuffer();
            buffer.ClearEvent += () => { };
            buffer.ReadFromFileStream(file, reader);
            return buffer;
        }

        /// <summary>
        /// The RSO file that saving the selection writes.
        /// </summary>
        public static byte[] SaveRso(AudioBuffer buffer, double start, double end)
        {
            var output = new MemoryStream();
            buffer.WriteRsoToStream(output, start, end);
            return output.ToArray();
        }
    }
}
