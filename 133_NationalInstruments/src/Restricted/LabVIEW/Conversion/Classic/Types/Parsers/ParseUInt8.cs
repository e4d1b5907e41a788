using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Types;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers
{
    /// <summary>
    /// An <see cref="IParseType"/> that supports parsing of 8-bit unsigned LabVIEW integer data
    /// types.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportParseType(TypeCode.UInt8)]
    public class ParseUInt8 : ParseTypeBase, IParseType
    {
        /// <summary>
        /// Parses the LabVIEW 8-bit unsigned integer information and returns a <see cref="UInt8Type"/>.
        /// </summary>
        /// <param name="typeParser">
        /// The <see cref="TypeParser"/> currently parsing the LabVIEW type.
        /// </param>
        /// <returns>
        /// A new <see cref="UInt8Type"/> containing the parsed information.
        /// </returns>
        public BaseType Parse(TypeParser typeParser)
        {
            // An unsigned 8-bit integer stores only the shared flag byte. Nothing else is read.
            UInt8Type integerType = new UInt8Type();
            ParseNumberBase(integerType, typeParser);

            return integerType;
        }
    }
}
