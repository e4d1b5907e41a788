using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Types;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers
{
    /// <summary>
    /// An <see cref="IParseType"/> that supports parsing of LabVIEW repeated block data types.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportParseType(TypeCode.RepeatedBlock)]
    public class ParseRepeatedBlock : ParseTypeBase, IParseType
    {
        /// <summary>
        /// Parses LabVIEW repeated block information and returns a <see cref="RepeatedBlockType"/>.
        /// </summary>
        /// <param name="typeParser">
        /// The <see cref="TypeParser"/> currently parsing the LabVIEW type.
        /// </param>
        /// <returns>
        /// A new <see cref="RepeatedBlockType"/> containing the parsed information.
        /// </returns>
        public BaseType Parse(TypeParser typeParser)
        {
            // The block count must be read before the element type index. Initializer order keeps
            // this.
            return new RepeatedBlockType()
            {
                BlockCount = typeParser.Reader.ReadUInt32(),
                ElementType = typeParser.ReadTypeIndexAndGetType()
            };
        }
    }
}
