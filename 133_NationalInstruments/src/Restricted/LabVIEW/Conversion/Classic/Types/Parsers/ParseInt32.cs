using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Types;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers
{
    /// <summary>
    /// An <see cref="IParseType"/> that supports parsing of 32-bit LabVIEW integer data types.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportParseType(TypeCode.Int32)]
    public class ParseInt32 : ParseTypeBase, IParseType
    {
        /// <summary>
        /// Parses the LabVIEW 32-bit integer information and returns an <see cref="Int32Type"/>.
        /// </summary>
        /// <param name="typeParser">
        /// The <see cref="TypeParser"/> currently parsing the LabVIEW type.
        /// </param>
        /// <returns>
        /// A new <see cref="Int32Type"/> containing the parsed information.
        /// </returns>
        public BaseType Parse(TypeParser typeParser)
        {
            // A 32-bit integer stores only the shared number flag byte.
            Int32Type integerType = new Int32Type();
            ParseNumberBase(integerType, typeParser);

            // There is no additional information stored in the TD.

            return integerType;
        }
    }
}
