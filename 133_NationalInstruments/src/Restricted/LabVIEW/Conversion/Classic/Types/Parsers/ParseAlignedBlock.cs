using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Types;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers
{
    /// <summary>
    /// An <see cref="IParseType"/> that supports parsing of LabVIEW aligned block data types. These
    /// types only exist to pad the stream.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportParseType(TypeCode.AlignedBlock)]
    public class ParseAlignedBlock : ParseTypeBase, IParseType
    {
        /// <summary>
        /// Parses LabVIEW aligned block information and returns an <see cref="AlignedBlockType"/>.
        /// </summary>
        /// <param name="typeParser">
        /// The <see cref="TypeParser"/> currently parsing the LabVIEW type.
        /// </param>
        /// <returns>
        /// A new <see cref="AlignedBlockType"/> containing the parsed information.
        /// </returns>
        public BaseType Parse(TypeParser typeParser)
        {
            // The size is read as 32 bits, then the alignment as 16 bits. Object initializers run
            // in order, which keeps this read order.
            return new AlignedBlockType()
            {
                Size = typeParser.Reader.ReadInt32(),
                Alignment = typeParser.Reader.ReadInt16()
            };
        }
    }
}
