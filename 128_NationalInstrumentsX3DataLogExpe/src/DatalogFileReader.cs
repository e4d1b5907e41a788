using System;
using System.IO;
using System.Text;
using System.Linq;

namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    /// <summary>
    /// Class for reading datalogging files.
    /// </summary>
    public class DatalogFileReader : BinaryReader
    {
        private const int BufferSize = 1024;

        private char[] _lineBuffer = new char[BufferSize];

        /// <summary>
        /// Initializes a new instance of the <see cref="DatalogFileReader"/> class based on the supplied stream.
        /// </summary>
        /// <param name="stream">Input stream to be wrapped.</param>
        /// <param name="bufferSize">Buffer size of the given <see cref="FileStream"/>.</param>
        public DatalogFileReader(Stream stream, int bufferSize) : base(stream)
        {
        }

        /// <summary>
        /// Reads a single line from the datalog file to <see cref="string"/>.
        /// </summary>
        /// <returns>The line read, or null if the end of the stream was reached before any character.</returns>
        public string ReadHeaderLine()
        {
            int bufferIndex = 0;
            // Characters are read two at a time, so a carriage return can arrive in either slot of
            // the pair.
            char[] charBuff = new char[2];
            StringBuilder stringBuilder = null;
            bool lineFound = false;

            int charsRead;
            while ((charsRead = Read(charBuff, 0, 2)) > 0)
            {
                // Carriage return in the second slot: keep the first character, then consume one
                // more character, which is assumed to be the line feed.
                if (charsRead == 2 && charBuff[1] == '\r')
                {
                    // Character Line End found, consume the character following it
                    _lineBuffer[bufferIndex++] = charBuff[0];
                    Read();
                    lineFound = true;
                }
                else if (charBuff[0] == '\r')
                {
                    // Line End found
                    lineFound = true;
                }
                else
                {
                    _lineBuffer[bufferIndex] = charBuff[0];
                    _lineBuffer[bufferIndex + 1] = charBuff[1];
                    bufferIndex += charsRead;

                    // Lines longer than the buffer spill into a StringBuilder in 1024-character
                    // chunks. Because the index grows by two from zero, it reaches exactly
                    // BufferSize and never passes it.
                    if (bufferIndex >= BufferSize)
                    {
                        // We used all space in the buffer
                        // Allocate a stringBuffer
                        if (stringBuilder == null)
                        {
                            stringBuilder = new StringBuilder(BufferSize + 80);
                        }

                        stringBuilder.Append(_lineBuffer, 0, BufferSize);
                        bufferIndex = 0;
                    }
                }

                if (lineFound)
                {
                    if (stringBuilder == null)
                    {
                        if (bufferIndex > 0)
                        {
                            return new string(_lineBuffer, 0, bufferIndex);
                        }

                        return string.Empty;
                    }

                    if (bufferIndex > 0)
                    {
                        stringBuilder.Append(_lineBuffer, 0, bufferIndex);
                    }

                    return stringBuilder.ToString();
                }
            }

            if (stringBuilder != null)
            {
                if (bufferIndex > 0)
                {
                    stringBuilder.Append(_lineBuffer, 0, bufferIndex);
                }

                return stringBuilder.ToString();
            }

            if (bufferIndex > 0)
            {
                return new string(_lineBuffer, 0, bufferIndex);
            }

            // Null only at end of stream with nothing read; an empty line returns an empty string
            // instead.
            return null;
        }

        /// <summary>
        /// Reads a single line from the datalog file to double[] array of samples.
        /// All columns are of type float
        /// </summary>
        /// <param name="numberOfColumns">Number of columns to read per iteration</param>
        /// <returns>One sample from the datalog file</returns>
        public double[] ReadDataSample(int numberOfColumns)
        {
            int missingSamples = 0;
            byte[] Four0xFF = new byte[4] { 0xff, 0xff, 0xff, 0xff };

            double[] fieldValues = new double[numberOfColumns];
            for (int i = 0; i < numberOfColumns; ++i)
            {
                // Each column is a 4-byte single-precision float, widened to double.
                byte[] binValue = ReadBytes(4);
                if (binValue.Length < 4)
                {
                    // End of stream returns null even when some columns of the row were already
                    // read.
                    return null;
                }
                else if (binValue.SequenceEqual(Four0xFF) == true)
                {
                    ++missingSamples;
                }
                else
                {
                    fieldValues[i] = BitConverter.ToSingle(binValue, 0);
                    missingSamples = 0;
                }
                 
                // Two missing columns in a row, with no value between them, end the data and
                // return null; a single missing column is allowed.
                if (missingSamples == 2)
                {
                    return null;
                }
            }

            return fieldValues;
        }

    }
}
