using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core
{ 
    /// <summary>
    /// A factory that will create instances of a bit converter that will use a particular endianizer.
    /// </summary>
    public interface IBitConverterFactory
    { 
        /// <summary>
        /// Create an instance of a bit converter that uses the provided endianizer.
        /// </summary>
        /// <param name="endianizer">The endianizer to use.</param>
        IBitConverter CreateInstance(IEndianizer endianizer);
    }
}
