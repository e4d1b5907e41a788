/*
 * Builds UncompressedBitConverter instances around a given endianizer and runs composition on
 * each, so its Host import is set before it is handed out.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Composition;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core
{
    /// <summary>
    /// Factory to generate UncompressedBitConverter instances
    /// </summary>
    [Export(typeof(UncompressedBitConverterFactory))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class UncompressedBitConverterFactory : ComposingFactory, IBitConverterFactory
    {
        /// <summary>
        /// Creates an instance of the UncompressedBitConverter.
        /// </summary>
        public virtual UncompressedBitConverter CreateInstance(IEndianizer endianizer)
        {
            var converter = UncompressedBitConverter.CreateInstance(endianizer);
            SatisfyImportsOnce(converter);
            return converter;
        }

        /// <summary>
        /// Callers that hold only IBitConverterFactory, such as EndianBinaryReaderFactory.Create,
        /// reach the same composed converter through this member.
        /// </summary>
        IBitConverter IBitConverterFactory.CreateInstance(IEndianizer endianizer)
        {
            return CreateInstance(endianizer);
        }
    }
}
