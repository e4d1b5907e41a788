using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core
{ 
    /// <summary>
    /// A language agnostic Endianizer that operates on a byte[]
    /// </summary>
    public interface IEndianizer
    { 
        /// <summary>
        /// Endianizes the value between index and length
        /// </summary>
        /// <param name="value">The buffer of bytes to endianize.</param>
        /// <param name="index">The index into the array the bytes to endianize starts at.</param>
        /// <param name="length">The number of bytes starting at index to reorder.</param>
        void Endianize(byte[] value, int index, int length);

        /// <summary>
        /// Pads the input bytes with 0s to the specified number of lengthToPadTo
        /// </summary>
        /// <param name="value">The buffer of bytes to pad.</param>
        /// <param name="lengthToPadTo">The length of the buffer to pad to.</param>
        /// <returns>A PaddedBytes object containing the original bytes and the new padded ones.</returns>
        PaddedBytes PadBytes(byte[] value, int lengthToPadTo);
    }
}
