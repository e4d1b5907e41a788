using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Types;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers
{
    /// <summary>
    /// An <see cref="IParseType"/> that supports parsing of LabVIEW block data types. Blocks are
    /// considered to be a block of occupied memory for the purpose of calculating type alignment
    /// requirements.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportParseType(TypeCode.Block)]
    public class ParseBlock : ParseTypeBase, IParseType
    {
        /// <summary>
        /// Parses LabVIEW block information and returns a <see cref="BlockType"/>.
        /// </summary>
        /// <param name="typeParser">
        /// The <see cref="TypeParser"/> currently parsing the LabVIEW type.
        /// </param>
        /// <returns>
        /// A new <see cref="BlockType"/> containing the parsed information.
        /// </returns>
        public BaseType Parse(TypeParser typeParser)
        {
            // A block is only a 32-bit size with no element type.
            return new BlockType()
            {
                Size = typeParser.Reader.ReadInt32()
            };
        }
    }
}
