using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Types;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers
{
    /// <summary>
    /// An <see cref="IParseType"/> that supports parsing of 8-bit LabVIEW integer data types.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportParseType(TypeCode.Int8)]
    public class ParseInt8 : ParseTypeBase, IParseType
    {
        /// <summary>
        /// Parses the LabVIEW 8-bit integer information and returns an <see cref="Int8Type"/>.
        /// </summary>
        /// <param name="typeParser">
        /// The <see cref="TypeParser"/> currently parsing the LabVIEW type.
        /// </param>
        /// <returns>
        /// A new <see cref="Int8Type"/> containing the parsed information.
        /// </returns>
        public BaseType Parse(TypeParser typeParser)
        {
            // An 8-bit integer stores only the shared number flag byte.
            Int8Type integerType = new Int8Type();
            ParseNumberBase(integerType, typeParser);

            // There is no additional information stored in the TD.

            return integerType;
        }
    }
}
