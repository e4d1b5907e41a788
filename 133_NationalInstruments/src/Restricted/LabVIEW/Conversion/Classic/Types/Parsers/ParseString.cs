using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Types;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers
{
    /// <summary>
    /// An <see cref="IParseType"/> that supports parsing of LabVIEW string data types.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportParseType(TypeCode.String)]
    public class ParseString : ParseTypeBase, IParseType
    {
        /// <summary>
        /// Parses LabVIEW string information and returns a <see cref="StringType"/>.
        /// </summary>
        /// <param name="typeParser">
        /// The <see cref="TypeParser"/> currently parsing the LabVIEW type.
        /// </param>
        /// <returns>
        /// A new <see cref="StringType"/> containing the parsed information.
        /// </returns>
        public BaseType Parse(TypeParser typeParser)
        {
            // A string stores only its 32-bit length after the type code.
            StringType stringType = new StringType();
            ParseStringBase(stringType, typeParser);

            return stringType;
        }
    }
}
