using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core
{ 
    /// <summary>
    /// A language agnostic reordering that operates on a byte[]
    /// </summary>
    public interface IReorderBytes
    { 
        /// <summary>
        /// Reorders the value between index and length
        /// </summary>
        /// <param name="value">The byte buffer containing bytes to reorder.</param>
        /// <param name="index">The index into the array the bytes to reorder starts at.</param>
        /// <param name="length">The number of bytes starting at index to reorder.</param>
        void Reorder(byte[] value, int index, int length);
    }
}
