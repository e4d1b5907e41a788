using System.ComponentModel.Composition;
using System.IO;
using System.Text;
using NationalInstruments.Composition;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core
{
    /// <summary>
    /// Creates instances of the EndianBinaryReader class.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class EndianBinaryReaderFactory : ComposingFactory
    {
        /// <summary>
        /// Creates an instance of the EndianBinaryReader.
        /// </summary>
        public virtual EndianBinaryReader CreateInstance(Stream stream, IBitConverter converter, Encoding stringEncoding)
        {
            // Readers built directly by EndianBinaryReader.CreateInstance have no Host.
            var reader = EndianBinaryReader.CreateInstance(stream, converter, stringEncoding);
            // Composition fills Host, which ReadPascalString(int) needs for its padding context.
            SatisfyImportsOnce(reader);
            return reader;
        }

        /// <summary>
        /// Creates an instance a converter and gives it to the host to convert an stream to a BinaryReader.
        /// </summary>
        public static EndianBinaryReader Create<TBitConverterFactory, TEndianizer>(Stream stream, TBitConverterFactory converterFactory, TEndianizer endianizer, ICompositionHost host, Encoding stringEncoding)
            where TBitConverterFactory : class, IBitConverterFactory, new()
            where TEndianizer : class, IEndianizer, new()
        {
            // Only the converter is specific to this call. The reader factory is the host's shared
            // export.
            var converter = converterFactory.CreateInstance(endianizer);
            var reader = host.GetSharedExportedValue<EndianBinaryReaderFactory>().CreateInstance(stream, converter, stringEncoding);
            return reader;
        }
    }

}
