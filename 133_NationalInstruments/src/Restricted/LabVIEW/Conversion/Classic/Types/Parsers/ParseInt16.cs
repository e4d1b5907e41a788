using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Types;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers
{
    /// <summary>
    /// An <see cref="IParseType"/> that supports parsing of 16-bit LabVIEW integer data types.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportParseType(TypeCode.Int16)]
    public class ParseInt16 : ParseTypeBase, IParseType
    {
        /// <summary>
        /// Parses the LabVIEW 16-bit integer information and returns an <see cref="Int16Type"/>.
        /// </summary>
        /// <param name="typeParser">
        /// The <see cref="TypeParser"/> currently parsing the LabVIEW type.
        /// </param>
        /// <returns>
        /// A new <see cref="Int16Type"/> containing the parsed information.
        /// </returns>
        public BaseType Parse(TypeParser typeParser)
        {
            // A 16-bit integer stores only the shared number flag byte.
            Int16Type integerType = new Int16Type();
            ParseNumberBase(integerType, typeParser);

            // There is no additional information stored in the TD.

            return integerType;
        }
    }
}
