#define CODE_ANALYSIS

using System;
using System.IO;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.X3.LauncherService
{
    /// <summary>
    /// An audio decoder to decode audio data in chunks.  Uses the native MPEG audio decompressor
    /// </summary>
    public class AudioDecoder : IDisposable
    {
        private const int BufferSize = 16384;

        private DecmpaNativeMethods.DecoderSafeHandle _decoder;

        /// <summary>
        /// The current time in the audio decoding.  In milliseconds
        /// </summary>
        [SuppressMessage(
            "Microsoft.Performance",
            "CA1804:RemoveUnusedLocals",
            Justification = "Intermittent CA bug",
            MessageId = "ret")]
        public int CurrentTime
        {
            get
            {
                int currentTime = 0;
                DecmpaNativeMethods.ResultCode ret = DecmpaNativeMethods.DecMPA_GetTime(_decoder, ref currentTime);
                return currentTime;
            }
        }

        /// <summary>
        /// The duration of the stream.  In milliseconds
        /// </summary>
        public int Duration
        {
            get
            {
                int dur = 0;
                DecmpaNativeMethods.ResultCode ret = DecmpaNativeMethods.DecMPA_GetDuration(_decoder, ref dur);
                return dur;
            }
        }

        /// <summary>
        /// Number of available channels in the audio stream
        /// </summary>
        public int Channels
        {
            get
            {
                DecmpaNativeMethods.OutputFormat format = new DecmpaNativeMethods.OutputFormat();
                DecmpaNativeMethods.DecMPA_GetOutputFormat(_decoder, ref format);
                return format.nChannels;
            }
        }

        /// <summary>
        /// Sampling frequency of the audio stream
        /// </summary>
        public int Frequency
        {
            get
            {
                DecmpaNativeMethods.OutputFormat format = new DecmpaNativeMethods.OutputFormat();
                DecmpaNativeMethods.DecMPA_GetOutputFormat(_decoder, ref format);
                return format.nFrequency;
            }
        }

        /// <summary>
        /// Create a new decoder using an audio file path.  Will throw if the file does not exist
        /// </summary>
        /// <param name="filePath">Audio file path.  Must exist</param>
        public AudioDecoder(string filePath)
        {
            DecmpaNativeMethods.ResultCode result = DecmpaNativeMethods.DecMPA_CreateUsingFile(
                out _decoder, filePath, DecmpaNativeMethods.DECMPA_VERSION);
            switch (result)
            {
                case DecmpaNativeMethods.ResultCode.ErrorOpenFile:
                    throw new FileNotFoundException();
                case DecmpaNativeMethods.ResultCode.Ok:
                    break;
                default:
                    throw new InvalidOperationException("The decoder could not be created: " + result);
            }

            // Set before any decode, so every read and size count uses this parameter value.
            DecmpaNativeMethods.DecMPA_SetParam(_decoder, 1, 1);
        }

        /// <summary>
        /// Release the native decoder and the file it holds open
        /// </summary>
        public void Dispose()
        {
            _decoder.Dispose();
        }

        /// <summary>
        /// Read a chunk of decoded data from the file
        /// </summary>
        /// <param name="buffer">Data read from file is placed here</param>
        /// <param name="offset">Must be 0.  Non-zero offsets are not supported</param>
        /// <param name="count">The maximum number of bytes to read before returning</param>
        /// <returns>The number of bytes actually read.  At the end of the stream, it will return &lt; count</returns>
        public int Read(byte[] buffer, int offset, int count)
        {
            // Only offset 0 is accepted because the native call always writes from the start of
            // the array.
            int bytes = 0;
            if (offset != 0)
            {
                throw new NotSupportedException("Offset must be 0");
            }

            DecmpaNativeMethods.DecMPA_Decode(_decoder, buffer, count, ref bytes);
            return bytes;
        }

        /// <summary>
        /// Decode the raw audio data to an appropriate stream
        /// </summary>
        /// <param name="stream">Stream to decode to (must be writeable)</param>
        /// <returns>True when decompression succeeded, false if it failed in some way</returns>
        public bool DecodeToStreamRaw(Stream stream)
        {
            if (!stream.CanWrite)
            {
                throw new NotSupportedException("Stream must be writeable");
            }

            // The loop writes the previous chunk before decoding the next, so the first pass
            // writes zero bytes and each chunk is written only after the decoder returned Ok for
            // it.
            DecmpaNativeMethods.ResultCode code = DecmpaNativeMethods.ResultCode.Ok;
            var buffer = new byte[BufferSize];
            int read = 0;
            while (code == DecmpaNativeMethods.ResultCode.Ok)
            {
                stream.Write(buffer, 0, read);
                code = DecmpaNativeMethods.DecMPA_Decode(_decoder, buffer, BufferSize, ref read);
            }

            // Only a clean End counts as success; any error code stops the loop and yields false,
            // leaving whatever was already written in the stream.
            return code == DecmpaNativeMethods.ResultCode.End;
        }

        /// <summary>
        /// Decode to a .wav container and stream it to an appropriate stream
        /// </summary>
        /// <param name="stream">Stream to decode to (must be writeable)</param>
        /// <returns>True when decompression succeeded, false if it failed in some way</returns>
        public bool DecodeToStreamWav(Stream stream)
        {
            int totalByteCount = 0;

            if (!stream.CanWrite)
            {
                throw new NotSupportedException("Stream must be writeable");
            }

            DecmpaNativeMethods.ResultCode code = DecmpaNativeMethods.ResultCode.Ok;
            var buffer = new byte[BufferSize];
            int read = 0;
            var writer = new BinaryWriter(stream, System.Text.Encoding.UTF8);
            // This decodes the whole file once without output and seeks back to the start, so the
            // header sizes are known before any data is written.
            int decodedSize = DecodedSize();
            
            // Its result is discarded; the format values come from Channels and Frequency below.
            GetHeaderInfo();
            int channels = Channels;
            int frequency = Frequency;

            // Each char array goes through the UTF8 writer as one byte per char, so each tag takes
            // four bytes.
            writer.Write(new [] { 'R', 'I', 'F', 'F' }); // 0
            // RIFF size is the file size minus the eight bytes of this tag and field: 44-byte
            // header minus 8 is 36, plus the data.
            writer.Write(36 + decodedSize); // 4
            writer.Write(new [] { 'W', 'A', 'V', 'E' }); // 8
            writer.Write(new [] { 'f', 'm', 't', ' ' }); // 12
            writer.Write(16); // 16
            writer.Write((short)1); // 20
            writer.Write((short)channels); // 22
            writer.Write(frequency); // 24
            // Byte rate assumes 16-bit samples: 2 channels at 44100 Hz give 2 * 44100 * 2 = 176400
            // bytes per second.
            writer.Write(channels * frequency * 2); // 28
            // Block align is bytes per sample frame across all channels, 4 for 16-bit stereo.
            writer.Write((short)(channels * 2)); // 32
            writer.Write((short)16); // 34
            writer.Write(new [] { 'd', 'a', 't', 'a' }); // 36
            // The data size is the count from DecodedSize, so the header matches the data only if
            // this decode yields the same number of bytes.
            writer.Write(decodedSize); // 40

            // Same write-then-decode order as the raw path, so the header is followed directly by
            // the first decoded chunk.
            while (code == DecmpaNativeMethods.ResultCode.Ok)
            {
                stream.Write(buffer, 0, read);
                code = DecmpaNativeMethods.DecMPA_Decode(_decoder, buffer, BufferSize, ref read);
                totalByteCount += read;
            }

            return code == DecmpaNativeMethods.ResultCode.End;
        }

        internal DecmpaNativeMethods.MpegHeader GetHeaderInfo()
        {
            DecmpaNativeMethods.MpegHeader info;
            DecmpaNativeMethods.DecMPA_GetMPEGHeader(_decoder, out info);
            return info;
        }

        /// <summary>
        /// Get the total size of all decoded audio data once decoded to wav. 
        /// </summary>
        /// <returns>The decoded size in bytes</returns>
        public int DecodedSize()
        {
            // Starts at -1 so the loop condition passes before the first call; a zero byte count
            // then ends the loop.
            int decodedBytes = -1;
            int totalByteCount = 0;
            var code = DecmpaNativeMethods.ResultCode.Ok;
            // Seeking to zero before and after lets this be called at any point and leaves the
            // decoder at the start for the next decode.
            DecmpaNativeMethods.DecMPA_SeekToTime(_decoder, 0);
            while (code == DecmpaNativeMethods.ResultCode.Ok && decodedBytes != 0)
            {
                // The result code is never assigned, so the loop ends only when a call reports
                // zero decoded bytes.
                DecmpaNativeMethods.DecMPA_DecodeNoData(_decoder, ref decodedBytes);
                totalByteCount += decodedBytes;
            }

            DecmpaNativeMethods.DecMPA_SeekToTime(_decoder, 0);
            return totalByteCount;
        }
    }
}
