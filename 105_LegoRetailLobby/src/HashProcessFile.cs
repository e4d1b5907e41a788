using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

namespace Lego.Retail.Lobby
{
    /// <summary>
    /// Common base class for hash file processing.
    /// </summary>
    public class HashProcessFile
    {
        /// <summary>
        /// Gets the hashes currently configured for processing.
        /// </summary>
        public Dictionary<string, HashAlgorithm> Hashes { get; private set; }

        /// <summary>
        /// Current working buffer.
        /// </summary>
        private byte[] _buffer;
        /// <summary>
        /// The next buffer to be used.
        /// This buffer may be active even when no hash processing is currently taking place.
        /// </summary>
        private byte[] _nextBuffer;
        /// <summary>
        /// The number of bytes in the buffer.
        /// </summary>
        private int _bufferCount;

        /// <summary>
        /// Creates a new hash processing base, loaded with standard configuration.
        /// </summary>
        public HashProcessFile()
        {
            // Initialize the hash list
            Hashes = new Dictionary<string, HashAlgorithm>
            {
                {"MD5", MD5.Create()},
            };

            // Allocate the two buffers
            _buffer = new byte[0x100000];
            // Both buffers are 0x100000 bytes (1,048,576) and must stay the same size, because
            // they swap roles on every read.
            _nextBuffer = new byte[_buffer.Length];
        }
        #region Hashing

        /// <summary>
        /// Processes a file.
        /// </summary>
        /// <param name="fileInfo">The fileInfo of a file to process</param>
        public void ProcessFile(FileInfo fileInfo)
        {
            if (fileInfo == null)
                throw new ArgumentNullException("fileInfo");

            // Running count of bytes handed to the hash; it drives the progress percentage.
            long position = 0;
            HashAlgorithm finalAlgorithm = null;

            foreach (var pair in Hashes)
            {
                HashAlgorithm transform = pair.Value;

                // Every configured algorithm must allow reuse and multi-block input; otherwise
                // this throws before the file is opened.
                if (!transform.CanReuseTransform || !transform.CanTransformMultipleBlocks)
                    throw new NotImplementedException(
                        "One or more hash algorithms do not support reuse and/or multiple blocks.");
                // After the loop this holds the last entry enumerated, and that one instance is
                // the one fed below.
                finalAlgorithm = transform;
            }
            // Process the body of the file
            using (var file = fileInfo.OpenRead())
            {
                _bufferCount = file.Read(_buffer, 0, _buffer.Length);
                finalAlgorithm.Initialize();
                finalAlgorithm.TransformBlock(_buffer, 0, _bufferCount, null, 0);
                do
                {
                    position += _bufferCount;

                    // report progress
                    bool progress = Progress(((0 < fileInfo.Length) ? (double)position / (double)fileInfo.Length : 1) * 100);

                    // Swap buffers
                    int nextBufferCount = progress ? file.Read(_nextBuffer, 0, _nextBuffer.Length) : 0;
                    // After the swap, _buffer holds the newly read data and the previous buffer is
                    // free for the next read.
                    byte[] temp = _buffer;
                    _buffer = _nextBuffer;
                    _nextBuffer = temp;
                    _bufferCount = nextBufferCount;

                    // Initiate Read and process block
                    finalAlgorithm.TransformBlock(_buffer, 0, _bufferCount, null, 0);
                }
                while (0 < _bufferCount);

                // Finish file
                finalAlgorithm.TransformFinalBlock(_buffer, 0, _bufferCount);
            }
        }
        #endregion
        #region Events

        /// <summary>
        /// Called when progress is being reported
        /// </summary>
        /// <param name="percent">The percent complete for the task</param>
        /// <returns>True to continue processing; false to abort</returns>
        public bool Progress(double percent)
        {
            // Anything below 100 continues. Reaching 100 or more stops further reads.
            if (percent < 100)
                return true;// continue
            else
                return false;//abort
        }
        #endregion
        #region Common Operations

        /// <summary>
        /// Converts the value to a string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The string</returns>
        public string ConvertValueToString(byte[] value)
        {
            // Null input throws. An empty array yields an empty string.
            if (value == null)
                throw new ArgumentNullException("value");

            // Two hex characters per byte, so {0x0A, 0xFF} becomes "0AFF".
            var sb = new System.Text.StringBuilder(value.Length * 2);
            foreach (byte b in value)
                sb.AppendFormat(System.Globalization.CultureInfo.CurrentCulture, "{0:X2}", b);

            return sb.ToString();
        }
        #endregion

    }
}
