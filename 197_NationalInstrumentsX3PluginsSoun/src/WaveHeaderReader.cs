using System;
using System.IO;

namespace NationalInstruments.X3.Plugins.SoundEditor
{
    public class WaveHeaderReader
    {
        public Stream DataStream
        {
            get;
            set;
        }

        public long Size
        {
            get;
            private set;
        }

        public CustomAudioFormat Format
        {
            get;
            private set;
        }

        /// <summary>
        /// Reads a RIFF/WAVE header in strict order and leaves the stream at the first byte of
        /// sample data; any mismatch or short read throws.
        /// </summary>
        public void ParseHeader()
        {
            byte[] small = new byte[2];
            byte[] big = new byte[4];

            DoRead(big);                         // die if not enough data
            string str = big.AsString().ToLowerInvariant();
            if (!"riff".Equals(str)) ErrorOut(); // must start with "riff"
            DoRead(big);                         // chunk size
            // Read only to advance the stream; its value is not checked.
            uint chunkSize = BitConverter.ToUInt32(big, 0);
            DoRead(big);
            str = big.AsString().ToLowerInvariant();
            if (!"wave".Equals(str)) ErrorOut(); // must be followed by "wave"
            DoRead(big);
            str = big.AsString().ToLowerInvariant();
            if (!"fmt ".Equals(str)) ErrorOut(); // must be followed by "fmt "

            // read format length
            DoRead(big);
            int subchunk1Size = BitConverter.ToInt32(big, 0);

            // Only fmt chunk sizes of 16, 18 and 40 are accepted, but only the first 16 bytes are
            // parsed, so extra bytes are skipped by the search for "data".
            switch (subchunk1Size)
            {
                case 16:
                    break;            // regular size
                case 18:
                    break;
                case 40:
                    break;
                default:
                    ErrorOut();   // invalid data
                    break;
            }

            DoRead(small);                                  // read audio format
            short audioFormat = BitConverter.ToInt16(small, 0);
            // The format code is read as a signed short, so the extensible code 0xFFFE shows up as
            // -2.
            if (audioFormat != 1 && audioFormat != -2) ErrorOut();   // must be 1(PCM) or -2(extensible)

            DoRead(small);                                  // read number of channels
            int numChannels = BitConverter.ToInt16(small, 0);

            DoRead(big);                                    // read sample rate
            int sampleRate = BitConverter.ToInt32(big, 0);

            DoRead(big);                                    // read byte rate

            DoRead(small);                                  // read block align

            DoRead(small);                                  // bits per sample
            short bitsPerSample = BitConverter.ToInt16(small, 0);

            DoRead(big);                                    // read subchunk ID
            str = big.AsString().ToLowerInvariant();
            if (!"data".Equals(str))
            {
                try
                {
                    // Scans byte by byte for the "data" tag, skipping any chunks in between;
                    // reaching the end of the stream throws.
                    AdvanceToDataTag(big.AsString());
                }
                catch
                {
                    ErrorOut();
                }
            }

            DoRead(big);                                  // read data size
            uint subchunk2Size = BitConverter.ToUInt32(big, 0);

            Format = new CustomAudioFormat(bitsPerSample, numChannels, sampleRate);
            Size = subchunk2Size;
        }

        /// <summary>
        /// Keeps the last four bytes read, starting with the subchunk ID already read, so every
        /// byte is rechecked as a possible start of the tag.
        /// </summary>
        private void AdvanceToDataTag(string window)
        {
            while (true)
            {
                char c = DoReadByte();
                window += c;
                if (window.Length > 4)
                    window = window.Substring(1);
                if (window == "data")
                    break;
            }
        }

        /// <summary>
        /// A short read counts as malformed input rather than being retried.
        /// </summary>
        private void DoRead(byte[] b)
        {
            int read = DataStream.Read(b, 0, b.Length);
            if (read != b.Length)
                ErrorOut();
        }

        private char DoReadByte()
        {
            int val = DataStream.ReadByte();
            if (val == -1)
                ErrorOut();
            return (char)val;
        }

        private void ErrorOut()
        {
            // The message is the localization key shown to the user.
            throw new Exception("SoundEditorCouldNotReadWAV");
        }
    }
}
