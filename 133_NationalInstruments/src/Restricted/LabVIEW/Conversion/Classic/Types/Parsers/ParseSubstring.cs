using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Types;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers
{
    /// <summary>
    /// An <see cref="IParseType"/> that supports parsing of LabVIEW substring data types.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportParseType(TypeCode.Substring)]
    public class ParseSubstring : ParseTypeBase, IParseType
    {
        /// <summary>
        /// Parses LabVIEW substring information and returns a <see cref="SubstringType"/>.
        /// </summary>
        /// <param name="typeParser">
        /// The <see cref="TypeParser"/> currently parsing the LabVIEW type.
        /// </param>
        /// <returns>
        /// A new <see cref="SubstringType"/> containing the parsed information.
        /// </returns>
        public BaseType Parse(TypeParser typeParser)
        {
            // A substring shares the string layout, a single 32-bit length.
            SubstringType substringType = new SubstringType();
            ParseStringBase(substringType, typeParser);

            return substringType;
        }
    }
}
