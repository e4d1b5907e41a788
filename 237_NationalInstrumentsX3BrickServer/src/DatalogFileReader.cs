/*
 * Reads a datalog file that starts with text lines and continues with binary rows, on top of
 * BinaryReader. ReadLine and ReadData share one stream position, so the header lines must be read
 * before the binary rows.
 */
#define CODE_ANALYSIS
using System;
using System.IO;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.BrickServerService.Core
{
    // A binary reader that also supports reading lines of text, buffered in blocks of 1024 chars.
    public class DatalogFileReader : BinaryReader
    {
        private const int BufferSize = 1024;
        private char[] _lineBuffer = new char[BufferSize];

        public DatalogFileReader(Stream stream, Encoding encoding) : base(stream, encoding)
        {
        }


        /// <summary>
        /// Reads two characters at a time and returns the line without its terminator: String.Empty
        /// for an empty line, or null at end of stream with nothing read. Example: "abc\r\n" reads
        /// "ab", then "c\r" stores c and consumes one more character, giving "abc".
        /// </summary>
        public string ReadLine()
        {
            int position = 0;
            char[] buff = new char[2];
            StringBuilder longLineBuffer = null;

            bool leaveLoop=false;

            int charsRead;
            while ((charsRead = base.Read(buff, 0, 2)) > 0)
            {
                // The carriage return is in the second slot, so the first character is kept and
                // the extra read swallows the line feed that follows.
                if (charsRead == 2 && buff[1] == '\r')
                {
                    _lineBuffer[position++] = buff[0];
                    base.Read();
                    leaveLoop=true;
                }
                else
                {
                    // The carriage return is in the first slot; the second character already read,
                    // normally the line feed, is dropped.
                    if (buff[0] == '\r')
                    {
                        leaveLoop = true;
                    }
                    else
                    {
                        _lineBuffer[position] = buff[0];
                        _lineBuffer[position+1] = buff[1];

                        position += charsRead;

                        // Each time 1024 characters have been collected, the buffer is flushed to
                        // the StringBuilder and refilled from zero, so a line can be longer than
                        // the buffer.
                        if (position >= BufferSize)
                        {
                            longLineBuffer = longLineBuffer ?? new StringBuilder(BufferSize + 80);
                            longLineBuffer.Append(_lineBuffer, 0, BufferSize);
                            position = 0;
                        }
                    }
                }

                if(leaveLoop)
                {
                    //support much longer buffer
                    if (longLineBuffer == null)
                    {
                        if (position > 0)
                            return new String(_lineBuffer, 0, position);
                        return String.Empty;
                    }
                    if (position > 0)
                        longLineBuffer.Append(_lineBuffer, 0, position);

                    return longLineBuffer.ToString();
                }
            }

            // End of stream without a carriage return returns whatever was collected.
            if (longLineBuffer != null)
            {
                if (position > 0)
                {
                    longLineBuffer.Append(_lineBuffer, 0, position);
                }
                return longLineBuffer.ToString();
            }
            //support shorter buffer
            if (position > 0)
            {
                return new String(_lineBuffer, 0, position);
            }

            return null;
        }


        /// <summary>
        /// Reads numberOfColumns 4-byte values as floats in machine byte order. Returns null when
        /// ReadBytes throws, when fewer than 4 bytes remain, or on two consecutive all-ones values
        /// (uint.MaxValue); a single such value leaves its slot 0. Example: [5, marker, 3] gives
        /// [5, 0, 3].
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification="No")]
        public double[] ReadData(int numberOfColumns)
        {
            int errorCount = 0;
            double[] dataBuffer = new double[numberOfColumns];

            for (int i = 0; i < numberOfColumns; i++)
            {
               byte[] buff = null;
               try
               {
                    buff = base.ReadBytes(4);
                }
                catch (Exception)
                {
                    return null;
                }

                if (buff.Length < 4)
                {
                    Console.WriteLine("data logging file truncated");
                    return null;
                }

                var n = BitConverter.ToUInt32(buff, 0);

                if (n == uint.MaxValue)
                {
                    errorCount++;
                }
                else
                {
                    dataBuffer[i] = BitConverter.ToSingle(buff, 0);
                    // A valid value resets the count, so only back-to-back markers end the row.
                    errorCount = 0;
                }

#pragma warning disable 252,253
                if (errorCount == 2)
#pragma warning restore 252,253
                {
                    return null;
                }
            }

            return dataBuffer;
        }
    }
}
