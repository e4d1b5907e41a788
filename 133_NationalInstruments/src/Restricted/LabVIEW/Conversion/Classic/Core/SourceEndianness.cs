using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core
{
    /// <summary>
    /// An endian value.
    /// </summary>
    public enum SourceEndianness
    {
        /// <summary>
        /// A little endian value.
        /// </summary>
        Little,
        
        /// <summary>
        /// A big endian value.
        /// </summary>
        Big
    }
}
