using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Types;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers
{
    /// <summary>
    /// An <see cref="IParseType"/> that supports parsing of 32-bit unsigned LabVIEW integer data
    /// types.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportParseType(TypeCode.UInt32)]
    public class ParseUInt32 : ParseTypeBase, IParseType
    {
        /// <summary>
        /// Parses the LabVIEW 32-bit unsigned integer information and returns a <see cref="UInt32Type"/>.
        /// </summary>
        /// <param name="typeParser">
        /// The <see cref="TypeParser"/> currently parsing the LabVIEW type.
        /// </param>
        /// <returns>
        /// A new <see cref="UInt32Type"/> containing the parsed information.
        /// </returns>
        public BaseType Parse(TypeParser typeParser)
        {
            // An unsigned 32-bit integer stores only the shared flag byte. Nothing else is read.
            UInt32Type integerType = new UInt32Type();
            ParseNumberBase(integerType, typeParser);

            return integerType;
        }
    }
}
