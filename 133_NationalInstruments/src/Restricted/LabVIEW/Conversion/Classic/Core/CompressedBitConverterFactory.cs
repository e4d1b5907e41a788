/*
 * Builds CompressedBitConverter instances around a given endianizer and runs composition on each
 * before returning it, so the converter's import handler can attach its uncompressed partner.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Composition;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core
{
    /// <summary>
    /// Factory to generate CompressedBitConverter instances
    /// </summary>
    [Export(typeof(CompressedBitConverterFactory))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class CompressedBitConverterFactory : ComposingFactory, IBitConverterFactory
    {
        /// <summary>
        /// Creates an instance of the CompressedBitConverter.
        /// </summary>
        public virtual CompressedBitConverter CreateInstance(IEndianizer endianizer)
        {
            var converter = CompressedBitConverter.CreateInstance(endianizer);
            // Satisfying imports leads to OnImportsSatisfied, which sets the inner uncompressed
            // converter that every integer conversion depends on.
            SatisfyImportsOnce(converter);
            return converter;
        }

        IBitConverter IBitConverterFactory.CreateInstance(IEndianizer endianizer)
        {
            return CreateInstance(endianizer);
        }
    }
}
