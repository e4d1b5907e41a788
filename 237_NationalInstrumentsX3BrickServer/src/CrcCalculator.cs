/*
 * Computes reflected, table-driven CRC-32 checksums over byte arrays or streams. Each constructor
 * fills a 256-entry lookup table once from a polynomial, and the CalculateCrc overloads then fold
 * in one byte per table lookup. The crc argument lets a caller checksum data in pieces: passing
 * the previous result continues the same checksum.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace NationalInstruments.X3.BrickServerService.Core
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    internal class CrcCalculator
    {
        /// <summary>
        /// The reflected (bit-reversed) form of the IEEE CRC-32 polynomial, which suits the
        /// right-shifting table and update loops below.
        /// </summary>
        public const uint Crc32Ieee = 0xEDB88320;

        uint[] _table;

        public CrcCalculator()
        {
            InitializeTable(Crc32Ieee);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CrcCalculator" /> class.
        /// </summary>
        public CrcCalculator(uint polynomial)
        {
            InitializeTable(polynomial);
        }

        private void InitializeTable(uint polynomial)
        {
            // Entry i holds byte i shifted through eight rounds of bitwise division by the
            // polynomial; entry 0 stays 0 because no low bit is ever set.
            _table = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint calc = i;
                for (int j = 8; j > 0; j--)
                {
                    if ((calc & 1) != 0)
                    {
                        calc = (calc >> 1) ^ polynomial;
                    }
                    else
                    {
                        calc >>= 1;
                    }
                }
                _table[i] = calc;
            }
        }

        public uint CalculateCrc(byte[] buffer)
        {
            // A null buffer throws here when Length is read.
            return CalculateCrc(buffer, buffer.Length, 0);
        }

        public uint CalculateCrc(byte[] buffer, int length, uint crc)
        {
            // Clamping keeps an oversized length inside the buffer; a zero or negative length
            // skips the loop and returns crc unchanged.
            length = Math.Min(length, buffer.Length);
            // Undoing the final inversion of an earlier result makes chained calls equal one call
            // over all the data; a crc of 0 becomes the usual start value 0xFFFFFFFF.
            crc = ~crc;
            for (int i = 0; i < length; i++)
            {
                // The low byte of the running value, XORed with the data byte, picks the table
                // entry; the other 24 bits shift down by 8.
                uint index = (crc ^ buffer[i]) & 0xFF;
                crc = (crc >> 8) ^ _table[index];
            }
            return ~crc;
        }

        public uint CalculateCrc(Stream stream, uint crc = 0)
        {
            crc = ~crc;
            int current;
            // Reads from the stream's current position to its end without rewinding it.
            while ((current = stream.ReadByte()) != -1)
            {
                uint index = (crc ^ (uint)current) & 0xFF;
                crc = (crc >> 8) ^ _table[index];
            }
            return ~crc;
        }
    }
}
