using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Types;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers
{
    /// <summary>
    /// An <see cref="IParseType"/> that supports parsing of 64-bit LabVIEW integer data types.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportParseType(TypeCode.Int64)]
    public class ParseInt64 : ParseTypeBase, IParseType
    {
        /// <summary>
        /// Parses the LabVIEW 64-bit integer information and returns an <see cref="Int64Type"/>.
        /// </summary>
        /// <param name="typeParser">
        /// The <see cref="TypeParser"/> currently parsing the LabVIEW type.
        /// </param>
        /// <returns>
        /// A new <see cref="Int64Type"/> containing the parsed information.
        /// </returns>
        public BaseType Parse(TypeParser typeParser)
        {
            // A 64-bit integer stores only the shared number flag byte.
            Int64Type integerType = new Int64Type();
            ParseNumberBase(integerType, typeParser);

            // There is no additional information stored in the TD.

            return integerType;
        }
    }
}
